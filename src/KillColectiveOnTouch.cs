/*
 * Hides the enemy for a random time when touched. OnTouchBegan picks the delay and starts
 * toggleDie, which disables the collider, the shooting script and the sprite, waits, then enables
 * all three again.
 */
using UnityEngine;
using System.Collections;

public class KillColectiveOnTouch : TouchInput
{

	private BoxCollider2D colectiveCollider;
	private ColectiveShoot colectiveShootScript;
	private SpriteRenderer colectiveSpriteRenderer;
	public float minTimeToSpawn;
	public float maxTimeToSpawn;
	private float timeToSpawn;
	
	void Awake ()
	{
		colectiveCollider = GetComponent<BoxCollider2D>();
		colectiveShootScript = GetComponent<ColectiveShoot>();
		colectiveSpriteRenderer = GetComponentInChildren<SpriteRenderer>();
	}

	public void OnTouchBegan()
	{
		// The float overload includes both ends; with min 2 and max 5, the wait falls anywhere
		// from 2 to 5 seconds.
		timeToSpawn = Random.Range(minTimeToSpawn, maxTimeToSpawn);
		StartCoroutine("toggleDie");
	}

	public IEnumerator toggleDie()
	{
		colectiveCollider.enabled = false;
		colectiveShootScript.enabled = false;
		colectiveSpriteRenderer.enabled = false;

		yield return new WaitForSeconds(timeToSpawn);

		colectiveCollider.enabled = true;
		// Re-enabling ColectiveShoot resumes its countdown from where it stopped, because its
		// cooldown is not reset here.
		colectiveShootScript.enabled = true;
		colectiveSpriteRenderer.enabled = true;

	}
}
