/*
 * Runs one level's lifecycle through shared Globals state. Start resets that state and, after 0.3
 * s, sets levelopen to 1. Update watches Globals.LevelCompleted, where 1 selects the win path and
 * 2 the loss path. On the first frame either value is seen, Update plays the matching clip and
 * starts a coroutine. That coroutine reveals the end-screen objects in timed steps. The win path
 * also shows stars by comparing Globals.score against the thresholds and saves unlock progress to
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

using UnityEngine.SceneManagement;

[System.Serializable]
public class LevelManager : MonoBehaviour {
	
	public Camera Cammy;

	/// <summary>
	/// clippers[0] is played on a win and clippers[1] on a loss, so the array needs at least two
	/// entries or Update throws when the level ends.
	/// </summary>
	public AudioClip[] clippers;

	/// <summary>
	/// Each flag is set to 1 when its sequence starts, so Update does not restart it every frame;
	/// nothing in this class clears them, so each sequence runs at most once per scene load.
	/// </summary>
	public int winonce;
	public int loseonce;

	public Transform PassText;
	public Transform FailText;
	
	public Transform Paper;

	public Transform ScoreMesh;
	public Transform ScoreText;
	public Transform EndScore;

	/// <summary>
	/// GC1–GC3 are shown on both end screens, while C1–C3 are shown on a win only, one for each
	/// threshold met.
	/// </summary>
	public Transform GC1;
	public Transform GC2;
	public Transform GC3;
	
	public Transform C1;
	public Transform C2;
	public Transform C3;
	
	public Transform next;
	public Transform menu;
	public Transform replay;

	public void Start() {
		Globals.score = 0;
		
		Globals.levelopen = 0;
		Globals.panspeed = 1;
		Globals.panover = 0;
		Globals.LevelCompleted = 0;
		// levelopen stays 0 until this coroutine finishes, and SpeedUpPan ignores clicks until
		// then.
		StartCoroutine(OpenLevel());
		
		

	}

	public IEnumerator OpenLevel() {
		yield return new WaitForSeconds(0.3f);
		
		Globals.levelopen = 1;
	}
	
	public void Update() {
		
		if (Globals.LevelCompleted == 1 && winonce == 0) {
		winonce = 1;
		GetComponent<AudioSource>().clip = clippers[0];
		GetComponent<AudioSource>().Play();
		StartCoroutine(LevelPassed());
		
		
		}
		
		if (Globals.LevelCompleted == 2 && loseonce == 0) {
		loseonce = 1;
		GetComponent<AudioSource>().clip = clippers[1];
		GetComponent<AudioSource>().Play();
		StartCoroutine(LevelFailed());
		
		
		}
		
	}
	
	
	public IEnumerator LevelPassed() {
		
		yield return new WaitForSeconds(1);
		
		PassText.gameObject.SetActive(true);
		
		
		Paper.gameObject.SetActive(true);
		
		
		ScoreMesh.gameObject.SetActive(true);
		
		ScoreText.gameObject.SetActive(true);
		
		EndScore.gameObject.SetActive(true);
		
		GC1.gameObject.SetActive(true);
		GC2.gameObject.SetActive(true);
		GC3.gameObject.SetActive(true);
		
		yield return new WaitForSeconds(0.5f);
		
		// Each threshold is tested on its own: with OneStar 100, TwoStar 200, ThreeStar 300 and a
		// score of 250, C1 and C2 appear and C3 stays hidden.
		if (Globals.score >= Globals.OneStar) {
		
		C1.gameObject.SetActive(true);
		
		
		}
		
		yield return new WaitForSeconds(0.3f);
		
		if (Globals.score >= Globals.TwoStar) {
		
		C2.gameObject.SetActive(true);
		
		
		}
		
		yield return new WaitForSeconds(0.3f);
		
		if (Globals.score >= Globals.ThreeStar) {
		
		C3.gameObject.SetActive(true);
		
		
		}
		
		// Saves the current build index as the unlocked count only when it is not lower: at index
		// 3 with 2 unlocked it saves 3, and replaying index 1 leaves 3 in place.
		if (Application.loadedLevel >= Globals.levelsunlocked) {
		
		Globals.levelsunlocked = Application.loadedLevel;
		
		PlayerPrefs.SetInt ("LevelsUnlocked", Globals.levelsunlocked);
		
		
		}
		
		yield return new WaitForSeconds(0.3f);
		
		// The buttons appear last; the loss sequence shows only menu and replay, leaving out next.
		next.gameObject.SetActive(true);
		
		menu.gameObject.SetActive(true);
		
		replay.gameObject.SetActive(true);		
	}
	
	
	public IEnumerator LevelFailed() {
		
		yield return new WaitForSeconds(1);
		
		FailText.gameObject.SetActive(true);
		
		
		Paper.gameObject.SetActive(true);
		
		
		ScoreMesh.gameObject.SetActive(true);
		
		ScoreText.gameObject.SetActive(true);
		
		EndScore.gameObject.SetActive(true);
		
		GC1.gameObject.SetActive(true);
		GC2.gameObject.SetActive(true);
		GC3.gameObject.SetActive(true);
		
		yield return new WaitForSeconds(0.3f);
		
		menu.gameObject.SetActive(true);
		
		replay.gameObject.SetActive(true);		
	}
	
}
