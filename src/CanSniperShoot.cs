using UnityEngine;

public class CanSniperShoot : MonoBehaviour {

   public Transform target;// sniper base
   SniperShoot snipershootScript;
   public float distanceXForDetection = 10f;
   public float distanceToPreventShooting = 0.5f;
 
	void Awake () {
		snipershootScript = GetComponent<SniperShoot>();
	}
	
	// Update is called once per frame
	void Update () {
		detect();
	}

   public void detect()
   {
	// Compares absolute x values, so mirrored positions count as close. Shooting stops when within
	// distanceToPreventShooting.
	if((Mathf.Abs(Mathf.Abs(target.position.x) - Mathf.Abs(transform.position.x)) <= distanceXForDetection)){
		if((Mathf.Abs(Mathf.Abs(target.position.x) - Mathf.Abs(transform.position.x)) >= distanceToPreventShooting)){
			snipershootScript.canShoot = true;
		}	
		else{
			snipershootScript.canShoot = false;
		}
	}
	
	else{
			snipershootScript.canShoot = false;
		}

   
   }

	}
