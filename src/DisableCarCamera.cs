/*
 * At startup it switches off the assigned car camera and hides three UI canvas groups by making
 * them transparent and non-interactive.
 */
using UnityEngine;

public class DisableCarCamera : MonoBehaviour {

	/// <summary>
	/// Must be assigned and carry a Camera, or Start throws.
	/// </summary>
	public GameObject carCamera;

	private CanvasGroup dr, wk;
	
	// Use this for initialization
	void Start () {

		carCamera.GetComponent<Camera> ().enabled = false;

		dr = GameObject.Find ("Drive").GetComponent<CanvasGroup> ();
		wk = GameObject.Find ("WalkCar").GetComponent<CanvasGroup> ();

		dr.alpha = 0;
		dr.interactable = false;

		wk.alpha = 0;
		wk.interactable = false;

		GameObject.Find ("BigFly").GetComponent<CanvasGroup> ().alpha = 0;
		GameObject.Find ("BigFly").GetComponent<CanvasGroup> ().interactable = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
