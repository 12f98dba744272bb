using UnityEngine;

/// <summary>
/// Runs the boss waves. Each wave drops four of the five cages and leaves one random gap. After
/// numberOfWaves waves, it ends the level.
/// </summary>
public class TsjLvlManager : MonoBehaviour {
	
	public TsjJail tsjJailScript1;
	public TsjJail tsjJailScript2;
	public TsjJail tsjJailScript3;
	public TsjJail tsjJailScript4;
	public TsjJail tsjJailScript5;
	public float startTime;
	
	public bool waveBegan;
	
	public int wichJailWillBeInactiveInRound;
	
	public int currentWaves;
	public int numberOfWaves;
	
	public GameObject tsjSwitch;
	public SpriteRenderer endLvlSignal;
	
	public AudioSource jailExplosionSound;
	
	private bool canSoundEnd;
	public AudioSource alarmSound;
	private bool canSoundAlarm;
	public AudioSource bossMusic;
	private bool canMusicSound;
	
	// Use this for initialization
	void Start () {
		canMusicSound = true;
		canSoundAlarm = true;
		canSoundEnd = true;
		currentWaves = 0;
		
		// The saved level flag is only raised from 0 to 1. A stored 2 is written back unchanged,
		// so the flag is never lowered.
		if(PlayerPrefs.GetInt("lvl116") == 0)
		{
			PlayerPrefs.SetInt("lvl116", 1);
		}
		
		if(PlayerPrefs.GetInt("lvl116") == 2)
		{
			PlayerPrefs.SetInt("lvl116", 2);
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		//tempo entre o final de uma wave e o começo da outra
		if (startTime > 0)
		{
			// The alarm plays once per level, not once per wave, because canSoundAlarm is never
			// set back to true.
			if (canSoundAlarm) 
			{
				alarmSound.Play();
				canSoundAlarm = false;
				
				if (canMusicSound)
				{
					canMusicSound = false;
					bossMusic.Play();
				}
				
			}
			startTime -= Time.deltaTime;
		}
		
		
		// Attack clears waveBegan at once, so each wave fires a single time. The count that passes
		// numberOfWaves ends the level below in the same frame, so numberOfWaves waves fall.
		if ( waveBegan && currentWaves <= numberOfWaves && startTime <= 0) //atacar com as jaulas
		{
			alarmSound.Stop();
			Attack();
		}
		
		else if(!waveBegan && tsjJailScript1.endRound && tsjJailScript2.endRound 
			&& tsjJailScript3.endRound && tsjJailScript4.endRound && tsjJailScript5.endRound
			&& startTime <= 0 ) // todas as jaulas estão paradas
		{
			// Every cage starts the wave with the same shared wait, which gets shorter after each
			// landing.
			tsjJailScript1.timeBeforeFall = TsjJail.timeBeforeFallRecord;//faz o cooldown ser o mesmo retornado
			tsjJailScript2.timeBeforeFall = TsjJail.timeBeforeFallRecord;
			tsjJailScript3.timeBeforeFall = TsjJail.timeBeforeFallRecord;
			tsjJailScript4.timeBeforeFall = TsjJail.timeBeforeFallRecord;
			tsjJailScript5.timeBeforeFall = TsjJail.timeBeforeFallRecord;
			
			waveBegan = true;
			currentWaves++;
		}
		
		// This block runs every frame once reached. finalAction guards itself so each cage
		// explodes only once.
		if (currentWaves > numberOfWaves) //todasasondas foram executadas
		{
			waveBegan = false;
			
			tsjSwitch.SetActive(true);
			endLvlSignal.enabled = true;
			
			if (canSoundEnd)
			{
				jailExplosionSound.Play();
				canSoundEnd = false;
			}
			
			
			tsjJailScript1.finalAction();
			tsjJailScript2.finalAction();
			tsjJailScript3.finalAction();
			tsjJailScript4.finalAction();
			tsjJailScript5.finalAction();
			
		}
		
		
	}
	
	public void Attack()
	{
		waveBegan = false;
		
		// The int overload of Random.Range excludes its upper bound, so 0 to 4 picks one of the
		// five cages.
		wichJailWillBeInactiveInRound = Random.Range(0,5); // pega uma das jaulas de modo casual
		
		switch (wichJailWillBeInactiveInRound)
		{
			case 0:
				tsjJailScript1.canFall = false;	
				tsjJailScript2.canFall = true;	
				tsjJailScript3.canFall = true;	
				tsjJailScript4.canFall = true;	
				tsjJailScript5.canFall = true;	
			break;
			
			case 1:
				tsjJailScript1.canFall = true;	
				tsjJailScript2.canFall = false;	
				tsjJailScript3.canFall = true;	
				tsjJailScript4.canFall = true;	
				tsjJailScript5.canFall = true;	
			break;
			
			case 2:
				tsjJailScript1.canFall = true;	
				tsjJailScript2.canFall = true;	
				tsjJailScript3.canFall = false;	
				tsjJailScript4.canFall = true;	
				tsjJailScript5.canFall = true;	
			break;
			
			case 3:
				tsjJailScript1.canFall = true;	
				tsjJailScript2.canFall = true;	
				tsjJailScript3.canFall = true;	
				tsjJailScript4.canFall = false;	
				tsjJailScript5.canFall = true;	
			break;
			
			case 4:
				tsjJailScript1.canFall = true;	
				tsjJailScript2.canFall = true;	
				tsjJailScript3.canFall = true;	
				tsjJailScript4.canFall = true;	
				tsjJailScript5.canFall = false;	
			break;
			
		}
	}
}
