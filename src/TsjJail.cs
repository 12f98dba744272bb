using UnityEngine;

/// <summary>
/// Each of the five cages in the boss level runs this cycle: wait, drop, rest on the floor, rise
/// back to jailTopPosition, then report endRound so the manager can start the next wave.
/// </summary>
public class TsjJail : MonoBehaviour {	
	public bool endRound;
	public float timeBeforeFall;//este é o valor para alterar no inspector
	public float timeJailDown;
		/// <summary>
		/// Shared by every cage; the Start that runs last decides the value for all of them.
		/// </summary>
		private static float timeJailDownRecord;
	/// <summary>
	/// Shared across all cages, so each floor hit by any cage shortens the wait for every cage in
	/// the next wave.
	/// </summary>
	public static float timeBeforeFallRecord; // este é para o valor estático e pode ser alterado com o "-="
	public float testTimeToReduceTimeToFall;
	public static float timeToReduceNextTimeToFall;
	public Vector3 jailTopPosition;
	
	public bool canFall;
	public bool touchGround;
	
	public SpriteRenderer fallSprite;
	public SpriteRenderer normalSprite;
	
	public float gravityToFall;
	
	public AudioSource hitFloorAudioSource;
	public AudioSource raiseJailAudioSource;
	private bool canRaiseJailSound;
	
	public GameObject explosion;
	public AudioSource explosionSound;
	private bool canDoFinalAction;
	
	private GameObject bossCamera;
	
	// Use this for initialization
	void Start () {
		bossCamera = GameObject.FindGameObjectWithTag("tsjCamera");
		canDoFinalAction = true;
		canRaiseJailSound = true;
		//atribuição das variáveis para tornar os timers estáticos
		timeBeforeFallRecord = timeBeforeFall;
		timeJailDownRecord = timeJailDown;
		normalSprite.enabled = true;
		fallSprite.enabled = false;
		timeToReduceNextTimeToFall = testTimeToReduceTimeToFall;
		// The rise back up stops once y reaches this starting point.
		jailTopPosition = transform.position;
		
		// Gravity stays off until Fall sets it, so the cage hangs in place.
		rigidbody2D.gravityScale = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// canFall is set by the manager's Attack. It is cleared only when the cage hits the floor.
		if (canFall)
		{
			endRound = false;
			timeJailDown = timeJailDownRecord;
			normalSprite.enabled = false;
			fallSprite.enabled = true;
		
			//conta o tempo
			timeBeforeFall -= Time.deltaTime;
			
			if (timeBeforeFall <= 0) // acabou o tempo = caiu
			{
				// Fall is called every frame once the timer runs out, which only reapplies the
				// same gravity.
				Fall();	
			}	
		}
		
		else if (touchGround) // já tocou no chao
		{
			timeJailDown -= Time.deltaTime;
			
			if (timeJailDown <= 0) // esperou um tempo já sobe
			{
				raiseJail();
			}	
		}
		
		// While idle, the cage is held at its top position with zero velocity every frame.
		// endRound tells the manager this cage is ready.
		if (!touchGround && !canFall) // não está tocando no chao e nem caindo
		{
			normalSprite.enabled = true;
			fallSprite.enabled = false;
			transform.position = jailTopPosition; // retorna para a posição inicial
			rigidbody2D.velocity = Vector2.zero; // para a movimentacao
			endRound = true;
		}
	}
	
	void OnCollisionEnter2D(	Collision2D	colInfo	){
		//detecta se tocou no chao
		if(colInfo.gameObject.tag == "Floor") // tocou
		{
			canRaiseJailSound = true;
			hitFloorAudioSource.Play();
			canFall = false;
			// Every cage that lands subtracts a fifth of the step. With four cages falling per
			// wave and a step of 0.5, the next wave's wait drops by 0.4.
			timeBeforeFallRecord -= timeToReduceNextTimeToFall / 5;// diminui o tempo de queda da proxima latinha 
			rigidbody2D.velocity = Vector2.zero; // para a movimentacao
			touchGround = true;
			
			// Assumes an object tagged "tsjCamera" exists and carries TsjCamera.
			bossCamera.GetComponent<TsjCamera>().ShakeCamera(0.5f);
			
		}
	}
	
	
	public void Fall() {
		rigidbody2D.gravityScale = gravityToFall; 
	}
	
	public void raiseJail() {
		if (canRaiseJailSound)
		{
			raiseJailAudioSource.Play();
			canRaiseJailSound = false;
		}
		
		//sobe a jaula
		if (transform.position.y < jailTopPosition.y ) {
			// Negative gravity pulls the cage up at one sixth of its fall strength.
			rigidbody2D.gravityScale = -(gravityToFall / 6); 
		}
		else {
		//Para a jaula
			rigidbody2D.gravityScale = 0;
			// Clearing touchGround lets the idle branch in Update snap the cage to the top and set
			// endRound.
			touchGround = false;
			raiseJailAudioSource.Stop();
		}
	}
	
	public void finalAction() {
		if (canDoFinalAction)
		{
			explosion.SetActive(true);
			if (explosionSound != null) 
			{
				explosionSound.Play();
			}
			canDoFinalAction = false;
			// The short delay gives the explosion and its sound time to start before the cage is
			// removed.
			Destroy(gameObject, 0.1f);
		}
		
	}
}
