/*
 * Reacts when a body part hits anything whose tag contains asteroid, weapon or ground by detaching
 * the head joint and tinting the part. During a live round it also plays the smash and scream
 * sounds, may start blood and adds 50 to 99 points. Touching ground also ends the round.
 */
using UnityEngine;

public class HurtBehavior : MonoBehaviour {

	SpriteRenderer sr;
	public Sprite nor;
	public Sprite hurt;
	public bool isHead = false;
	BloodEmitter blood;
	public Vector2 range;
	HurtScreams scream;
	GameManager manager;

	void Awake () {
		sr = GetComponent<SpriteRenderer> ();
		blood = GetComponent<BloodEmitter> ();
		// Needs a HurtScreams component on the parent and a Manager-tagged GameManager.
		scream = transform.parent.GetComponent<HurtScreams> ();
		manager = GameObject.FindWithTag ("Manager").GetComponent<GameManager> ();
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D (Collision2D coll) {
		if (coll.gameObject.tag.Contains ("asteroid") || coll.gameObject.tag.Contains ("weapon") || coll.gameObject.tag.Contains ("ground")) {
			scream.head.GetComponent<HingeJoint2D> ().enabled = false;
			int i = Random.Range (0, scream.screams.Count);
			sr.color = new Color (1f,0.5f,0.5f,1f);
			if (manager.isGame && !manager.isOver) {
				if (scream.WithBlood == true) {
					blood.canSend = true;
				}
				scream.audio.PlayOneShot (scream.smash, 1f);
				scream.audio.PlayOneShot (scream.screams [i], 1f);
				manager.score = manager.score + Random.Range (50, 100);
			}
		}

		// The scoring above runs before isOver is set here, so the ground hit that ends the round
		// still scores.
		if (coll.gameObject.tag.Contains ("ground") && !manager.isOver) {
			manager.overUI.SetActive (true);
			manager.isGame = false;
			manager.isOver = true;
			manager.adsCaller.ShowChartBoost ();
		}
	}
}
