/*
 * Once the static ConnectToFB.IsAuntifivated flag is true, hides this background's sprite and
 * disables its box collider so it stops catching clicks.
 */
using UnityEngine;

public class DeactivateFBScreenAfterLogin : MonoBehaviour
{

	Collider backgroundCollider;
	UISprite backgroundSprite;
	void  Start (){
		backgroundSprite = GetComponent<UISprite> ();
		backgroundCollider = GetComponent<BoxCollider>();
	}

	void  Update (){
		if (ConnectToFB.IsAuntifivated == true) {
			backgroundSprite.enabled = false;
			backgroundCollider.enabled = false;
		}


		
	}
}
