/*
 * Moves the enemy sideways at a random speed, setting its facing and its velocity every frame from
 * goRight and goLeft, which other scripts flip.
 */
using UnityEngine;

public class EasyChoroJail : MonoBehaviour 
{

	private Rigidbody2D easyChoroRigidBody;
	public bool goRight;
	public bool goLeft;
	bool canMove;
	private Quaternion moveRight;
	private Quaternion moveLeft;
	float speed;

	void Awake () 
	{
		canMove = true;
		moveLeft = Quaternion.Euler(new Vector3(0, 0, 0));
		moveRight = Quaternion.Euler(new Vector3(0, 180, 0));
		easyChoroRigidBody = GetComponent<Rigidbody2D>();
		// The int overload of Random.Range excludes its maximum, so speed is 2 or 3.
		speed = Random.Range(2,4);
		}

	// Update is called once per frame
	void Update () 
	{
		if (canMove)
		{
			if (goRight)
			{
				transform.rotation = moveRight;
				easyChoroRigidBody.velocity = new Vector2(speed, 0);
			}
			// If both flags are set, this check runs last, so moving left wins.
			if (goLeft)
			{
				transform.rotation = moveLeft;
				easyChoroRigidBody.velocity = new Vector2(-speed, 0);
			}
		}

	}
}
