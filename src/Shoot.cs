/*
 * Fires bullets left or right on a fixed cooldown. It fires only while the Patrol on the same
 * object is not patrolling. The TargetRightOrLeft on the same object is asked to refresh its side
 * flags just before each shot, and the bullet's x speed is set from those flags.
 */
using UnityEngine;

public class Shoot : MonoBehaviour {

    public Transform shotPrefab;
    public float bulletSpeedX = 5f;
    public float bulletSpeedy= 0f;
    public float shootingRate = 2f;
    private float shootCooldown;
    private Patrol patrolscript;
    private TargetRightOrLeft targetPositionScript;

    public bool canAttack
    {
        get
        {
            return shootCooldown <= 0f;
        }
    }



	// Use this for initialization
	void Awake () {

        // A random first delay of 1 to 5 seconds keeps several shooters from firing in unison.
        shootCooldown = Random.Range(1f, 5f);

       
            patrolscript = GetComponent<Patrol>();
            targetPositionScript = GetComponent<TargetRightOrLeft>();
       
        
    }
	
	// Update is called once per frame
	void Update () {

        if (shootCooldown > 0f)
        {
            
            shootCooldown -= Time.deltaTime;
        }



        if (canAttack)
        {
            Attack();
        }

    }

    public void Attack()
    {
        // The cooldown restarts even while the enemy is patrolling, so a shot can only happen at
        // the end of a cooldown period.
        shootCooldown = shootingRate;

        if (!patrolscript.isPatroling)
        {
            targetPositionScript.checkTargetPosition();
            Transform currentTransformShot = Instantiate(shotPrefab, transform.position, Quaternion.identity)as Transform ;

            // The velocity is set only when one of the two side flags is true.
            if (targetPositionScript.targetIsRight)
            {
                currentTransformShot.rigidbody2D.velocity = new Vector2(bulletSpeedX, bulletSpeedy);
            }

            else if (targetPositionScript.targetIsLeft)                
            {
                currentTransformShot.rigidbody2D.velocity = new Vector2(bulletSpeedX * -1, bulletSpeedy);
            }

            currentTransformShot.position = transform.position;

        }



    }

}
