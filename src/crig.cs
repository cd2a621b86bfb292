/*
 * Hides the object tagged tulla when anything enters this trigger, using a lookup done once.
 */
using UnityEngine;
using UnityEngine.UI;

public class crig : MonoBehaviour {

	private GameObject tulla;


	// Use this for initialization
	void Start () {

		tulla = GameObject.FindGameObjectWithTag ("tulla");
	
	}
		
	void OnTriggerEnter ( Collider other)
	{
		tulla.SetActive(false);
	}
}
