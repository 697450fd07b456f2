/*
 * Each test loads a game scene, steps it forward with Frames and feeds pointer presses and
 * releases through Pointer. It then checks the manager's round flags, score and labels, the
 * ragdoll's joints, velocity and tint, the PlayerPrefs best, the Chartboost interstitial count and
 * the logged audio. Timings are split across several Frames calls so that a state can be checked
 * just before and just after it changes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : EngineTest {
	/// <summary>
	/// Only "google" with nothing purchased expects one interstitial; one purchase or the "noAds"
	/// store expects none.
	/// </summary>
	[Theory]
	[InlineData ("google", 0, 1)]
	[InlineData ("google", 1, 0)]
	[InlineData ("noAds", 0, 0)]
	public void ARoundCountsInKeepsTheBestAndEndsWhenTimeRunsOut (string appstore, int purchased, int interstitials) {
		var game = Load (appstore, purchased).manager;
		game.timer = 1f;
		PlayerPrefs.SetInt ("best", 40);
		Frames (0.4f);
		Assert.False (game.isGame);
		// At 0.6 seconds the labels show score 0, the stored best of 40 and a timer still at its
		// full 1.00.
		Frames (0.2f);
		Assert.Equal ("Score: 0 Best: 40 1.00", game.scoreText.text + " " + game.bestText.text + " " + game.timerText.text);
		game.score = 120;
		Pointer (240f, 400f, true);
		Pointer (240f, 400f, false);
		// Half a second after the tap, the best has become the set score of 120 and the timer has
		// dropped to about 0.5.
		Frames (0.5f);
		Assert.Equal (120, PlayerPrefs.GetInt ("best"));
		Assert.InRange (float.Parse (game.timerText.text), 0.4f, 0.6f);
		Frames (0.6f);
		Assert.True (game.isOver && game.overUI.activeSelf);
		Assert.Equal (interstitials, Chartboost.interstitialsShown);
	}

	[Fact]
	public void PressDragAndReleaseAimAndThrowTheRagdollDuringTheRoundOnly () {
		var scene = Load ();
		var arrow = scene.arrow.transform;
		Pointer (240f, 400f, true);
		Pointer (300f, 470f, false);
		// Only the second drag, made after this wait, is checked.
		Frames (0.5f);
		Pointer (240f, 400f, true);
		Pointer (300f, 470f, true);
		// the pointer stands 0.75 right of the arrow and 0.875 above it in the world
		Assert.True (arrow.GetComponent<SpriteRenderer> ().enabled);
		Assert.Equal ("0.12 319", arrow.localScale.y.ToString ("F2") + " " + arrow.eulerAngles.z.ToString ("F0"));
		Pointer (300f, 470f, false);
		Pointer (200f, 300f, true);
		Pointer (200f, 300f, false);
		// The launch velocity is 20 times the pointer offset above: 0.75 × 20 = 15 and 0.875 × 20
		// = 17.5.
		Assert.Equal ("(15.0, 17.5)", scene.body.GetComponent<Rigidbody2D> ().velocity.ToString ());
		Assert.False (scene.head.GetComponent<HingeJoint2D> ().enabled);
		Assert.True (scene.manager.isLaunched && scene.manager.restartBut.activeSelf);
	}

	[Fact]
	public void AHitDuringTheRoundBleedsScreamsAndScoresAndTheGroundEndsIt () {
		var scene = Load ();
		var joint = scene.head.GetComponent<HingeJoint2D> ();
		Frames ();
		// A hit by the arrow keeps the head joint, while an asteroid hit breaks it.
		GameScene.Hit (scene.body, scene.arrow.gameObject);
		Assert.True (joint.enabled);
		GameScene.Hit (scene.body, scene.asteroid);
		Assert.False (joint.enabled);
		// The first asteroid hit scores nothing but sets the body's green channel to 0.5.
		Assert.True (scene.manager.score == 0 && scene.body.GetComponent<SpriteRenderer> ().color.g == 0.5f);
		Frames (0.5f);
		GameScene.Hit (scene.body, scene.asteroid);
		// A later hit, after 0.5 seconds, adds between 50 and 99.
		Assert.InRange (scene.manager.score, 50, 99);
		Assert.True (scene.body.GetComponent<BloodEmitter> ().canSend && !scene.manager.isOver);
		// The log is read from its first "Audio" entry: a smash, then scream1 or scream2.
		Assert.Matches ("^AudioSource plays smash\nAudioSource plays scream[12]\n$", log.Substring (log.IndexOf ("Audio")));
		GameScene.Hit (scene.head, scene.ground);
		Assert.True (scene.manager.isOver && scene.manager.overUI.activeSelf);
		Assert.Equal (1, Chartboost.interstitialsShown);
	}

	[Fact]
	public void ABloodBurstSendsNumTurnedPixelsThatFadeAndGo () {
		var scene = Load ();
		// A 30° body gives pixels near 330°, which is 360 − 30, within the 325.9–335.1 range.
		scene.body.transform.eulerAngles = new Vector3 (0f, 0f, 30f);
		scene.body.GetComponent<BloodEmitter> ().canSend = true;
		Frames (0.1f);
		var pixels = Host.scene.Where (go => go.name == "BloodPixel(Clone)").ToList ();
		Assert.Equal (8, pixels.Count);
		Assert.All (pixels, pixel => {
			Assert.InRange (pixel.transform.eulerAngles.z, 325.9f, 335.1f);
			Assert.InRange (Vector2.Distance (pixel.GetComponent<Rigidbody2D> ().velocity, new Vector2 ()), 10f, 30f);
			Assert.InRange (pixel.GetComponent<SpriteRenderer> ().color.a, 0f, 0.99f);
		});
		// Every pixel is gone after 1.1 more seconds.
		Frames (1.1f);
		Assert.Null (GameObject.Find ("BloodPixel(Clone)"));
	}

	[Fact]
	public void TheCameraStandsOverTheFirstPlayer () {
		var scene = Load ();
		scene.body.transform.position = new Vector3 (3f, -2f, 0f);
		Frames ();
		// The camera takes the body's x and y and keeps z at −10.
		Assert.Equal ("(3.0, -2.0, -10.0)", scene.cameraPush.transform.position.ToString ());
	}

	[Fact]
	public void EveryBackgroundSpriteGetsOneColourOfTheList () {
		var scene = Load ();
		Frames ();
		var colours = scene.background.transform.Cast<Transform> ().Select (child => child.GetComponent<SpriteRenderer> ().color);
		// Distinct must leave exactly one colour, and that colour must be in colorList.
		Assert.Contains (Assert.Single (colours.Distinct ()), scene.background.colorList);
	}
}
