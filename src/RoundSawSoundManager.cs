/*
 * Plays the saw sound once when the renderer comes into Camera.main's view and stops it when it
 * leaves. canRoundSawSound keeps Play from restarting on every visible frame.
 */
using UnityEngine;

public class RoundSawSoundManager : MonoBehaviour 
{

	private AudioSource roundSawAudioSource;
	private bool canRoundSawSound;
	// Use this for initialization
	void Awake () 
	{
		canRoundSawSound = true;
		roundSawAudioSource = GetComponent<AudioSource>();	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (renderer.IsVisibleFrom(Camera.main) && canRoundSawSound)
		{
			canRoundSawSound = false;
			roundSawAudioSource.Play();
		}
		else if (!renderer.IsVisibleFrom(Camera.main))
		{
			roundSawAudioSource.Stop();
			canRoundSawSound = true;
		}
	}

}
