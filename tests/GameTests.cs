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
		Assert.DoesNotContain ("scene:", Run ("click playButton", "wait 0.98"));
		string s = Run ("wait 0.02");
		Assert.Contains ("scene: LoadingScene", s);
		Assert.DoesNotContain ("SelectionScene", s);
		Assert.Contains ("scene: SelectionScene", Run ("wait 0.02"));
	}

	[Fact]
	public void RateUsAndMoreGamesOpenTheirPagesAfterOneSecond ()
	{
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
		Assert.Equal (x + 30 * 0.02f, cloud.position.x, 3);
		cloud.position = new Vector3 (8.99f, 3, 0);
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
}
