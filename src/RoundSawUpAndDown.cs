using UnityEngine;
using System.Collections;

/// <summary>
/// Vertical counterpart of the back-and-forth saw: moves between minHeight and maxHeight, pausing
/// delayTime at each end.
/// </summary>
public class RoundSawUpAndDown : MonoBehaviour {

	public float maxHeight;
	public float minHeight;
	public float speed;
	Vector3 currentVelocity;
	public float delayTime; 
	bool waiting;

	void Start () {
		// A negative speed only sets the initial direction; speed is stored positive afterwards.
		if (speed < 0)
		{
			rigidbody2D.velocity = new Vector3(0, speed, 0);
			speed *= -1;
		}
		else
		{
			rigidbody2D.velocity = new Vector3(0, speed, 0);
		}
	}
	
	void Update () {
		// One pause at a time: the equality test below stays true for every frame of the pause.
		if (waiting) return;
		if ((transform.position.y >= maxHeight))
		{
			// Clamping to maxHeight makes the equality check below true this frame.
			transform.position = new Vector3(transform.position.x, maxHeight,transform.position.z);
			rigidbody2D.velocity = new Vector3(0, -speed, 0);
			currentVelocity = rigidbody2D.velocity;
		}
		else if ((transform.position.y <= minHeight))
		{
			transform.position = new Vector3(transform.position.x, minHeight, transform.position.z);
			rigidbody2D.velocity = new Vector3(0, speed, 0);
			currentVelocity = rigidbody2D.velocity;
		}
		// Stops and waits; delayAtEnds restores currentVelocity, which was set to the opposite
		// direction.
		if (transform.position.y == maxHeight)
		{
			rigidbody2D.velocity = Vector3.zero;
			StartCoroutine("delayAtEnds");
		}
		if (transform.position.y ==  minHeight)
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
