/*
 * Drives Everyplay recording from a set of buttons. Each frame it polls the Button component's
 * isUp flag and clears it, so each release is handled once, and every role flag that is set runs
 * its action in order. The parent button hides itself where recording is unsupported and toggles
 * the panel. The record and stop buttons hide themselves and show each other.
 */
using UnityEngine;

public class EveryPlayButtons : MonoBehaviour {
	public bool isParent = false;
	public bool isRecord = false;
	public bool isStop = false;
	public bool isReplay = false;
	public bool isShare = false;
	public bool isProfile = false;
	public GameObject everyplayContent;
	public GameObject recordButton;
	public GameObject stopButton;
	public Sprite on;
	public Sprite off;

	Button button;
	// Use this for initialization
	void Start () {
		button = GetComponent<Button>();
		if(isParent)
		{
			gameObject.SetActive(Everyplay.IsRecordingSupported());
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(button.isUp)
		{
			button.isUp = false;

			if(isParent)
			{
				everyplayContent.SetActive(!everyplayContent.activeSelf);
				switchSprite();
			}

			if(isRecord)
			{
				StartRecording();
				gameObject.SetActive(false);
				stopButton.SetActive(true);
			}

			if(isStop)
			{
				StopRecording();
				gameObject.SetActive(false);
				recordButton.SetActive(true);
			}

			if(isReplay)
			{
				ReplayVideo();
			}

			if(isShare)
			{
				ShareVideo();
			}

			if(isProfile)
			{
				OpenEveryplay();
			}
		
		}
	}

	void switchSprite()
	{
		if(everyplayContent.activeSelf)
		{
			// This runs after the toggle, so an open panel shows the off sprite.
			GetComponent<SpriteRenderer>().sprite = off;
		}
		else
		{
			GetComponent<SpriteRenderer>().sprite = on;
		}
	}

	void StartRecording()
	{
		Everyplay.StartRecording();
	}

	void StopRecording()
	{
		Everyplay.StopRecording();
	}

	void OpenEveryplay()
	{
		Everyplay.Show();
	}

	void ReplayVideo()
	{
		Everyplay.PlayLastRecording();
	}

	void ShareVideo()
	{
		Everyplay.ShowSharingModal();
	}
}
