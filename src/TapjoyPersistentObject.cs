/*
 * Keeps a ray, a raycast hit and a text mesh field, with no methods.
 */
using UnityEngine;

using Prime31;

public class TapjoyPersistentObject : MonoBehaviour {
	
	private Ray ray;
	private RaycastHit rayCastHit;
	public TextMesh getTapPointsText;
}
