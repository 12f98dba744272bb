/*
 * Destroys any object that collides with this one unless it is tagged Player or Floor.
 */
using UnityEngine;

public class DestroyObjectOnPass : MonoBehaviour 
{

	void OnCollisionEnter2D(Collision2D info)
	{
		if (info.gameObject.tag != "Player" && info.gameObject.tag != "Floor")
		{
			Destroy(info.gameObject);
		}
	}
}
