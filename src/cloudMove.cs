using UnityEngine;

public class cloudMove : MonoBehaviour {

	public float speed;
	public float startingPoint;
	public float endPoint;

	void Update()
	{
		Vector3 a = transform.position;
		// Moves speed units per frame, unscaled by time, and wraps only past endPoint.
		a.x = a.x + speed;
		if (a.x > endPoint) {
			a.x = startingPoint;
		}
		transform.position = a;
	}
}
