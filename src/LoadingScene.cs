/*
 * Start reads the static SceneNumber, which the caller sets beforehand, and requests the matching
 * scene. Any number other than 1, 2, 3 or 10 loads nothing and leaves this scene in place.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour
{
	/// <summary>
	/// Set before "LoadingScene" is loaded: 1 SelectionScene, 2 SubSelectionScene, 3 GamePlayScene,
	/// 10 MainScene.
	/// </summary>
	public static int SceneNumber;

	void Start ()
	{
		Camera.main.aspect = 1.5f;
		switch (SceneNumber) {
		case 1:
			SceneManager.LoadSceneAsync ("SelectionScene");
			break;
		case 2:
			SceneManager.LoadSceneAsync ("SubSelectionScene");
			break;
		case 3:
			SceneManager.LoadSceneAsync ("GamePlayScene");
			break;
		case 10:
			SceneManager.LoadSceneAsync ("MainScene");
			break;
		}
	}
}
