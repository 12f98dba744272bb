/*
 * Spawns prefab every emisionRate seconds with a fixed velocity. When allowEmision is false, Emit
 * still restarts the timer each cycle but spawns nothing.
 */
using UnityEngine;

public class Emitter : MonoBehaviour 
{

	public Transform prefab;
	public float offSetX;
	public float offSetY;
	public float emisionRate = 2;
	private float emisionCooldown;
	public Vector3 velocityOfTheEmittedPrefab;
	public bool allowEmision;

	void Awake()
	{
	}
	void Update () 
	{
		if(emisionCooldown > 0)
		{
			emisionCooldown -= Time.deltaTime;
		}
		else if (emisionCooldown<=0)
		{
			Emit();
		}
	}

	public void Emit()
	{ 
		emisionCooldown = emisionRate;

		if(allowEmision)
		{
			Transform ThrowItemClone = Instantiate(prefab, transform.position, Quaternion.identity) as Transform;
			// The spawned prefab needs a Rigidbody2D so its velocity can be set.
			ThrowItemClone.rigidbody2D.velocity = velocityOfTheEmittedPrefab;
		}
	}
}
