/*
 * Lets the walking character get in and out of a car, with low-end device handling, engine audio
 * and a direction display. Start finds scene objects, switches the car controller off and wires
 * the Drive and WalkCar buttons. The trigger callbacks show Drive while the character is inside.
 * They also pause or resume an optional waypoint mover when a Player1-tagged object passes.
 * EnableCar and EnableTuft point the DirectionDisplay's tracked object and rigidbody at whichever
 * body the player now controls.
 */
using UnityEngine;

public class TuftCollider : MonoBehaviour 
{
	
	// references:
	GameObject carCamera;
	GameObject mobileController;
	Canvas canvas;
	GameObject tuftCamera;
	GameObject tuftUI;
	GameObject tuft;
	GameObject third;
	GameObject JumpButton;
	GameObject MobileJoystick;
	GameObject touchpad;
	
	CanvasGroup dr;
	CanvasGroup wk;
	
	UnityEngine.UI.Button drB;
	UnityEngine.UI.Button wkB;
	AudioSource audio;
	
	bool drive;
	bool walk;
	
	CarControllerV2 carControler;
	SWS.minimalMove move;
	
	GameObject dash;
	
	
	void Start () {
		
		dash=GameObject.Find("DirectionDisplay");

		
		move=GetComponent<SWS.minimalMove>();
		
		audio=GetComponent<AudioSource>();
		audio.Stop();
		
		
		
		// Both limits must hold. 2 cores with 1024 MB turns off the mover and audio, while 4 cores
		// with 1024 MB keeps them.
		if (SystemInfo.processorCount<3 && SystemInfo.systemMemorySize<1200) {
			
			if (move!=null) {
				move.enabled=false;
				
			}
			audio.enabled=false;
			
		}
		
		
		// find controller
		carCamera=GameObject.Find("CarCamera");
		mobileController=GameObject.FindGameObjectWithTag("mobileController");
		tuft=GameObject.Find("tulla");
		third=GameObject.Find("ThirdPersonCharacter");
		JumpButton=GameObject.Find("JumpButton");
		MobileJoystick=GameObject.Find("MobileJoystick");
		touchpad=GameObject.Find("LookUpAndDownTouchpad");
		
		
		// disable controls
		carControler=GetComponent<CarControllerV2>();
		// canControl and enabled are kept in step: both off here and in DisableCar, both on in
		// EnableCar.
		carControler.canControl=false;
		carControler.enabled=false;
		
		
		drB=GameObject.Find("Drive").GetComponent<UnityEngine.UI.Button>();
		wkB=GameObject.Find("WalkCar").GetComponent<UnityEngine.UI.Button>();
		
		dr=GameObject.Find("Drive").GetComponent<CanvasGroup>();
		wk=GameObject.Find("WalkCar").GetComponent<CanvasGroup>();
		
		drB.onClick.AddListener(() => {
		if (drive) {
					dr.alpha=0;
					dr.interactable=false;
					
					drive=false;
					walk=true;
					
					wk.alpha=.5f;
					wk.interactable=true;

				DisableTuft();
				EnableCar();


			}
			});
		
		
		// walk becomes true only after Drive is pressed, so WalkCar does nothing until the player
		// has entered the car.
		wkB.onClick.AddListener(() => {
		if (walk) {
					
					wk.alpha=0;
					wk.interactable=false;
					
					walk=false;
				
								
				DisableCar();		
				EnableTuft();

			}
			});
		
		
		
		
		touchpad.SetActive(false);
		touchpad.SetActive(true);
		
	}


	void Update () 
	{
		
		
		
	}
	
	
	void EnableCar () 
	{
		
		if (audio!=null) {
				audio.Play();
			}
		
		mobileController.SetActive(true);
		
		carControler.enabled=true;
		carControler.canControl=true;
		
		
		carCamera.GetComponent<Camera>().enabled=true;
		carCamera.GetComponent<CamManager>().enabled=true;
		
		carCamera.GetComponent<CamManager>().target=gameObject;
		// Points the camera manager at this car with a dist of 15 every time the car is entered.
		carCamera.GetComponent<CamManager>().dist=15;
				

		dash.GetComponent<JShowDirection>().car=gameObject;
		dash.GetComponent<JShowDirection>().finish.who=gameObject.GetComponent<Rigidbody>();
	}
	
	
	void DisableCar () 
	{
		
		
		if (audio!=null) {
				audio.Stop();
			}
		
		carCamera.GetComponent<Camera>().enabled=false;
		
		carControler.canControl=false;
		carControler.enabled=false;
		
		mobileController.SetActive(false);
	
	}
	
	
	void EnableTuft () 
	{

		tuft.SetActive(true);
		// Places the character 4 units along -z from the car: a car at (10, 0, 5) gives (10, 0,
		// 1).
		third.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z-4);
		
		MobileJoystick.SetActive(true);
		JumpButton.SetActive(true);
		
		
		dash.GetComponent<JShowDirection>().car=third;
		dash.GetComponent<JShowDirection>().finish.who=third.GetComponent<Rigidbody>();
		
	}
	
	
	void DisableTuft () 
	{
		tuft.SetActive(false);
		
		MobileJoystick.SetActive(false);
		JumpButton.SetActive(false);
		
	}


	void OnTriggerEnter (Collider col) 
	{
	
		
		
		
		// The !walk check leaves the mover running its own way while the player is driving,
		// because walk is true only then.
		if (col.gameObject.tag=="Player1" && !walk) {
			
			if (move!=null) {
				move.Pause();
			}
			
		}
		
		if (col.gameObject==third) {
			
			
			dr.alpha=1;
			dr.interactable=true;
			
			drive=true;

		}
	}
	
	void OnTriggerExit (Collider col) 
	{
		
		
		
		// Mirrors the enter check, so a pause is matched by a resume when the Player1 object
		// leaves.
		if (col.gameObject.tag=="Player1" && !walk) {
			
			if (move!=null) {
				move.Resume();
			}

			
		}
		
		
		if (col.gameObject==third) {
			dr.alpha=0;
			dr.interactable=false;

			drive=false;
		}
	}
	

}
