/*
 * Declares a private vector and a public speed, and no methods.
 */
using UnityEngine;

public class SpikeBehavior : MonoBehaviour
{
	Vector3 eul;
	public float speed;
}
