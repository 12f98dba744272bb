/*
 * Start button for the draw. Awake generates four random numbers and fills their labels; Update
 * enables the button only while exactly four numbers are picked; a click, once the numbers are
 * ready, locks selection and starts showResults, which reveals the result balls with sound and
 * then raises finishedShowingLastBall.
 */
using UnityEngine;
using System.Collections;

public class StartLotteryGame : MonoBehaviour {
	private UISprite startGameSprite;
	private Collider buttonCollider;
	private Quaternion neutralRotation;
	private TweenRotation tweenRotScript;

	public GenerateRandomNumbers randomNumbersScripts;

	private bool wasClicked;
	public static bool hasFinished;
	public static bool finishedShowingLastBall;

	public AudioSource ballOutSound;

	public MusicLotteryManager musicManager;
	
	void Awake() {
		GenerateRandomNumbers.generate4RandomNumbers();
		randomNumbersScripts.assignNumbersToLabels();
	}

	void Start () {
		finishedShowingLastBall = false;
		hasFinished = false;
		wasClicked = false;	
		startGameSprite = GetComponent<UISprite>();
		buttonCollider = GetComponent<BoxCollider>();
		tweenRotScript = GetComponent<TweenRotation>();
		neutralRotation = transform.rotation;
		tweenRotScript.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Until clicked, the button follows the pick count each frame, greying out and resetting
		// its rotation tween whenever the count isn't four.
		if (SelectNumberButton.selectedCount != 4 && wasClicked == false) {
			startGameSprite.color = Color.gray;
			buttonCollider.enabled = false;
			tweenRotScript.enabled = false;
			transform.rotation = neutralRotation;
		} else if (SelectNumberButton.selectedCount == 4 && wasClicked == false) {
			startGameSprite.color = Color.white;
			buttonCollider.enabled = true;
			tweenRotScript.enabled = true;
		}

		// hasFinished is set before starting the coroutine so it starts only once.
		if (!hasFinished && wasClicked == true) {
			hasFinished = true;
			StartCoroutine("showResults");
		}
	}

	void OnClick() {
        // Music switches on every click, even when the numbers aren't ready and the click is
        // otherwise ignored.
        musicManager.lotteryMusic.Stop();
        musicManager.rollingBallsMusic.Play();
		if (GenerateRandomNumbers.finishedAssigningRandomNumbers) {
			SelectNumberButton.gameStarted = true;
			wasClicked = true;
			tweenRotScript.enabled = false;
			buttonCollider.enabled = false;
			transform.rotation = neutralRotation;
		} else {
			return;
		}
	}

	public IEnumerator showResults() {
		// Timing: 4 s before the first ball, then 1.5, 1.5 and 2 s between balls, and 1 s after
		// the last, 10 s in all.
		yield return new WaitForSeconds(4);
		ballOutSound.Play();
		randomNumbersScripts.showResultBalls1();
		yield return new WaitForSeconds(1.5F);
		ballOutSound.Play();
		randomNumbersScripts.showResultBalls2();
		yield return new WaitForSeconds(1.5F);
		ballOutSound.Play();
		randomNumbersScripts.showResultBalls3();
		yield return new WaitForSeconds(2);
		ballOutSound.Play();
		randomNumbersScripts.showResultBalls4();		
		yield return new WaitForSeconds(1);		
        
        musicManager.rollingBallsMusic.Stop();
	    finishedShowingLastBall = true;
	}
}
