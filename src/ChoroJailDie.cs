/*
 * Kills this enemy when the character's collider reports a hit from the DOWN, LEFT or RIGHT
 * direction. The character is bounced, a sound plays, and Die lowers the boss manager's count,
 * disables patrol and both colliders, lets the body fall and destroys it after timeToDestroy.
 * Awake needs an object tagged Iris that carries IrisBossManager.
 */
using UnityEngine;

public class ChoroJailDie: Platform2D
{
	private BoxCollider2D dieBox;
	public BoxCollider2D killBox;
	public float bounceAmount ;
	public float fallSpeed;
	public float timeToDestroy;
	private ChoroLvl choroPatrolScript;
	public bool isDead;
	private IrisBossManager irisBossManagerScript;
	private AudioSource choroJailDieSound;


	void Awake()
	{
		choroJailDieSound = GetComponent<AudioSource>();
		irisBossManagerScript = GameObject.FindGameObjectWithTag("Iris").GetComponent<IrisBossManager>();
		choroPatrolScript = GetComponent<ChoroLvl>();
		dieBox = GetComponent<BoxCollider2D>();
	}

	public override void DoAction (RaycastCollider2D collider, RaycastCharacterController2D character)
	{

		if(collider.direction == RC_Direction.DOWN ||
		   collider.direction == RC_Direction.LEFT  ||
		   collider.direction == RC_Direction.RIGHT) 

		{
			// Only the vertical velocity is replaced, by bounceAmount; the character keeps its
			// horizontal speed.
			character.Velocity = new Vector2(character.Velocity.x, bounceAmount);
			
			if(choroJailDieSound != null)
			{
				choroJailDieSound.Play();
			}
			Die();
		}
	}

	public void Die()
	{
		// Each call to Die lowers chorosCount by one.
		irisBossManagerScript.chorosCount--;
		isDead = true;
		choroPatrolScript.enabled = false;
		killBox.enabled = false;
		dieBox.enabled = false;
		// fallSpeed is used as the gravity multiplier, not as a velocity.
		rigidbody2D.gravityScale = fallSpeed;
		Destroy(gameObject, timeToDestroy);
	}
	
}
