/*
 * At start, copies the saved unlocked-level count from PlayerPrefs into Globals; a missing key
 * reads as 0.
 */
using UnityEngine;

[System.Serializable]
public class GetPrefs : MonoBehaviour {

	public void Start () {
		Globals.levelsunlocked = PlayerPrefs.GetInt ("LevelsUnlocked");


	}
}
