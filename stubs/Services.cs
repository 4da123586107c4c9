// Stand-ins for the ad mediation (MopubMediation) and analytics (GameAnalytics) services: they
// log what was asked and reach no network.
using UnityEngine;

public class MopubMediation {
	public static readonly MopubMediation Instance = new MopubMediation();

	public void requestgameplayInterstitial() { Request("gameplay"); }
	public void requestlevelselInterstitial() { Request("levelsel"); }
	public void requestloadingInterstitial() { Request("loading"); }
	public void requestMainMenuInterstitial() { Request("MainMenu"); }

	static void Request(string placement) { Debug.Log("Interstitial requested: " + placement); }
}

namespace GameAnalyticsSDK {
	public static class GameAnalytics {
		public static void Initialize() { Debug.Log("Analytics started"); }
	}
}
