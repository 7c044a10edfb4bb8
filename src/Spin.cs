/*
 * Rotates this object about the Z axis at 10 degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class Spin : MonoBehaviour {
	public void Update () {
	transform.Rotate(0,0,10 * Time.deltaTime);
	}
}
