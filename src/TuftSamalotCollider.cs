/*
 * Shows and enables the BigFly button only while the ThirdPersonCharacter object is inside this
 * trigger, and keeps no flag of its own.
 */
using UnityEngine;

public class TuftSamalotCollider : MonoBehaviour 
{
	
	GameObject third;
	CanvasGroup dr;
	UnityEngine.UI.Button drB;
	
	
	
	void Start () 
	{
		
		

		
		third=GameObject.Find("ThirdPersonCharacter");

		
		drB=GameObject.Find("BigFly").GetComponent<UnityEngine.UI.Button>();
		
		dr=GameObject.Find("BigFly").GetComponent<CanvasGroup>();
		
	}


	void Update () 
	{
		
		
		
	}
	
	void OnTriggerEnter (Collider col) 
	{

		if (col.gameObject==third) {
			dr.alpha=1;
			dr.interactable=true;
			
			

		}
	}
	
	void OnTriggerExit (Collider col) 
	{

		if (col.gameObject==third) {
			dr.alpha=0;
			dr.interactable=false;

			
		}
	}
	

}
