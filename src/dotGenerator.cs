/*
 * Paints with a brush. A press spawns a dot in the selected color, which follows the pointer while
 * it is over a collider not tagged colorBars. A release close to the press point removes the dot
 * and casts a ray, and the shape it hits is filled with the selected color at the end of that same
 * Update.
 */
using UnityEngine;

public class dotGenerator : MonoBehaviour {
	public GameObject dot;
	GameObject currentDot;
	Vector3 location;
	Vector3 startingLocation;
	RaycastHit2D hit;
	float currentZindex;
	bool stop=true;
	private void Update()
	{
		location = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		// The pointer is projected at the current depth so dragged dots keep their own z.
		location.z = currentZindex;


		if (Input.GetMouseButtonDown (0)) {
			onTouchBegan ();
		} else if (Input.GetMouseButtonUp (0)) {
			onTouchEnded ();
		} else if (Input.GetMouseButton (0)) {
			RaycastHit2D dragHit = Physics2D.Raycast (location, Vector3.forward*20);
			Debug.DrawLine (location, Vector3.forward*20, Color.green);
			if (dragHit.collider!=null && dragHit.collider.tag != "colorBars") {
				if (currentDot == null) {
					onTouchBegan ();
				}
				currentDot.transform.position = location;
			} else if (dragHit.collider == null && currentDot!=null) {
				currentDot = null;
			}
		}
		if (hit.collider != null  && !stop && hit.collider.tag!="colorBars") {
			Debug.Log ("Collided With " + hit.collider.gameObject.name);
			hit.collider.gameObject.GetComponent<SpriteRenderer> ().color = MainScript.selectedColor;
			stop = true;
		}
	}
	void onTouchBegan(){
		SoundManager.instance.PlayLoop (SoundManager.instance.brush);
		currentDot = Instantiate (dot, location, Quaternion.Euler (Vector3.zero));
		currentDot.GetComponent<Renderer>().material.color = MainScript.selectedColor;
		currentDot.transform.parent = gameObject.transform;
		currentZindex -= 0.01f;
		currentDot.transform.position = new Vector3 (currentDot.transform.position.x, currentDot.transform.position.y, currentZindex);
		startingLocation = location;
	}
	void onTouchEnded(){
		SoundManager.instance.stopLoop (SoundManager.instance.brush);
		// A release within 0.1 units of the press counts as a tap, which fills a shape instead of
		// leaving a dot.
		if (Vector3.Distance (startingLocation, location) < 0.1f) {
			Destroy (currentDot);
			hit = Physics2D.Raycast (location, Vector3.forward*20);
			Debug.DrawLine (location, Vector3.forward*20);
			stop = false;
		}
	}
}
