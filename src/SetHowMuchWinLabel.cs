/*
 * Shows the result for the match count in GameManager.amountOfCoincideces: a retry message in
 * Spanish or English for none, otherwise the prize as a multiple of the ticket price.
 */
using UnityEngine;

public class SetHowMuchWinLabel : MonoBehaviour {
	private UILabel amountWonLabel;
	private int prizeMoney;
	private int tempPrize;

	void Awake() {
		amountWonLabel = GetComponent<UILabel>();
	}


	public void setHowMuchWinText() {
		if (GameManager.amountOfCoincideces == 0) {
			// With zero matches and any other Language pref, the label keeps its text.
			if (PlayerPrefs.GetString("Language") == "Spanish") {
				amountWonLabel.text = "Intentalo de nuevo.";
			} else if (PlayerPrefs.GetString("Language") == "English") {
				amountWonLabel.text = "Try again.";
			}
		} else if (GameManager.amountOfCoincideces == 1) {
			prizeMoney = BuyLotteryTicket.price;
			tempPrize = prizeMoney;
			amountWonLabel.text = tempPrize.ToString();
		} else if (GameManager.amountOfCoincideces == 2) {
			prizeMoney = BuyLotteryTicket.price;
			// Multipliers are 1, 3, 6 and 20 for one to four matches; two matches on a 50 ticket
			// show 150.
			tempPrize = prizeMoney * 3;
			amountWonLabel.text = tempPrize.ToString();
		} else if (GameManager.amountOfCoincideces == 3) {
			prizeMoney = BuyLotteryTicket.price;
			tempPrize = prizeMoney * 6;
			amountWonLabel.text = tempPrize.ToString();
		} else if (GameManager.amountOfCoincideces == 4) {
			prizeMoney = BuyLotteryTicket.price;
			tempPrize = prizeMoney * 20;
			amountWonLabel.text = tempPrize.ToString();
		}
	}
}
