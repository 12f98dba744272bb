using UnityEngine;

public class TankShoot : MonoBehaviour
{
	public AudioSource tankShootSound;
	#region shooting logic
	
	public Transform shotPrefab;
	public bool shootRight;
	public bool shootLeft;
	public float bullet1SpeedX;
	public float bullet1SpeedY;
	private float shootCooldown;
	public int randomRangeLowerX = 3;
	public int randomRangeMaxX = 8;
	public int randomRangeLowerY = 1;
	public int randomRangeMaxY = 8;
	
	
	public float shootingRate = 2f;
	
	public bool canAttack
	{
		
		get
		{
			return shootCooldown <= 0f;		
		}		
		
	}
	
	#endregion

    void Awake(){
		// A random first delay keeps several tanks from firing in sync.
		shootCooldown = Random.Range(1f,2f);
	}
	
	// Update is called once per frame
	void Update(){
		if (shootCooldown > 0){
				
				shootCooldown -= Time.deltaTime;
				
		}
		  
		if (canAttack){
				Attack();
		}

		
		}
		
	#region attack logic



	public void Attack(){	
			 		


		shootCooldown = shootingRate;
		
			if (shootRight) //if the shooting direction is to the right
		{
		
		// The int overload of Random.Range excludes the max, so the defaults give speeds from 3 to
		// 7.
		bullet1SpeedX = Random.Range(randomRangeLowerX,randomRangeMaxX) * 1;//basically the bullet acquires a positive speed randomly
		
		}
		
		else if (shootLeft) //if the shooting direction is to the left
		{
		
		// If neither direction flag is set, the speed from the previous shot is used again.
		bullet1SpeedX = Random.Range(randomRangeLowerX,randomRangeMaxX) * -1;//basically the bullet acquires a negative speed randomly
		}
		
		
		bullet1SpeedY = Random.Range(randomRangeLowerY,randomRangeMaxY);
		
		Transform shotTransform = Instantiate(shotPrefab, transform.position, Quaternion.identity) as Transform;
		tankShootSound.Play();
		shotTransform.rigidbody2D.velocity = new Vector2(bullet1SpeedX, bullet1SpeedY);
				
		}
		
		#endregion

}
