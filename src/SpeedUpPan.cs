/*
 * Once the level is open, a click quadruples the pan speed and removes this object.
 */
using UnityEngine;


[System.Serializable]
public class SpeedUpPan : MonoBehaviour {
	public void OnMouseDown() {
		if (Globals.levelopen == 1) {
			Globals.panspeed = 4;
			Destroy(gameObject);
		}
	}
}
