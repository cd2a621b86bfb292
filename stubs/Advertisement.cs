// Stand-in for the Unity Ads service: an ad service is not rebuilt, and no ad is ever ready.
namespace UnityEngine.Advertisements {

	public static class Advertisement {
		public static bool IsReady () { return false; }
		public static void Show () { }
	}
}
