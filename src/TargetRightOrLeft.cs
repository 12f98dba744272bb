using UnityEngine;

/// <summary>
/// Tells on which side of this object the player stands; at the same x neither flag is set.
/// </summary>
public class TargetRightOrLeft : MonoBehaviour {

	public bool targetIsRight;
	public bool targetIsLeft;
	Transform target;

	void Awake () {
		target = GameObject.FindGameObjectWithTag("Player").transform;
	}

	public void checkTargetPosition () {
		targetIsRight = target.position.x > transform.position.x;
		targetIsLeft = target.position.x < transform.position.x;
	}
}
