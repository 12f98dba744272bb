/*
 * Moves an enemy back and forth between two x bounds around its start point until the Player is
 * inside a rectangular detection zone, then stops it and shoots toward the player. Update runs
 * checkTarget first. That call sets isPatroling and the side flags, and the rest of the frame
 * either patrols through Move or counts down and fires through StartShooting. The
 * GNBAnimatorScript on the same object reads isPatroling and getDead every frame. setDead stops
 * new shots.
 */
using UnityEngine;

public class ImprovedPatrol : MonoBehaviour {

    //Patroll Variables

    public float speed = 1f;
    public AudioSource shootSound;
    public float rightOffsetX;
    public float leftOffsetX;
    /// <summary>
    /// Rewritten by checkTarget on every Update.
    /// </summary>
    public bool isPatroling = true;
    /// <summary>
    /// The enemy starts heading right. movingLeft defaults to false, so Move takes the right-hand
    /// branch first.
    /// </summary>
    private bool movingRight = true;
    private float minX;
    private float maxX;
    private Vector2 enemyVelocity;
    private bool movingLeft;

    private Quaternion rotationRight;
    private Quaternion rotationLeft;

    //Shoot/Track Variables

    public float bulletSpeedX = 5f;
    public float bulletSpeedY;
    /// <summary>
    /// Counted down only while the player is in range and never reset, so the delay applies only to
    /// the first engagement.
    /// </summary>
    public float timeToBeginShooting;
    public float timeBetweenShoots = 2f;
    public float distanceXForDetection = 4f;
    public float distanceYForDetection = 3f;
    private float shootCooldown;
    private Transform target;
    public Transform shotPrefab;

    private bool targetIsRight;
    private bool targetIsLeft;
    private bool isDead = false;

    public bool canshoot
    {
        get
        {
            return shootCooldown <= 0f;
        }
    }

    void Start () {

        target = GameObject.FindGameObjectWithTag("Player").transform;

        rotationRight = Quaternion.Euler(new Vector3(0f, 0f, 0f));
        // A 180 degree turn about Y mirrors the sprite so it faces left.
        rotationLeft = Quaternion.Euler(new Vector3(0f, 180f, 0f));
        
        // Example: a spawn at x 5 with leftOffsetX 2 and rightOffsetX 3 patrols between 3 and 8.
        minX = transform.position.x - leftOffsetX;
        maxX = transform.position.x + rightOffsetX;

        enemyVelocity = new Vector2(1f, 0f);
               
    }

    /// <summary>
    /// checkTarget runs first, so the patrol or shooting branch below uses this frame's detection.
    /// </summary>
    void Update () {

        //aqui esta casi todo el workflow.

        checkTarget();

        if (isPatroling)
        {
            Move();
        }
        else if(!isPatroling)
        {
            
            if (timeToBeginShooting > 0f)
            {
                timeToBeginShooting -= Time.deltaTime;
            }

            if(timeToBeginShooting <= 0)
            {
                StartShooting();
            }
        }    
        
	}

    /// <summary>
    /// Sets the body's velocity every frame from the direction flags. The direction flips only
    /// after the position reaches or passes minX or maxX.
    /// </summary>
    public void Move()
    {
        if (movingLeft)
        {
            movingRight = false;
            rigidbody2D.velocity = -enemyVelocity * speed;
            transform.rotation = rotationLeft;

            if (transform.position.x <= minX)
            {
                movingRight = true;
                movingLeft = false;               
            }
        }

        else if (movingRight)
        {
            movingLeft = false;
            rigidbody2D.velocity = enemyVelocity * speed;
            transform.rotation = rotationRight;

            if (transform.position.x >= maxX)
            {
                movingRight = false;
                movingLeft = true;             
            }
        }

    }

    /// <summary>
    /// Stops the body, ticks the cooldown down, and fires when it reaches zero. shootCooldown
    /// starts at 0, so the first shot comes as soon as the start delay ends. After each shot the
    /// cooldown waits timeBetweenShoots.
    /// </summary>
    public void StartShooting()
    {
        transform.rigidbody2D.velocity = Vector2.zero;

        if (shootCooldown > 0f)
        {
            shootCooldown -= Time.deltaTime;
        }

        if (canshoot)
        {
            if (!isDead)
            {
                Transform currentShot = Instantiate(shotPrefab, transform.position, Quaternion.identity) as Transform;


                // If the player's x equals this enemy's x, checkTarget updates neither side flag,
                // and the side from the previous shot is reused.
                if (targetIsRight)
                {
                    shootSound.Play();
                    currentShot.rigidbody2D.velocity = new Vector2(bulletSpeedX, bulletSpeedY);
                }

                else if (targetIsLeft)
                {
                    shootSound.Play();
                    currentShot.rigidbody2D.velocity = new Vector2(bulletSpeedX * -1, bulletSpeedY);
                }

                currentShot.position = transform.position;
                shootCooldown = timeBetweenShoots;

            }
        }

    }

    /// <summary>
    /// Detection is a box, not a circle: both |dx| &lt;= distanceXForDetection and |dy| &lt;=
    /// distanceYForDetection must hold. Example: with the defaults 4 and 3, a player 3 units right
    /// and 2 units up stops the patrol, and a player 5 units right lets it resume.
    /// </summary>
    public void checkTarget()
    {
        if (Mathf.Abs(target.position.x - transform.position.x) <= distanceXForDetection
            && Mathf.Abs(target.position.y - transform.position.y) <= distanceYForDetection)    
        {
            isPatroling = false;

            if (target.position.x > transform.position.x)
            {
                transform.rotation = rotationRight;
                targetIsRight = true;
                targetIsLeft = false;               

            }
            else if (target.position.x < transform.position.x)
            {
                transform.rotation = rotationLeft;
                targetIsRight = false;
                targetIsLeft = true;

            }
       }


        else if ( Mathf.Abs(target.position.x - transform.position.x) > distanceXForDetection ||
                  Mathf.Abs(target.position.y - transform.position.y) > distanceYForDetection)
        {
            isPatroling = true;
        }        

    }

    public void setDead()
    {
        isDead = true;
    }

    public bool getDead()
    {
        return isDead;
    }
}
