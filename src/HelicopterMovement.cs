/*
 * Follows the Player horizontally while holding the height and depth read in Awake, easing toward
 * that point with SmoothDamp.
 */
using UnityEngine;

public class HelicopterMovement : MonoBehaviour 
{

	private Transform target;
	private Vector3 yPositioningVector;
	private Vector3 xPositioningVector;
	public float dampTime = 0.2f;
	private Vector3 velocity = Vector3.zero;

	void Awake()
	{
		yPositioningVector = new Vector3(0, transform.position.y, transform.position.z);
		target = GameObject.FindGameObjectWithTag("Player").transform;
	}

	void Update () 
	{
		if(target)
		{
			xPositioningVector = new Vector3(target.position.x, 0, 0);
			// The destination joins the player's x with the fixed y and z; for example, a player
			// at x=8 with a starting y of 5 gives (8,5,z). The velocity field carries the damping
			// state between frames.
			Vector3 destination = xPositioningVector + yPositioningVector;
			transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
		}
	}
}
