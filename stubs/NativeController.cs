// Stands in for the native (Android/iOS) bridge to analytics, the store rating prompt and
// interstitial ads: each call prints what it would send or show; no real ad is ever shown.
using UnityEngine;

public static class NativeController {

	public static void trackEvent(string name) {
		Debug.Log("[native] track event: " + name);
	}

	public static void loadAndShowInterstitial() {
		Debug.Log("[native] would show an interstitial ad");
	}

	public static void showRatingDialog() {
		Debug.Log("[native] would show the store rating dialog");
	}
}
