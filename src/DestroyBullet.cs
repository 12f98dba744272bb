/*
 * Each frame, casts a ray leftward from the object and destroys it once the first hit lies within
 * 0.1 units.
 */
using UnityEngine;

public class DestroyBullet : MonoBehaviour {

	public Vector3 direction;
	public float timeToDestroy =3f;

	void Awake(){
		direction = new Vector3(-1f,0f,0f);

	}

	void Update () {

			RaycastHit hitInfo;
			if( Physics.Raycast(transform.position,direction, out hitInfo )){
						Debug.Log(hitInfo.distance);
						if(hitInfo.distance <= 0.1){
							Destroy (gameObject);
						}
				}


	}
}
