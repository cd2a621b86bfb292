/*
 * Lets the walking character board and leave an aeroplane through two on-screen buttons. Entering
 * this object's trigger reveals Fly. Pressing Fly hides the character with its joystick and jump
 * controls, hands camera, UI and flight controller to the aircraft, and half-reveals WalkAir. The
 * drive and walk flags gate each click, so a button acts only while its state is live.
 */
using UnityEngine;

public class TuftAircraftCollider : MonoBehaviour {
	
	Camera aircraftCamera;
	GameObject aircraftUI;
	GameObject tuftCamera;
	GameObject tuftUI;
	GameObject tuft;
	GameObject third;
	GameObject JumpButton;
	GameObject MobileJoystick;
	
	CanvasGroup dr;
	CanvasGroup wk;
	
	UnityEngine.UI.Button drB;
	UnityEngine.UI.Button wkB;
	
	GameObject touchpad;
	
	bool drive;
	bool walk;
	
	void Start () {
		
		aircraftCamera=GameObject.FindGameObjectWithTag("craftcam").GetComponent<Camera>();
		aircraftUI=GameObject.FindGameObjectWithTag("MobileAircraftControlsRig");
		
		// Called once the camera and UI are found because it uses both, so the aircraft starts
		// parked and uncontrolled.
		DisableAeroplane();
		
		tuft=GameObject.Find("tulla");
		third=GameObject.Find("ThirdPersonCharacter");
		JumpButton=GameObject.Find("JumpButton");
		MobileJoystick=GameObject.Find("MobileJoystick");

		
		drB=GameObject.Find("Fly").GetComponent<UnityEngine.UI.Button>();
		wkB=GameObject.Find("WalkAir").GetComponent<UnityEngine.UI.Button>();
		
		dr=GameObject.Find("Fly").GetComponent<CanvasGroup>();
		wk=GameObject.Find("WalkAir").GetComponent<CanvasGroup>();
		
		// Both buttons start invisible and unclickable. Triggers and clicks later set alpha to 1,
		// 0.5 or 0 to show state.
		dr.alpha=0;
		dr.interactable=false;
		
		wk.alpha=0;
		wk.interactable=false;
		
		drB.onClick.AddListener(() => {
		if (drive) {
				dr.alpha=0;
				dr.interactable=false;
				
				drive=false;
				walk=true;
				
				wk.alpha=.5f;
				wk.interactable=true;

				DisableTuft();
				EnableAeroplane();


			}
			});
		
		
		wkB.onClick.AddListener(() => {
		if (walk) {
					
				wk.alpha=0;
				wk.interactable=false;
				
				walk=false;
												
				DisableAeroplane();		
				EnableTuft();

			}
			});
		
		touchpad=GameObject.Find("LookUpAndDownTouchpad");
		// Turning the touchpad off and straight back on fires its components' disable and enable
		// callbacks.
		touchpad.SetActive(false);
		touchpad.SetActive(true);
		
	}
	
	void Update () {
	
	}
	
		void EnableAeroplane () {
		aircraftCamera.enabled=true;
				
		aircraftUI.SetActive(true);
		
		GetComponent<UnitySampleAssets.Vehicles.Aeroplane.AeroplaneController>().enabled=true;
		GetComponent<UnitySampleAssets.Vehicles.Aeroplane.AeroplaneController>().Reset();
	
	}
	
		void DisableAeroplane () {
		aircraftCamera.enabled=false;
				
		aircraftUI.SetActive(false);
		
		
		GetComponent<UnitySampleAssets.Vehicles.Aeroplane.AeroplaneController>().Immobilize();
		GetComponent<UnitySampleAssets.Vehicles.Aeroplane.AeroplaneController>().enabled=false;
		
	
	}
	
	
	void EnableTuft () {
		tuft.SetActive(true);
		// Drops the character 2 units along -x from the aircraft: an aircraft at (10, 3, 5) puts
		// it at (8, 3, 5).
		third.transform.position = new Vector3(gameObject.transform.position.x-2, gameObject.transform.position.y, gameObject.transform.position.z);
		
		MobileJoystick.SetActive(true);
		JumpButton.SetActive(true);
		
	}
	
	
		void DisableTuft () {
		tuft.SetActive(false);
		
		MobileJoystick.SetActive(false);
		JumpButton.SetActive(false);
	}
	
	

	
	/// <summary>
	/// Only the object found as ThirdPersonCharacter counts. Leaving clears drive, so Fly stops
	/// acting once the character walks away.
	/// </summary>
	void OnTriggerEnter (Collider col) {
		if (col.gameObject==third) {
			dr.alpha=1;
			dr.interactable=true;
			
			drive=true;

		}
	}
	
	void OnTriggerExit (Collider col) {
		if (col.gameObject==third) {
			dr.alpha=0;
			dr.interactable=false;

			drive=false;
		}
	}
}
