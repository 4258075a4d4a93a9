/*
 * Copies the sprite color of whatever enters this trigger onto itself and into
 * MainScript.selectedColor.
 */
using UnityEngine;

public class ColorChangerHandle : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other)
	{
		gameObject.GetComponent<SpriteRenderer> ().color = other.GetComponent<SpriteRenderer> ().color;
		MainScript.selectedColor = other.GetComponent<SpriteRenderer> ().color;
	}
}
