/*
 * Loads the named scene. Because backClicked starts at 1, DorbeVan.ShowUnityAd is called on the
 * 3rd, 7th and 11th press.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class backButton : MonoBehaviour {

	public static int backClicked = 1;
	public void backfunction(string sceneName)
	{
		SceneManager.LoadSceneAsync (sceneName);

		backClicked++;

		if (backClicked % 4 == 0) {
			DorbeVan.ShowUnityAd ();
		}
	}
}
