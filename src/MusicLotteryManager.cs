using UnityEngine;

/// <summary>
/// Holds the lottery's sounds; background music starts when the scene does and GameManager stops
/// and restarts it.
/// </summary>
public class MusicLotteryManager : MonoBehaviour {

    public AudioSource lotteryMusic;
    public AudioSource rollingBallsMusic;
    public AudioSource loseSound;
    public AudioSource normalWonSound;
    public AudioSource bigWonSound;

	// Use this for initialization
	void Start () {
        lotteryMusic.Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
