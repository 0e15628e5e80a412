// Stand-in for the ad network behind AdsManager: shows no ad, counts and logs each request.
using UnityEngine;

public static class AdNetwork {

	public static int ShownCount;

	public static void ShowInterstitial (string placement) {
		ShownCount++;
		Debug.Log ("AdNetwork stand-in: an interstitial ad (" + placement + ") would show here");
	}
}
