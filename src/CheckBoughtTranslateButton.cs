/*
 * Each frame, once PlayerPrefs marks nameOfHero as "Bought", swaps this button for the select
 * button; otherwise it shows the sprite for the language read in Awake.
 */
using UnityEngine;

public class CheckBoughtTranslateButton : MonoBehaviour {

	public GameObject selectButton;
	public string nameOfHero;
	UISprite buttonSprite;
	string language;
	string obtainSpriteEnglish = "obta-56";
	string obtainSpriteSpanish = "obten-56";
	
	void Awake(){
		buttonSprite = GetComponent<UISprite>();
		language = PlayerPrefs.GetString("Language");
		// Runs on every Awake, so the Student hero always counts as bought.
		PlayerPrefs.SetString("Student", "Bought");
	}
	
	void Update () {
	
		if(PlayerPrefs.GetString(nameOfHero) == "Bought"){
			this.gameObject.SetActive(false);
			selectButton.SetActive(true);
		}
		else if(language == "English"){
			buttonSprite.spriteName = obtainSpriteEnglish;
		}
		else if(language == "Spanish"){
			buttonSprite.spriteName = obtainSpriteSpanish;
		}
	}
}
