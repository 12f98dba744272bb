/*
 * Once first seen by the main camera, moves horizontally at speed, with its rotation and direction
 * set by the goRight and goLeft flags.
 */
using UnityEngine;

public class EasyChoro : MonoBehaviour {

	Rigidbody2D easyChoroRigidBody;
	public bool goRight;
	public bool goLeft;
	bool canMove;
	Quaternion moveRight;
	Quaternion moveLeft;
	
	public float speed;


	void Awake () {
		moveLeft = Quaternion.Euler(new Vector3(0,0,0));
		moveRight = Quaternion.Euler(new Vector3(0,180,0));
		
		easyChoroRigidBody = GetComponent<Rigidbody2D>();
	}
	

	void Update () {
		if (renderer.IsVisibleFrom(Camera.main))
		{
			canMove = true;
		}
		// canMove stays true after the object leaves view; with both flags set, the left velocity
		// is written last and wins.
		if (canMove)
		{
			if (goRight) //move o choro para direita
			{
				transform.rotation = moveRight;
				easyChoroRigidBody.velocity = new Vector2(speed, 0);
			}
			
			if (goLeft) //move o choro para esquerda
			{
				transform.rotation = moveLeft;
				easyChoroRigidBody.velocity = new Vector2(-speed, 0);
			}			
		}

	}
}
