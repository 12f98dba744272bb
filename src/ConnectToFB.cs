using UnityEngine;

/// <summary>
/// The Facebook login button; IsAuntifivated tells whether the player has signed in.
/// </summary>
public class ConnectToFB : MonoBehaviour {

	public static bool IsAuntifivated;

	void OnClick () {
		FB.Login(() => IsAuntifivated = FB.IsLoggedIn);
	}
}
