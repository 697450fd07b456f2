// Stand-in for the Unity engine's services and built-in components (UnityEngine). Bodies move by their velocity, with
// no gravity and no collision detection: the host sends OnCollisionEnter2D. Sounds, URLs and logs are printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum ForceMode2D { Force, Impulse }

	public static class Input {
		internal static bool held, wasHeld;
		public static Vector3 mousePosition { get; internal set; }
		// down and up are true in the frame of the change alone
		public static bool GetMouseButtonDown (int button) => held && !wasHeld;
		public static bool GetMouseButton (int button) => held;
		public static bool GetMouseButtonUp (int button) => !held && wasHeld;
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public static class Screen {
		public static int width => 480;
		public static int height => 800;
	}

	// orthographic, of Unity's default size: the screen is 10 world units high
	public class Camera : Behaviour {
		public static Camera main => GameObject.FindWithTag ("MainCamera")?.GetComponent<Camera> ();

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			float unit = 10f / Screen.height;
			var p = transform.position;
			return new Vector3 (p.x + (position.x - Screen.width / 2f) * unit, p.y + (position.y - Screen.height / 2f) * unit, p.z + position.z);
		}
		public Ray ScreenPointToRay (Vector3 position) => new Ray (ScreenToWorldPoint (position), Vector3.forward);
	}

	public struct Ray {
		public Ray (Vector3 origin, Vector3 direction) { }
	}

	public struct RaycastHit { }

	public static class Physics {
		// nothing has a 3D collider
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance, LayerMask layerMask) {
			hit = new RaycastHit ();
			return false;
		}
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		// a mass of 1; a force acts for one physics step of 0.02 s
		public void AddForce (Vector2 force, ForceMode2D mode = ForceMode2D.Force) {
			velocity += mode == ForceMode2D.Impulse ? force : force * 0.02f;
		}
	}

	public class HingeJoint2D : Behaviour { }

	public class Sprite : Object { }

	public class SpriteRenderer : Behaviour {
		public Color color = new Color (1f, 1f, 1f, 1f);
		public Sprite sprite;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public void PlayOneShot (AudioClip clip, float volumeScale) { Debug.Log ("AudioSource plays " + clip.name); }
	}

	public class TextMesh : Component {
		public string text;
	}

	public class GUIStyle { }

	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new ();
		public static int GetInt (string key) => prefs.TryGetValue (key, out var value) && value is int i ? i : 0;
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static string GetString (string key) => prefs.TryGetValue (key, out var value) && value is string s ? s : "";
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static void DeleteAll () { prefs.Clear (); }
	}

	public static class Application {
		public static void OpenURL (string url) { Debug.Log ("Application.OpenURL " + url); }
		public static void Quit () {
			foreach (var go in Host.scene.ToList ()) go.Receive ("OnApplicationQuit", null, false);
			Debug.Log ("Application.Quit");
			Host.quit = true;
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
	}
}
