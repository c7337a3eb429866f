// Stand-in for the ad service (banners, interstitials, videos and PlayHaven content; not rebuilt): each
// call prints what it was asked, and no ad is shown.
using UnityEngine;

public static class AdManager {
	/// <summary>
	/// Whether the launch ads were already asked for in this run.
	/// </summary>
	public static bool Islaunched;

	static void Asked (string what) {
		Debug.Log ("[ads] " + what);
	}

	public static void InitializeAdsAnalytics () { Asked ("InitializeAdsAnalytics"); }
	public static void RequestBanner (bool show) { Asked ("RequestBanner(" + show + ")"); }
	public static void RequestInterstitial () { Asked ("RequestInterstitial"); }
	public static void ShowInterstitial () { Asked ("ShowInterstitial"); }
	public static void RequestVideoInterstitial () { Asked ("RequestVideoInterstitial"); }
	public static void ShowVideoInterstitial () { Asked ("ShowVideoInterstitial"); }
	public static void ShowPHContent (string placement) { Asked ("ShowPHContent(" + placement + ")"); }
}
