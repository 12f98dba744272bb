/*
 * Each frame, checks the Player-tagged object's distance, counts down a cooldown and fires when
 * both allow: a shotPrefab clone at bulletOffset with a random velocity, after which the cooldown
 * restarts at shootingRate.
 */
using UnityEngine;

public class GatlingShoot : MonoBehaviour {

	Transform target;// gatling base
	bool gatlingNear;
	#region shooting logic
	
	public Transform shotPrefab;
	public float lowerXVelocity;
	public float maxXVelocity;
	public float lowerYVelocity;
	public float maxYVelocity;
	float velocityX;
	float velocityY;
	public Vector3 bulletOffset;
	public float distanceXForDetection;
	public float distanceYForDetection;
	private float shootCooldown;
	public float shootingRate = 2f;
	
	public bool canAttack
	{
		
		get
		{
			// True once the cooldown has run down to zero or below; it starts at zero, so the
			// first shot can fire on the first frame in range.
			return shootCooldown <= 0f;		
		}		
		
	}
	
	#endregion
		
		void Awake () {
				target = GameObject.FindGameObjectWithTag("Player").transform;

		}
		
		// Update is called once per frame
		void Update () {
		detect();
		if (shootCooldown > 0){
				
				shootCooldown -= Time.deltaTime;
				
		}
		  
		if (canAttack && gatlingNear)
		{
				Attack();
		}
		
		}
		
		//check the distance to the player to start the attack
		public void detect(){
		if((Mathf.Abs(target.position.x - transform.position.x) <= distanceXForDetection)){
			if((Mathf.Abs(target.position.y - transform.position.y) <= distanceYForDetection)){
				gatlingNear = true;
			}	
		}
		
		// At exactly a limit on either axis, the check above sets gatlingNear and this one clears
		// it, so the player counts as near only strictly inside both limits.
		if((Mathf.Abs(target.position.x - transform.position.x) >= distanceXForDetection) || (Mathf.Abs(target.position.y - transform.position.y) >= distanceYForDetection)){
			gatlingNear = false;
		}
		
		}	
		
		// just set the randomnes for shooting
		#region attack logic
		public void Attack()
		{	
				shootCooldown = shootingRate;
				
				velocityX = Random.Range(lowerXVelocity, maxXVelocity) * 1;
				velocityY = Random.Range(lowerYVelocity, maxYVelocity);
				Transform shotTransform = Instantiate(shotPrefab, transform.position + bulletOffset, Quaternion.identity) as Transform;
				shotTransform.rigidbody2D.velocity = new Vector2(velocityX, velocityY);
				
		}
		
		#endregion
}
