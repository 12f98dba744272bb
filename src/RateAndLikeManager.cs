/*
 * The first frame "Like" reads "true", it selects Lilian, sets "DontLoadAgain" and hides itself;
 * on later loads the stored flag hides it at once.
 */
using UnityEngine;

public class RateAndLikeManager : MonoBehaviour {

	public UISprite likeReadySprite;
	
	void Start () {
	
	}

	void Update () {
	
		if(PlayerPrefs.GetString("Like") == "true" 
		   && PlayerPrefs.GetString("DontLoadAgain") != "true"){
			PlayerPrefs.SetString("Selected", "Lilian");
			PlayerPrefs.SetString("DontLoadAgain", "true");
			this.gameObject.SetActive(false);
		}

		else if(PlayerPrefs.GetString("DontLoadAgain") == "true"){
			this.gameObject.SetActive(false);
		}
		
		else if(PlayerPrefs.GetString("Like") == "true"){
			likeReadySprite.enabled = true;
		}
	}
}
