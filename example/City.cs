// Plays Unity's part for the scripts in src/: builds in code the objects of a city scene that they
// look up, wakes and starts them, and runs typed commands, one a line. See README.md.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.Vehicles.Aeroplane;

public static class City {

	/// <summary>
	/// The optional arguments are a memory size in MB and a core count, which replace the values
	/// SystemInfo reads from this machine. int.Parse throws on a non-number and nothing here
	/// catches it. Commands are read until standard input ends, when ReadLine gives null.
	/// </summary>
	static void Main (string[] args) {
		if (args.Length > 0)
			SystemInfo.systemMemorySize = int.Parse (args[0]);
		if (args.Length > 1)
			SystemInfo.processorCount = int.Parse (args[1]);
		Build ();
		Console.WriteLine ("city scene started with " + SystemInfo.systemMemorySize + " MB and " + SystemInfo.processorCount + " cores");
		string line;
		while ((line = Console.ReadLine ()) != null)
			Run (line);
	}

	/// <summary>
	/// The GameObject constructor already puts the object in the scene list with its Transform.
	/// Components added here get no Awake or Start; those wait for Broadcast at the end of Build.
	/// </summary>
	static GameObject Make (string name, string tag, params Type[] components) {
		GameObject g = new GameObject (name);
		g.tag = tag;
		foreach (Type t in components)
			g.AddComponent (t);
		return g;
	}

	static GameObject Make (string name, params Type[] components) {
		return Make (name, "Untagged", components);
	}

	// Builds the scene from an empty one, then calls Awake and Start on every object.
	public static void Build () {
		// The list is copied with ToList because Destroy removes each object from the scene list,
		// and a loop over the list itself would fail. The copy lets Build run again for a fresh
		// scene, as the tests do.
		foreach (GameObject g in GameObject.scene.ToList ())
			UnityEngine.Object.Destroy (g);

		// Objects are made in this order and Broadcast reaches them in the same order, so within
		// each step GameControl runs first.
		Make ("GameControl", typeof (GameControl));
		Make ("Menu", typeof (But));
		Make ("Share", typeof (Share));
		GameObject carCamera = Make ("CarCamera", typeof (Camera), typeof (DirtyLensFlare), typeof (CamManager));
		// carCamera is set before Broadcast, so the field is already filled when DisableCarCamera
		// gets Awake.
		Make ("MainCamera", "MainCamera", typeof (Camera), typeof (DirtyLensFlare), typeof (Disable), typeof (DisableCarCamera))
			.GetComponent<DisableCarCamera> ().carCamera = carCamera;
		Make ("BlowingLeaves");
		Make ("Tper");
		Make ("sound", typeof (AudioSource));

		foreach (string button in new[] { "Drive", "WalkCar", "Fly", "WalkAir", "BigFly" })
			Make (button, typeof (Button), typeof (CanvasGroup));
		Make ("JumpButton");
		Make ("MobileJoystick");
		Make ("LookUpAndDownTouchpad");
		Make ("MobileSingleStickControlRig");
		Make ("CarControls", "mobileController");

		Make ("tulla", "tulla");
		// The character carries the Player1 tag and a Collider; enter and exit pass that Collider
		// to the zones.
		GameObject character = Make ("ThirdPersonCharacter", "Player1", typeof (Collider), typeof (Rigidbody));
		Make ("Box", typeof (Collider));
		Make ("MapCamera", typeof (camerafollow)).GetComponent<camerafollow> ().Target = character.transform;

		Make ("Car", typeof (TuftCollider), typeof (CarControllerV2), typeof (SWS.minimalMove), typeof (AudioSource), typeof (Rigidbody), typeof (Collider))
			.transform.position = new Vector3 (10, 0, 20);
		GameObject finish = Make ("Finish", typeof (finish), typeof (JFinish));
		finish.transform.position = new Vector3 (0, 0, 100);
		JShowDirection arrow = Make ("DirectionDisplay", typeof (JShowDirection)).GetComponent<JShowDirection> ();
		arrow.finish = finish.GetComponent<JFinish> ();
		arrow.car = character;

		Make ("AircraftCamera", "craftcam", typeof (Camera));
		Make ("AircraftControls", "MobileAircraftControlsRig", typeof (Canvas));
		Make ("PropellerControls", "MobileAircraftControlsRig", typeof (Canvas));
		Make ("PilotCanvas", "pilot", typeof (Canvas));
		Make ("Aircraft", typeof (TuftAircraftCollider), typeof (AeroplaneController)).transform.position = new Vector3 (-30, 0, 0);
		Make ("AircraftPropeller", "AircraftPropeller", typeof (AeroplaneController), typeof (AeroplaneUserControl4Axis));
		Make ("PlaneZone", typeof (trig));
		Make ("BigPlaneZone", typeof (TuftSamalotCollider));

		// Makes Zone1 to Zone6, each with trgNumber equal to its number and its own Pivot and
		// Gate. For example, Zone3 gets trgNumber 3, Pivot3 and Gate3.
		for (int i = 1; i <= 6; i++) {
			CameraRotete zone = Make ("Zone" + i, typeof (CameraRotete)).GetComponent<CameraRotete> ();
			zone.trgNumber = i;
			zone.MyPivot = Make ("Pivot" + i, typeof (Animator));
			zone.Door = Make ("Gate" + i);
		}
		foreach (string sound in new[] { "Door", "Dance Button", "GirlDanceTrig" })
			Make (sound, typeof (AudioSource));
		// The zones' own sounds stay off until a zone turns them on.
		foreach (string sound in new[] { "Triggaxjik", "Triggaxjik1", "DogTrigger" })
			Make (sound, typeof (AudioSource)).GetComponent<AudioSource> ().enabled = false;

		Make ("PoliceZone", typeof (fartrigger), typeof (Animator));
		Make ("Siren", "policesound", typeof (AudioSource)).GetComponent<AudioSource> ().enabled = false;
		Make ("GirlZone", typeof (fartrigger2)).GetComponent<fartrigger2> ().girl = Make ("Girl", typeof (Animator));
		Make ("ShopDoor", typeof (ShopExit));
		Make ("HideZone", typeof (crig));
		GameObject house = Make ("House");
		house.transform.position = new Vector3 (100, 0, 0);
		GrandLoad streaming = Make ("Streaming", typeof (GrandLoad)).GetComponent<GrandLoad> ();
		// obj and dist are parallel arrays with one entry each: House, 100 units along x, goes
		// with the distance 50.
		streaming.obj = new[] { house };
		streaming.dist = new[] { 50f };

		// Every active object gets Awake before any object gets Start.
		Broadcast ("Awake", "Start");
	}

	// Calls each step on every active object, one step after the other, as Unity does.
	static void Broadcast (params string[] steps) {
		// The scene is copied for each step, so objects a script makes or destroys during the step
		// do not break the loop. activeSelf is read when each object's turn comes, so an object
		// deactivated earlier in the same step is skipped. Disabled components still get the
		// message, because SendMessage does not look at enabled.
		foreach (string step in steps)
			foreach (GameObject g in GameObject.scene.ToList ())
				if (g.activeSelf)
					g.SendMessage (step);
	}

	// Runs one typed command; see README.md for the list.
	public static void Run (string line) {
		// Words are split on spaces with empty ones dropped, while rest keeps everything after the
		// first word, inner spaces included. For example, "show  Dance Button" gives w[0] "show"
		// and rest "Dance Button". So click and show accept names with spaces, but enter, exit,
		// call, move and face take single words.
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		string rest = line.Trim ().Substring (w[0].Length).Trim ();
		// A missing word throws IndexOutOfRangeException and a bad number throws FormatException.
		// The catch below turns either into one error line, so the loop in Main goes on.
		try {
			switch (w[0]) {
			case "enter":
			case "exit":
				GameObject zone = Get (w[1]), who = Get (w[2]);
				// The Collider of who is passed; an object without a Collider passes null.
				if (zone != null && who != null)
					zone.SendMessage (w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", who.GetComponent<Collider> ());
				break;
			case "click":
				// The null check covers only a missing object; an object without a Button throws,
				// and the catch reports it.
				Get (rest)?.GetComponent<Button> ().onClick.Invoke ();
				break;
			case "call":
				Get (w[1])?.SendMessage (w[2]);
				break;
			case "frame":
				// GUI.Button returns true only for the label held in GUI.pressed, so "frame drive"
				// presses the button drawn as drive during this frame's OnGUI. The label is
				// cleared afterwards so that later frames press nothing.
				GUI.pressed = rest;
				Broadcast ("FixedUpdate", "Update", "LateUpdate", "OnGUI");
				GUI.pressed = null;
				break;
			case "move":
			case "face":
				GameObject o = Get (w[1]);
				// The numbers are parsed before the null check, so bad numbers give an error even
				// when the object is missing.
				Vector3 v = new Vector3 (float.Parse (w[2]), float.Parse (w[3]), float.Parse (w[4]));
				if (o != null && w[0] == "move")
					o.transform.position = v;
				else if (o != null)
					o.transform.rotation = Quaternion.LookRotation (v);
				break;
			case "show":
				Show (Get (rest));
				break;
			default:
				Console.WriteLine ("unknown command " + w[0]);
				break;
			}
		} catch (Exception e) {
			// SendMessage calls scripts through reflection, which wraps anything a script throws
			// in TargetInvocationException. The inner exception holds the script's own message.
			Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
		}
	}

	/// <summary>
	/// Only active objects are found, because GameObject.Find skips inactive ones. A miss prints a
	/// line and returns null.
	/// </summary>
	static GameObject Get (string name) {
		GameObject g = GameObject.Find (name);
		if (g == null)
			Console.WriteLine ("no active object " + name);
		return g;
	}

	static void Show (GameObject g) {
		if (g == null)
			return;
		Console.WriteLine (g.name + " active " + g.activeSelf);
		// Prints the public instance fields and properties of each component, leaving out those
		// declared by Component and Object, such as gameObject, transform and name.
		foreach (Component c in g.GetComponents<Component> ())
			foreach (MemberInfo m in c.GetType ().GetMembers (BindingFlags.Public | BindingFlags.Instance))
				if ((m is FieldInfo || m is PropertyInfo) && m.DeclaringType != typeof (Component) && m.DeclaringType != typeof (UnityEngine.Object))
					Console.WriteLine (c.GetType ().Name + "." + m.Name + " = " + Format (m is FieldInfo f ? f.GetValue (c) : ((PropertyInfo)m).GetValue (c)));
	}

	static string Format (object value) {
		// Unity objects print as their name, and destroyed ones print as null through the
		// overloaded ==. Collections print their items in brackets, each formatted the same way;
		// for example, a float array holding 50 prints [50]. Strings are excluded because they
		// enumerate as characters.
		if (value is UnityEngine.Object o)
			return o == null ? "null" : o.name;
		if (value is IEnumerable e && !(value is string))
			return "[" + string.Join (", ", e.Cast<object> ().Select (Format)) + "]";
		return value == null ? "null" : value.ToString ();
	}
}
