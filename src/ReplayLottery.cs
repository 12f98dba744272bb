/*
 * Replay button that charges another ticket from the saved TCoins balance and reloads the named
 * level with a fade; it greys out when the balance read in Awake is below the price.
 */
using UnityEngine;

public class ReplayLottery : MonoBehaviour {
	private UISprite buttonRestartSprite;
	public string levelName;
	private int tempMoney;
	private bool canPlayAgain;
	void Awake() {
		canPlayAgain = true;
		buttonRestartSprite = GetComponent<UISprite>();
		tempMoney = PlayerPrefs.GetInt("TCoins");
	}
	void Start () {
		if (tempMoney < BuyLotteryTicket.price) {
			buttonRestartSprite.color = Color.gray;
			canPlayAgain = false;
		}
	}
	
	void Update() {
		if (tempMoney < BuyLotteryTicket.price) {
			buttonRestartSprite.color = Color.gray;
			canPlayAgain = false;
		}
	}

	void OnClick() {
		if (canPlayAgain) {
			// Example: 300 coins at a price of 250 saves 50; clearing canPlayAgain stops a second
			// click from charging again before the load.
			tempMoney = tempMoney - BuyLotteryTicket.price;
			PlayerPrefs.SetInt("TCoins", tempMoney);
			canPlayAgain = false;
			if (!string.IsNullOrEmpty( levelName ) ) 
			{ 
				Time.timeScale = 1;
				AutoFade.LoadLevel(levelName, 1f, 1f, Color.black);
			} 
		} else if (canPlayAgain == false) {
			return;
		}

	}
}
