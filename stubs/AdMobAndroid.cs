// Stand-in for the ad service's Android plug-in: it shows no ad, it logs each call.
using UnityEngine;

public static class AdMobAndroid {
	public static void requestInterstital(string unitId) {
		Debug.Log("ad: interstitial requested (" + unitId + ")");
	}
	public static void displayInterstital() {
		Debug.Log("ad: interstitial shown");
	}
}
