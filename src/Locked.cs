/*
 * At start, swaps in spriteImage once the unlocked-level count in Globals reaches this button's
 * number.
 */
using UnityEngine;

[System.Serializable]
public class Locked : MonoBehaviour {

public int number;
public Sprite spriteImage;
	
	public void Start () {
	if (Globals.levelsunlocked >= number) {
	GetComponent<SpriteRenderer>().sprite = spriteImage;
	}
	}
}
