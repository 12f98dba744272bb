using UnityEngine;
using System.Collections;

/// <summary>
/// Moves the body horizontally between leftBound and rightBound, pausing delayTime seconds at each
/// end before reversing.
/// </summary>
public class RoundSawBackAndForth : MonoBehaviour {

	public float leftBound;
	public float rightBound;
	public float speed;
	Vector3 currentVelocity;
	public float delayTime; 
	bool waiting;

	void Start () {
		// A negative speed only picks the first direction; speed is then kept positive so Update
		// can sign it per end.
		if (speed < 0)
		{
			rigidbody2D.velocity = new Vector3(speed, 0, 0);
			speed *= -1;
		}
		else
		{
			rigidbody2D.velocity = new Vector3(speed, 0, 0);
		}
	}
	
	void Update () {
		// One pause at a time: the equality test below stays true for every frame of the pause.
		if (waiting) return;
		    if ((transform.position.x >= rightBound))
			{
				// Snaps to the bound so the exact equality test below matches on the same frame.
				transform.position = new Vector3(rightBound,transform.position.y,transform.position.z);
				rigidbody2D.velocity = new Vector3(-1f * speed, 0, 0);
				currentVelocity = rigidbody2D.velocity;
			}
			else if ((transform.position.x <= leftBound))
			{
				transform.position = new Vector3(leftBound,transform.position.y,transform.position.z);
				rigidbody2D.velocity = new Vector3(speed, 0, 0);
				currentVelocity = rigidbody2D.velocity;
			}
		
		// Zeroes velocity and starts a pause; currentVelocity already holds the reversed velocity
		// to resume with.
		if (transform.position.x == rightBound)
		{
			rigidbody2D.velocity = Vector3.zero;
			StartCoroutine("delayAtEnds");
		}
		if (transform.position.x == leftBound)
		{
			rigidbody2D.velocity = Vector3.zero;
			StartCoroutine("delayAtEnds");
		}
	}

	public IEnumerator delayAtEnds()
	{
		waiting = true;
		yield return new WaitForSeconds(delayTime);
		rigidbody2D.velocity = currentVelocity;
		// Waits for the physics step that moves the body off the end before the ends are tested again.
		yield return new WaitForFixedUpdate();
		waiting = false;
	}
}
