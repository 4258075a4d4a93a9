/*
 * Toggles between two color palette objects: it turns on the hidden one, runs its Animator for one
 * second through a coroutine, and points colorPlateRotater at it so rotation applies to the
 * visible palette.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class PaletteSwitcher : MonoBehaviour
{
	public List<GameObject> listOfColorPalette = new List<GameObject> ();

	void Start ()
	{
		listOfColorPalette [0].SetActive (true);
	}

	public void changePalette ()
	{
		// Only the first two list entries are used; if neither is active, nothing happens.
		if (listOfColorPalette [0].activeSelf) {
			listOfColorPalette [0].SetActive (false);
			listOfColorPalette [1].SetActive (true);
			listOfColorPalette [1].GetComponent<Animator> ().enabled=true;
			StartCoroutine (OffAnimation(listOfColorPalette [1])); 
			colorPlateRotater.instance.circle = listOfColorPalette [1];
		} else if (listOfColorPalette [1].activeSelf) {
			listOfColorPalette [1].SetActive (false);
			listOfColorPalette [0].SetActive (true);
			listOfColorPalette [0].GetComponent<Animator> ().enabled=true;
			StartCoroutine (OffAnimation(listOfColorPalette [0]));
			colorPlateRotater.instance.circle = listOfColorPalette [0];
		}
	}
	IEnumerator OffAnimation(GameObject palette){
		yield return new WaitForSeconds (1);
		palette.GetComponent<Animator> ().enabled = false;
	}
}
