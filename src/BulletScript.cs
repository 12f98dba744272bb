/*
 * On any 2D collision, damages the struck object when it carries a HitBox2D, and destroys the
 * bullet after timeUntilDestroy in both cases.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour {

	public int damageDealt = 10;
	public float timeUntilDestroy = 0.3f;
	
	void OnCollisionEnter2D(Collision2D collisionInfo)
	{
		HitBox2D enemyHit = collisionInfo.gameObject.GetComponent<HitBox2D>();
		if (enemyHit != null)
		{
			enemyHit.Damage(damageDealt);
			Destroy(gameObject, timeUntilDestroy);			
		}	
		else
		{
			Destroy(gameObject, timeUntilDestroy);
		}
	}
	
	
}
