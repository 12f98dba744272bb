/*
 * Moves the object with Translate between two x bounds that are given as offsets from its start
 * position. Update either keeps going in the stored direction or turns it around at a bound. Once
 * isPatroling is set to false from outside, the patrol stops and the die sound plays once.
 */
using UnityEngine;

public class Patrol : MonoBehaviour {

    public float maxX;
    public float minX;
    public bool movingLeft;
    public float speed = 1f;
    public bool isPatroling = true;
    public AudioSource dieSound;
    public bool movingRight= true;
    private Vector3 currentMovementVector;
    public bool canSound=true;
	
	 void Start () 
    {
        // The inspector values are offsets. After these lines maxX and minX hold absolute world x
        // positions.
        maxX = transform.position.x + maxX;
        minX = transform.position.x - minX;

        // Only the direction of this vector is used: each frame moves speed * Time.deltaTime.
        currentMovementVector = new Vector3(Time.deltaTime, 0f, 0f);

    }
	
	 void Update () {


        if (isPatroling)
        {
            // On a frame at or past a bound, the object moves by Time.deltaTime units without the
            // speed factor. The vector returned then points the other way for the frames that
            // follow.
            if (transform.position.x >= maxX)
            {
                currentMovementVector = moveLeft();
                movingRight = false;
                movingLeft = true;
              
            }

            else if (transform.position.x <= minX)
            {
                currentMovementVector = moveRight();
                movingLeft = false;
                movingRight = true;
               
            }

            else
            {
                transform.Translate(currentMovementVector.normalized * Time.deltaTime * speed);
               
            }
        }

        // canSound acts as a latch, so the die sound plays only once after patrolling stops.
        if (!isPatroling&&canSound)
        {
            dieSound.Play();
            canSound = false;
            Debug.Log("LLLLLLL");
        }

    }

    public Vector3  moveRight()
    {

        transform.Translate(Time.deltaTime, 0f, 0f);
        return  new Vector3(Time.deltaTime, 0f, 0f);
    }

    public Vector3 moveLeft()
    {
        transform.Translate(-Time.deltaTime, 0f, 0f);
        return new Vector3(-Time.deltaTime, 0f, 0f);
    }
}
