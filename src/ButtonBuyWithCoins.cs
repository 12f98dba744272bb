using UnityEngine;

public class ButtonBuyWithCoins : MonoBehaviour {

	private UISprite buttonSprite; 
	public string heroName;
	public int price;
	public SelectButtonChangeState selectButton;
	private Color cannotBuyColor;
	private Color canBuyColor;
	private Collider buttonCollider;
	private Rigidbody buttonRigidBody;
	
	public AudioSource buySound;
	public AudioSource cantBuySound;

	void  Awake(){
		buttonSprite = GetComponent<UISprite>();
		cannotBuyColor = new Color(64, 64, 64);
		canBuyColor = buttonSprite.color;
		buttonCollider = GetComponent<BoxCollider>();
		
	}

	void Update(){

		// Greys the button while coins are short, and restores its colour once they suffice. A click
		// with too few coins is still refused in OnClick.
		if(PlayerPrefs.GetInt("TCoins") < price){
			buttonSprite.color = Color.gray;
		}
		else{
			buttonSprite.color = canBuyColor;
		}
	}

	void OnClick () {
		 
		if(PlayerPrefs.GetInt("TCoins") < price){
				cantBuySound.Play();
		}

		else if(PlayerPrefs.GetInt("TCoins") >= price){
			buySound.Play();
			// With 500 coins and a price of 300, 200 are left, and the hero is marked owned and
			// selected at once.
			int currentCoins = PlayerPrefs.GetInt("TCoins");
			int restatCoins = currentCoins - price;
			PlayerPrefs.SetInt("TCoins", restatCoins);
			PlayerPrefs.SetString(heroName, "Bought");
			PlayerPrefs.SetString("Selected", heroName);
		}
	}
}
