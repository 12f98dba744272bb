/*
 * Runs a lottery round from the player's picks to the payout. Update moves through stages by
 * polling static flags owned by SelectNumberButton, GenerateRandomNumbers and StartLotteryGame.
 * First it collects the selected numbers, then the four drawn numbers, then it counts the matches
 * once both lists exist. After the last ball is shown it starts FinalActions, which highlights the
 * winning buttons, writes the new coin balance, opens the end menu, plays a result sound and
 * refreshes the prize sprites and label. The static match count is the shared result that the
 * prize sprite components read.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {

    private AudioSource winnerNumberSound;

    /// <summary>
    /// Filled by checkWinner and walked by FinalActions, which gives one timed highlight per entry.
    /// </summary>
    System.Collections.ArrayList winnerButtonslist = new System.Collections.ArrayList();
    public MusicLotteryManager musicManager;
    public GameObject endGameMenu;
    public ChangeSpriteDependingOnPrize spriteofPrize1;
    public ChangeSpriteDependingOnPrize spriteofPrize2;
    public SetHowMuchWinLabel prizeLabel;
    private int prizeMoney;
    /// <summary>
    /// Coin balance read once in Awake. The payout is added to this snapshot, not to a fresh read
    /// of PlayerPrefs.
    /// </summary>
    private int moneyOnWallet;
    private int finalAmountAfterPlayed;
    
    public MusicLotteryManager lottoMusic;

    void Awake()
    {
        // The WaitForSeconds calls in FinalActions run on scaled time, so a time scale left at
        // zero would stall the ending coroutine.
        Time.timeScale = 1;
        moneyOnWallet = PlayerPrefs.GetInt("TCoins");
    }
	// Use this for initialization
	void Start () {

        winnerNumberSound = GetComponent<AudioSource>();
        gameEnded = false;
        // The count is static, so it has to be reset here before this round's comparison adds to
        // it.
        amountOfCoincideces = 0;

        selectedNumberAssigmentFinished = false;
        resultnumberassigmentFinished = false;
        numberComparisionFinished = false;
	}

    public SelectNumberButton[] allButtons;

    System.Collections.ArrayList numbersSelectedList = new System.Collections.ArrayList();
    System.Collections.ArrayList numberResultList = new System.Collections.ArrayList();

    private object[] numbersSelected;
    private object[] numberResults;

    private bool selectedNumberAssigmentFinished;
    private bool resultnumberassigmentFinished;
    private bool numberComparisionFinished;

    private bool gameEnded;

    /// <summary>
    /// Static so the prize sprite components can read the result without holding a reference to
    /// this manager.
    /// </summary>
    public static int amountOfCoincideces;

    private bool matchOne;
    private bool matchTwo;
    private bool matchThree;
    private bool matchFour;

	/// <summary>
	/// Each stage runs once, guarded by its own finished flag. The picks are collected when the
	/// game starts, the draw is collected once it exists, the comparison runs when both are in, and
	/// the ending starts after the last ball has been shown.
	/// </summary>
	void Update () {

        if (!gameEnded)
        {
            if (!(selectedNumberAssigmentFinished) && SelectNumberButton.gameStarted)
            {
                
                getSelectedNumbers();
                selectedNumberAssigmentFinished = true;

            }


            if (!resultnumberassigmentFinished && GenerateRandomNumbers.finishedAssigningRandomNumbers)
            {
                getResultNumbers();
            }

            if ((resultnumberassigmentFinished) && selectedNumberAssigmentFinished && !numberComparisionFinished)
            {
                checkWinner();
                numberComparisionFinished = true;
            }

            if (StartLotteryGame.finishedShowingLastBall)
            {              
                StartCoroutine("FinalActions");
                // Setting this stops all the work in Update, so the ending coroutine is started
                // only once.
                gameEnded = true;
            }

        }
	}

    /// <summary>
    /// Records the number of every button marked as selected at the moment the game starts.
    /// Selections changed after that are not seen.
    /// </summary>
    public void getSelectedNumbers()
    {

        if (SelectNumberButton.gameStarted && !selectedNumberAssigmentFinished)
        {
                foreach (SelectNumberButton b in allButtons)
                {
                    if (b.isSelected)
                    {

                        numbersSelectedList.Add(b.number);

                    }
                }

        }
    }

    public void getResultNumbers()
    {
        if (GenerateRandomNumbers.finishedAssigningRandomNumbers)
        {
            numberResultList.Add(GenerateRandomNumbers.firstNumber);
            numberResultList.Add(GenerateRandomNumbers.secondNumber);
            numberResultList.Add(GenerateRandomNumbers.thirdNumber);
            numberResultList.Add(GenerateRandomNumbers.fourthNumber);

            
            resultnumberassigmentFinished = true;

        }
    }

    /// <summary>
    /// Compares each pick with each drawn number through ToString. The lists hold boxed ints, and
    /// == on two object references compares identity, not value. Each hit adds one to the static
    /// count and marks the matching selected button as a winner. Example: picks 3, 7 and 12 against
    /// a draw of 7, 12, 15 and 1 give a count of 2.
    /// </summary>
    public void checkWinner()
    {

        numberResults = numberResultList.ToArray();
        numbersSelected = numbersSelectedList.ToArray();
        


        foreach (object a in numbersSelected)
        {
            foreach (object c in numberResults)
            {
                if (a.ToString() == c.ToString())
                {
                   
                    amountOfCoincideces += 1;
                   
                    foreach (SelectNumberButton b in allButtons)
                    {
                        if ((b.isSelected) && (b.number.ToString() == c.ToString()))
                        {                            
                            b.winner = true;

                            for (int i = 0; i < amountOfCoincideces; i++)
                            {
                                winnerButtonslist.Add(b);
                            }
                            
                        }
                    }

                }
                
            }

        }

    }

    /// <summary>
    /// Lights up each entry of the winner list after a one-second pause, with a chime each time. It
    /// then pays out, waits 2.5 seconds, replaces the lottery music with the end menu and a result
    /// sound, and finally updates the prize display.
    /// </summary>
    public System.Collections.IEnumerator FinalActions()
    {
        if (winnerButtonslist.Count != 0)
        {
            foreach (SelectNumberButton b in winnerButtonslist)
            {

                yield return new WaitForSeconds(1f);
                b.changeToWinnerSprite();
                winnerNumberSound.Play();

            }
        }

        // The payout is the ticket price times 1, 5, 10 or 100 for 1 to 4 matches. Example: with a
        // price of 10, a balance of 50 and 3 matches, the saved balance becomes 150. With zero
        // matches nothing is written.
        if (amountOfCoincideces == 1)
        {
            prizeMoney = BuyLotteryTicket.price;
            finalAmountAfterPlayed = moneyOnWallet + prizeMoney;
            PlayerPrefs.SetInt("TCoins", finalAmountAfterPlayed);
        }

        else if (amountOfCoincideces == 2)
        {
            prizeMoney = BuyLotteryTicket.price;
            finalAmountAfterPlayed = moneyOnWallet + (prizeMoney * 5);
            PlayerPrefs.SetInt("TCoins", finalAmountAfterPlayed);
        }

        else if (amountOfCoincideces == 3)
        {
            prizeMoney = BuyLotteryTicket.price;
            finalAmountAfterPlayed = moneyOnWallet + (prizeMoney * 10);
            PlayerPrefs.SetInt("TCoins", finalAmountAfterPlayed);
        }

        else if (amountOfCoincideces == 4)
        {
            prizeMoney = BuyLotteryTicket.price;
            finalAmountAfterPlayed = moneyOnWallet + (prizeMoney * 100);
            PlayerPrefs.SetInt("TCoins", finalAmountAfterPlayed);
        }

        yield return new WaitForSeconds(2.5f);
        musicManager.lotteryMusic.Stop();
        endGameMenu.SetActive(true);

        // The result sound is chosen by the same count: the lose sound for 0, the normal win sound
        // for 1 to 3, and the big win sound for 4.
        if (amountOfCoincideces == 0)
        {
            lottoMusic.loseSound.Play();
        }

        else if (amountOfCoincideces > 0 && amountOfCoincideces < 4)
        {
            lottoMusic.normalWonSound.Play();
        }

        else if (amountOfCoincideces == 4)
        {
            lottoMusic.bigWonSound.Play();
        }

        // The prize sprites and label are set one frame after the end menu is turned on, and they
        // read the same static count.
        yield return new WaitForEndOfFrame();
        spriteofPrize1.SetPrizeSprites();
        spriteofPrize2.SetPrizeSprites();
        prizeLabel.setHowMuchWinText();

        yield return new WaitForSeconds(1f);
        lottoMusic.lotteryMusic.Play();
    }

}
