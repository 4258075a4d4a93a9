/*
 * Keeps one SoundManager alive across scene loads and routes playback through it, with fxSounds
 * for effects and musicSounds for music clips.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {


	public static SoundManager instance;

	public AudioSource fxSounds, musicSounds;

	public AudioClip buttonClick, sparkle, brush;

	void Awake()
	{
		Debug.Log ("Sound Manager Awake");
		// The first instance survives scene changes, and any later copy, such as one in a reloaded
		// scene, destroys its own GameObject.
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy (gameObject);
		}
	}


	public void playSingle(AudioClip clip)
	{
		fxSounds.clip = clip;
		fxSounds.Play ();
	}

	public void playEffect(AudioClip clip)
	{
		// PlayOneShot lets effects overlap without replacing fxSounds.clip, unlike playSingle.
		fxSounds.PlayOneShot (clip);
	}

	public void PlayLoop(AudioClip clip)
	{
		musicSounds.clip = clip;
		musicSounds.Play ();
	}
	public void stopLoop(AudioClip clip)
	{
		musicSounds.clip = clip;
		musicSounds.Stop ();

	}

}
