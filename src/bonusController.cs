/*
 * Spawns one of two Resources prefabs at a random delay. Update starts a coroutine only while none
 * is pending. The coroutine waits 10 to 20 seconds, places the prefab, then clears isSpawning so
 * the next Update schedules another.
 */
using UnityEngine;
using System.Collections;

public class bonusController : MonoBehaviour {

	private float positionY;
	private GameObject objetoBonus;
	private float tiempo;
	private float minTime = 10f;
	private float maxTime = 20f;
	private bool isSpawning;
	private int spawnType;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (!isSpawning) {
			isSpawning = true;
			StartCoroutine(SpawnObject(Random.Range(minTime, maxTime)));
		}
	}

	IEnumerator SpawnObject(float seconds){
		yield return new WaitForSeconds (seconds);
		// The integer overload of Random.Range excludes its max, so this gives -4 to 5; divided by
		// 10 below, y runs from -0.4 to 0.5.
		positionY = Random.Range (-4, 6);
		spawnType = Random.Range(0, 11);
		// Range(0, 11) yields 0 to 10, so seven of eleven values load "estrella" and the other
		// four (0, 2, 4, 6) load "bomba".
		if (spawnType == 1 || spawnType == 3 || spawnType == 5 || spawnType == 7 || spawnType == 8 || spawnType == 9 || spawnType == 10) {
						objetoBonus = (GameObject)Instantiate (Resources.Load ("estrella"));
						objetoBonus.transform.position = new Vector3 (0.6f, (positionY / 10), 0);
				} else {
						objetoBonus = (GameObject)Instantiate (Resources.Load ("bomba"));
						objetoBonus.transform.position = new Vector3 (0.6f, (positionY / 10), 0);
				}
		isSpawning = false;
		StopCoroutine (SpawnObject (seconds));
	}

}
