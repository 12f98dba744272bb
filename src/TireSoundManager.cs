/*
 * On a collision while visible to Camera.main, it plays the hit HitBox2D's own sound; otherwise it
 * plays the tire's bounce sound.
 */
using UnityEngine;

public class TireSoundManager : MonoBehaviour 
{

	AudioSource tireBounceSound;
	// Use this for initialization
	void Awake () 
	{
		tireBounceSound = GetComponent<AudioSource>();			
	}
	
	void OnCollisionEnter2D(Collision2D colInfo)
	{
		HitBox2D hb = colInfo.gameObject.GetComponent<HitBox2D>();
		if(renderer.IsVisibleFrom(Camera.main))
		{	
			if (hb != null)
			{
				// The object carrying HitBox2D must also have an AudioSource.
				hb.GetComponent<AudioSource>().Play();
			}
			else
			{
				tireBounceSound.Play();
			}
		}
	}

}
