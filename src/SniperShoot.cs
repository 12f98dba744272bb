/*
 * Aims each shot straight at the inspector-assigned target on a fixed cooldown, as long as
 * canShoot is set. The bullet's velocity is the normalized direction to the target times
 * bulletSpeed.
 */
using UnityEngine;

public class SniperShoot : MonoBehaviour {

    public Transform target;
    public Transform shotPrefab;
    public bool canShoot;
    public float bulletSpeed = 5f;
    public float shootingRate = 2f;
    private float shootCooldown;
    private Vector2 direction;

    public bool canAttack
    {
        get
        {
            return shootCooldown <= 0f;
        }

    }

	// Use this for initialization
	void Start () {

        // Equal bounds make this a fixed first delay of one second.
        shootCooldown = Random.Range(1f, 1f);
        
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
        shootCooldown = shootingRate;

        if (canShoot)
        {
            // Example: a target 3 units right and 4 units up gives (0.6, 0.8), which at the
            // default speed of 5 becomes a velocity of (3, 4).
            direction = new Vector2(target.position.x - transform.position.x, target.position.y - transform.position.y);
            direction = direction.normalized;

            // A target straight above or below, where the normalized x is exactly 0, skips the
            // shot for this cooldown cycle.
            if (direction.y < 0 && direction.x == 0)
            {              
                return ;
            }


            if (direction.y > 0 && direction.x == 0)
            {
                return;
            }


            Transform currentShot = Instantiate(shotPrefab, transform.position, Quaternion.identity) as Transform;
            currentShot.rigidbody2D.velocity = direction * bulletSpeed;
        }

    }
}
