/*
 * Keeps the attached sprite showing the banner for the current ticket price, read from the static
 * BuyLotteryTicket.price every frame.
 */
using UnityEngine;

public class ChangeTicketBanner : MonoBehaviour {


	private UISprite ticketBanner;
	public string ticket20Name,ticket50Name,ticket100Name,ticket250Name,ticket500Name,ticket1000Name;

	// Use this for initialization
	void Start () {
		Debug.Log(BuyLotteryTicket.price.ToString());
	}
	
	// Update is called once per frame
	void Update () {
		ticketBanner = GetComponent<UISprite>();
		// Only the prices 20, 50, 100, 250, 500 and 1000 map to a sprite; any other price leaves
		// the current sprite name unchanged.
		if (BuyLotteryTicket.price == 20) {
			ticketBanner.spriteName = ticket20Name;
		} else if (BuyLotteryTicket.price == 50) {
			ticketBanner.spriteName = ticket50Name;
		} else if (BuyLotteryTicket.price == 100) {
			ticketBanner.spriteName = ticket100Name;
		} else if (BuyLotteryTicket.price == 250) {
			ticketBanner.spriteName = ticket250Name;
		} else if (BuyLotteryTicket.price == 500) {
			ticketBanner.spriteName = ticket500Name;
		} else if (BuyLotteryTicket.price == 1000) {
			ticketBanner.spriteName = ticket1000Name;
		}
	}
}
