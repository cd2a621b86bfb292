/*
 * Handles menu button actions: reloading the current scene, jumping to fixed scene indices,
 * quitting, and opening store pages outside the game. Several handlers show an interstitial ad
 * just before changing scene. Start calls the interstitial helper once, ahead of any button press
 * that shows its ad.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class But : MonoBehaviour {

	GameObject CarTiltControlWithButtons;
	
	void Start(){
		AdmobVNTIS_Interstitial._get();
		string adUnitId=" YOUR_ADMOB_AD_UNIT_ID";
	}
	

	public void rlod1()
	{
		AdmobVNTIS_Interstitial._showInterstitialImmediately();
		// Reloads the scene that is already open, by its own name, without blocking; the Unity Ads
		// video is then shown only if one is ready.
		Application.LoadLevelAsync(Application.loadedLevelName);
		if (Advertisement.IsReady())
			Advertisement.Show();
	}

	public void pilot()
	{
		AdmobVNTIS_Interstitial._showInterstitialImmediately();
		Application.LoadLevel(5);
	}

	
	public void africa()
	{
		AdmobVNTIS_Interstitial._showInterstitialImmediately();
		Application.LoadLevel(8);
	}

	public void startGame()
	{

		// Chooses a scene by device memory in megabytes: 3000 loads scene 1, 2000 loads scene 9,
		// and 1200 or less loads scene 2.
		if (SystemInfo.systemMemorySize > 2500){
			Application.LoadLevel(1);


		}
		else if (SystemInfo.systemMemorySize > 1200) {
			Application.LoadLevel(9);
			
		} else {
			Application.LoadLevel(2);
			
			
		}
		
	}

	public void menu()
	{
		Application.LoadLevel(0);
	}

	public void exitGame()
	{
		
		Application.Quit();
		
	}

	public void newgta()
	{
		// These handlers leave the game running and hand a fixed store link to the device.
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cityone");
	}

	public void Moregames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void extreme()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racetwo");
	}

	public void RateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.citythree");
	}

	public void Moto()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.streetfour");
	}
	
}
