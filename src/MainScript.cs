/*
 * Builds the coloring page. On start it reads, through statics, the category and item chosen in
 * earlier scenes, instantiates the matching prefab from one of ten inspector lists, shows that
 * category's background and parents the art under the canvas ArtPanel. selectedColor is shared
 * with the brush and palette scripts, and the home and restart buttons leave the scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainScript : MonoBehaviour
{
	/// <summary>
	/// Current paint color, starting as blue; palette handles write it and dotGenerator reads it.
	/// </summary>
	public static Color selectedColor = Color.blue;
	public GameObject textField;
	/// <summary>
	/// Static, so it survives the scene reload done by RestartButton.
	/// </summary>
	public static bool textShown = false;
	public List<GameObject> listof123 = new List<GameObject> ();
	public List<GameObject> listofABC = new List<GameObject> ();
	public List<GameObject> listofAnimals = new List<GameObject> ();
	public List<GameObject> listofBirds = new List<GameObject> ();
	public List<GameObject> listofFruits = new List<GameObject> ();
	public List<GameObject> listofShapes = new List<GameObject> ();
	public List<GameObject> listofSweets = new List<GameObject> ();
	public List<GameObject> listofToys = new List<GameObject> ();
	public List<GameObject> listofVegetabls = new List<GameObject> ();
	public List<GameObject> listofVehicles = new List<GameObject> ();
	public List<GameObject> listOfBg = new List<GameObject> ();

	void Start ()
	{
		Camera.main.aspect = 1.5f;
		GameObject.Find ("letsColors").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("kidsCheering").GetComponent<AudioSource> ().Play ();
		TeldetixAli.ShowAddBanner (TeldetixAli.TeldetixAdPostion.bottomCenter);
		if (textShown) {
			Destroy (textField);
		}
		GameObject currentObject = new GameObject ();
		// Categories 1 to 10 map to the lists in field order; any other value instantiates no
		// prefab.
		switch (SelectionScene.SelectedCategory) {
		case 1:
			// subSelectedItem is 1-based, so category 1 with item 3 instantiates listof123[2].
			currentObject = Instantiate (listof123 [SubSelectionScene.subSelectedItem - 1], Vector3.zero, Quaternion.Euler (Vector3.zero));
			break;
		case 2:
			currentObject = Instantiate (listofABC [SubSelectionScene.subSelectedItem - 1], Vector3.zero, Quaternion.Euler (Vector3.zero));
			break;
		case 3:
			currentObject = Instantiate (listofAnimals [SubSelectionScene.subSelectedItem - 1], Vector3.zero, Quaternion.Euler (Vector3.zero));
			break;
		case 4:
			currentObject = Instantiate (listofBirds [SubSelectionScene.subSelectedItem - 1], Vector3.zero, Quaternion.Euler (Vector3.zero));
			break;
		case 5:
			currentObject = Instantiate (listofFruits [SubSelectionScene.subSelectedItem - 1], Vector3.zero, Quaternion.Euler (Vector3.zero));
			break;
		case 6:
			currentObject = Instantiate (listofShapes [SubSelectionScene.subSelectedItem - 1], Vector3.zero, Quaternion.Euler (Vector3.zero));
			break;
		case 7:
			currentObject = Instantiate (listofSweets [SubSelectionScene.subSelectedItem - 1], Vector3.zero, Quaternion.Euler (Vector3.zero));
			break;
		case 8:
			currentObject = Instantiate (listofToys [SubSelectionScene.subSelectedItem - 1], Vector3.zero, Quaternion.Euler (Vector3.zero));
			break;
		case 9:
			currentObject = Instantiate (listofVegetabls [SubSelectionScene.subSelectedItem - 1], Vector3.zero, Quaternion.Euler (Vector3.zero));
			break;
		case 10:
			currentObject = Instantiate (listofVehicles [SubSelectionScene.subSelectedItem - 1], Vector3.zero, Quaternion.Euler (Vector3.zero));
			break;
		default:
			break;
		}
		// Backgrounds are also indexed from the 1-based category, so listOfBg needs one entry per
		// category in the same order.
		listOfBg [SelectionScene.SelectedCategory - 1].SetActive (true);
		currentObject.transform.SetParent (GameObject.Find ("Canvas").transform.Find ("ArtPanel").transform);
		// SetParent keeps the world transform by default, which alters localScale; resetting it
		// gives the prefab its own size under ArtPanel.
		currentObject.transform.localScale = Vector3.one;
	}

	public void HomeButton ()
	{
		LoadingScene.SceneNumber = 10;
		SceneManager.LoadSceneAsync ("LoadingScene");
	}

	public void RestartButton ()
	{
		// Set before reloading so the next Start destroys the text field.
		textShown = true;
		UnityEngine.SceneManagement.SceneManager.LoadSceneAsync ("GamePlayScene");
	}
}
