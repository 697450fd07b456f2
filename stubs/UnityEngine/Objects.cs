// Stand-in for the Unity engine (UnityEngine): objects, components and messages. Host, for the example and the tests
// alone, stands in for the engine's player loop.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object {
		public string name;

		/// <summary>
		/// Copies only this object's own components, each by MemberwiseClone so reference fields
		/// stay shared, and leaves children out. Unity copies the whole hierarchy and clones
		/// serialized fields.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var source = (GameObject)original;
			var copy = new GameObject (source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var component in source.components.Where (c => !(c is Transform))) {
				var clone = (Component)component.MemberwiseClone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			Host.Awaken (copy);
			return copy;
		}

		/// <summary>
		/// Removes the object at once and calls OnDisable but never OnDestroy. Unity destroys at
		/// the end of the frame and calls OnDestroy.
		/// </summary>
		public static void Destroy (Object obj) {
			var gameObject = (GameObject)obj;
			if (!Host.scene.Remove (gameObject)) return;
			foreach (Transform child in gameObject.transform) Destroy (child.gameObject);
			foreach (var behaviour in gameObject.Behaviours ().Where (b => b.awoken)) Host.Call (behaviour, "OnDisable");
		}

		// there is one scene, and it is never unloaded
		public static void DontDestroyOnLoad (Object target) { }
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new ();
		public string tag = "Untagged";
		public readonly Transform transform;
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.scene.Add (this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive (bool value) { active = value; }

		/// <summary>
		/// Awake and OnEnable wait for the next Host.Frame, whereas Unity runs them inside
		/// AddComponent on an active object.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () where T : class => components.OfType<T> ().FirstOrDefault ();
		internal List<MonoBehaviour> Behaviours () => components.OfType<MonoBehaviour> ().ToList ();

		public void SendMessage (string methodName, SendMessageOptions options) { SendMessage (methodName, null, options); }
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			if (!Receive (methodName, value, false) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}
		public void BroadcastMessage (string methodName) {
			if (!Receive (methodName, null, true)) Debug.LogError ("BroadcastMessage " + methodName + " has no receiver!");
		}
		internal bool Receive (string methodName, object value, bool toChildren) {
			bool received = false;
			foreach (var behaviour in Behaviours ()) received |= Host.Call (behaviour, methodName, value);
			if (toChildren) foreach (Transform child in transform) received |= child.gameObject.Receive (methodName, value, true);
			return received;
		}

		public static GameObject Find (string name) => Host.scene.Find (g => g.name == name && g.activeInHierarchy);
		public static GameObject FindWithTag (string tag) => Host.scene.Find (g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D> ();
		public T GetComponent<T> () where T : class => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public void Invoke (string methodName, float time) { Host.invokes.Add ((this, methodName, Host.time + time)); }
	}

	public class Transform : Component, IEnumerable {
		/// <summary>
		/// Only world positions exist, so moving a parent leaves its children where they are,
		/// unlike Unity.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);
		public Quaternion rotation = Quaternion.identity;
		Transform parentTransform;
		readonly List<Transform> children = new ();

		public Vector3 eulerAngles {
			get => rotation.eulerAngles;
			set => rotation = Quaternion.AngleAxis (value.z, Vector3.forward);
		}
		public Vector3 up => rotation * Vector3.up;
		public Transform parent {
			get => parentTransform;
			set { parentTransform?.children.Remove (this); parentTransform = value; value?.children.Add (this); }
		}
		public IEnumerator GetEnumerator () => children.ToList ().GetEnumerator ();
	}

	public static class Host {
		public static readonly List<GameObject> scene = new ();
		internal static readonly List<(MonoBehaviour behaviour, string method, float time)> invokes = new ();
		internal static float time;
		public static bool quit;

		// a prefab is out of the scene: only its copies run
		public static GameObject Prefab (GameObject prefab) {
			scene.Remove (prefab);
			return prefab;
		}

		public static void Pointer (float x, float y, bool held) {
			Input.mousePosition = new Vector3 (x, y, 0f);
			Input.held = held;
		}

		// Awake and OnEnable of new objects, all before any Start; Start; motion; Update; due Invokes
		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			time += deltaTime;
			foreach (var go in Live ()) Awaken (go);
			foreach (var go in Live ())
				foreach (var behaviour in go.Behaviours ().Where (b => b.awoken && !b.started)) {
					behaviour.started = true;
					Call (behaviour, "Start");
				}
			foreach (var body in Live ().Select (go => go.GetComponent<Rigidbody2D> ()).Where (b => b != null))
				body.transform.position += (Vector3)(body.velocity * deltaTime);
			// Update runs even when enabled is false, whereas Unity skips disabled behaviours.
			foreach (var go in Live ())
				foreach (var behaviour in go.Behaviours ().Where (b => b.started && go.activeInHierarchy)) Call (behaviour, "Update");
			foreach (var due in invokes.Where (i => i.time <= time).OrderBy (i => i.time).ToList ()) {
				invokes.Remove (due);
				if (scene.Contains (due.behaviour.gameObject)) Call (due.behaviour, due.method);
			}
			Input.wasHeld = Input.held;
		}

		// destroys every object, and clears PlayerPrefs, the pointer, the Invokes and the clock
		public static void Reset () {
			foreach (var go in scene.ToList ()) Object.Destroy (go);
			PlayerPrefs.DeleteAll ();
			invokes.Clear ();
			Pointer (0f, 0f, Input.wasHeld = false);
			time = 0f;
			quit = false;
		}

		static IEnumerable<GameObject> Live () => scene.ToList ().Where (go => scene.Contains (go) && go.activeInHierarchy);

		internal static void Awaken (GameObject go) {
			if (!go.activeInHierarchy) return;
			foreach (var behaviour in go.Behaviours ().Where (b => !b.awoken)) {
				behaviour.awoken = true;
				Call (behaviour, "Awake");
				Call (behaviour, "OnEnable");
			}
		}

		internal static bool Call (MonoBehaviour behaviour, string method, object value = null) {
			var found = behaviour.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			found?.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, found.GetParameters ().Length == 0 ? null : new[] { value }, null);
			return found != null;
		}
	}
}
