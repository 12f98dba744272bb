/*
 * Drops a jail when Fall is called and holds it at a set height. Once it reaches lastYPosition it
 * is kept there, a sound plays once, and the hands sprite and the animator's Ended flag are
 * switched on every frame after that.
 */
using UnityEngine;

public class EndTsjJail : MonoBehaviour {

	Vector3 lastPosition;
	public float lastYPosition ;

	public SpriteRenderer jailHandsOn ;
	public Animator LodAnimator ;

	AudioSource finalSound ;

	bool canSound ;

	public AudioSource endJailFloorHitSound ;

	void Awake(){
		finalSound = GetComponent<AudioSource>();
		canSound = true;
	}
	void Update(){
		// Clamping every frame keeps the body from sinking below lastYPosition while gravity still
		// acts on it.
		if(transform.position.y <= lastYPosition){
			transform.position = new Vector3(transform.position.x, lastYPosition, transform.position.z);
			if(canSound == true){
				canSound = false;
				finalSound.Play();
			}
			jailHandsOn.enabled = true;
			LodAnimator.SetBool ("Ended",true);
	}
	}
	public void Fall(){
		rigidbody2D.gravityScale = 2;
	}
	void OnTriggerEnter2D (Collider2D other) {
		if(other.gameObject.tag == "Floor") {
			lastPosition = transform.position;
			rigidbody2D.gravityScale = 0;
			transform.position = lastPosition;
			endJailFloorHitSound.Play();
		}
	}
}
