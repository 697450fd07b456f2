// The game scene that Unity would load, built in code on the engine stand-in; blank sprites and sounds stand in for the art.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the whole scene in its constructor and keeps the objects that Program and the tests
/// reach. Run and Hit are how those callers move time forward and report contacts.
/// </summary>
public class GameScene {
	/// <summary>
	/// Seconds per simulated frame. Run steps by this amount, so 20 frames make one second.
	/// </summary>
	public const float frame = 0.05f;
	public readonly StoreSettings settings;
	public readonly IAPPersistentObject shop;
	public readonly GameManager manager;
	public readonly GameObject head, body, asteroid, ground;
	public readonly Arrow arrow;
	public readonly CameraPush cameraPush;
	public readonly BgManager background;

	public GameScene () {
		// Nothing added here wakes before the first Host.Frame, so the loop below fills these
		// fields before Awake copies them into PlayerPrefs. Each link ends in its own field's
		// name, which AdsTests matches, and appstore keeps its default.
		settings = Make ("StoreSettings").AddComponent<StoreSettings> ();
		// placeholder links and ids
		foreach (var field in typeof (StoreSettings).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			if (field.Name != "appstore") field.SetValue (settings, "https://example.com/" + field.Name);
		Make ("ChartboostPersistentObject").AddComponent<ChartboostPersistentObject> ();
		Make ("ApplovinPersistentObject").AddComponent<ApplovinPersistentObject> ();
		Make ("AmazonAdsPersistentObject").AddComponent<AmazonAdsPersistentObject> ();
		shop = Make ("IAPPersistentObject").AddComponent<IAPPersistentObject> ();
		shop.googleBase64Key = "googleBase64Key";
		// Both stores get the same array object, so a change made through either field shows in
		// the other.
		shop.googleIABProductIDs = shop.amazonProductIDs = new[] { "5000wrongwaydodge", "50000wrongwaydodge", "500000wrongwaydodge", "5000000wrongwaydodge" };

		var managerObject = Make ("GameManager", tag: "Manager");
		manager = managerObject.AddComponent<GameManager> ();
		manager.countToStart = true;
		manager.timer = 5f;
		manager.scoreText = Make ("ScoreText", managerObject).AddComponent<TextMesh> ();
		manager.bestText = Make ("BestText", managerObject).AddComponent<TextMesh> ();
		manager.timerText = Make ("TimerText", managerObject).AddComponent<TextMesh> ();
		manager.overUI = Make ("OverUI");
		manager.overUI.SetActive (false);
		manager.restartBut = Make ("RestartButton");
		manager.restartBut.SetActive (false);
		managerObject.AddComponent<AdsCaller> ();
		managerObject.AddComponent<AudioSource> ();

		var guy = Make ("Guy");
		guy.AddComponent<AudioSource> ();
		var ragdoll = guy.AddComponent<HurtScreams> ();
		ragdoll.screams = new List<AudioClip> { new AudioClip { name = "scream1" }, new AudioClip { name = "scream2" } };
		ragdoll.smash = new AudioClip { name = "smash" };
		ragdoll.WithBlood = true;
		ragdoll.manager = manager;
		// The prefab leaves Host.scene, so it never wakes or updates. Components added after this
		// call still land on it, and Instantiate copies them into each BloodPixel(Clone).
		var bloodPixel = Host.Prefab (Make ("BloodPixel"));
		bloodPixel.AddComponent<BloodPixel> ();
		bloodPixel.AddComponent<SpriteRenderer> ().color = new Color (0.6f, 0f, 0f, 1f);
		bloodPixel.AddComponent<Rigidbody2D> ();
		ragdoll.head = head = Part ("Head", guy, bloodPixel);
		head.AddComponent<HingeJoint2D> ();
		ragdoll.body = body = Part ("Body", guy, bloodPixel);
		// Only the body has a Rigidbody2D, so Host.Frame moves the body by its velocity while the
		// head stays where it was made.
		body.AddComponent<Rigidbody2D> ();

		var cameraObject = Make ("Main Camera", tag: "MainCamera");
		cameraObject.transform.position = new Vector3 (0f, 0f, -10f);
		var camera = cameraObject.AddComponent<Camera> ();
		cameraPush = cameraObject.AddComponent<CameraPush> ();
		cameraPush.players.Add (body);

		var arrowObject = Make ("Arrow");
		arrowObject.AddComponent<SpriteRenderer> ().enabled = false;
		arrow = arrowObject.AddComponent<Arrow> ();
		arrow.scream = ragdoll;
		arrow.cam = camera;
		arrow.manager = manager;

		var backgroundObject = Make ("Background");
		background = backgroundObject.AddComponent<BgManager> ();
		background.colorList = new List<Color> { new Color (0.5f, 0.8f, 1f, 1f), new Color (1f, 0.8f, 0.5f, 1f), new Color (0.6f, 1f, 0.6f, 1f) };
		for (int i = 0; i < 3; i++) Make ("Cloud" + i, backgroundObject).AddComponent<SpriteRenderer> ();

		// These objects have no components of their own. Hit hands them over as the other object,
		// so only their names and tags reach the receivers.
		asteroid = Make ("Asteroid", tag: "asteroid");
		ground = Make ("Ground", tag: "ground");
	}

	static GameObject Part (string name, GameObject ragdoll, GameObject bloodPixel) {
		var part = Make (name, ragdoll);
		part.AddComponent<SpriteRenderer> ();
		part.AddComponent<HurtBehavior> ();
		var blood = part.AddComponent<BloodEmitter> ();
		blood.bloodPref = bloodPixel;
		blood.num = 8;
		return part;
	}

	/// <summary>
	/// The GameObject constructor already adds the object to Host.scene. A null parent leaves the
	/// object at the root.
	/// </summary>
	public static GameObject Make (string name, GameObject parent = null, string tag = "Untagged") {
		var go = new GameObject (name) { tag = tag };
		go.transform.parent = parent?.transform;
		return go;
	}

	/// <summary>
	/// Starting at half a frame rounds seconds to whole frames despite float drift. For example,
	/// 0.6 gives times 0.025 to 0.575, which is 12 frames, and anything under 0.025 gives none.
	/// </summary>
	public static void Run (float seconds) {
		for (float time = frame / 2f; time < seconds; time += frame) Host.Frame (frame);
	}

	// as the physics engine reports a contact
	public static void Hit (GameObject part, GameObject other) {
		// Only the behaviours on part itself receive the message, and RequireReceiver logs an
		// error when none of them has the method.
		part.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = other });
	}
}
