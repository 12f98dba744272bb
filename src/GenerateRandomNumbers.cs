/*
 * Draws the four lottery numbers and shows them as balls. The static generate4RandomNumbers stores
 * the numbers in static fields and raises a static flag that GameManager polls before it reads
 * them. assignNumbersToLabels copies the stored numbers into the ball labels. The four
 * showResultBalls methods each start one ball's position tween, so the balls can be revealed one
 * at a time.
 */
using UnityEngine;

public class GenerateRandomNumbers : MonoBehaviour {

    public UILabel firstBallLabel;
    public UILabel secondBallLabel;
    public UILabel thirdBallLabel;
    public UILabel fourthBallLabel;
    public static int firstNumber;
    public static int secondNumber;
    public static int thirdNumber;
    public static int fourthNumber;

    public TweenPosition firstBall;
    public TweenPosition secondBall;
    public TweenPosition thirdBall;
    public TweenPosition fourthBall;

    /// <summary>
    /// Awake clears this flag, so every scene load starts with no draw.
    /// </summary>
    public static bool finishedAssigningRandomNumbers;

	// Use this for initialization
	void Awake () {
        finishedAssigningRandomNumbers = false;
        // The ball tweens stay off until the showResultBalls methods enable them.
        firstBall.enabled = false;
        secondBall.enabled = false;
        thirdBall.enabled = false;
        fourthBall.enabled = false;
	}
    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so each draw is between 1 and 20.
    /// A collision gets one redraw on the spot. If any two of the four values are still equal after
    /// that, the method calls itself and draws all four again, and it stops at the first pass where
    /// all four differ.
    /// </summary>
    public static void generate4RandomNumbers()
    {
        firstNumber = Random.Range(1, 21); //21
        secondNumber = Random.Range(1, 21);//21
        if (secondNumber == firstNumber)
        {
            secondNumber = Random.Range(1, 21);
        }
        thirdNumber = Random.Range(1, 21);
        if (thirdNumber == firstNumber || thirdNumber == secondNumber)
        {
            thirdNumber = Random.Range(1, 21);
        }
        fourthNumber = Random.Range(1, 21);
        if (fourthNumber == firstNumber || fourthNumber == secondNumber || fourthNumber == thirdNumber)
        {
            thirdNumber = Random.Range(1, 21);
        }

        if (firstNumber != secondNumber && firstNumber != thirdNumber && firstNumber != fourthNumber &&
           secondNumber != thirdNumber && secondNumber != fourthNumber && thirdNumber != fourthNumber)
        {
            finishedAssigningRandomNumbers = true;
        }
        if (!finishedAssigningRandomNumbers)
        {
            generate4RandomNumbers();
        }
    }

    /// <summary>
    /// Shows whatever is stored in the static fields, so it belongs after a completed draw.
    /// </summary>
    public void assignNumbersToLabels()
    {
        firstBallLabel.text = firstNumber.ToString();
        secondBallLabel.text = secondNumber.ToString();
        thirdBallLabel.text = thirdNumber.ToString();
        fourthBallLabel.text = fourthNumber.ToString();

    }

    public void showResultBalls1()
    {
        firstBall.enabled = true;
    }

    public void showResultBalls2()
    {
        secondBall.enabled = true;
    }

    public void showResultBalls3()
    {
        thirdBall.enabled = true;
    }

    public void showResultBalls4()
    {
        fourthBall.enabled = true;
    }
}
