/*
 * Spawns a tirePrefab at this position every timeToSpawn seconds.
 */
using UnityEngine;

public class TireSpawner : MonoBehaviour 
{

	public Transform tirePrefab;
	public float timeToSpawn;
	private float currentTime;
	bool canSpawn;

	void Awake ()
	{
		// currentTime keeps the starting interval, because timeToSpawn itself is counted down and
		// then restored from it after each spawn.
		currentTime = timeToSpawn;
	}
	void Update () 
	{
		if (timeToSpawn > 0)
		{
		timeToSpawn -= Time.deltaTime;
		}

		if (timeToSpawn <= 0)
		{
			spawnTire();
			timeToSpawn = currentTime;
		}
	}
	public void spawnTire()
	{
		Instantiate(tirePrefab, transform.position, Quaternion.identity);
	}

}
