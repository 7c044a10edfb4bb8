/*
 * Keeps one Music-tagged object alive across scene loads and destroys any duplicate in Awake.
 */
using UnityEngine;


[System.Serializable]
public class MusicLooper : MonoBehaviour {
	public void Awake () {
		
		
	 	if(GameObject.FindGameObjectsWithTag("Music").Length > 1) {
	 	
	 	
	 	Destroy(gameObject);
	 	
	 	}
	
	DontDestroyOnLoad (transform.gameObject);
	}
}
