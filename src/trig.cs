/*
 * Switches the player between walking and flying the aircraft. Start leaves the aircraft inert,
 * with its camera, controller, input and control rig off, and caches the objects it will need.
 * While Player1 stands inside this trigger, OnGUI shows a drive button that turns on the aircraft
 * camera, controls and canvas and hides tulla. After that, a walk button in the same spot reverses
 * these steps.
 */
using UnityEngine;

public class trig : MonoBehaviour {
	
	private GameObject tulla;
	private GameObject craftcam;
	private GameObject AircraftPropeller;
	private GameObject ThirdPersonCharacter;
	/// <summary>
	/// Shows the drive button; it is set only while Player1 is inside and is cleared when the
	/// button is pressed.
	/// </summary>
	private bool drive;
	/// <summary>
	/// Shows the walk button; it is set by pressing drive and does not depend on the trigger, so it
	/// stays after the player leaves.
	/// </summary>
	private bool walk;
	private GameObject mobileControler;
	private GameObject lookTouchpad;
	void Start()
	{

		GameObject scriptHolder = GameObject.Find ("MobileSingleStickControlRig");
		// Turning the object off and on makes Unity call OnDisable and then OnEnable on its
		// components.
		scriptHolder.SetActive (false);
		scriptHolder.SetActive (true);

		GameObject.FindGameObjectWithTag ("craftcam").GetComponent<Camera> ().enabled = false;
		GameObject.FindGameObjectWithTag("AircraftPropeller").GetComponent<UnitySampleAssets.Vehicles.Aeroplane.AeroplaneController>().Immobilize();
		GameObject.FindGameObjectWithTag ("MobileAircraftControlsRig").GetComponent<UnityEngine.Canvas>().enabled = false;
		// Cached before deactivation because Find and tag lookups cannot locate inactive objects.
		mobileControler = GameObject.FindGameObjectWithTag ("MobileAircraftControlsRig");
		mobileControler.SetActive(false);
		AircraftPropeller = GameObject.Find ("AircraftPropeller");
		GameObject.FindGameObjectWithTag ("AircraftPropeller").GetComponent<UnitySampleAssets.Vehicles.Aeroplane.AeroplaneController> ().enabled = false;
		GameObject.FindGameObjectWithTag ("AircraftPropeller").GetComponent<UnitySampleAssets.Vehicles.Aeroplane.AeroplaneUserControl4Axis> ().enabled = false;

		tulla = GameObject.FindGameObjectWithTag ("tulla");
		lookTouchpad = GameObject.Find ("LookUpAndDownTouchpad");
		// Cached while active, then toggled off and on so its components reinitialise.
		lookTouchpad.SetActive (false);
		lookTouchpad.SetActive (true);

		ThirdPersonCharacter = GameObject.FindGameObjectWithTag ("Player1"); 

		}

		void Update()
		{
		

		}

	void OnTriggerEnter(Collider col)
	{
		

		if (col.gameObject.CompareTag ("Player1")) {

				
			drive = true;

					
		} 

	}

	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.CompareTag ("Player1")) {
			
			
			drive = false;
			
			
		} 
	}

	void OnGUI()
	{

		// Both buttons share one rectangle; once drive is cleared, only walk is drawn there.
		if(drive)
			if (GUI.Button (new Rect (Screen.width - 270, 350,  240, 50), "drive"))
			{
				drive = false;
				walk = true;
				lookTouchpad.SetActive(false);
				mobileControler.SetActive(true);

				GameObject.FindGameObjectWithTag("craftcam").GetComponent<Camera>().enabled=true;
				GameObject.FindGameObjectWithTag("AircraftPropeller").GetComponent<UnitySampleAssets.Vehicles.Aeroplane.AeroplaneController>().Reset();
				GameObject.FindGameObjectWithTag("pilot").GetComponent<UnityEngine.Canvas>().enabled=false;
				GameObject.FindGameObjectWithTag("MobileAircraftControlsRig").GetComponent<UnityEngine.Canvas>().enabled=true;
				GameObject.FindGameObjectWithTag ("AircraftPropeller").GetComponent<UnitySampleAssets.Vehicles.Aeroplane.AeroplaneUserControl4Axis> ().enabled = true;
				// A tag lookup works here because tulla is still active; the walk branch brings it
				// back through the cached field.
				GameObject.FindGameObjectWithTag ("tulla").SetActive(false);
			}


		if(walk)	
			if (GUI.Button (new Rect (Screen.width - 270, 350, 240, 50), "walk"))
			{


				walk =false;
				mobileControler.SetActive(false);
				tulla.SetActive (true);
				lookTouchpad.SetActive(true);

				GameObject.FindGameObjectWithTag("craftcam").GetComponent<Camera>().enabled=false;
				GameObject.FindGameObjectWithTag("AircraftPropeller").GetComponent<UnitySampleAssets.Vehicles.Aeroplane.AeroplaneController>().Immobilize();
				GameObject.FindGameObjectWithTag("AircraftPropeller").GetComponent<UnitySampleAssets.Vehicles.Aeroplane.AeroplaneUserControl4Axis> ().enabled = false;
				GameObject.FindGameObjectWithTag("pilot").GetComponent<UnityEngine.Canvas>().enabled=true;
				mobileControler.GetComponent<UnityEngine.Canvas>().enabled=false;

				// Toggling the propeller object reruns its enable handlers after the aircraft has
				// been immobilized.
				AircraftPropeller.SetActive(false);
				AircraftPropeller.SetActive(true);

				

			}
		
			
	}

	
	
	
}
