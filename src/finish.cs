/*
 * On trigger entry, stores level 1 through GameControl, saves it, then loads a scene by hardware.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class finish : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {



		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
	}

	void OnTriggerEnter(Collider col)
	{
		GameControl.instance.setLevel (1);
		GameControl.instance.Save ();
	
		// Both limits must hold: 2 cores and 1000 MB loads scene 2, 4 cores and 2000 MB loads
		// scene 9, and anything else loads scene 1.
		if(SystemInfo.processorCount < 3 && SystemInfo.systemMemorySize < 1200 )		
			Application.LoadLevel(2);
		
		else if(SystemInfo.processorCount < 5 && SystemInfo.systemMemorySize < 2500 )		
			Application.LoadLevel(9);
		
		else Application.LoadLevel(1);
	}
	
}
