/*
 * Moves the camera to the x and y of the first entry of players on every frame, keeping the z it
 * started with. The players list must not be empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraPush : MonoBehaviour {

	Transform trans;
	public Vector3 pos;
	public float limitDistance;
	public float amountToAdd;
	public float speed;
	public float addNow;
	public float dist;
	public List<GameObject> players = new List<GameObject>();
	GameManager manager;

	void Start () {
		trans = transform;
		pos = trans.position;
		manager = GameObject.FindWithTag("Manager").GetComponent<GameManager>();
	}

	void Update () {
		pos.y = players[0].transform.position.y;
		pos.x = players[0].transform.position.x;
		trans.position = pos;
	}
}
