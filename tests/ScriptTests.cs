/*
 * Builds small objects with GameScene.Make, adds the one script under test, then drives it with
 * SendMessage, Pointer and Frames. Results are read from the Everyplay flags, the shared log,
 * transforms, joints and the scene list held by Host. Only the last two tests load a full scene,
 * because the ragdoll and the manager are needed there.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScriptTests : EngineTest {
	/// <summary>
	/// Creates a clickable button with a SpriteRenderer and a Button component, handing the
	/// optional panel to Make.
	/// </summary>
	static EveryPlayButtons PanelButton (GameObject panel = null) {
		var button = GameScene.Make ("Button", panel);
		button.AddComponent<SpriteRenderer> ();
		button.AddComponent<Button> ();
		return button.AddComponent<EveryPlayButtons> ();
	}

	/// <summary>
	/// Sends the click message, then steps one frame so that deferred changes show.
	/// </summary>
	static void Click (EveryPlayButtons button) {
		button.gameObject.SendMessage ("OnMouseUpAsButton");
		Frames ();
	}

	[Fact]
	public void TheRecordingPanelTogglesAndDrivesTheRecorder () {
		var content = GameScene.Make ("EveryplayContent");
		content.SetActive (false);
		// The content starts inactive; the toggle is made without it and the other three buttons
		// are made with it.
		EveryPlayButtons toggle = PanelButton (), record = PanelButton (content), stop = PanelButton (content), others = PanelButton (content);
		toggle.everyplayContent = content;
		toggle.on = new Sprite ();
		// One button carries the replay, share and profile flags together, so a single click logs
		// all three calls in that order.
		toggle.isParent = record.isRecord = stop.isStop = others.isReplay = others.isShare = others.isProfile = true;
		// Record and stop hold each other's object so that each can show the other when clicked.
		record.stopButton = stop.gameObject;
		stop.recordButton = record.gameObject;
		Click (toggle);
		Click (record);
		Assert.True (Everyplay.recording && !record.gameObject.activeSelf);
		Click (stop);
		Assert.True (!Everyplay.recording && record.gameObject.activeSelf && !stop.gameObject.activeSelf);
		Click (others);
		Assert.EndsWith ("PlayLastRecording: playing\nEveryplay.ShowSharingModal\nEveryplay.Show\n", log);
		Assert.True (content.activeSelf);
		Click (toggle);
		// A second toggle click leaves the toggle showing its on sprite.
		Assert.Same (toggle.on, toggle.GetComponent<SpriteRenderer> ().sprite);
		// When recording is unsupported, a new parent button deactivates itself within one frame.
		Everyplay.recordingSupported = false;
		var unsupported = PanelButton ();
		unsupported.isParent = true;
		Frames ();
		Assert.False (unsupported.gameObject.activeSelf);
	}

	[Fact]
	public void ADraggedPartFollowsThePointerAndItsReleaseLetsTheHeadGo () {
		// The camera needs the MainCamera tag so that the pointer's screen point can be turned
		// into world space.
		GameScene.Make ("Camera", tag: "MainCamera").AddComponent<Camera> ();
		var arm = GameScene.Make ("Arm").transform;
		arm.position = new Vector3 (0f, 0f, 2f);
		var head = arm.gameObject.AddComponent<DragObject> ().head = GameScene.Make ("Head").AddComponent<HingeJoint2D> ();
		Pointer (320f, 480f, true);
		arm.gameObject.SendMessage ("OnMouseDrag");
		// The screen point 320, 480 lands on world x 1, y 1, while the arm keeps its z of 2.
		Assert.Equal ("(1.0, 1.0, 2.0)", arm.position.ToString ());
		Pointer (320f, 480f, false);
		Assert.False (head.enabled);
	}

	[Fact]
	public void OnlyAnAsteroidBreaksTheJoint () {
		var part = GameScene.Make ("Arm");
		var joint = part.AddComponent<HingeJoint2D> ();
		part.AddComponent<RemoveJoint> ();
		Frames ();
		// A hit by the part itself leaves the joint enabled; only a hit by an object tagged
		// asteroid disables it.
		GameScene.Hit (part, part);
		Assert.True (joint.enabled);
		GameScene.Hit (part, GameScene.Make ("Rock", tag: "asteroid"));
		Assert.False (joint.enabled);
	}

	[Fact]
	public void ThePointerFacesTheTargetWhileTheButtonIsHeld () {
		var target = GameScene.Make ("Target", tag: "target").transform;
		target.position = new Vector3 (1f, 1f, 0f);
		var pointer = GameScene.Make ("Pointer").AddComponent<RotateArrow> ().transform;
		Frames ();
		target.position = new Vector3 (0f, 1f, 0f);
		Frames ();
		// The arrow still faces the first target position, (1, 1) from the origin at 45°, because
		// no button is held yet.
		Assert.Equal (45f, pointer.eulerAngles.z, 3);
		Pointer (0f, 0f, true);
		// While the button is held, it turns to the moved target at (0, 1), which is 90°.
		Assert.Equal (90f, pointer.eulerAngles.z, 3);
	}

	[Fact]
	public void AHeartIsDrawnEveryTimeBetween () {
		var drawer = GameScene.Make ("Drawer").AddComponent<DrawHeart> ();
		drawer.heart = Host.Prefab (GameScene.Make ("Heart"));
		drawer.timeBetween = 0.5f;
		drawer.transform.position = new Vector3 (2f, 3f, 0f);
		Frames (0.5f);
		Assert.Null (GameObject.Find ("Heart(Clone)"));
		Frames (0.75f);
		// No heart exists at 0.5 seconds; by 1.25 seconds two hearts have been placed at the
		// drawer's x.
		Assert.Equal (2, Host.scene.Count (go => go.name == "Heart(Clone)" && go.transform.position.x == 2f));
	}

	[Fact]
	public void AnExplosionReplacesTheRagdollWhenItsLifeIsOver () {
		var scene = Load ();
		var screams = scene.body.transform.parent.GetComponent<HurtScreams> ();
		screams.isDestroy = true;
		screams.life = 0.5f;
		screams.explosion = Host.Prefab (GameScene.Make ("Explosion"));
		screams.pos = scene.head.transform;
		scene.head.transform.position = new Vector3 (4f, 5f, 0f);
		// With a life of 0.5, the body remains at 0.4 seconds and is gone by 0.6 seconds.
		Frames (0.4f);
		Assert.Contains (scene.body, Host.scene);
		Frames (0.2f);
		Assert.DoesNotContain (scene.body, Host.scene);
		// The explosion appears at the head's x of 4, since pos points to the head.
		Assert.Equal (4f, GameObject.Find ("Explosion(Clone)").transform.position.x);
	}

	[Fact]
	public void TheAnimationsEndRemovesItsObjectAndTellsTheManager () {
		Load ();
		var blast = GameScene.Make ("Blast");
		blast.AddComponent<DestroyWhenDone> ();
		blast.SendMessage ("DestroyThis");
		// The loaded scene supplies the manager, so removing the object logs no error.
		Assert.DoesNotContain (blast, Host.scene);
		Assert.DoesNotContain ("Error", log);
	}
}
