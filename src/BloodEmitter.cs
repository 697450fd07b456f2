/*
 * Spawns num blood prefabs on the frame after canSend is set, then clears the flag, so each
 * request emits one burst.
 */
using UnityEngine;

public class BloodEmitter : MonoBehaviour
{
	public GameObject bloodPref;
	public bool canSend=false;
	public int num;

	void Start ()
	{

	}
	
	void Update ()
	{
		if (canSend == true) {
			sendBlood (num, transform.position, transform.eulerAngles);
		}
	}


	public void sendBlood (int num, Vector3 pos, Vector3 rot)
	{
		for (int i = 0; i < num; i++) {
			GameObject go = Instantiate (bloodPref, pos, transform.rotation) as GameObject;
			go.transform.eulerAngles = rot;
			Vector3 angles = go.transform.eulerAngles;
			angles.z += Random.Range (-5, 5);
			// The angles are negated after z gets a jitter of -5 to 4, so a z of 30 with +2
			// becomes -32.
			go.transform.eulerAngles = -angles;
		}
		canSend = false;
	}
}
