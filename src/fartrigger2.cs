/*
 * Keeps the girl's Animator off except while an object tagged Player1 is inside this trigger, so
 * the pose freezes otherwise.
 */
using UnityEngine;

public class fartrigger2 : MonoBehaviour
	
{
	private Animator ann;
	public GameObject girl;

	void Start()
	{
		
		ann = girl.GetComponent<Animator>();
		
		// With no Animator found, every handler does nothing.
		if (ann != null)
		{
			
			ann.enabled = false;
			
		}
	}
	
	void Update()
	{
		
		
	}
	void OnTriggerEnter(Collider  col)
	{
		
		if  (col.gameObject.tag == "Player1" && ann != null)
		{
			
			ann.enabled = true;
			
		}
		
	}
	void OnTriggerExit(Collider  col)
	{
		
		if  (col.gameObject.tag == "Player1" && ann != null)
		{
			
			ann.enabled = false;
		}
	}
}
