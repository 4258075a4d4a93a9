/*
 * Activates the mode list for the category chosen in SelectionScene and plays a click on every
 * mouse press. Choosing an item stores it in static fields, then loads LoadingScene with scene
 * number 3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SubSelectionScene : MonoBehaviour {

	public static int subSelectedItem = 0;

	public static int subSceneSelected = 0;

	public List<GameObject> listOfModes = new List<GameObject> ();


	IEnumerator Start()
	{

		Camera.main.aspect = 1.5f;
		GameObject.Find ("selectOne").GetComponent<AudioSource> ().Play ();
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.TopBanner);
		// SelectedCategory is treated as 1-based, so category 1 activates listOfModes[0].
		listOfModes[SelectionScene.SelectedCategory - 1].SetActive (true);

		yield return new WaitForSeconds (2.5f);
		GameObject.Find("Scroll View").GetComponent<Animator> ().enabled = false;
	}

	void Update()
	{
		if (Input.GetMouseButtonDown (0)) {
			SoundManager.instance.playEffect (SoundManager.instance.buttonClick);
		}
	}

	public void selectItem(int item){
		SoundManager.instance.playEffect (SoundManager.instance.buttonClick);
		subSelectedItem = item;
		Debug.Log ("subSelectedItem = " + subSelectedItem);
		LoadingScene.SceneNumber = 3;
		SceneManager.LoadSceneAsync ("LoadingScene");

		subSceneSelected++;
		// The counter is static and so persists across visits, meaning the 2nd, 4th and 6th
		// selections call DorbeVan.ShowInterstitial.
		if (subSceneSelected % 2 == 0) {
			DorbeVan.ShowInterstitial ();
		}
	}
 }
