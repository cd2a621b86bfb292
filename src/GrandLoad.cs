/*
 * Hides every listed object at start, then on each physics step shows an object only while the
 * main camera is closer than that object's paired distance.
 */
using UnityEngine;

public class GrandLoad : MonoBehaviour {

	/// <summary>
	/// dist[q] is paired with obj[q], so dist must be at least as long as obj.
	/// </summary>
	public float[] dist;
	public GameObject[] obj;

	private bool[] disabled;

	private Camera carCamera;
	private Camera tuftCamera;

	// Use this for initialization
	void Start () {

		disabled = new bool[obj.Length];

		for (int q = 0; q < obj.Length; q++) 
		{
			obj[q].SetActive(false);

			disabled[q] = true;
		}
	
	}
	
	void FixedUpdate () {

		for (int q = 0; q < obj.Length; q++)
		{
			// Without a main camera, every object keeps its current state.
			if(Camera.main != null)
			{
				if(Vector3.Distance(Camera.main.transform.position, obj[q].transform.position) < dist[q])
				{
					// The disabled flags mean SetActive is called only when the state changes.
					if(disabled[q])
					{					
						disabled[q] = false;
						obj[q].SetActive(true);
					}
				}
				else
				{
					if(!disabled[q])
					{
						disabled[q] = true;
						obj[q].SetActive(false);
					}
				}
			}	
		}
	}
}
