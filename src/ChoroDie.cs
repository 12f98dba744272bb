using UnityEngine;

public class ChoroDie : Platform2D {

	BoxCollider2D dieBox;
	public BoxCollider2D killBox;

	//this controls the velocity the character goes -- good numbers are between 25 and 30
	public float bounceAmount;
	public float fallSpeed;
	public float timeToDestroy;
	
	ChoroLvl choroPatrolScript;
	public bool isDead;

	private AudioSource choroDieSound;

	void Awake() {
		choroDieSound = GetComponent<AudioSource>();
		choroPatrolScript = GetComponent<ChoroLvl>();
		dieBox = GetComponent<BoxCollider2D>();
	}

	
	/// <summary>
	/// Any touch from above or from the side kills this enemy and bounces the player. Touches from
	/// below do nothing.
	/// </summary>
	public override void DoAction(RaycastCollider2D collider,RaycastCharacterController2D character)
	{
		//this checks for direction and if the direction is facing down, left or right,
		//take the character and bounce him up
		if (collider.direction == RC_Direction.DOWN ||collider.direction == RC_Direction.LEFT ||
		    collider.direction == RC_Direction.RIGHT)
		{
			//this controls the character being bounced up when hit
			character.Velocity = new Vector2(character.Velocity.x, bounceAmount);
			choroDieSound.Play();
			Die ();

		}
		
		
	}

	public void Die(){
		isDead = true;
		choroPatrolScript.enabled = false;
		killBox.enabled = false;
		// Turning off both boxes stops the dying enemy from killing or being stomped again.
		dieBox.enabled = false;
		// Gravity replaces the patrol's horizontal velocity, so the body drops out of the level.
		rigidbody2D.gravityScale = fallSpeed;
		Destroy(gameObject, timeToDestroy);
		
	}
		
}
