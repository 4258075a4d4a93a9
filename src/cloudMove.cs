/*
 * Moves the object right by speed each frame and wraps it back to startingPoint once x passes
 * endPoint.
 */
using UnityEngine;

public class cloudMove : MonoBehaviour {

	public float speed;
	public float startingPoint;
	public float endPoint;

	void Update()
	{
		Vector3 position = transform.position;
		position.x = position.x + speed;
		if (position.x > endPoint) {
			position.x = startingPoint;
		}
		transform.position = position;
	}
}
