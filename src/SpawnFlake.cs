/*
 * Repeatedly spawns one of four snowflake prefabs from Resources at this object's position. The
 * first spawn comes after when seconds and later spawns follow every every seconds.
 */
using UnityEngine;

[System.Serializable]
public class SpawnFlake : MonoBehaviour {

public float when = 0.5f;
public int every = 5;

public int number;

public void Spawners() {

// The integer Random.Range excludes its upper bound, so number is 1 to 4 and exactly one branch
// spawns a prefab.
number = Random.Range(1,5);

	if (number == 1) {
	Instantiate(Resources.Load("Sprites/snowflake", typeof(GameObject)), gameObject.transform.position, Quaternion.identity);
	}
		
	if (number == 2) {
	Instantiate(Resources.Load("Sprites/snowflakeR", typeof(GameObject)), gameObject.transform.position, Quaternion.identity);
	}
	
	if (number == 3) {
	Instantiate(Resources.Load("Sprites/snowflakeRS", typeof(GameObject)), gameObject.transform.position, Quaternion.identity);
	}
	
	if (number == 4) {
	Instantiate(Resources.Load("Sprites/snowflakeSL", typeof(GameObject)), gameObject.transform.position, Quaternion.identity);
	}
	

}
	
	public void Start () {
	InvokeRepeating("Spawners",when,every);
}
}
