using UnityEngine;

public class EnemyDieBox : Platform2D {
	
	public AudioSource dieSound;
	public UpAndOut simpleEnemyDieScript;
	
	//this controls the velocity the character goes -- good numbers are between 25 and 30
	public float bounceAmount;
	
	Vector3 heroPosition;

	void Awake() {
		bounceAmount = 3;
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
			// Nothing here turns off this box, so stomping it again replays the sound and calls
			// setDead again.
			simpleEnemyDieScript.setDead();
		}
	}
	
}
