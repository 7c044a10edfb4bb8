/*
 * Clicking loads the scene whose build index is set in scenenumber.
 */
using UnityEngine;


[System.Serializable]
public class LoadLevel : MonoBehaviour {
	public int scenenumber;
	public void OnMouseDown () {
	
		
	
	Application.LoadLevel(scenenumber);
	
	}
}
