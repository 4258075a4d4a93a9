/*
 * Drives the game through the example host's text commands and checks both the printed lines and
 * the object state. The constructor clears the engine's objects, resets the scripts' statics,
 * sends Console output to a buffer and starts the host, so MainScene is built and started before
 * each test. Run clears that buffer first, so it returns only what its own commands printed. Tests
 * run one at a time because they share the engine's statics and Console.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	StringWriter output = new StringWriter ();

	// Each test starts the game afresh, with the scripts' statics as at launch.
	public GameTests ()
	{
		Engine.objects.Clear ();
		SoundManager.instance = null;
		// Without this reset the press count would carry over from an earlier test and move the
		// presses that show an ad.
		backButton.backClicked = 1;
		SubSelectionScene.subSceneSelected = 0;
		MainScript.textShown = false;
		MainScript.selectedColor = Color.blue;
		Console.SetOut (output);
		Program.Start ();
	}

	string Run (params string[] lines)
	{
		output.GetStringBuilder ().Clear ();
		foreach (string line in lines) {
			Program.Run (line);
		}
		return output.ToString ();
	}

	[Fact]
	public void PlayLoadsSelectionThroughLoadingAfterOneSecond ()
	{
		// A one-second delay is 60 frames. The click's own frame plus 59 from "wait 0.98" (58.8,
		// rounded) leave it one frame short.
		Assert.DoesNotContain ("scene:", Run ("click playButton", "wait 0.98"));
		string s = Run ("wait 0.02");
		Assert.Contains ("scene: LoadingScene", s);
		// LoadingScene's Start runs only in the frame after the one that builds it.
		Assert.DoesNotContain ("SelectionScene", s);
		Assert.Contains ("scene: SelectionScene", Run ("wait 0.02"));
	}

	[Fact]
	public void RateUsAndMoreGamesOpenTheirPagesAfterOneSecond ()
	{
		// The two click frames plus 54 from "wait 0.9" make 56, still under 60; "wait 0.2" adds 12
		// more.
		Assert.DoesNotContain ("open:", Run ("click rateButton", "click moreFunButton", "wait 0.9"));
		string s = Run ("wait 0.2");
		Assert.Contains ("open: https://play.google.com/store/apps/details?id=com.example.coloringbook", s);
		Assert.Contains ("open: https://play.google.com/store/apps/developer?id=Example+Studio", s);
	}

	[Fact]
	public void CategoryPressShowsItsModeInSubSelection ()
	{
		Run ("click playButton", "wait 2");
		Assert.Matches ("(?s)scene: LoadingScene.*scene: SubSelectionScene", Run ("click goToSubSelectionScene 3", "wait 0.1"));
		Assert.Equal (3, SelectionScene.SelectedCategory);
		for (int i = 1; i <= 10; i++) {
			// Find skips inactive objects, so only the chosen category's mode is found.
			Assert.Equal (i == 3, GameObject.Find ("mode" + i) != null);
		}
		Animator scroll = GameObject.Find ("Scroll View").GetComponent<Animator> ();
		Assert.True (scroll.enabled);
		Run ("wait 2.5");
		Assert.False (scroll.enabled);
	}

	[Fact]
	public void BackLoadsTheNamedSceneAndShowsTheUnityAdOnTheThirdAndSeventhPress ()
	{
		Run ("click playButton", "wait 2");
		for (int i = 1; i <= 8; i++) {
			string s = Run ("click backfunction SelectionScene");
			Assert.Contains ("scene: SelectionScene", s);
			Assert.Equal (i == 3 || i == 7, s.Contains ("ad: unity ad"));
		}
	}

	[Fact]
	public void CloudMovesBySpeedEachFrameAndWrapsPastEndPoint ()
	{
		Transform cloud = GameObject.Find ("cloud1").transform;
		float x = cloud.position.x;
		Run ("wait 0.5");
		// Half a second is 30 frames of 0.02 each, so the cloud moves 0.6.
		Assert.Equal (x + 30 * 0.02f, cloud.position.x, 3);
		cloud.position = new Vector3 (8.99f, 3, 0);
		// One step of 0.02 takes 8.99 past the endPoint of 9.
		Run ("wait 0.02");
		Assert.Equal (-9, cloud.position.x);
	}

	[Fact]
	public void SoundManagerOfTheFirstSceneStaysTheOnlyOne ()
	{
		SoundManager first = SoundManager.instance;
		Run ("click playButton", "wait 2", "click backfunction MainScene");
		Assert.Same (first, SoundManager.instance);
		Assert.Single (Engine.objects, g => g.GetComponent<SoundManager> () != null);
	}

	// Plays the second picture of category 3, as a child would reach it.
	string Play ()
	{
		// The "wait 2" lets the one-second delay and both scene loads finish before the category
		// click.
		return Run ("click playButton", "wait 2", "click goToSubSelectionScene 3", "wait 0.1", "click selectItem 2", "wait 0.1");
	}

	[Fact]
	public void PickedItemIsPlayedWithItsBackgroundAndEverySecondPickShowsAnInterstitial ()
	{
		Assert.Matches ("(?s)scene: LoadingScene.*scene: GamePlayScene", Play ());
		Transform picture = GameObject.Find ("Canvas").transform.Find ("ArtPanel").Find ("picture3_2(Clone)");
		Assert.Equal (Vector3.one, picture.localScale);
		Assert.NotNull (GameObject.Find ("background3"));
		Assert.Null (GameObject.Find ("background2"));
		for (int i = 2; i <= 4; i++) {
			// The pick in Play counts as the first, so picks 2 and 4 here show an interstitial and
			// pick 3 does not.
			Assert.Equal (i % 2 == 0, Run ("click backfunction SubSelectionScene", "wait 0.1", "click selectItem 1", "wait 0.1").Contains ("ad: interstitial"));
		}
	}

	[Fact]
	public void TapFillsOnlyAPictureParts ()
	{
		Play ();
		// Screen (600, 500) maps to world (-1.5, 0), inside part1.
		Assert.Contains ("Collided With part1", Run ("down 600 500", "up 600 500"));
		Assert.Equal (Color.blue, GameObject.Find ("part1").GetComponent<SpriteRenderer> ().color);
		Assert.Empty (GameObject.Find ("dotGenerator").transform.children);
		// 1400 maps to world x 6.5, on swatch10, and 750 to the origin, between the two parts.
		Assert.DoesNotContain ("Collided", Run ("down 1400 500", "up 1400 500", "down 750 500", "up 750 500"));
	}

	[Fact]
	public void DragPaintsDotsThatFollowTheMouseAndKeepTheirColour ()
	{
		Play ();
		Assert.Contains ("sound: brush", Run ("down 600 500", "drag 650 500", "drag 750 500"));
		MainScript.selectedColor = Color.green;
		// 850 maps to world x 1.0 and 860 to 1.1; y 520 maps to 0.2.
		Assert.Contains ("stop: brush", Run ("drag 850 520", "drag 860 520", "up 860 520"));
		var dots = GameObject.Find ("dotGenerator").transform.children;
		Assert.Equal (2, dots.Count);
		Assert.Equal (new Vector3 (-1, 0, -0.01f), dots [0].position);
		Assert.Equal (new Vector3 (1.1f, 0.2f, -0.02f), dots [1].position);
		Assert.Equal (Color.blue, dots [0].GetComponent<Renderer> ().material.color);
		Assert.Equal (Color.green, dots [1].GetComponent<Renderer> ().material.color);
	}

	[Fact]
	public void TurningThePaletteBringsASwatchToTheHandleAndPicksItsColour ()
	{
		Play ();
		// The startRotation click's frame plus 14 from "wait 0.23" (13.8, rounded) make 15 frames,
		// and at speed 2 that is 30 degrees. That turn puts swatch11 at 90 degrees, under the
		// handle.
		Run ("click startRotation 1", "wait 0.23", "click stopRotation");
		Transform swatch = GameObject.Find ("swatch11").transform;
		Assert.Equal (30, GameObject.Find ("palette1").transform.rotation.eulerAngles.z, 3);
		Assert.Equal (1.5f, swatch.position.y, 3);
		Color picked = swatch.GetComponent<SpriteRenderer> ().color;
		Assert.Equal (picked, GameObject.Find ("handle").GetComponent<SpriteRenderer> ().color);
		// Screen x 900 maps to world 1.5, inside part2.
		Run ("down 900 500", "up 900 500");
		Assert.Equal (picked, GameObject.Find ("part2").GetComponent<SpriteRenderer> ().color);
	}

	[Fact]
	public void ChangePaletteSwapsThePalettesAndTurnsTheShownOne ()
	{
		Play ();
		Run ("click changePalette");
		Assert.Null (GameObject.Find ("palette1"));
		GameObject second = GameObject.Find ("palette2");
		Assert.True (second.GetComponent<Animator> ().enabled);
		Run ("wait 1", "click startRotation 1", "click stopRotation");
		Assert.False (second.GetComponent<Animator> ().enabled);
		// Only the startRotation click's own frame turns the palette, giving 2 degrees at speed 2.
		Assert.Equal (2, second.transform.rotation.eulerAngles.z, 3);
		Run ("click changePalette");
		Assert.NotNull (GameObject.Find ("palette1"));
		Assert.Null (GameObject.Find ("palette2"));
	}

	[Fact]
	public void RestartKeepsThePictureWithoutTheTextAndHomeLeadsToTheMenu ()
	{
		Play ();
		Assert.NotNull (GameObject.Find ("textField"));
		Assert.Contains ("scene: GamePlayScene", Run ("click RestartButton", "wait 0.1"));
		Assert.Null (GameObject.Find ("textField"));
		Assert.NotNull (GameObject.Find ("picture3_2(Clone)"));
		Assert.Matches ("(?s)scene: LoadingScene.*scene: MainScene", Run ("click HomeButton", "wait 0.1"));
	}
}
