using UnityEngine;

/// <summary>
/// Removes the object carrying DestroyBullet that enters this trigger.
/// </summary>
public class Destroy : MonoBehaviour 
{
	private DestroyBullet destroyBulletScript;
	// Update is called once per frame
	void Update () 
	{
	
	}
	void OnTriggerEnter2D (Collider2D other)
	{
		destroyBulletScript = other.GetComponent<DestroyBullet>();
		Destroy(destroyBulletScript.gameObject);
	}
}
