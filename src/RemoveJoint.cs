using UnityEngine;

public class RemoveJoint : MonoBehaviour {
	HingeJoint2D joint;

	// Use this for initialization
	void Start () {
		joint = GetComponent<HingeJoint2D> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D (Collision2D coll) {
		// Only asteroid hits break this joint; tags are matched by substring.
		if (coll.gameObject.tag.Contains ("asteroid")) {
			joint.enabled = false;
		}
	}
}
