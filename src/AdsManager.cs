using UnityEngine;

/// <summary>
/// Shows interstitial ads through the ad network, unless the player removed ads.
/// </summary>
public class AdsManager : SingeltonBase<AdsManager> {

	public void ShowMopubAdOnLevelEnd () {
		showAd ("LevelEnd");
	}

	public void DisplayAd () {
		showAd ("Pause");
	}

	private void showAd (string placement) {
		if (!UserPrefs.isIgnoreAds) {
			AdNetwork.ShowInterstitial (placement);
		}
	}
}
