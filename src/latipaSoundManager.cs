/*
 * Plays this object's AudioSource 1.1 seconds after the level manager raises waveBegan.
 */
using UnityEngine;
using System.Collections;

public class latipaSoundManager : MonoBehaviour {
	
	private AudioSource latipaAudioSource;
	public TsjLvlManager lvlManagerScript;
	
	private bool canTsjSound;
	// Use this for initialization
	void Awake () {
		canTsjSound = true;
		latipaAudioSource = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		if (lvlManagerScript.waveBegan)
		{
			canTsjSound = true;
			StartCoroutine("startHammerSound");
		}
	}
	
	public IEnumerator startHammerSound() {
		yield return new WaitForSeconds(1.1f);
		// The first coroutine to finish plays the sound and clears the flag, so later ones stay
		// silent unless waveBegan has set it again.
		if (canTsjSound)
		{
			latipaAudioSource.Play();
			canTsjSound = false;
		}
			
		
	}
}
