using UnityEngine;

[System.Serializable]
public class KillFlakes : MonoBehaviour {
	
	public void OnTriggerEnter2D (Collider2D thingy) {
	
	// A flake disappears when it touches anything tagged "Brick".
	if (thingy.tag == "Brick") {
	Destroy(gameObject);
	}
		
	}
}
