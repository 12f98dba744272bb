using UnityEngine;

// Class that is placed on the trigger in the water, so the player knows when it is swimming.
public class SwimTrigger : MonoBehaviour
{

	// Trigger Info
	void OnTriggerEnter2D (Collider2D other)
	{

		// The controller is looked up on the collider's parent object, not on the collider itself.
		if (other.transform.parent == null)
			return;
		RaycastCharacterController2D Controller = other.transform.parent.gameObject.GetComponent<RaycastCharacterController2D> ();
		// Colliders whose parent has no controller are ignored.
		if (Controller != null)
			Controller.IsSwimming = true;
	}

	void OnTriggerExit2D (Collider2D other)
	{

		if (other.transform.parent == null)
			return;
		RaycastCharacterController2D Controller = other.transform.parent.gameObject.GetComponent<RaycastCharacterController2D> ();
		if (Controller != null)
			Controller.IsSwimming = false;
	}
}
