// Stand-in for the AdMob ad plugin: it shows no ad; each interstitial request is written to the
// console, where the player and a test can see it.
using System;

public class AdmobAd {
	static AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance () {
		return instance;
	}

	public void LoadInterstitialAd () {
		Console.WriteLine("ad: interstitial requested");
	}
}
