/*
 * Holds the round state and runs the round clock. Once countToStart is set, isGame turns on after
 * half a second. While a round runs, it refreshes the score, best and timer texts, saves any new
 * best, and counts the timer down only after the launch. When the timer reaches zero, the round
 * ends with the game-over UI and an ad, and isOver stops that from repeating.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public bool isReplay;
	public bool isWin;
	public bool canShoot;
	public bool countToStart;
	public GameObject girlPref;
	public GameObject guyPref;
	public GameObject tutoObj;
	public GameObject overUI;
	public GameObject gameUI;
	public GameObject restartBut;
	public TextMesh scoreText;
	public TextMesh bestText;
	public TextMesh timerText;
	public GUIStyle scoreStyle;
	Rect frame;
	public int score=0;
	public int best=0;
	public AudioSource audio;
	public AdsCaller adsCaller;
	public int attempts=3;

	public bool isGame;
	public bool isTuto;
	public bool isMenu;
	public bool isOver;
	public bool isLaunched;

	public float timer;
	float chrono = 0f;

	void Start ()
	{
		best = PlayerPrefs.GetInt ("best");
		audio = GetComponent<AudioSource> ();
		frame = new Rect (0f, 0f, Screen.width, Screen.height);
		
		adsCaller = GetComponent<AdsCaller> ();
		if (isMenu) {
			// When isMenu is set, an AppLovin ad is requested at start.
			adsCaller.ShowAppLovin();
		}
	}
	
	void Update ()
	{
		if (countToStart) {
			if (chrono < 0.5f) {
				chrono += Time.deltaTime;
			} else {
				isGame = true;
				chrono = 0f;
			}
		}
			
		if (isGame && !isOver) {

			scoreText.text = "Score: " + score;
			bestText.text = "Best: " + best;
			timerText.text = timer.ToString ("0.00");
			if (score > best) {
				best = score;
				PlayerPrefs.SetInt ("best", best);
			}

			if (isLaunched) {
				timer -= Time.deltaTime;
			}			

			if (timer <= 0f) {
				overUI.SetActive (true);
				isOver = true;
				isGame = false;
				adsCaller.ShowChartBoost ();
			}
		}
	}

	void OnApplicationQuit(){
		PlayerPrefs.SetInt ("best", best);
	}
}
