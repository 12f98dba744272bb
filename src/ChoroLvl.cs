using UnityEngine;

public class ChoroLvl: MonoBehaviour {

	Transform player;//player assigned on Awake
	Quaternion rotationRight; //face right
	Quaternion rotationLeft; //face left
	
	//values to set on inspector window
	public float minXPatrol; //how low this object is allowed to go during the patrol
	public float maxXPatrol; //how high this object is allowed to go during the patrol
	[HideInInspector]
	public bool isPatroling; //tells if is patroling;
	[HideInInspector]
	public bool isChasing; //tells if is chasing;
	[HideInInspector]
	public bool Stopped; //gets active when is stopped near de end of acceptable X patrol positions;
	public float distanceXForDetection;
	public float distanceYForDetection;
		public float patrolSpeed;
		public float chaseSpeed;

	//this will be linked and used by the player
	Rigidbody2D choroRigidBody;
	
	// Use this for initialization
	void Awake () {

		rotationLeft = Quaternion.Euler(0,0,0);
		rotationRight = Quaternion.Euler(0,180f,0);
		
		// Needs exactly one object tagged "Player" to exist at Awake.
		player = GameObject.FindGameObjectWithTag("Player").transform;
		choroRigidBody = GetComponent<Rigidbody2D>();
		
		//starts the object facing the Right side and with right velocity
		transform.rotation = rotationRight;
		// Movement starts facing right. Euler y=180 mirrors the sprite for right and 0 is left.
		choroRigidBody.velocity = new Vector2(patrolSpeed , 0);
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Detect's later checks override its earlier ones, so chasing needs both |dx| and |dy|
		// strictly below their limits. Either distance at or above its limit means patrol.
		Detect(); //check distance for player
		
		if (isPatroling) 
		{
			Stopped = false;
			Patrol(); //see if is close enough to the x values to start patroling
		}
		
		if (isChasing)
		{
			Stopped = false;
			Chase();//see if is close enough to the y values to start chasing
		}
		
	}
	
	//makes these objects patrol
	public void Patrol()
	{	
		//controls the patrol limits. If he reaches a certain X position, it will start going the other way
		if(transform.position.x >= maxXPatrol){
			choroRigidBody.velocity = new Vector2(-patrolSpeed ,0);
			transform.rotation = rotationLeft;  
		}		
		
		//the same thing happens here but if he reaches the minimum X position		
		if(transform.position.x <= minXPatrol)
		{
			choroRigidBody.velocity = new Vector2(patrolSpeed , 0);
			transform.rotation = rotationRight;
		}
	}
	
	//controls when the player is chased
	public void Chase()
	{
		//this makes it chase the player. If the player is at the right side, he will go right, and if is at
		//the left side he will go there
		if(player.position.x <= transform.position.x)
		{
			transform.rotation = rotationLeft;
			choroRigidBody.velocity = new Vector2(-chaseSpeed, 0);
			
			//this doesn't allow the ball go out of the range
			if(transform.position.x <= minXPatrol)
			{
				choroRigidBody.velocity = new Vector2(0,0);
				isChasing = false;
				isPatroling = false;
				Stopped = true;
			}
		}
		
		// When x values are equal both branches run, and this one wins.
		if(player.position.x >= transform.position.x)
		{
			transform.rotation = rotationRight;
			choroRigidBody.velocity = new Vector2(chaseSpeed,0);
			
			//the same here
			if(transform.position.x >= maxXPatrol)
			{
				choroRigidBody.velocity = new Vector2(0,0);
				isChasing = false;
				isPatroling = false;
				Stopped = true;
			}
		}			
	}
	
	//see if the player is close enough to start the chase
	public void Detect()
	{
		if(Mathf.Abs(player.position.x - transform.position.x) <= distanceXForDetection)
		{
			isChasing = true;
			isPatroling = false;
		}
		
		if(Mathf.Abs(player.position.y - transform.position.y) <= distanceYForDetection)
		{
			isChasing = true;
			isPatroling = false;
		}
		
		if(Mathf.Abs(player.position.x - transform.position.x) >= distanceXForDetection)
		{
			isChasing = false;
			isPatroling = true;
		}
		
		if(Mathf.Abs(player.position.y - transform.position.y) >= distanceYForDetection)
		{
			isChasing = false;
			isPatroling = true;
		}		
	}	
}
