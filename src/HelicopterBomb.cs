/*
 * Any collision makes the bomb explode. It sets the collider radius, plays the child particle
 * system, hides the sprite and destroys itself one second later; an object tagged GNB that it hits
 * is destroyed too.
 */
using UnityEngine;

public class HelicopterBomb : MonoBehaviour{

	
	private CircleCollider2D bombCollider;
	public float initialRadius;
	public float finalRadius;
	float speed = 0;
	public float dampTime = 0.2f;

	private ParticleSystem explosion;
	private SpriteRenderer bombSprite;
	
	void Awake()
	{
		bombSprite = GetComponentInChildren<SpriteRenderer>();
		explosion = GetComponentInChildren<ParticleSystem>();
		bombCollider = GetComponent<CircleCollider2D>();
		bombCollider.radius = initialRadius;
	}
	void Update () 
	{
		
	}
	
	void OnCollisionEnter2D(Collision2D collision)
	{
		Explode();
		if(collision.gameObject.tag == "GNB")
		{
			Destroy(collision.gameObject);
		}
	}
	
	public void Explode()
	{
		// This is evaluated once per explosion, so it gives one damped step from initialRadius
		// toward finalRadius, scaled by this frame's deltaTime, and does not animate over time.
		bombCollider.radius = Mathf.SmoothDamp(initialRadius,finalRadius,ref speed,dampTime);
		explosion.Play();
		bombSprite.enabled = false;
		Destroy(this.gameObject, 1f);
	}
}
