/*
 * In Awake, copies this level's star thresholds into Globals. Start increments a shared counter
 * and loads an interstitial ad on every third call, then resets the counter to 0.
 */
using UnityEngine;


[System.Serializable]
public class StarScores : MonoBehaviour {
	
	public int OneStarScore;
	public int TwoStarScore;
	public int ThreeStarScore;
	
	
	// Use this for initialization
	public void Start () {

		Globals.AdCounter++;

		if (Globals.AdCounter >= 3) {

			AdmobAd.Instance().LoadInterstitialAd();

			Globals.AdCounter = 0;

		}
	
	}
	
	public void Awake() {
		Globals.OneStar = OneStarScore;
		Globals.TwoStar = TwoStarScore;
		Globals.ThreeStar = ThreeStarScore;
		
	}
	
}
