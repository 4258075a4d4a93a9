/*
 * Drives the title screen: on start it fixes the camera aspect, plays a welcome sound and shows a
 * banner. Each of the three buttons plays a click, moves the shared Hit_03 particle effect onto
 * the pressed button and plays it, then uses Invoke to run the matching action one second later,
 * so the effect is seen before the scene changes or a store page opens.
 */
using UnityEngine;

public class MainScene : MonoBehaviour
{
	void Start ()
	{
		Camera.main.aspect = 1.5f;
		GameObject.Find ("welcomeTo").GetComponent<AudioSource> ().Play ();
		TeldetixAli.ShowAddBanner (TeldetixAli.TeldetixAdPostion.bottomCenter);
	}

	public void playButton ()
	{
		SoundManager.instance.playEffect (SoundManager.instance.buttonClick);
		GameObject.Find ("Hit_03").transform.position = GameObject.Find ("playButton").transform.position;
		GameObject.Find ("Hit_03").GetComponent<ParticleSystem> ().Play ();
		Invoke ("goToNextScene", 1);
	}

	void goToNextScene ()
	{
		// The destination is handed to LoadingScene through this static before that scene loads.
		LoadingScene.SceneNumber = 1;
		UnityEngine.SceneManagement.SceneManager.LoadScene ("LoadingScene");
	}

	public void rateButton ()
	{
		SoundManager.instance.playEffect (SoundManager.instance.buttonClick);
		GameObject.Find ("Hit_03").transform.position = GameObject.Find ("rateUs").transform.position;
		GameObject.Find ("Hit_03").GetComponent<ParticleSystem> ().Play ();
		Invoke ("goToRateScreen", 1);
	}

	void goToRateScreen ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.coloringbook");
	}

	public void moreFunButton ()
	{
		SoundManager.instance.playEffect (SoundManager.instance.buttonClick);
		GameObject.Find ("Hit_03").transform.position = GameObject.Find ("moreGames").transform.position;
		GameObject.Find ("Hit_03").GetComponent<ParticleSystem> ().Play ();
		Invoke ("goToMoreFunPage", 1);
	}

	void goToMoreFunPage ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
}
