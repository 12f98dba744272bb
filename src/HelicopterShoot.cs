/*
 * Drops bombs on a timer while enabled. Update counts shootCooldown down, and Attack spawns
 * bombPrefab at position plus offSet, moving along the normalized (directionX, directionY) at
 * bombSpeed. HelicoptershootManager enables it and disables it.
 */
using UnityEngine;

public class HelicopterShoot : MonoBehaviour {

	public Transform bombPrefab;
	
	public float bombSpeed = 1;
	public float shootingRate = 2;
	public Vector3 offSet; 
	
	private Vector2 direction;
	
	public float directionX;
	public float directionY;
	
	
	private float shootCooldown;
	
	public bool canAttack
	{
		get { return shootCooldown <= 0f; }
	}
	
	void Start()
	{
	}
	
	void Update () 
	{
		// shootCooldown starts at 0, so a bomb drops on the first enabled frame; disabling the
		// script pauses the countdown where it stands.
		if(shootCooldown > 0)
		{
			shootCooldown -= Time.deltaTime;
		}
		if(canAttack)
		{
			Attack();
		}
	}
	
	public void Attack () 
	{
		shootCooldown = shootingRate;
		
		direction = new Vector2 (directionX, directionY);
		direction = direction.normalized;
		
		Transform ThrowItemClone = Instantiate(bombPrefab, transform.position + offSet, Quaternion.identity) as Transform;
		ThrowItemClone.rigidbody2D.velocity = direction * bombSpeed;
	}

}
