/*
 * Aims and launches the character with a press, drag and release. While the button is held, the
 * sprite stretches and rotates toward the pointer. On release, the pointer offset times 20 becomes
 * the impulse for HurtScreams.ThrowAway, and setting isLaunched blocks further input and starts
 * the GameManager timer.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{
	public float distance;
	public HurtScreams scream;
	Vector3 lookPos;
	RaycastHit hit;
	public Camera cam;
	public LayerMask lay;
	public GameManager manager;

	void Start ()
	{
	
	}
	
	void Update ()
	{	
		if (manager.isGame && !manager.isOver && manager.isLaunched == false) 
		{
			Ray ray = cam.ScreenPointToRay (Input.mousePosition); 
			// Input counts only while the pointer ray hits nothing on the lay layers.
			if (!Physics.Raycast (ray, out hit, Mathf.Infinity, lay)) {
				if (Input.GetMouseButtonDown (0)) {	
					GetComponent<SpriteRenderer> ().enabled = true;
				}
				
				if (Input.GetMouseButton (0)) {

					Vector3 mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10f);
					lookPos = Camera.main.ScreenToWorldPoint (mousePos);
					
					distance = Vector2.Distance (new Vector2 (lookPos.x, lookPos.y), new Vector2 (transform.position.x, transform.position.y));
					distance = Mathf.Abs (distance);
					
					Vector3 scale = transform.localScale;
					// The length follows the pointer distance: a pointer 25 units away gives a y
					// scale of 2.5.
					scale.y = distance / 10;
					transform.localScale = scale;
					
					lookPos = lookPos - transform.position;
					// Subtracting 90 points the sprite's up axis at the pointer: an offset of (5,
					// 0) gives 0 - 90 = -90 degrees.
					float angle = Mathf.Atan2 (lookPos.y, lookPos.x) * Mathf.Rad2Deg - 90;
					
					transform.rotation = Quaternion.AngleAxis (angle, Vector3.forward);
				} else {
					GetComponent<SpriteRenderer> ().enabled = false;
				}
				
				if (Input.GetMouseButtonUp (0)) {
					// lookPos still holds the offset from the last held frame, so an offset of (2,
					// 3) becomes a (40, 60) impulse.
					scream.ThrowAway (new Vector2 (lookPos.x * 20f, lookPos.y * 20f));
					manager.isLaunched = true;
					manager.restartBut.SetActive (true);
				}
			}
		}
	}
}
