/*
 * A blood particle gets a random red tint and an upward push of 500 to 1499. It fades at 1 to 1.5
 * alpha per second and is destroyed within about one second.
 */
using UnityEngine;

public class BloodPixel : MonoBehaviour {
	SpriteRenderer sr;
	Color col;
	float alpha;
	float speed;

	void Start () {
		speed = Random.Range (1f, 1.5f);
		sr = GetComponent<SpriteRenderer> ();
		col = sr.color;
		col.r = Random.Range (0.3f, 0.8f);
		sr.color = col;
		rigidbody2D.AddForce (transform.up * Random.Range (500, 1500));
		alpha = 1f;
	}

	void Update () {
		if (alpha > 0) {
			alpha -= speed * Time.deltaTime;
			col.a = alpha;
			sr.color = col;
		} else {
			Destroy (gameObject);
		}
	}
}
