/*
 * Each frame, sets canShoot on this object's SniperShoot to true only while the target's
 * horizontal gap is within distanceToPreventShooting to distanceXForDetection, both inclusive;
 * vertical distance is ignored.
 */
using UnityEngine;

public class CanSniperShoot : MonoBehaviour {

   public Transform target;// sniper base
   SniperShoot snipershootScript;
   public float distanceXForDetection = 10f;
   public float distanceToPreventShooting = 0.5f;
 
	void Awake () {
		// detect uses this reference every frame, so a SniperShoot must sit on the same object.
		snipershootScript = GetComponent<SniperShoot>();
	}
	
	// Update is called once per frame
	void Update () {
		detect();
	}

   public void detect()
   {
	// Shooting stops when within distanceToPreventShooting.
	if((Mathf.Abs(target.position.x - transform.position.x) <= distanceXForDetection)){
		if((Mathf.Abs(target.position.x - transform.position.x) >= distanceToPreventShooting)){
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
