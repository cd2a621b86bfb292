// Stand-in for the Unity engine, which these machines lack: one scene of objects that keeps the
// state the scripts set, with the members the scripts call. Where Unity would show the player
// something that no member keeps, it writes one line to standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// A destroyed object equals null, as in Unity.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other) { return other is Object o && this == o; }
		public override int GetHashCode () { return base.GetHashCode (); }

		/// <summary>
		/// Unity destroys an object at the end of the frame, but this stub removes it from the
		/// scene and marks it and its components destroyed at once.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj is GameObject g) {
				GameObject.scene.Remove (g);
				foreach (Component c in g.components) c.destroyed = true;
			}
			obj.destroyed = true;
		}
		/// <summary>
		/// Empty in this stub. Unity keeps the object when a new scene loads, and this stub loads
		/// no scenes.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) { }
	}

	public class GameObject : Object {
		public static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public static GameObject Find (string name) { return scene.Find (g => g.activeSelf && g.name == name); }
		public static GameObject FindGameObjectWithTag (string tag) { return scene.Find (g => g.activeSelf && g.tag == tag); }
		public void SetActive (bool value) { activeSelf = value; }
		public bool CompareTag (string tag) { return this.tag == tag; }
		public T GetComponent<T> () { return GetComponents<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }
		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		public Component AddComponent (Type componentType) {
			Component c = (Component)Activator.CreateInstance (componentType);
			c.gameObject = this;
			c.name = name;
			components.Add (c);
			return c;
		}

		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ()) {
				MethodInfo m = b.GetType ().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (m != null)
					m.Invoke (b, m.GetParameters ().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		// Runs the coroutine through at once.
		public void StartCoroutine (IEnumerator routine) {
			// Unity resumes the routine on later frames at each yield, but this stub runs it
			// straight through and ignores whatever is yielded.
			while (routine.MoveNext ()) { }
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static float Distance (Vector3 a, Vector3 b) { return (float)Math.Sqrt ((a - b).sqrMagnitude); }
		public override string ToString () { return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		// The turn about the world's up, then the tilt about the right axis, with no roll.
		public static Quaternion LookRotation (Vector3 forward) {
			double yaw = Math.Atan2 (forward.x, forward.z) / 2;
			double pitch = -Math.Atan2 (forward.y, Math.Sqrt (forward.x * forward.x + forward.z * forward.z)) / 2;
			double sy = Math.Sin (yaw), cy = Math.Cos (yaw), sp = Math.Sin (pitch), cp = Math.Cos (pitch);
			return new Quaternion ((float)(cy * sp), (float)(sy * cp), (float)(-sy * sp), (float)(cy * cp));
		}
		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }
		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public override string ToString () { return string.Format ("({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w); }
	}

	public class Camera : Behaviour {
		public float farClipPlane = 1000;
		public static Camera main {
			get { return GameObject.scene.Where (g => g.activeSelf && g.tag == "MainCamera").Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled); }
		}
	}

	public class Animator : Behaviour {
		public void Play (string stateName) { Console.WriteLine (name + " plays " + stateName); }
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class CanvasGroup : Behaviour {
		public float alpha = 1;
		public bool interactable = true;
	}

	public class Canvas : Behaviour { }
	public class Collider : Component { }
	public class Rigidbody : Component { }

	public static class Application {
		public static string loadedLevelName = "0";
		public static string persistentDataPath = Environment.CurrentDirectory;
		public static bool isEditor;

		/// <summary>
		/// Unlike Unity, no scene is loaded here, and loadedLevelName holds the index's digits
		/// where Unity would give the scene's name.
		/// </summary>
		public static void LoadLevel (int index) {
			loadedLevelName = index.ToString ();
			Console.WriteLine ("loads scene " + index);
		}
		public static void LoadLevelAsync (string name) {
			loadedLevelName = name;
			Console.WriteLine ("loads scene " + name);
		}
		public static void Quit () { Console.WriteLine ("quits"); }
		public static void OpenURL (string url) { Console.WriteLine ("opens " + url); }
	}

	// This machine's memory in MB and its cores, unless the host sets them.
	public static class SystemInfo {
		/// <summary>
		/// These are settable static fields here, so a host can set them; in Unity they are
		/// read-only properties.
		/// </summary>
		public static int systemMemorySize = (int)(GC.GetGCMemoryInfo ().TotalAvailableMemoryBytes >> 20);
		public static int processorCount = Environment.ProcessorCount;
	}

	public static class QualitySettings {
		public static float lodBias = 1;
	}

	public static class Screen {
		/// <summary>
		/// Fixed in this stub; Unity reports the real screen width.
		/// </summary>
		public static int width = 1280;
	}

	public struct Rect {
		/// <summary>
		/// The arguments are ignored, unlike Unity's Rect, which keeps them.
		/// </summary>
		public Rect (float x, float y, float width, float height) { }
	}

	public static class GUI {
		// The label that the host presses in this frame.
		public static string pressed;

		public static bool Button (Rect position, string text) {
			Console.WriteLine ("button " + text);
			return text == pressed;
		}
	}

	public class WaitForEndOfFrame { }

	// A device stand-in: a static field is its name, and each call writes one line.
	public class AndroidJavaObject {
		string className;
		public AndroidJavaObject (string className) { this.className = className; }

		public T GetStatic<T> (string fieldName) {
			return (T)(typeof (T) == typeof (string) ? fieldName : (object)new AndroidJavaObject (className + "." + fieldName));
		}
		public void Call (string methodName, params object[] args) {
			Console.WriteLine (className + "." + methodName + "(" + string.Join (", ", args) + ")");
		}
		public T Call<T> (string methodName, params object[] args) {
			Call (methodName, args);
			// Unlike Unity, no Java method runs, so the result is always the default value of T.
			return default (T);
		}
		public override string ToString () { return className; }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className) { }
	}
}

namespace UnityEngine.Events {

	public delegate void UnityAction ();

	public class UnityEvent {
		List<UnityAction> calls = new List<UnityAction> ();
		public void AddListener (UnityAction call) { calls.Add (call); }
		public void Invoke () { foreach (UnityAction call in calls) call (); }
	}
}

namespace UnityEngine.UI {

	public class Button : MonoBehaviour {
		public Events.UnityEvent onClick = new Events.UnityEvent ();
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager { }
}
