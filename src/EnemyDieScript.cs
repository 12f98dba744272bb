using UnityEngine;

public class EnemyDieScript : Platform2D {

	public AudioSource dieSound;
	ImprovedPatrol patrolScript;
	//this controls the velocity the character goes -- good numbers are between 25 and 30
	float bounceAmount;
	
	
	//used for the enemy
	Animator GNBanimator;
	
	void Awake() {
		//gets the animator for the main enemy object, which is his parent
		GNBanimator = transform.parent.transform.GetComponent<Animator>();
		
		// Fixed bounce height set here; the field is private and cannot be changed in the
		// inspector.
		bounceAmount = 5;
		patrolScript = transform.parent.transform.GetComponent<ImprovedPatrol>();
		
	}
	
	public override void DoAction(RaycastCollider2D collider,RaycastCharacterController2D character)
	{
		//this checks for direction and if the direction is facing down, left or right,
		//take the character and bounce him up
		if (collider.direction == RC_Direction.DOWN ||collider.direction == RC_Direction.LEFT ||
		    collider.direction == RC_Direction.RIGHT)
		{
			
			//this controls the character being bounced up when hit
			character.Velocity = new Vector2(character.Velocity.x, bounceAmount);
			dieSound.Play();
			EnemyDie();
			
		}
		
		
	}
	//everything for when the emeny is defeated
	public void EnemyDie(){
		// Both colliders are turned off so the body falls through the floor for one second before
		// it is destroyed.
		collider2D.enabled = false;
		transform.parent.collider2D.enabled = false;
		transform.parent.rigidbody2D.gravityScale = 20;
		patrolScript.isPatroling = false;
		patrolScript.setDead();
		Destroy(transform.parent.gameObject, 1f);
		
	}
	
	
	
}
