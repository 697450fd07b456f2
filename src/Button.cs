/*
 * Sets isUp once a click is released over its object, and nothing here clears it.
 */
using UnityEngine;

public class Button : MonoBehaviour {
	public bool isUp = false;

	void OnMouseUpAsButton () {
		isUp = true;
	}
}
