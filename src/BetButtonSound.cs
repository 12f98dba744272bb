/*
 * Plays the assigned AudioSource whenever this object receives an OnClick message.
 */
using UnityEngine;

public class BetButtonSound : MonoBehaviour {

    public AudioSource buttonSound;

	void OnClick () {

        buttonSound.Play();
	}
}
