/*
 * Clicking this object's collider loads the scene named LevelSelect.
 */
using UnityEngine;


[System.Serializable]
public class LoadSelect : MonoBehaviour {
	public void OnMouseDown () {
	
	Application.LoadLevel("LevelSelect");
	
	}
}
