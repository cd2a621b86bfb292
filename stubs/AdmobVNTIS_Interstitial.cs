// Stand-in for the AdMob interstitial plug-in: an ad service, so it shows no ad and writes one
// line where the ad would show.
public class AdmobVNTIS_Interstitial {

	static AdmobVNTIS_Interstitial instance = new AdmobVNTIS_Interstitial ();

	public static AdmobVNTIS_Interstitial _get () {
		return instance;
	}

	public static void _showInterstitialImmediately () {
		System.Console.WriteLine ("interstitial");
	}
}
