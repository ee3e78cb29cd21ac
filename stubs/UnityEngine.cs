// Stand-in for the Unity engine, a host program that is not rebuilt here. It holds one scene of
// GameObjects and a plain player loop (Player) with only the members that the scripts, the example
// and the tests call. Nothing is drawn and no sound is made: what a player would hear or see open
// is printed instead.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name;
		internal bool destroyed;

		/// <summary>
		/// As in Unity, an object that has been destroyed equals null.
		/// </summary>
		public static bool operator == (Object a, Object b) {
			return ReferenceEquals (a, b) || a is null && b.destroyed || b is null && a.destroyed;
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return base.Equals (other);
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		/// <summary>
		/// Copies the whole hierarchy as "name(Clone)", with no parent.
		/// </summary>
		public static Object Instantiate (Object original) {
			return ((GameObject) original).Copy (null);
		}

		/// <summary>
		/// Carried out at the end of the current frame; until then the object stays usable.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj != null)
				Player.pending.Add ((GameObject) obj);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class BoxCollider : Behaviour {
	}

	public class Transform : Component, IEnumerable {

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion localRotation;
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public IEnumerator GetEnumerator () {
			return children.GetEnumerator ();
		}
	}

	public class GameObject : Object {

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Player.scene.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new () {
			return (T) Add (new T ());
		}

		Component Add (Component component) {
			component.gameObject = this;
			components.Add (component);
			Player.Call (component, "Awake");
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components)
				if (component is T found)
					return found;
			return null;
		}

		/// <summary>
		/// The first object active in the hierarchy with that name; "a/b" is a path of names, at any depth.
		/// </summary>
		public static GameObject Find (string name) {
			string[] path = name.Split ('/');
			foreach (GameObject obj in Player.scene)
				if (obj.activeInHierarchy && obj.IsAt (path))
					return obj;
			return null;
		}

		bool IsAt (string[] path) {
			Transform step = transform;
			for (int i = path.Length - 1; i >= 0; i--) {
				if (step == null || step.gameObject.name != path[i])
					return false;
				step = step.parent;
			}
			return true;
		}

		/// <summary>
		/// Copies every component with its public field values; a list field gets a list of its own.
		/// </summary>
		internal GameObject Copy (Transform parent) {
			GameObject copy = new GameObject (parent == null ? name + "(Clone)" : name);
			copy.activeSelf = activeSelf;
			copy.transform.parent = parent;
			foreach (Component component in components) {
				Type type = component.GetType ();
				Component to = type == typeof (Transform) ? copy.transform : (Component) Activator.CreateInstance (type);
				foreach (FieldInfo field in type.GetFields (BindingFlags.Public | BindingFlags.Instance)) {
					object value = field.GetValue (component);
					field.SetValue (to, value is IList list ? Activator.CreateInstance (field.FieldType, list) : value);
				}
				if (to != copy.transform)
					copy.Add (to);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy (copy.transform);
			return copy;
		}

		internal void Remove () {
			destroyed = true;
			Player.scene.Remove (this);
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.Remove ();
			transform.parent = null;
		}
	}

	/// <summary>
	/// The player loop: a frame runs each script's Start once, then its Update, then the pending Destroys.
	/// </summary>
	public static class Player {

		internal static List<GameObject> scene = new List<GameObject> ();
		internal static List<GameObject> pending = new List<GameObject> ();

		public static void NewScene () {
			scene.Clear ();
			pending.Clear ();
		}

		public static void Frame (KeyCode? keyDown) {
			Input.keyDown = keyDown;
			foreach (GameObject obj in scene.ToArray ())
				foreach (Component component in obj.components.ToArray ())
					if (component is MonoBehaviour script && script.enabled && obj.activeInHierarchy) {
						if (!script.started) {
							script.started = true;
							Call (script, "Start");
						}
						Call (script, "Update");
					}
			Input.keyDown = null;
			foreach (GameObject obj in pending)
				obj.Remove ();
			pending.Clear ();
		}

		/// <summary>
		/// Runs a call as the player does: an exception is printed and play goes on.
		/// </summary>
		public static void Run (Action call) {
			try {
				call ();
			} catch (Exception e) {
				Console.WriteLine ("[error] " + e.Message);
			}
		}

		internal static void Call (Component script, string message) {
			MethodInfo method = script.GetType ().GetMethod (message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method != null)
				Run (() => method.Invoke (script, BindingFlags.DoNotWrapExceptions, null, null, null));
		}
	}

	public enum KeyCode {
		Escape
	}

	public static class Input {

		internal static KeyCode? keyDown;

		public static bool GetKeyDown (KeyCode key) {
			return keyDown == key;
		}
	}

	public static class Application {

		public static void OpenURL (string url) {
			Console.WriteLine ("[url] " + url);
		}
	}

	public class AudioClip : Object {
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class AudioSource : Behaviour {

		public AudioClip clip;

		public void Play () {
			PlayOneShot (clip);
		}

		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine ("[audio] " + clip.name + (AudioListener.volume == 0 ? " (muted)" : ""));
		}

		/// <summary>
		/// Nothing sounds here, so there is nothing to end.
		/// </summary>
		public void Stop () {
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {

		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3 (x, y, z) };
		}
	}
}
