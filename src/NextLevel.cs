/*
 * Clicking loads the scene whose build index follows the current one.
 */
using UnityEngine;


[System.Serializable]
public class NextLevel : MonoBehaviour {
	public void OnMouseDown () {
		
		Application.LoadLevel(Application.loadedLevel + 1);
	}
}
