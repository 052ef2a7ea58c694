/*
 * Releases zombies in repeating waves. Update walks zombieTurn in order, spawning each entry's
 * prefab count times, one every spawnTime seconds, and wraps back to the first entry after the
 * last. Spawn places each zombie at a random point in a random area and aims it at the target.
 */
using UnityEngine;
using System;

public class Spawner : MonoBehaviour {
	[Serializable]
	public class SpawnProperty {
		public ZombieController prefab;
		public int count = 1;
		public float spawnTime = 1;
	}

	public GameObject[] spawnAreas = new GameObject[0];
	public SpawnProperty[] zombieTurn = new SpawnProperty[0];
	public GunController target;

	private int currentIndx;
	private int currentCount;
	private float currentTime;

	#region UnityEvents

	private void Start () {
		if(target == null) {
			throw new Exception("Spawner: not all initialize!");
		}
	}

	private void Update () {
		currentTime += Time.deltaTime;
		if(currentIndx < zombieTurn.Length) {
			if(currentTime >= zombieTurn[currentIndx].spawnTime) {
				currentTime = 0;
				if(currentCount < zombieTurn[currentIndx].count) {
					Spawn(zombieTurn[currentIndx].prefab);
					currentCount++;
				} else {
					// The step that finds count reached only advances. With count 2 and spawnTime
					// 1, zombies appear at 1 and 2 seconds and the next entry's timer starts at 3.
					currentCount = 0;
					currentIndx++;
				}
			}
		} else {
			currentIndx = 0;
		}
	}

	#endregion

	private void Spawn(ZombieController prefab) {
		if(spawnAreas.Length == 0) {
			return;
		}
		var spawnArea = spawnAreas[UnityEngine.Random.Range(0, spawnAreas.Length)];
		var point = UnityEngine.Random.insideUnitCircle;
		// The area's x and z scale act as the diameters of the ellipse the point is picked from.
		var position = new Vector3(spawnArea.transform.position.x + point.x * spawnArea.transform.localScale.x / 2, 
		                           spawnArea.transform.position.y, 
		                           spawnArea.transform.position.z + point.y * spawnArea.transform.localScale.z / 2);
		var zombie = (ZombieController)Instantiate(prefab, position, prefab.transform.rotation);
		zombie.transform.LookAt(target.transform);
		zombie.SetTarget(target);
	}
}
