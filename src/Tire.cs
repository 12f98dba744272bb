/*
 * Destroys the tire when it meets an object tagged TireEnd, whether through a physical collision
 * or a trigger.
 */
using UnityEngine;

public class Tire : MonoBehaviour 
{

	void OnCollisionEnter2D(Collision2D info)
	{
		if (info.gameObject.tag == "TireEnd")
		{
			Destroy(this.gameObject);
		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.tag == "TireEnd")
		{
			Destroy(this.gameObject);
		}
	}
}
