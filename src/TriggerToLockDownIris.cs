/*
 * On trigger entry, sets the boss manager's state to Dead alone, which IrisAnimator turns into the
 * Dead animation. It also opens the way out: the jail and exit doors are shown, the button turns
 * green, the goal collider and signal are enabled, and the particles and sounds play.
 */
using UnityEngine;


public class TriggerToLockDownIris : MonoBehaviour {
	
	public IrisBossManager irisBossManagerScript;
	public Renderer jailDoors;
	public Renderer buttonGreen;
	public Renderer buttonRed;
	public Animator irisAnimator ;
	public BoxCollider2D colliderToAvoidMissingTheButton;

	public SpriteRenderer exitDoors ;

	public ParticleSystem endLvlParticles;

	public AudioSource openGoalDoorSound;

	public AudioSource starsSound;

	public BoxCollider2D goal ;

	public SpriteRenderer goalSignal ;


	void Start(){
		buttonGreen.enabled = false;
		buttonRed.enabled = true;
	}

	void OnTriggerEnter2D (Collider2D other){
		irisBossManagerScript.irisOrder = false ;
		irisBossManagerScript.irisIdle = false ;
		irisBossManagerScript.irisDead = true ;
		jailDoors.enabled = true;
		buttonRed.enabled = false;
		buttonGreen.enabled = true;
		colliderToAvoidMissingTheButton.enabled = false;
		exitDoors.enabled = true ;

		goal.enabled = true;

		endLvlParticles.Play();

		goalSignal.enabled = true;

		openGoalDoorSound.Play();

		starsSound.Play();
		// Disabling its own collider keeps the sequence from running a second time.
		collider2D.enabled = false;

	}
}
