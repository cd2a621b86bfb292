/*
 * Prepares an interstitial at start; on any trigger entry it shows the ad and loads a scene chosen
 * by device memory.
 */
using UnityEngine;

public class ShopExit : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {


		AdmobVNTIS_Interstitial._get ();



	}
	
	// Update is called once per frame
	void Update () {
		
		
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		// Memory is in megabytes: 3000 loads scene 1, 2000 loads scene 9, and 1200 or less loads
		// scene 2.
		if(SystemInfo.systemMemorySize > 2500)
		{
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
			Application.LoadLevel(1);
		}
		else if(SystemInfo.systemMemorySize > 1200)
		{
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
			Application.LoadLevel(9);
		}
		else
		{
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
			Application.LoadLevel(2);
		}
	}
	
}
