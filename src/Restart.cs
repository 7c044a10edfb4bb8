/*
 * Clicking resets the level state and the star thresholds in Globals, then reloads the current
 * scene.
 */
using UnityEngine;


[System.Serializable]
public class Restart : MonoBehaviour {
	public void OnMouseDown () {
	
	
	Globals.score = 0;
	
	Globals.levelopen = 0;
	Globals.panspeed = 1;
	Globals.panover = 0;
	Globals.LevelCompleted = 0;
	
	Globals.OneStar = 0;
	Globals.TwoStar = 0;
	Globals.ThreeStar = 0;
	
	Application.LoadLevel(Application.loadedLevel);
	
	
	}
}
