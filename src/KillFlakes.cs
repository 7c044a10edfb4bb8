/*
 * Destroys this object when its 2D trigger touches a collider tagged Brick.
 */
using UnityEngine;

[System.Serializable]
public class KillFlakes : MonoBehaviour {
	
	public void OnTriggerEnter2D (Collider2D other) {
	
	if (other.tag == "Brick") {
	Destroy(gameObject);
	}
		
	}
}
