using UnityEngine;

/// <summary>
/// Saves "Like" once the player likes the game's Facebook page; RateAndLikeManager then gives
/// Lilian.
/// </summary>
public class RateOnFBToGetLilian : MonoBehaviour {

	public string pageId;

	public void CheckLike () {
		FB.LikesPage(pageId, likes => {
			if(likes){
				PlayerPrefs.SetString("Like", "true");
			}
		});
	}
}
