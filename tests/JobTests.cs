/*
 * Drives the example city scene through City.Build and City.Run, and checks both the lines that
 * get printed and the state that scripts leave on scene objects. Play sets the static device
 * values, gives each run its own temporary data folder, sends standard output to a StringWriter
 * and rebuilds the scene before it runs its commands. More then runs further commands in that same
 * scene and returns only what they print. Obj and Get look objects up directly in the scene list,
 * so tests can read inactive objects too. Every test starts from Play, because More writes to the
 * writer that Play last made.
 */
using System;
using System.IO;
using UnityEngine;
using UnitySampleAssets.Vehicles.Aeroplane;
using Xunit;

// The stand-in's state is static, so these run one at a time, each from a freshly built scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests {

	static StringWriter output;

	// Builds the scene as the example does, runs the commands, and returns what was printed.
	static string Play (int memory, int cores, params string[] commands) {
		SystemInfo.systemMemorySize = memory;
		SystemInfo.processorCount = cores;
		// lodBias is static, scripts change it, and Build does not reset it, so each run sets it
		// back to 1.
		QualitySettings.lodBias = 1;
		// Each run gets a fresh temporary folder, so a save file written by one test is never
		// loaded by another.
		Application.persistentDataPath = Directory.CreateTempSubdirectory ().FullName;
		Console.SetOut (output = new StringWriter ());
		City.Build ();
		return More (commands);
	}

	// Runs more commands in the same scene, and returns what they printed.
	static string More (params string[] commands) {
		// Clearing first means the result holds only the lines printed by these commands.
		output.GetStringBuilder ().Clear ();
		foreach (string command in commands)
			City.Run (command);
		// Carriage returns are dropped so that the expected strings can use \n alone on any
		// platform.
		return output.ToString ().Replace ("\r", "");
	}

	static string Play (params string[] commands) {
		return Play (4096, 8, commands);
	}

	static GameObject Obj (string name) {
		// Unlike GameObject.Find, this also finds inactive objects, which many of the asserts
		// need.
		return GameObject.scene.Find (g => g.name == name);
	}

	static T Get<T> (string name) {
		return Obj (name).GetComponent<T> ();
	}

	/// <summary>
	/// 4096 MB loads scene 1, 2000 MB loads scene 9 and 1200 MB loads scene 2. The shop door shows
	/// an interstitial and then loads the same scene.
	/// </summary>
	[Theory]
	[InlineData (4096, 1)]
	[InlineData (2000, 9)]
	[InlineData (1200, 2)]
	public void StartGameAndShopExitLoadTheSceneForTheMemory (int memory, int scene) {
		Assert.Equal ("loads scene " + scene + "\n", Play (memory, 8, "call Menu startGame"));
		Assert.Equal ("interstitial\nloads scene " + scene + "\n", Play (memory, 8, "enter ShopDoor Box"));
	}

	[Fact]
	public void MenuButtonsLoadTheirScenes () {
		// The commands run in order, so the lines follow them: menu loads 0, exitGame quits, and
		// pilot, rlod1 and africa each show an interstitial before loading 5, 5 and 8.
		Assert.Equal ("loads scene 0\nquits\ninterstitial\nloads scene 5\ninterstitial\nloads scene 5\ninterstitial\nloads scene 8\n",
			Play ("call Menu menu", "call Menu exitGame", "call Menu pilot", "call Menu rlod1", "call Menu africa"));
	}

	[Fact]
	public void StoreLinksOpenTheirOwnAddresses () {
		string output = Play ("call Menu newgta", "call Menu Moregames", "call Menu extreme", "call Menu RateUs", "call Menu Moto", "call Share RateUs");
		// Each expected address line is removed, so the test passes only when every printed line
		// is one of these addresses.
		foreach (string page in new[] { "details?id=com.example.cityone", "developer?id=Example+Studio", "details?id=com.example.racetwo",
			"details?id=com.example.citythree", "details?id=com.example.streetfour", "details?id=com.example.cityapp" })
			output = output.Replace ("opens https://play.google.com/store/apps/" + page + "\n", "");
		Assert.Equal ("", output);
	}

	[Fact]
	public void ShareSendsTheStoreAddressThroughTheActivity () {
		// The stub's GetStatic gives a string field its own name and an object field a nested
		// class name. That is why ACTION_SEND and currentActivity print as names.
		Assert.Equal ("android.content.Intent.setAction(ACTION_SEND)\n"
			+ "android.content.Intent.putExtra(EXTRA_TEXT, https://play.google.com/store/apps/details?id=com.example.cityapp)\n"
			+ "android.content.Intent.putExtra(EXTRA_SUBJECT, Go To City)\n"
			+ "android.content.Intent.setType(text/plain)\n"
			+ "com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent)\n", Play ("call Share ShareTo"));
	}

	/// <summary>
	/// At 4096 MB the far planes stay at 1000 and lodBias at 1. At 2000 MB they become 60 and 50
	/// with 0.3, and at 1200 MB 40 and 40 with 0.1.
	/// </summary>
	[Theory]
	[InlineData (4096, 1000, 1000, 1)]
	[InlineData (2000, 60, 50, 0.3f)]
	[InlineData (1200, 40, 40, 0.1f)]
	public void QualityFollowsTheMemory (int memory, float carFar, float mainFar, float lodBias) {
		Play (memory, 8);
		Assert.Equal (carFar, Get<Camera> ("CarCamera").farClipPlane);
		Assert.Equal (mainFar, Get<Camera> ("MainCamera").farClipPlane);
		Assert.Equal (lodBias, QualitySettings.lodBias);
		// Lens flares stay on only above 2500 MB. The leaves, Tper and sound stay on only above
		// 1200 MB, so the 1200 case turns them off.
		Assert.Equal (memory > 2500, Get<DirtyLensFlare> ("CarCamera").enabled && Get<DirtyLensFlare> ("MainCamera").enabled);
		Assert.Equal (memory > 1200, Obj ("BlowingLeaves").activeSelf && Obj ("Tper").activeSelf && Get<AudioSource> ("sound").enabled);
	}

	[Fact]
	public void VehicleControlsStartHidden () {
		Play ();
		Assert.False (Get<Camera> ("CarCamera").enabled);
		foreach (string button in new[] { "Drive", "WalkCar", "BigFly" })
			Assert.False (Get<CanvasGroup> (button).alpha > 0 || Get<CanvasGroup> (button).interactable);
	}

	[Fact]
	public void BoardAndLeaveTheCar () {
		Play ("enter Car ThirdPersonCharacter");
		Assert.Equal (1, Get<CanvasGroup> ("Drive").alpha);
		More ("click Drive");
		Assert.True (Get<CarControllerV2> ("Car").enabled && Get<CarControllerV2> ("Car").canControl);
		Assert.True (Get<Camera> ("CarCamera").enabled && Get<CamManager> ("CarCamera").enabled);
		Assert.Equal (Obj ("Car"), Get<CamManager> ("CarCamera").target);
		Assert.Equal (15, Get<CamManager> ("CarCamera").dist);
		Assert.True (Obj ("CarControls").activeSelf && Get<AudioSource> ("Car").isPlaying);
		Assert.False (Obj ("tulla").activeSelf || Obj ("MobileJoystick").activeSelf || Obj ("JumpButton").activeSelf);
		Assert.Equal (Obj ("Car"), Get<JShowDirection> ("DirectionDisplay").car);
		Assert.Equal (Get<Rigidbody> ("Car"), Get<JFinish> ("Finish").who);
		More ("click WalkCar");
		Assert.False (Get<CarControllerV2> ("Car").enabled || Get<Camera> ("CarCamera").enabled || Obj ("CarControls").activeSelf);
		Assert.True (Obj ("tulla").activeSelf && Obj ("MobileJoystick").activeSelf && Obj ("JumpButton").activeSelf);
		// The car was built at (10, 0, 20), so after leaving it the character stands 4 units back
		// along z.
		Assert.Equal ("(10.0, 0.0, 16.0)", Obj ("ThirdPersonCharacter").transform.position.ToString ());
		Assert.Equal (Get<Rigidbody> ("ThirdPersonCharacter"), Get<JFinish> ("Finish").who);
	}

	[Fact]
	public void PlayerPausesTheCarUnlessItIsBoarded () {
		Play ("enter Car ThirdPersonCharacter");
		Assert.True (Get<SWS.minimalMove> ("Car").paused);
		More ("exit Car ThirdPersonCharacter");
		Assert.False (Get<SWS.minimalMove> ("Car").paused);
		// The second Play rebuilds the scene. Once the car has been boarded, leaving its trigger
		// keeps it paused.
		Play ("enter Car ThirdPersonCharacter", "click Drive", "exit Car ThirdPersonCharacter");
		Assert.True (Get<SWS.minimalMove> ("Car").paused);
	}

	/// <summary>
	/// Only the pair of 2 cores and 1024 MB turns traffic off; raising either the memory or the
	/// cores keeps it on.
	/// </summary>
	[Theory]
	[InlineData (2, 1024, false)]
	[InlineData (2, 2048, true)]
	[InlineData (4, 1024, true)]
	public void CarTrafficIsOffOnlyOnLowEndDevices (int cores, int memory, bool kept) {
		Play (memory, cores);
		Assert.Equal (kept, Get<SWS.minimalMove> ("Car").enabled);
		Assert.Equal (kept, Get<AudioSource> ("Car").enabled);
	}

	[Fact]
	public void BoardAndLeaveTheAircraftByButtons () {
		Play ();
		Assert.True (Get<AeroplaneController> ("Aircraft").immobilized);
		Assert.False (Get<Camera> ("AircraftCamera").enabled || Obj ("AircraftControls").activeSelf || Get<AeroplaneController> ("Aircraft").enabled);
		More ("enter Aircraft ThirdPersonCharacter");
		More ("click Fly");
		Assert.False (Obj ("tulla").activeSelf || Obj ("MobileJoystick").activeSelf);
		Assert.True (Get<Camera> ("AircraftCamera").enabled && Obj ("AircraftControls").activeSelf && Get<AeroplaneController> ("Aircraft").enabled);
		Assert.False (Get<AeroplaneController> ("Aircraft").immobilized);
		More ("click WalkAir");
		Assert.True (Get<AeroplaneController> ("Aircraft").immobilized && Obj ("tulla").activeSelf);
		Assert.False (Get<Camera> ("AircraftCamera").enabled || Obj ("AircraftControls").activeSelf || Get<AeroplaneController> ("Aircraft").enabled);
		// The aircraft was built at (-30, 0, 0), so the character lands 2 units further along -x.
		Assert.Equal ("(-32.0, 0.0, 0.0)", Obj ("ThirdPersonCharacter").transform.position.ToString ());
	}

	[Fact]
	public void BoardAndLeaveTheAircraftByOnScreenButtons () {
		// GUI.Button prints each label it draws. A frame outside PlaneZone therefore draws no
		// button, while a frame inside it draws drive.
		Assert.DoesNotContain ("button", Play ("frame"));
		Assert.Equal ("button drive\n", Play ("enter PlaneZone ThirdPersonCharacter", "frame"));
		// frame drive presses the drive button for that one frame.
		More ("frame drive");
		Assert.True (Get<Camera> ("AircraftCamera").enabled && Obj ("PropellerControls").activeSelf && Get<Canvas> ("PropellerControls").enabled);
		Assert.True (Get<AeroplaneUserControl4Axis> ("AircraftPropeller").enabled);
		Assert.False (Get<Canvas> ("PilotCanvas").enabled || Obj ("tulla").activeSelf);
		// More returns only the output of these two commands: after leaving the zone, the walk
		// button is drawn and pressed.
		Assert.Equal ("button walk\n", More ("exit PlaneZone ThirdPersonCharacter", "frame walk"));
		Assert.False (Get<Camera> ("AircraftCamera").enabled || Obj ("PropellerControls").activeSelf || Get<Canvas> ("PropellerControls").enabled);
		Assert.False (Get<AeroplaneUserControl4Axis> ("AircraftPropeller").enabled);
		Assert.True (Get<Canvas> ("PilotCanvas").enabled && Obj ("tulla").activeSelf && Get<AeroplaneController> ("AircraftPropeller").immobilized);
	}

	[Fact]
	public void BigFlyShowsOnlyWhileTheCharacterIsInside () {
		Play ("enter BigPlaneZone ThirdPersonCharacter");
		Assert.True (Get<CanvasGroup> ("BigFly").alpha == 1 && Get<CanvasGroup> ("BigFly").interactable);
		More ("exit BigPlaneZone ThirdPersonCharacter");
		Assert.False (Get<CanvasGroup> ("BigFly").alpha > 0 || Get<CanvasGroup> ("BigFly").interactable);
	}

	[Fact]
	public void ZonesPlayTheirAnimationsSoundsAndDoor () {
		// Zone3 is not entered here, so no line comes from it; it is checked below through Gate3.
		Assert.Equal ("Pivot1 plays Girl xar@ 0\nPivot2 plays female_sitt-s-loop 0\nPivot4 plays girl_idle1 0\nPivot5 plays female_Idle wall 0\nPivot6 plays Rest 0\n",
			Play ("enter Zone1 Box", "enter Zone2 Box", "enter Zone4 Box", "enter Zone5 Box", "enter Zone6 Box"));
		Assert.True (Get<AudioSource> ("Triggaxjik").enabled && Get<AudioSource> ("Triggaxjik1").enabled && Get<AudioSource> ("DogTrigger").enabled);
		Assert.False (Obj ("Gate3").activeSelf);
		More ("enter Zone3 Box");
		Assert.True (Obj ("Gate3").activeSelf);
		More ("exit Zone3 Box");
		Assert.False (Obj ("Gate3").activeSelf);
	}

	[Fact]
	public void UnknownZoneNumberDoesNothingAndDanceButtonsShareOneFlag () {
		Play ();
		// trgNumber 7 lies outside the 1 to 6 that Build gives. The test expects no output, with
		// Pivot6 and DogTrigger left off.
		Get<Animator> ("Pivot6").enabled = false;
		Get<CameraRotete> ("Zone6").trgNumber = 7;
		Assert.Equal ("", More ("enter Zone6 Box"));
		Assert.False (Get<Animator> ("Pivot6").enabled || Get<AudioSource> ("DogTrigger").enabled);
		// The first round of func3 to func5 plays the slow dance and dooranim, and the second
		// plays the high dance and door closs. Each round of calls therefore changes what the next
		// round plays.
		Assert.Equal ("interstitial\nPivot1 plays SlowRhythmDance\nPivot1 plays 07_02\nPivot1 plays dooranim\n"
			+ "interstitial\nPivot1 plays HighRhythmDance\nPivot1 plays female_Idle wall 0\nPivot1 plays door closs\n",
			More ("call Zone1 func3", "call Zone1 func4", "call Zone1 func5", "call Zone1 func3", "call Zone1 func4", "call Zone1 func5"));
		Assert.True (Get<AudioSource> ("Dance Button").isPlaying && Get<AudioSource> ("GirlDanceTrig").isPlaying && Get<AudioSource> ("Door").isPlaying);
	}

	[Fact]
	public void PoliceAndGirlZonesAnimateWhilePlayer1IsInside () {
		Play ();
		Assert.False (Get<Animator> ("PoliceZone").enabled || Get<Animator> ("Girl").enabled);
		More ("enter PoliceZone ThirdPersonCharacter");
		More ("enter GirlZone ThirdPersonCharacter");
		Assert.True (Get<Animator> ("PoliceZone").enabled && Get<AudioSource> ("Siren").enabled && Get<Animator> ("Girl").enabled);
		More ("exit PoliceZone ThirdPersonCharacter");
		More ("exit GirlZone ThirdPersonCharacter");
		Assert.False (Get<Animator> ("PoliceZone").enabled || Get<AudioSource> ("Siren").enabled || Get<Animator> ("Girl").enabled);
	}

	[Fact]
	public void ZonesIgnoreOtherColliders () {
		// Box has a Collider but not the Player1 tag, and none of these zones reacts to it.
		Play ("enter Car Box", "enter Aircraft Box", "enter BigPlaneZone Box", "enter PoliceZone Box", "enter GirlZone Box", "enter PlaneZone Box");
		Assert.False (Get<SWS.minimalMove> ("Car").paused);
		foreach (string button in new[] { "Drive", "Fly", "BigFly" })
			Assert.Equal (0, Get<CanvasGroup> (button).alpha);
		Assert.False (Get<Animator> ("PoliceZone").enabled || Get<AudioSource> ("Siren").enabled || Get<Animator> ("Girl").enabled);
		// A rebuilt scene with Box inside PlaneZone still draws no button.
		Assert.DoesNotContain ("button", Play ("enter PlaneZone Box", "frame"));
	}

	[Fact]
	public void WalkButtonsDoNothingBeforeBoarding () {
		Play ("click WalkCar", "click WalkAir");
		Assert.Equal ("(0.0, 0.0, 0.0)", Obj ("ThirdPersonCharacter").transform.position.ToString ());
		Assert.True (Obj ("tulla").activeSelf && Get<AeroplaneController> ("Aircraft").immobilized);
		Assert.False (Get<CarControllerV2> ("Car").enabled);
	}

	[Fact]
	public void HideZoneHidesTulla () {
		Play ("enter HideZone Box");
		Assert.False (Obj ("tulla").activeSelf);
	}

	/// <summary>
	/// 2 cores with 1024 MB loads scene 2, 4 cores with 2000 MB loads scene 9, and 8 cores with
	/// 4096 MB loads scene 1.
	/// </summary>
	[Theory]
	[InlineData (2, 1024, 2)]
	[InlineData (4, 2000, 9)]
	[InlineData (8, 4096, 1)]
	public void FinishSavesTheLevelAndLoadsTheSceneForTheDevice (int cores, int memory, int scene) {
		Assert.Equal ("loads scene " + scene + "\n", Play (memory, cores, "enter Finish ThirdPersonCharacter"));
		// The save file starts with the level as a 4-byte int in this machine's byte order.
		// Reaching the finish saves level 1.
		Assert.Equal (1, BitConverter.ToInt32 (File.ReadAllBytes (Application.persistentDataPath + "/playerInfo.bin")));
	}

	[Fact]
	public void ProgressIsSavedAndLoaded () {
		Play ();
		// level is set through the static instance, so Save and Load are checked without going
		// through the finish.
		GameControl.instance.level = 3;
		More ("call GameControl Save");
		GameControl.instance.level = 0;
		More ("call GameControl Load");
		Assert.Equal (3, GameControl.instance.level);
	}

	[Fact]
	public void LoadKeepsTheLevelWithoutAWholeFileAndACopyDestroysItself () {
		Play ();
		GameControl.instance.level = 5;
		// Load runs first with no file and then with a 3-byte file, which is shorter than an int;
		// both leave level at 5.
		More ("call GameControl Load");
		File.WriteAllBytes (Application.persistentDataPath + "/playerInfo.bin", new byte[3]);
		More ("call GameControl Load");
		Assert.Equal (5, GameControl.instance.level);
		// A second GameControl gets Awake by hand. The first instance stays, and the copy is
		// destroyed, which in the stub removes it from the scene list at once.
		GameObject copy = new GameObject ("GameControl");
		copy.AddComponent<GameControl> ();
		copy.SendMessage ("Awake");
		Assert.Equal (Obj ("GameControl").GetComponent<GameControl> (), GameControl.instance);
		Assert.DoesNotContain (copy, GameObject.scene);
	}

	[Fact]
	public void ArrowPointsToTheFinishRelativeToTheHeading () {
		// Facing +x with the finish straight along +z is a quarter turn to the left. The arrow
		// shows this as -90° about y: (0, sin -45°, 0, cos -45°), about (0, -0.7, 0, 0.7).
		Play ("face ThirdPersonCharacter 1 0 0", "frame");
		Assert.Equal ("(0.0, -0.7, 0.0, 0.7)", Obj ("DirectionDisplay").transform.rotation.ToString ());
		// At (0.3, 0, 100) facing +z, the finish lies 0.3 units along -x. That is again a quarter
		// turn left, so the rotation is the same.
		More ("move ThirdPersonCharacter 0.3 0 100");
		More ("face ThirdPersonCharacter 0 0 1");
		More ("frame");
		Assert.Equal ("(0.0, -0.7, 0.0, 0.7)", Obj ("DirectionDisplay").transform.rotation.ToString ());
	}

	[Fact]
	public void StreamingShowsObjectsNearTheMainCamera () {
		Play ();
		Assert.False (Obj ("House").activeSelf);
		More ("move MainCamera 60 0 0");
		More ("frame");
		Assert.True (Obj ("House").activeSelf);
		More ("move MainCamera 40 0 0");
		More ("frame");
		Assert.False (Obj ("House").activeSelf);
		More ("move MainCamera 60 0 0");
		// With MainCamera's Camera disabled, Camera.main finds no camera, and House stays hidden
		// even though it is 40 away.
		Get<Camera> ("MainCamera").enabled = false;
		More ("frame");
		Assert.False (Obj ("House").activeSelf);
	}

	[Fact]
	public void MapCameraFollowsTheCharacterAtItsOwnHeight () {
		// The map camera takes the character's x and z, 5 and 7, and keeps its own height of 50.
		Play ("move MapCamera 0 50 0", "move ThirdPersonCharacter 5 0 7", "frame");
		Assert.Equal ("(5.0, 50.0, 7.0)", Obj ("MapCamera").transform.position.ToString ());
	}
}
