/*
 * Fires bullets in a fixed direction when several conditions hold together. The cooldown must be
 * elapsed, and a repeating timer must have switched the turret on. The Player must be inside a
 * detection box but not too close in x. The Player must also not have passed to the turret's right
 * when deactivateAfterPass is set. detect recomputes the range flags every frame before the attack
 * check. The renderer extension decides whether the shot sound is heard.
 */
using UnityEngine;

public static class RendererExtensions
{
    /// <summary>
    /// Tests the renderer's world bounding box against the camera's six frustum planes. The result
    /// is true when any part of the box is inside the view, even if something hides it.
    /// </summary>
    public static bool IsVisibleFrom(this Renderer renderer, Camera camera)
    {
        Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
        return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
    }
}

public class TurretShoot : MonoBehaviour 
{
    public AudioSource turretShootSound;
    private Transform target;
    public Transform shotPrefab;
    public bool deactivateAfterPass;
    public Vector3 offSet;
    public bool turretActivated = false;
    public float bulletSpeed = 5f;
    public float shootingRate = 2f;
    public float distanceXForDetection;
    public float distanceYForDetection;
    public float distanceToPreventShooting;
    public float timeBetweenShooting = 2f;
    private bool isActiveAfterPassed = true;
    private bool isTurretNear = false;



    public float directionX;
    public float directionY;
    private float shootCooldown;
    private Vector2 direction;


    public bool canAttack
    {
        get
        {
            return shootCooldown <= 0f;
        }
    }


    void Awake()
    {
        target = GameObject.FindGameObjectWithTag("Player").transform;
    }

    void Start()
    {       
        // Toggles turretActivated every timeBetweenShooting seconds, so the turret fires only in
        // alternating on and off windows.
        InvokeRepeating("ActivateTurret", timeBetweenShooting, timeBetweenShooting);
        shootCooldown = Random.Range(1f, 1f);
    }

    // Update is called once per frame
    void Update()
    {
        detect();
        if (shootCooldown > 0f)
        {
            shootCooldown -= Time.deltaTime;
        }

        if (canAttack && turretActivated && isTurretNear && isActiveAfterPassed)
        {
            Attack();
        }
    }

    public void Attack()
    {
      
        shootCooldown = shootingRate;
        direction = new Vector2(directionX, directionY);
        direction = direction.normalized;

        Transform currentShot = Instantiate(shotPrefab, transform.position + offSet, Quaternion.identity) as Transform;
       
        // The bullet spawns either way; only the sound depends on the turret being on screen.
        if (renderer.IsVisibleFrom(Camera.main))
        {
            turretShootSound.Play();

        }
       
        currentShot.rigidbody2D.velocity = direction * bulletSpeed;
        
    }

     public void ActivateTurret()
    {
        if (turretActivated == false)
        {
            turretActivated = true;
        }

        else if (turretActivated == true)
        {
            turretActivated = false;
        }
    }

      /// <summary>
      /// The order of checks matters. The in-range box sets the flag, and the too-close check and
      /// the out-of-range check can then clear it. Example: with distanceXForDetection 10 and
      /// distanceToPreventShooting 2, a player 5 units away in x and inside the y range makes the
      /// turret near, while a player 1 unit away does not.
      /// </summary>
      public void detect()
    {

        if (Mathf.Abs(target.position.x - transform.position.x) <= distanceXForDetection &&
            Mathf.Abs(target.position.y - transform.position.y) <= distanceYForDetection)
        {
            isTurretNear = true;
        }


        if (Mathf.Abs(target.position.x - transform.position.x) < distanceToPreventShooting)
        {
            isTurretNear = false;

        }

        if (Mathf.Abs(target.position.x - transform.position.x) >= distanceXForDetection ||
             Mathf.Abs(target.position.y - transform.position.y) >= distanceYForDetection)
        {
            isTurretNear = false;
        }


        // With deactivateAfterPass set, a player to the right of the turret silences it until the
        // player is back on its left.
        if(target.position.x > transform.position.x && deactivateAfterPass)
        {
            isActiveAfterPassed = false;
        }

        if (target.position.x < transform.position.x)
        {
            isActiveAfterPassed = true;
        }
    }
    
    
}
