/*
 * Turns the object's x axis toward the "target"-tagged object at start and on each frame the mouse
 * is held. A target offset up and right by equal amounts gives 45 degrees.
 */
using UnityEngine;

public class RotateArrow : MonoBehaviour {
	Transform target;
	public float speed;
	void Awake () {
		
	}
	// Use this for initialization
	void Start () {
		target = GameObject.FindWithTag ("target").transform;
		float angle = Mathf.Atan2(target.position.y - transform.position.y, target.position.x-transform.position.x) * Mathf.Rad2Deg;
		transform.eulerAngles = new Vector3 (0, 0, angle);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButton (0)) {
			float angle = Mathf.Atan2(target.position.y - transform.position.y, target.position.x-transform.position.x) * Mathf.Rad2Deg;
			transform.eulerAngles = new Vector3 (0, 0, angle);
		}
	}
}
