// The engine host's part: builds each scene's objects as the scene files would hold them, drives
// frames and takes typed commands (see README.md).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	/// <summary>
	/// Start builds MainScene before the first command is read. Reading stops at end of input, when
	/// ReadLine gives null.
	/// </summary>
	public static void Main ()
	{
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Run (line);
		}
	}

	/// <summary>
	/// Each builder is stored under its scene name and runs at the end of the frame in which a load
	/// was requested, after every object outside a kept root is removed. The first Frame below only
	/// builds the pending MainScene, and the second sends Start and Update to its new scripts.
	/// </summary>
	public static void Start ()
	{
		Engine.scenes ["MainScene"] = () => {
			Sounds ();
			Add<MainScene> ("MainScene");
			Add<AudioSource> ("welcomeTo");
			Add<ParticleSystem> ("Hit_03");
			Put ("playButton", 0, -2);
			Put ("rateUs", -4, -3);
			Put ("moreGames", 4, -3);
			for (int i = 1; i <= 2; i++) {
				// cloud1 starts at (-4, 3) and cloud2 at (-8, 3). AddComponent has already sent
				// Awake, but these fields are set before the next frame sends Start.
				cloudMove c = Put ("cloud" + i, -4 * i, 3).AddComponent<cloudMove> ();
				c.speed = 0.02f;
				c.startingPoint = -9;
				c.endPoint = 9;
			}
		};
		Engine.scenes ["LoadingScene"] = () => {
			Sounds ();
			Add<LoadingScene> ("LoadingScene");
		};
		Engine.scenes ["SelectionScene"] = () => {
			Sounds ();
			Add<SelectionScene> ("SelectionScene");
			Add<AudioSource> ("selectOne");
			Add<Animator> ("Scroll View");
			Add<ParticleSystem> ("Hit_03");
			Add<backButton> ("backButton");
		};
		Engine.scenes ["SubSelectionScene"] = () => {
			Sounds ();
			SubSelectionScene s = Add<SubSelectionScene> ("SubSelectionScene");
			for (int i = 1; i <= 10; i++) {
				// Index i - 1 holds mode i, and all ten start inactive.
				s.listOfModes.Add (Put ("mode" + i, 0, 0));
				s.listOfModes [i - 1].SetActive (false);
			}
			Add<AudioSource> ("selectOne");
			Add<Animator> ("Scroll View");
			Add<backButton> ("backButton");
		};
		Engine.scenes ["GamePlayScene"] = () => {
			Sounds ();
			// Objects under this inactive parent are inactive in hierarchy, so Find, raycasts and
			// triggers skip them and their scripts never run. Copies made by Instantiate get no
			// parent and keep their own active flag.
			GameObject prefabs = Put ("prefabs", 0, 0);
			prefabs.SetActive (false);
			MainScript main = Add<MainScript> ("MainScript");
			main.textField = Put ("textField", 0, 4);
			// Array index is the category number less one, so category 3 fills listofAnimals.
			List<GameObject>[] lists = { main.listof123, main.listofABC, main.listofAnimals, main.listofBirds, main.listofFruits, main.listofShapes, main.listofSweets, main.listofToys, main.listofVegetabls, main.listofVehicles };
			for (int i = 1; i <= 10; i++) {
				for (int j = 1; j <= 2; j++) {
					GameObject picture = Put ("picture" + i + "_" + j, 0, 0, prefabs);
					// Parts are 2 by 2 boxes 1.5 either side of the picture. For a picture at the
					// origin, screen x 600 maps to world -1.5 (part1) and 900 to 1.5 (part2).
					Part ("part1", -1.5f, 0, picture, 2);
					Part ("part2", 1.5f, 0, picture, 2);
					lists [i - 1].Add (picture);
				}
				main.listOfBg.Add (Put ("background" + i, 0, 0));
				main.listOfBg [i - 1].SetActive (false);
			}
			Add<AudioSource> ("letsColors");
			Add<AudioSource> ("kidsCheering");
			Put ("ArtPanel", 0, 0, Put ("Canvas", 0, 0));
			dotGenerator dots = Add<dotGenerator> ("dotGenerator");
			dots.dot = Put ("dot", 0, 0, prefabs);
			// A plain Renderer, so its colour lives in material.color. Component.Copy gives each
			// copy its own Material, so recolouring one dot leaves the others.
			dots.dot.AddComponent<Renderer> ();
			// Two palettes of six swatches round (5, 0); the handle sits at the rim between two.
			PaletteSwitcher switcher = Add<PaletteSwitcher> ("PaletteSwitcher");
			for (int k = 0; k < 2; k++) {
				GameObject palette = Put ("palette" + (k + 1), 5, 0);
				palette.AddComponent<Animator> ().enabled = false;
				for (int i = 0; i < 6; i++) {
					// Swatch i sits 1.5 from (5, 0) at i times 60 degrees: i = 0 at (6.5, 0), i =
					// 1 near (5.75, 1.3). The handle at (5, 1.5) is at 90 degrees, so a 30 degree
					// turn brings swatch i = 1 under it.
					GameObject swatch = Part ("swatch" + (k + 1) + i, 5 + 1.5f * (float)Math.Cos (i * Math.PI / 3), 1.5f * (float)Math.Sin (i * Math.PI / 3), palette, 0.6f);
					swatch.tag = "colorBars";
					swatch.GetComponent<SpriteRenderer> ().color = new Color (i / 5f, k, 0.5f);
				}
				switcher.listOfColorPalette.Add (palette);
			}
			switcher.listOfColorPalette [1].SetActive (false);
			colorPlateRotater rotater = Add<colorPlateRotater> ("colorPlateRotater");
			rotater.circle = switcher.listOfColorPalette [0];
			rotater.speed = 2;
			Part ("handle", 5, 1.5f, null, 0.6f).AddComponent<ColorChangerHandle> ();
			Add<backButton> ("backButton");
		};
		SceneManager.LoadScene ("MainScene");
		Engine.Frame ();
		Engine.Frame ();
	}

	// Every scene holds one; its own Awake keeps only the first.
	static void Sounds ()
	{
		SoundManager s = Add<SoundManager> ("SoundManager");
		s.fxSounds = s.gameObject.AddComponent<AudioSource> ();
		s.musicSounds = s.gameObject.AddComponent<AudioSource> ();
		// Awake has already run before these fields are set. The clips hold only names, which the
		// stub AudioSource prints.
		s.buttonClick = new AudioClip { name = "buttonClick" };
		s.sparkle = new AudioClip { name = "sparkle" };
		s.brush = new AudioClip { name = "brush" };
	}

	static GameObject Put (string name, float x, float y, GameObject parent = null)
	{
		GameObject g = new GameObject (name);
		g.transform.position = new Vector3 (x, y, 0);
		g.transform.parent = parent == null ? null : parent.transform;
		return g;
	}

	static GameObject Part (string name, float x, float y, GameObject parent, float size)
	{
		GameObject g = Put (name, x, y, parent);
		g.AddComponent<SpriteRenderer> ();
		g.AddComponent<Collider2D> ().size = new Vector3 (size, size, 0);
		return g;
	}

	static T Add<T> (string name) where T : Component, new ()
	{
		return new GameObject (name).AddComponent<T> ();
	}

	public static void Run (string line)
	{
		string[] w = line.Split (' ');
		switch (w [0]) {
		case "click":
			// Picks the first script in object order with a public method of that name, whether
			// active or not. A third word is passed as an int when it parses and as a string
			// otherwise; later words are ignored. One frame follows the call.
			MonoBehaviour b = Engine.objects.SelectMany (g => g.components).OfType<MonoBehaviour> ().FirstOrDefault (m => m.GetType ().GetMethod (w [1]) != null);
			if (b == null) {
				Console.WriteLine ("no script has " + w [1]);
				return;
			}
			int n;
			b.GetType ().GetMethod (w [1]).Invoke (b, w.Length < 3 ? null : new object[] { int.TryParse (w [2], out n) ? (object)n : w [2] });
			Engine.Frame ();
			break;
		case "down":
		case "drag":
		case "up":
			Input.mousePosition = new Vector3 (float.Parse (w [1]), float.Parse (w [2]), 0);
			// down sets buttonDown and button, drag sets only button, and up sets only buttonUp.
			// All three are cleared after the single frame, so no flag carries into the next
			// command.
			Input.buttonDown = w [0] == "down";
			Input.button = w [0] != "up";
			Input.buttonUp = w [0] == "up";
			Engine.Frame ();
			Input.buttonDown = Input.button = Input.buttonUp = false;
			break;
		case "wait":
			// Seconds become frames at 60 a second, rounded: "wait 0.98" is 58.8, so 59 frames.
			for (int i = (int)Math.Round (double.Parse (w [1]) * 60); i > 0; i--) {
				Engine.Frame ();
			}
			break;
		case "show":
			// Everything after "show " is the name, so names with spaces such as Scroll View work.
			string name = line.Substring (5);
			// Active objects sort first because false orders before true; among equals the list
			// order holds.
			GameObject o = Engine.objects.Where (g => g.name == name).OrderBy (g => !g.activeInHierarchy).FirstOrDefault ();
			if (o == null) {
				Console.WriteLine ("no " + name);
				return;
			}
			Renderer r = o.GetComponent<Renderer> ();
			// A SpriteRenderer reports its own color and a plain Renderer its material's colour.
			Color c = r is SpriteRenderer ? ((SpriteRenderer)r).color : r == null ? default (Color) : r.material.color;
			Vector3 p = o.transform.position;
			Console.WriteLine ("{0}: {1} at {2:0.##} {3:0.##} {4:0.##} turned {5:0.#} colour {6} children {7}", name, o.activeInHierarchy ? "active" : "inactive", p.x, p.y, p.z, o.transform.rotation.eulerAngles.z, r == null ? "none" : string.Format ("{0:0.##} {1:0.##} {2:0.##}", c.r, c.g, c.b), o.transform.children.Count);
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			break;
		}
	}
}
