using UnityEngine;

public class DrawHeart : MonoBehaviour {

	public GameObject heart;
	public float timeBetween;
	float chrono = 0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// One heart spawns each time timeBetween seconds build up, then the count restarts.
		if (chrono < timeBetween) {
			chrono+=Time.deltaTime;
		}
		else {
			Instantiate(heart, transform.position, Quaternion.identity);
			chrono=0f;
		}
	}
}
