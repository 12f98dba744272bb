/*
 * Shows the assigned sprite when an object with a HitBox2D enters the trigger; nothing here hides
 * it again.
 */
using UnityEngine;

public class TutorialTrigger : MonoBehaviour 
{

	public SpriteRenderer spriteToShow;
	void OnTriggerEnter2D (Collider2D other) 
	{
		HitBox2D hb = other.GetComponent<HitBox2D>();

		if (hb != null)
		{
			spriteToShow.enabled = true;
		}
	}
}
