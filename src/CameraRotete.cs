/*
 * Plays Animator clips on the pivot object in response to trigger entries and public calls, and
 * shows or hides a door object. Start must run first: it hides the door, sets the toggle flag and
 * caches the Animator that every later call uses. OnTriggerEnter picks one reaction by trgNumber.
 * func3, func4 and func5 each flip one shared flag to alternate between two clips.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class CameraRotete : MonoBehaviour {

	public GameObject MyPivot;
	public GameObject Door;
	/// <summary>
	/// Selects the case in OnTriggerEnter; any value outside 1 to 6 makes entry do nothing.
	/// </summary>
	public int trgNumber;

	private Animator animPivot;  
	/// <summary>
	/// One flag shared by func3, func4 and func5, so calling one changes which clip the others play
	/// next.
	/// </summary>
	private bool state; 

	void Start () {


		AdmobVNTIS_Interstitial._get ();


		// Door starts hidden, is shown by case 3 and is hidden again on any trigger exit.
		Door.SetActive (false);
		state = true;
		animPivot= MyPivot.GetComponent<Animator> ();
	}

	void OnTriggerEnter(Collider other)
	{
		switch(trgNumber)
		{
		case 1:
			animPivot.Play("Girl xar@ 0");
			GameObject.Find("Triggaxjik").GetComponent<AudioSource>().enabled = true;
			break;
		case 2:
			animPivot.Play("female_sitt-s-loop 0");
			break;
		case 3:
			Door.SetActive(true);
			break;
		case 4:
			GameObject.Find("Triggaxjik").GetComponent<AudioSource>().enabled = true;
			animPivot.Play("girl_idle1 0");
			break;
		case 5:
			GameObject.Find("Triggaxjik1").GetComponent<AudioSource>().enabled = true;
			animPivot.Play("female_Idle wall 0");
			break;
		case 6:
			// Case 6 turns the Animator on before calling Play.
			animPivot.enabled = true;
			GameObject.Find("DogTrigger").GetComponent<AudioSource>().enabled = true;
			animPivot.Play("Rest 0");
			break;
		}
	}

	public void func3()
	{
		AdmobVNTIS_Interstitial._showInterstitialImmediately();
	
		if(Advertisement.IsReady()) {
			Advertisement.Show();
		}
		GameObject.Find("Dance Button").GetComponent<AudioSource>().Play();
		// With state true after Start, the first call plays the slow clip and sets false, and the
		// next plays the fast clip and sets true.
		if(state)
		{
			animPivot.Play("SlowRhythmDance");
			state = false;
		}
		else
		{
			animPivot.Play("HighRhythmDance");
			state = true;
		}
	}
	public void func4()
	{
		
		
		if(Advertisement.IsReady()) {
			Advertisement.Show();
		}
		GameObject.Find("GirlDanceTrig").GetComponent<AudioSource>().Play();
		if(state)
		{
			animPivot.Play("female_Idle wall 0");
			state = false;
		}
		else
		{
			animPivot.Play("07_02");
			state = true;
		}
	}
	public void func5()
	{
		GameObject.Find("Door").GetComponent<AudioSource>().Play();
		if(state)
		{
			animPivot.Play("dooranim");
			state = false;
		}
		else
		{
			animPivot.Play("door closs");
			state = true;
		}
	}
	/// <summary>
	/// Runs for any collider that leaves, whatever trgNumber is.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		Door.SetActive(false);
	}
}
