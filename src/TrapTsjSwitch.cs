/*
 * When anything enters its trigger, this drops the linked jail, swaps the button sprites, plays
 * the effects and disables its own collider so it fires only once. It then saves a level value and
 * loads the menu after four seconds.
 */
using UnityEngine;
using System.Collections;

public class TrapTsjSwitch : MonoBehaviour {

	public Renderer buttonGreen ;
	public Renderer buttonRed ;
	
	public EndTsjJail tsjJail ;

	public ParticleSystem finishParticles;

	public AudioSource starsSound ;

	
	void Start(){
		buttonGreen.enabled = false;
		buttonRed.enabled = true;
	}
	void OnTriggerEnter2D (Collider2D other){
		tsjJail.Fall();
		buttonRed.enabled = false;
		buttonGreen.enabled = true;
		finishParticles.Play();
		starsSound.Play();
		collider2D.enabled = false;

		StartCoroutine("endLvl");

	}

	public IEnumerator endLvl(){
		PlayerPrefs.SetInt ("lvl116", 2);
		yield return new WaitForSeconds (4);
		
		AutoFade.LoadLevel("Menu1", 2, 2, Color.white);
	}
}
