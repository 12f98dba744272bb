using UnityEngine;

/// <summary>
/// A touch opens the jail and removes both side walls, then spawns six enemies alternating between
/// the two spots.
/// </summary>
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
		// These clones are not added to the manager's chorosCount.
		Transform choroPrefabOneClone = Instantiate(choroPrefabOne, releaseChoroSpotOne.position, Quaternion.identity) as Transform;
		Transform choroPrefabTwoClone = Instantiate(choroPrefabTwo, releaseChoroSpotTwo.position, Quaternion.identity) as Transform;
		Transform choroPrefabThreeClone = Instantiate(choroPrefabThree, releaseChoroSpotOne.position, Quaternion.identity) as Transform;
		Transform choroPrefabFourClone = Instantiate(choroPrefabFour, releaseChoroSpotTwo.position, Quaternion.identity) as Transform;
		Transform choroPrefabFiveClone = Instantiate(choroPrefabFive, releaseChoroSpotOne.position, Quaternion.identity) as Transform;
		Transform choroPrefabSixClone = Instantiate(choroPrefabSix, releaseChoroSpotTwo.position, Quaternion.identity) as Transform;
		// Turning the trigger off stops the six enemies from being released again on a later
		// touch.
		collider2D.enabled = false;
	}
}
