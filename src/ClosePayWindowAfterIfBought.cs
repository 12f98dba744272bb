using UnityEngine;

public class ClosePayWindowAfterIfBought : MonoBehaviour {
	public string heroName;

	// Update is called once per frame
	void Update () {
		// heroName must match the key that ButtonBuyWithCoins writes. The check runs every frame,
		// so the panel closes right after a purchase.
		if(PlayerPrefs.GetString(heroName) == "Bought"){
			this.gameObject.SetActive(false);
		}
	}
}
