/*
 * On trigger entry, opens the jail by hiding its doors and disabling the two escape walls, and
 * sets the boss to its Order state. It then releases six enemies, alternating between the two
 * release spots so each spot gets three.
 */
using UnityEngine;

public class TriggerToReleaseChoros : MonoBehaviour {

	public BoxCollider2D leftScapeWall ;
	public BoxCollider2D rightScapeWall ;

	public Transform releaseChoroSpotOne ;
	public Transform releaseChoroSpotTwo ;
	public GameObject choroPrefabOne;
	public GameObject choroPrefabTwo;
	public GameObject choroPrefabThree;
	public GameObject choroPrefabFour;
	public GameObject choroPrefabFive;
	public GameObject choroPrefabSix;

	public IrisBossManager irisBossManagerScript;

	public Renderer jailDoors;

	void OnTriggerEnter2D(Collider2D Other){
		irisBossManagerScript.irisOrder = true;
		jailDoors.enabled = false;
		leftScapeWall.enabled = false;
		rightScapeWall.enabled = false;
		// These instantiations do not change chorosCount, unlike those in IrisBossManager.Spawn.
		Instantiate(choroPrefabOne, releaseChoroSpotOne.position, Quaternion.identity);
		Instantiate(choroPrefabTwo, releaseChoroSpotTwo.position, Quaternion.identity);
		Instantiate(choroPrefabThree, releaseChoroSpotOne.position, Quaternion.identity);
		Instantiate(choroPrefabFour, releaseChoroSpotTwo.position, Quaternion.identity);
		Instantiate(choroPrefabFive, releaseChoroSpotOne.position, Quaternion.identity);
		Instantiate(choroPrefabSix, releaseChoroSpotTwo.position, Quaternion.identity);
		// Disabled so the release happens only once.
		collider2D.enabled = false;
	}
}
