/*
 * Fires shotPrefab on a fixed timer. Update counts shootCooldown down, and at zero Attack resets
 * it and spawns the prefab at position plus offSet.
 */
using UnityEngine;

public class ColectiveShoot : MonoBehaviour {

	private Transform target;
	public Transform shotPrefab;
	
	public float bulletSpeed = 5;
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
	
	void Awake()
	{
		target = GameObject.FindGameObjectWithTag("Player").transform;
	}
	void Start()
	{
		// Random.Range(1f,1f) returns 1, so the first shot comes one second after Start.
		shootCooldown = Random.Range(1f,1f);
	}
	
	void Update () 
	{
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
		// Normalizing makes the shot speed equal bulletSpeed whatever the direction values are;
		// for example, (3,4) becomes (0.6,0.8). A zero vector stays zero, so the shot would not
		// move.
		direction = direction.normalized;
		
		Transform ThrowItemClone = Instantiate(shotPrefab, transform.position + offSet, Quaternion.identity) as Transform;
		ThrowItemClone.rigidbody2D.velocity = direction * bulletSpeed;
	}

}
