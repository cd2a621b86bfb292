/*
 * Switches this object's Animator and the police-tagged sound on while a Player1-tagged collider
 * is inside this trigger, and off when it leaves.
 */
using UnityEngine;

public class fartrigger : MonoBehaviour {

	// Use this for initialization
	private Animator ann;
	void Start () {
		// Disabling the Animator here keeps the animation still until the player first enters.
		ann=GetComponent<Animator>();
		if(ann!=null)
		{
			ann.enabled=false;		
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="Player1")
		{ 	if(ann!=null)
			{
				ann.enabled=true;
		
			}	
			// The sound object is looked up by tag on every event instead of being cached.
			if(GameObject.FindGameObjectWithTag("policesound").GetComponent<AudioSource>()!=null)

			{GameObject.FindGameObjectWithTag("policesound").GetComponent<AudioSource>().enabled = true;
		
			}

		}
	}
	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.tag=="Player1")
		{ 
			if(ann!=null)
			{
				ann.enabled=false;
				
			}	
			if(GameObject.FindGameObjectWithTag("policesound").GetComponent<AudioSource>()!=null)

			{GameObject.FindGameObjectWithTag("policesound").GetComponent<AudioSource>().enabled = false;
				
			}
			
			
		}
	}
}
