/*
 * Rotates about the Z axis at 10 degrees per second, opposite in direction to Spin.
 */
using UnityEngine;

[System.Serializable]
public class SpinR : MonoBehaviour {
	public void Update () {
	transform.Rotate(0,0,-10 * Time.deltaTime);
	}
}
