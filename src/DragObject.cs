/*
 * Makes the object follow the pointer at its own depth while dragged. Releasing the mouse button
 * anywhere disables the head joint.
 */
using UnityEngine;

public class DragObject : MonoBehaviour {
	public HingeJoint2D head;

	void Start () {

	}

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonUp(0)){
			head.enabled = false;
		}
	}

	void OnMouseDrag()
	{
		Vector3 pointerPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		pointerPosition.z = transform.position.z;
		transform.position = pointerPosition;
	}
}
