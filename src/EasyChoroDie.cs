using UnityEngine;

public class EasyChoroDie : Platform2D {


	BoxCollider2D dieBox;
	public BoxCollider2D killBox;
	
	//this controls the velocity the character goes -- good numbers are between 25 and 30
	public float bounceAmount;
	public float fallSpeed;
	public float timeToDestroy;
	
	EasyChoro choroPatrolScript;
	public bool isDead;
	
	private AudioSource easyChoroDieSound;
	
	void Awake() {
		easyChoroDieSound = GetComponent<AudioSource>();
		// The body, its patrol script and its rigidbody are on the parent. This object must have a
		// parent.
		choroPatrolScript = transform.parent.GetComponent<EasyChoro>();
		dieBox = GetComponent<BoxCollider2D>();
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
			easyChoroDieSound.Play();
			Die ();
			
		}
		
		
	}
	
	public void Die(){
		isDead = true;
		choroPatrolScript.enabled = false;
		killBox.enabled = false;
		dieBox.enabled = false;
		// Only this child is destroyed; the parent body just falls under gravity.
		transform.parent.rigidbody2D.gravityScale = fallSpeed;
		Destroy(gameObject, timeToDestroy);
		
	}
}
