using UnityEngine;

public class BuyLotteryTicket : MonoBehaviour {
	/// <summary>
	/// The price of the ticket last bought; the lottery scene pays its prizes and replays from it.
	/// </summary>
	public static int price;
	public int ticketPrice;
	public string levelName;
	private bool bought;

	void OnClick() {
		int coins = PlayerPrefs.GetInt("TCoins");
		// With too few coins, or once bought while the level loads, the tap is ignored.
		if (coins >= ticketPrice && !bought) {
			bought = true;
			price = ticketPrice;
			PlayerPrefs.SetInt("TCoins", coins - ticketPrice);
			if (!string.IsNullOrEmpty( levelName ) ) 
			{ 
				Time.timeScale = 1;
				AutoFade.LoadLevel(levelName, 1f, 1f, Color.black);
			} 
		}
	}
}
