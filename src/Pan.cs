/*
 * Moves this object from its starting position to pointB, then sets panover to 1 and resets
 * panspeed to 1 in Globals.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class Pan : MonoBehaviour {
	
	public Vector3 pointB;
	
	public IEnumerator Start () {
		Vector3 pointA = transform.position;
		yield return StartCoroutine(MoveObject(transform, pointA, pointB, 5f));
		
	}
	
	public IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time){
		float i = 0;
		while (i < 1.0f) {
			// With panspeed 1 and time 5, i rises by deltaTime/10 each frame, so the pan takes
			// about 10 s; panspeed 4 shortens it to about 2.5 s.
			i += Time.deltaTime * Globals.panspeed/time/2;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
		
		if (i >= 1f) {
		
		Globals.panover = 1;
		
		Globals.panspeed = 1;
		
		}
    }
}
