/*
 * Handles an enemy's death effect after setDead raises isDead. Update then starts a coroutine that
 * turns off every BoxCollider2D on the object and its children, raises the gravity so the body
 * falls, and schedules the object for destruction.
 */
using UnityEngine;
using System.Collections;

public class UpAndOut : MonoBehaviour {

    public float gravityValueToFall = 3f;
    public float timeToDestroyObjectAfterDeath = 1f;
    public bool isDead;
    private BoxCollider2D[] enemyColliders;
    private Shoot shootScript;
    private SniperShoot sniperShootScript;


	// Use this for initialization
	void Start () {
	
        shootScript = GetComponent<Shoot>();
        sniperShootScript = GetComponent<SniperShoot>();
	}
	
	// Update is called once per frame
	void Update () {
	
        if (isDead)
        {
            // The colliders go off after a short wait. The higher gravity makes the body drop
            // until Destroy removes it after timeToDestroyObjectAfterDeath seconds.
            StartCoroutine("disableColliders");
            Destroy(gameObject, timeToDestroyObjectAfterDeath);
            rigidbody2D.gravityScale = gravityValueToFall;
        }


	}

    public void setDead()
    {
        isDead = true;
    }

    IEnumerator disableColliders() 
    {
        enemyColliders = GetComponentsInChildren<BoxCollider2D>();
        if (enemyColliders != null)
        {
            yield return new WaitForSeconds(0.01f);
            foreach (Collider2D currentCollider in enemyColliders)
            {
                currentCollider.enabled = false;
            }
        }
       
    }
}
