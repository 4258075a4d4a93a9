/*
 * Spins the circle palette around Z while a press holds: startRotation sets the direction and
 * turns rotation on, stopRotation turns it off.
 */
using UnityEngine;

public class colorPlateRotater : MonoBehaviour {
	public static colorPlateRotater instance;
	public GameObject circle;
	[Range(0,10)]
	public float speed;
	bool rotate;
	int rotateDirection=1;
	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		if (rotate) {
			// Adds speed degrees each frame, so the rate depends on frame rate; a negative
			// direction reverses the spin.
			circle.transform.rotation = Quaternion.Euler (circle.transform.rotation.eulerAngles.x,circle.transform.rotation.eulerAngles.y,circle.transform.rotation.eulerAngles.z+rotateDirection*speed);
		}
	}
	public void startRotation(int direction){
		Debug.Log ("Clicked");
		rotateDirection = direction;
		rotate = true;
	}
	public void stopRotation(){
		rotate = false;
	}
}
