/*
 * Category selection screen: start plays a prompt and shows a banner, then after 2.5 seconds
 * disables the scroll view's Animator. A category button stores its number in SelectedCategory,
 * which MainScript reads later, and loads LoadingScene.
 */
using UnityEngine;
using System.Collections;

public class SelectionScene : MonoBehaviour
{
	public static int SelectedCategory=0;
	IEnumerator Start ()
	{
		Camera.main.aspect = 1.5f;
		GameObject.Find ("selectOne").GetComponent<AudioSource> ().Play ();
		TeldetixAli.ShowAddBanner (TeldetixAli.TeldetixAdPostion.topCenter);
		yield return new WaitForSeconds (2.5f);
		GameObject.Find ("Scroll View").GetComponent<Animator> ().enabled = false;
	}

	public void goToSubSelectionScene (int category)
	{
		SoundManager.instance.playEffect (SoundManager.instance.buttonClick);
		GameObject.Find ("Hit_03").transform.position = Vector3.zero;
		GameObject.Find ("Hit_03").GetComponent<ParticleSystem> ().Play ();
		// Must be 1 to 10 for MainScript to find a prefab and a background.
		SelectedCategory = category;
		Debug.Log ("SelectedCategory = " + SelectedCategory);
		LoadingScene.SceneNumber = 2;
		UnityEngine.SceneManagement.SceneManager.LoadSceneAsync ("LoadingScene");
	}
	void Update(){
		if (Input.GetMouseButtonDown(0)){
			SoundManager.instance.playEffect (SoundManager.instance.buttonClick);
		}
	}
}
