/*
 * Holds the shared state for one character: its sounds, blood setting and parts. ThrowAway frees
 * the head joint and pushes the body. When isDestroy is set, life counts down, and at zero an
 * explosion spawns at pos and the object is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class HurtScreams : MonoBehaviour
{
	/// <summary>
	/// Needs at least one clip, because HurtBehavior picks one at random on each hit.
	/// </summary>
	public List<AudioClip> screams = new List<AudioClip>();
	public bool WithBlood;
	public AudioClip smash;
	public AudioSource audio;
	public Vector2 theY;
	public Vector2 theX;
	public GameManager manager;
	public GameObject head;
	public GameObject body;
	public GameObject explosion;
	public GameObject xObj;
	public GameObject corObj;
	public float life;
	public bool isDestroy=false;
	public Transform pos;

	void Awake ()
	{
		audio = GetComponent<AudioSource> ();
	}

	void Start ()
	{	

	}

	public void ThrowAway (Vector2 vec)
	{
		head.GetComponent<HingeJoint2D> ().enabled = false;
		body.GetComponent<Rigidbody2D> ().AddForce (vec, ForceMode2D.Impulse);
	}
	
	void Update ()
	{
		if(isDestroy){
			life -= Time.deltaTime;
			if(life<=0f){
				Instantiate(explosion,pos.position,Quaternion.identity);
				Destroy(gameObject);
			}
		}
	}
}
