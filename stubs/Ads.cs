// Stand-ins for the two ad networks (not here): Unity Ads, through the UnityAdsHelper wrapper, always has
// an ad ready, and the host says when the player has watched it to its end (onFinished); the game's
// AdColony wrapper, AdColonyController, has no ad.
using System;
using UnityEngine;

public static class UnityAdsHelper {
	public static bool isSupported = true;
	public static bool isInitialized = true;
	public static Action onFinished;

	public static bool IsReady(string zoneId) {
		return true;
	}

	public static void ShowAd(string zoneId) {
		Debug.Log("Unity Ads: the ad of " + zoneId + " shows");
	}
}

public static class AdColonyController {
	public static bool checkAvailbility() {
		return false;
	}

	public static void showAD() {
		Debug.Log("AdColony: no ad here");
	}
}
