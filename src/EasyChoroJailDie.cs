/*
 * Kills a jailed enemy when the player's character touches it from below or from either side. The
 * character is bounced upward, and Die lowers IrisBossManager's live-enemy count, stops the
 * parent's patrol and collisions, lets the parent fall, and destroys this object after a delay.
 */
using UnityEngine;

public class EasyChoroJailDie : Platform2D {
	
	BoxCollider2D dieBox;
	public BoxCollider2D killBox;
	public float bounceAmount;
	public float fallSpeed;
	public float timeToDestroy;
	EasyChoroJail choroPatrolScript;
	public bool isDead ;
	IrisBossManager irisBossManagerScript;
	AudioSource choroJailDieSound;
	
	void Awake(){
		choroJailDieSound = GetComponent<AudioSource>();
		irisBossManagerScript = GameObject.FindGameObjectWithTag("Iris").GetComponent<IrisBossManager>();
		choroPatrolScript = transform.parent.GetComponent<EasyChoroJail>();
		dieBox = GetComponent<BoxCollider2D>();
	}


	public override void DoAction(RaycastCollider2D collider, RaycastCharacterController2D character){
		if(collider.direction == RC_Direction.DOWN || collider.direction == RC_Direction.LEFT || collider.direction == RC_Direction.RIGHT){
			character.Velocity = new Vector2(character.Velocity.x, bounceAmount);
			if(choroJailDieSound != null){
				choroJailDieSound.Play();
			}
			Die();
		}
	}

	public void Die(){
		// Each call lowers the count that the wave-end checks wait to see reach zero.
		irisBossManagerScript.chorosCount--;
			isDead = true;
			choroPatrolScript.enabled = false;
			killBox.enabled = false;
			dieBox.enabled = false;
			transform.parent.rigidbody2D.gravityScale = fallSpeed;
			Destroy(this.gameObject, timeToDestroy);

	}

}
