using UnityEngine;

/// <summary>
/// Select button of an owned hero: a tap makes its hero the selected one, and its sprite shows
/// whether it is.
/// </summary>
public class SelectButtonChangeState : MonoBehaviour {

	public string heroName;
	public string selectedSpriteName;
	public string unselectedSpriteName;
	UISprite buttonSprite;

	void Awake () {
		buttonSprite = GetComponent<UISprite>();
	}

	void Update () {
		if(PlayerPrefs.GetString("Selected") == heroName){
			buttonSprite.spriteName = selectedSpriteName;
		}
		else{
			buttonSprite.spriteName = unselectedSpriteName;
		}
	}

	void OnClick () {
		PlayerPrefs.SetString("Selected", heroName);
	}
}
