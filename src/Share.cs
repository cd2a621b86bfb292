/*
 * Shares a store link as plain text through an Android send intent, and opens the store page for
 * rating. Sharing runs as a coroutine that waits for the frame to finish rendering before it
 * builds the intent.
 */
using UnityEngine;
using System.Collections;

public class Share : MonoBehaviour {
	
	/// <summary>
	/// True from the start of ShareScreenshot until after the intent is started.
	/// </summary>
	private bool isProcessing;
	
	public void ShareTo ()
	{
		// A coroutine is needed because the share waits for the end of the frame.
		StartCoroutine( ShareScreenshot() );
	}
	
	public void RateUs ()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cityapp");
	}
	
	public IEnumerator ShareScreenshot () 
	{
		isProcessing = true; 
		
		// wait for graphics to render
		yield return new WaitForEndOfFrame(); 
		
		// The editor has no Android runtime, so there the intent is skipped and only the flag
		// changes.
		if(!Application.isEditor) 
		{ 
			AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent" ); 
			AndroidJavaObject intentObject = new AndroidJavaObject ( "android.content.Intent" );
			// Each Android call returns the intent itself, and that return value is ignored.
			intentObject.Call<AndroidJavaObject> ( "setAction", intentClass.GetStatic<string> ( "ACTION_SEND" ) ); 
			intentObject.Call<AndroidJavaObject> ( "putExtra", intentClass.GetStatic<string> ( "EXTRA_TEXT" ), "https://play.google.com/store/apps/details?id=com.example.cityapp" );
			intentObject.Call<AndroidJavaObject> ( "putExtra", intentClass.GetStatic<string> ( "EXTRA_SUBJECT" ), "Go To City" );
			intentObject.Call<AndroidJavaObject> ( "setType", "text/plain" );
			
			AndroidJavaClass unity = new AndroidJavaClass ( "com.unity3d.player.UnityPlayer" );
			// The intent has to be started from the current Unity activity.
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ( "currentActivity" );
			
			currentActivity.Call ( "startActivity", intentObject );
		} 

		isProcessing = false;
	}
}
