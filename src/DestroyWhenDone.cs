/*
 * Destroys its object, then asks the Manager-tagged object to run ReintiateGuy if it has that
 * method.
 */
using UnityEngine;

public class DestroyWhenDone : MonoBehaviour {
	void DestroyThis () {
		Destroy (gameObject);
		GameObject.FindWithTag ("Manager").SendMessage("ReintiateGuy",SendMessageOptions.DontRequireReceiver);
	}
}
