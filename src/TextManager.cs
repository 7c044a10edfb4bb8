/*
 * Each frame, writes Globals.score into the level score text, and into the end-screen text with a
 * "Score: " prefix.
 */
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class TextManager : MonoBehaviour {
	
	public Text levelscore;
	public Text endscore;
	
	
	// Use this for initialization
	public void Start () {
	
	}
	
	public void Update () {
	
	levelscore.text = Globals.score.ToString();
	endscore.text = "Score: " + Globals.score.ToString();
	
	}
}
