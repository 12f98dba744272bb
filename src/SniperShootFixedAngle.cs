/*
 * Fires bullets in a fixed inspector-set direction on a cooldown, spawned at the object's position
 * plus offSet, with a sound for each shot. The shot is skipped while canShoot is false, but the
 * cooldown still restarts. The Player's transform is cached in Start, and nothing here uses it.
 */
using UnityEngine;

public class SniperShootFixedAngle : MonoBehaviour {

    public AudioSource sniperShootSound;
    public Transform shotPrefab;
    private Transform target;
    public Vector3 offSet;
    public bool canShoot;
    public float bulletSpeed = 5f;
    public float shootingRate = 2f;
    public float directionX;
    public float directionY;
    public float startShootingDelay = 2f;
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
    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player").transform;
        // The first shot waits startShootingDelay seconds, and later shots wait shootingRate
        // seconds.
        shootCooldown = startShootingDelay;

    }

    // Update is called once per frame
    void Update()
    {
        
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
            // Only the ratio of directionX to directionY matters. Example: (3, 4) normalizes to
            // (0.6, 0.8), which at a speed of 5 gives a velocity of (3, 4).
            direction = new Vector2(directionX , directionY );
            direction = direction.normalized;

            Transform currentShot = Instantiate(shotPrefab, transform.position + offSet, Quaternion.identity) as Transform;

            sniperShootSound.Play();
           
           currentShot.rigidbody2D.velocity = direction * bulletSpeed;
           
        }


    }
}
