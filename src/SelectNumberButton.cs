/*
 * Number button for the player's picks; the static selectedCount, shared by all buttons, caps
 * picks at four, and the static gameStarted, set by StartLotteryGame, locks selection once the
 * draw begins.
 */
using UnityEngine;

public class SelectNumberButton : MonoBehaviour {
	private UISprite buttonNumberSprite;
	public static int selectedCount;
	public bool isSelected;
	public bool winner;
	public string buttonAcctiveName;
	public string buttonInactiveName;
	public int number;

	private AudioSource buttonSound;

	public static bool gameStarted;

	private string winnerButtonName = "wner";

	void Start() {
		buttonSound = GetComponent<AudioSource>();
		winner = false;
		gameStarted = false;
		isSelected = false;
		buttonNumberSprite = GetComponent<UISprite>();
		buttonNumberSprite.spriteName = buttonInactiveName;
		// Every button's Start resets the shared statics, so they begin at zero on each scene
		// load.
		selectedCount = 0;
	}

	void OnClick() {
		if (!gameStarted) {
			// With four chosen, an unselected button does nothing; only clicks on a selected
			// button pass, unselecting it.
			if (selectedCount < 4 && isSelected == false) {
				buttonSound.Play();
				buttonNumberSprite.spriteName = buttonAcctiveName;
				isSelected = true;
				selectedCount++;
			} else if (selectedCount >= 4 && isSelected == true) {
				buttonSound.Play();
				buttonNumberSprite.spriteName = buttonInactiveName;
				isSelected = false;
				selectedCount--;
			} else if (selectedCount <= 4 && selectedCount > 0 && isSelected == true) {
				buttonSound.Play();
				buttonNumberSprite.spriteName = buttonInactiveName;
				isSelected = false;
				selectedCount--;
			}
		}
	}

	public void changeToWinnerSprite() {
		buttonNumberSprite.spriteName = winnerButtonName;
	}
}
