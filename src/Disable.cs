/*
 * Lowers rendering cost at startup according to system memory, in megabytes. Above 2500 nothing
 * changes. Above 1200 it shortens both cameras' draw distance, turns off lens flare and lowers LOD
 * bias. At 1200 or below it also deactivates scene objects and a sound source.
 */
using UnityEngine;

public class Disable : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// For example, 2000 takes the middle branch, while exactly 1200 falls through to the last
		// one.
		if (SystemInfo.systemMemorySize > 2500)
		{
		}
		else if (SystemInfo.systemMemorySize > 1200)
		{
			// Any object named here that is missing makes Find return null, so this line throws.
			GameObject.Find ("CarCamera").GetComponent<Camera> ().farClipPlane = 60;
			this.GetComponent<Camera> ().farClipPlane = 50;
			GetComponent<DirtyLensFlare> ().enabled = false;
			GameObject.Find ("CarCamera").GetComponent<DirtyLensFlare> ().enabled = false;

			QualitySettings.lodBias = 0.3f;
		}
		else
		{
			GameObject.Find ("CarCamera").GetComponent<Camera> ().farClipPlane = 40;
			this.GetComponent<Camera> ().farClipPlane = 40;
			GameObject.Find ("BlowingLeaves").SetActive (false);
			GetComponent<DirtyLensFlare> ().enabled = false;
			GameObject.Find ("CarCamera").GetComponent<DirtyLensFlare> ().enabled = false;
			GameObject.Find ("Tper").SetActive (false);
			GameObject.Find ("sound").GetComponent<AudioSource> ().enabled = false;

			QualitySettings.lodBias = 0.1f;
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
