/*
 * Runs a timed boss fight in five waves from FixedUpdate. After an intro countdown that shows a
 * banner in the chosen language, each wave spawns enemies on a random side at a round-specific
 * interval until its time runs out. It then pauses until every spawned enemy is dead and a grace
 * timer has elapsed. chorosCount links Spawn, which raises it, with EasyChoroJailDie, which lowers
 * it. The irisOrder, irisIdle and irisDead flags are read by IrisAnimator and written here and by
 * the trigger scripts. After the fifth wave a platform is spawned once and the component disables
 * itself.
 */
using UnityEngine;

public class IrisBossManager : MonoBehaviour {

	[HideInInspector]
	public int chorosCount ;

	public GameObject leftChoroOnePrefab;
	public GameObject leftChoroTwoPrefab;
	public GameObject leftChoroThreePrefab;
	public GameObject leftChoroFourPrefab;
	public GameObject leftChoroFivePrefab;
	public GameObject leftChoroSixPrefab;
	public GameObject leftChoroSevenPrefab;
	public GameObject leftChoroEightPrefab;
	public GameObject rightChoroOnePrefab;
	public GameObject rightChoroTwoPrefab;
	public GameObject rightChoroThreePrefab;
	public GameObject rightChoroFourPrefab;
	public GameObject rightChoroFivePrefab;
	public GameObject rightChoroSixPrefab;
	public GameObject rightChoroSevenPrefab;
	public GameObject rightChoroEightPrefab;
	public GameObject platformPrefab;

	/// <summary>
	/// Drawn anew every physics step as 1 or 2, since the integer Random.Range excludes its upper
	/// bound. Spawn reads it to pick the left or right side.
	/// </summary>
	int leftOneRightTwo;
	int leftChoroRandomizer;
	int rightChoroRandomizer;


	public Transform rightSpawnPoint;
	public Transform leftSpawnPoint;
	public Transform platformSpawnPoint;

	public float timeBetweenSpawns ;//1st round
	public float timeBetweenSpawns2 ;//2nd round
	public float timeBetweenSpawns3 ;//3rd round
	public float timeBetweenSpawns4 ;//4th round
	public float timeBetweenSpawns5 ;//5th round
	public float startTime;//time to begin the first round

	public float firstWaveTime ;
	public float timeAfterFirstWaveEnded ;

	public float secondWaveTime ;
	public float timeAfterSecondWaveEnded;

	public float thirdWaveTime ;
	public float timeAfterThirdWaveEnded;

	public float fourthWaveTime ;
	public float timeAfterFourthWaveEnded;

	public float fifthWaveTime ;
	public float timeAfterFifthWaveEnded;



	//TIME FOR EDIT IRIS Order SPRITE
	public float irisTimeOrderingOne;
	public float irisTimeOrderingTwo;
	public float irisTimeOrderingThree;
	public float irisTimeOrderingFour;
	public float irisTimeOrderingFive;

	/// <summary>
	/// Copy of the first-round interval taken in Awake, because timeBetweenSpawns itself is counted
	/// down and overwritten.
	/// </summary>
	private float timeBetweenSpawnsStored;
	private float startTimeStored;

	/// <summary>
	/// Cleared while a wave's end pause runs and set again when the wave ends. Nothing here sets it
	/// before the first wave ends, so first-wave spawning depends on its inspector value.
	/// </summary>
	public bool canSpawn;

	public bool firstWaveEnded ;
	public bool secondWaveEnded ;
	public bool thirdWaveEnded ;
	public bool fourthWaveEnded ;
	public bool fifthWaveEnded ;

	/// <summary>
	/// Ensures the final platform is instantiated only once.
	/// </summary>
	bool canSpawnThePlatform;

	public bool irisOrder;
	public bool irisIdle ;
	public bool irisDead;

	public SpriteRenderer sobrevive ;
	public SpriteRenderer ronda1 ;
	public SpriteRenderer ronda2 ;
	public SpriteRenderer ronda3 ;
	public SpriteRenderer ronda4 ;
	public SpriteRenderer ronda5 ;

	public SpriteRenderer survive;
	public SpriteRenderer round1 ;
	public SpriteRenderer round2 ;
	public SpriteRenderer round3 ;
	public SpriteRenderer round4 ;
	public SpriteRenderer round5 ;

	public AudioSource jailMusic;
	bool canSoundMusic;

	string language ;

	void Awake () {
		// Only "Spanish" and "English" select banners below. With any other stored value no banner
		// is shown, and the irisAttack timers never count down.
		language = PlayerPrefs.GetString ("Language");
		Debug.Log (language);
		canSoundMusic = true;
		canSpawnThePlatform = true;
		chorosCount = 0 ;
		startTimeStored = startTime;
				timeBetweenSpawnsStored = timeBetweenSpawns;
	}

	void FixedUpdate () {

		leftOneRightTwo = Random.Range(1,3);

		// Intro phase: while startTime counts down, the survive banner for the chosen language
		// stays visible.
		if(startTime >= 0){
			startTime -= Time.deltaTime;
			if(language == "Spanish"){
				Debug.Log (language);
				sobrevive.enabled = true;
			}else if (language == "English"){
				survive.enabled = true;
			}
		}

		// After the intro, music starts once and the waves run as a chain. Each wave's block is
		// reached only after the previous wave's time is used up, and from then on its end method
		// is called every tick, doing nothing once its flag is set.
		if(startTime <= 0){
			if(canSoundMusic == true){
				jailMusic.Play();
				canSoundMusic = false;
			}
			if(language == "Spanish"){
				sobrevive.enabled = false;
			}else if(language == "English"){
				survive.enabled = false;
			}
			//Ordenes de IRIS
			irisAttackOne();
			// Example: with firstWaveTime 30 and timeAfterFirstWaveEnded 3, spawning runs for 30 s
			// and then stops. The 3 s pause counts down only on ticks with no live enemies, so
			// wave two begins 3 s after the last first-wave enemy dies.
			if(firstWaveEnded == false){
				firstWaveTime -= Time.deltaTime;
				// Spawn runs before endFirstWave in the same tick, so on the tick the wave time
				// crosses zero one more spawn can still happen while canSpawn is true.
				Spawn();
			}
			if(firstWaveTime <= 0){
				endFirstWave();
				
				if(firstWaveEnded == true && secondWaveEnded == false){
					irisAttackTwo();
					secondWaveTime -= Time.deltaTime;
					Spawn();
				}
				if(secondWaveTime <= 0){
					endSecondWave();
					
					if(secondWaveEnded == true && thirdWaveEnded == false){
						irisAttackThree();
						thirdWaveTime -= Time.deltaTime;
						Spawn();
					}
					if(thirdWaveTime <= 0){
						endThirdWave();
						
						if(thirdWaveEnded == true && fourthWaveEnded == false){
							irisAttackFour();
							fourthWaveTime -= Time.deltaTime;
							Spawn();
						}
						if(fourthWaveTime <= 0){
							endFourthWave();
							
							if(fourthWaveEnded == true && fifthWaveEnded == false){
								irisAttackFive();
								fifthWaveTime -= Time.deltaTime;
								Spawn();
							}
							if(fifthWaveTime <= 0){
								endFifthWave();
								//HERE YOU SPAWN THE PLATFORM TO RELEASE THE LAST CHORO.
								if(chorosCount == 0 && fifthWaveEnded == true && canSpawnThePlatform == true){
									canSpawnThePlatform = false;
									Instantiate(platformPrefab, platformSpawnPoint.position, Quaternion.identity);
									ronda5.enabled = false;
									round5.enabled = false;
									this.enabled = false;
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Counts the interval down on each call. When it has run out and canSpawn allows, it restarts
	/// the interval with the current round's value and instantiates one random prefab on the side
	/// chosen by leftOneRightTwo. While canSpawn is false the interval stays at or below zero, so
	/// the first call after a wave starts spawns at once.
	/// </summary>
	public void Spawn () {
		if(timeBetweenSpawns > 0){
			timeBetweenSpawns -= Time.deltaTime;
		}
		if(timeBetweenSpawns <= 0 && canSpawn == true){
			// Only one of these conditions matches, chosen by how many waves have ended in order.
			// For example, after waves one and two have ended, the interval restarts at
			// timeBetweenSpawns3.
			if(firstWaveEnded == false && secondWaveEnded == false && thirdWaveEnded == false && fourthWaveEnded == false && fifthWaveEnded == false){
				timeBetweenSpawns = timeBetweenSpawnsStored;
			}
			if(firstWaveEnded == true && secondWaveEnded == false && thirdWaveEnded == false && fourthWaveEnded == false && fifthWaveEnded == false){
				timeBetweenSpawns = timeBetweenSpawns2;
			}

			if(firstWaveEnded == true && secondWaveEnded == true && thirdWaveEnded == false && fourthWaveEnded == false && fifthWaveEnded == false){
				timeBetweenSpawns = timeBetweenSpawns3;
			}

			if(firstWaveEnded == true && secondWaveEnded == true && thirdWaveEnded == true && fourthWaveEnded == false && fifthWaveEnded == false){
				timeBetweenSpawns = timeBetweenSpawns4;
			}

			if(firstWaveEnded == true && secondWaveEnded == true && thirdWaveEnded == true && fourthWaveEnded == true && fifthWaveEnded == false){
				timeBetweenSpawns = timeBetweenSpawns5;
			}

			if(leftOneRightTwo == 1){
				Debug.Log ("Left");
				// Random.Range(1,9) returns 1 through 8, one value per prefab, so each of the
				// eight left prefabs is equally likely.
				leftChoroRandomizer = Random.Range(1,9);
				switch (leftChoroRandomizer){
				case 1:
					Instantiate(leftChoroOnePrefab, leftSpawnPoint.position, Quaternion.identity);
					chorosCount ++;
					break;
				case 2:
					Instantiate(leftChoroTwoPrefab, leftSpawnPoint.position, Quaternion.identity);
					chorosCount ++;
					break;
				case 3:
					Instantiate(leftChoroThreePrefab, leftSpawnPoint.position, Quaternion.identity);
					chorosCount ++;
					break;
				case 4:
					Instantiate(leftChoroFourPrefab, leftSpawnPoint.position, Quaternion.identity);
					chorosCount ++;
					break;
				case 5:
					Instantiate(leftChoroFivePrefab, leftSpawnPoint.position, Quaternion.identity);
					chorosCount ++;
					break;
				case 6:
					Instantiate(leftChoroSixPrefab, leftSpawnPoint.position, Quaternion.identity);
					chorosCount ++;
					break;
				case 7:
					Instantiate(leftChoroSevenPrefab, leftSpawnPoint.position, Quaternion.identity);
					chorosCount ++;
					break;
				case 8:
					Instantiate(leftChoroEightPrefab, leftSpawnPoint.position, Quaternion.identity);
					chorosCount ++;
					break;
				default:
					Debug.Log ("Error with LeftSpawner at Switch");
					break;
					}
			}else if(leftOneRightTwo == 2){
				Debug.Log ("Right");
				// Same draw for the right side. Every spawned enemy is counted so the wave end can
				// wait for it.
				rightChoroRandomizer = Random.Range(1,9);
				switch (rightChoroRandomizer){
				case 1:
					Instantiate(rightChoroOnePrefab, rightSpawnPoint.position, Quaternion.identity);
					chorosCount ++;
					break;
				case 2:
					Instantiate(rightChoroTwoPrefab, rightSpawnPoint.position, Quaternion.identity);
					chorosCount ++;
					break;
				case 3:
					Instantiate(rightChoroThreePrefab, rightSpawnPoint.position, Quaternion.identity);
					chorosCount ++;
					break;
				case 4:
					Instantiate(rightChoroFourPrefab, rightSpawnPoint.position, Quaternion.identity);
					chorosCount ++;
					break;
				case 5:
					Instantiate(rightChoroFivePrefab, rightSpawnPoint.position, Quaternion.identity);
					chorosCount ++;
					break;
				case 6:
					Instantiate(rightChoroSixPrefab, rightSpawnPoint.position, Quaternion.identity);
					chorosCount ++;
					break;
				case 7:
					Instantiate(rightChoroSevenPrefab, rightSpawnPoint.position, Quaternion.identity);
					chorosCount ++;
					break;
				case 8:
					Instantiate(rightChoroEightPrefab, rightSpawnPoint.position, Quaternion.identity);
					chorosCount ++;
					break;
				default:
					Debug.Log ("Error with LeftSpawner at Switch");
					break;
				}
			}
		}
	}

	/// <summary>
	/// While irisTimeOrderingOne is positive, this shows the round-one banner, sets Order and
	/// counts the timer down by the frame's delta time. Once the timer reaches zero, every later
	/// call hides the banner and sets Idle. The timer is decremented only inside a language branch.
	/// </summary>
	public void irisAttackOne(){

		if(irisTimeOrderingOne > 0 ){

			if(language == "Spanish"){
			ronda1.enabled = true;
			irisIdle = false;
			irisOrder = true;
			irisTimeOrderingOne -= Time.deltaTime ;
			}else if(language == "English"){
				round1.enabled = true;
				irisIdle = false;
				irisOrder = true;
				irisTimeOrderingOne -= Time.deltaTime ;
			}
		}
		if(irisTimeOrderingOne <= 0){
			if(language == "Spanish"){
			ronda1.enabled = false;
			irisOrder = false;
			irisIdle = true;
			}else if(language == "English"){
				round1.enabled = false;
				irisOrder = false;
				irisIdle = true;
			}
		}
	}

	/// <summary>
	/// Same pattern for round two, driven by irisTimeOrderingTwo. It first runs once wave one has
	/// ended.
	/// </summary>
	public void irisAttackTwo(){
		if(irisTimeOrderingTwo > 0 ){
			if(language == "Spanish"){
			ronda2.enabled = true;
			irisIdle = false;
			irisOrder = true;
			irisTimeOrderingTwo -= Time.deltaTime ;
			}else if(language == "English"){
				round2.enabled = true;
				irisIdle = false;
				irisOrder = true;
				irisTimeOrderingTwo -= Time.deltaTime ;
			}
		}
		if(irisTimeOrderingTwo <= 0){
			if(language == "Spanish"){
			ronda2.enabled = false;
			irisOrder = false;
			irisIdle = true;
			}else if(language == "English"){
				round2.enabled = false;
				irisOrder = false;
				irisIdle = true;
			}
		}
	}

	public void irisAttackThree(){
		if(irisTimeOrderingThree > 0 ){
			if(language == "Spanish"){
			ronda3.enabled = true;
			irisIdle = false;
			irisOrder = true;
			irisTimeOrderingThree -= Time.deltaTime ;
			}else if(language == "English"){
				round3.enabled = true;
				irisIdle = false;
				irisOrder = true;
				irisTimeOrderingThree -= Time.deltaTime ;
			}
		}
		if(irisTimeOrderingThree <= 0){
			if(language == "Spanish"){
			ronda3.enabled = false;
			irisOrder = false;
			irisIdle = true;
		}else if(language == "English"){
			round3.enabled = false;
			irisOrder = false;
			irisIdle = true;
		}
		}
	}

	public void irisAttackFour(){
		if(irisTimeOrderingFour > 0 ){
			if(language == "Spanish"){
			ronda4.enabled = true;
			irisIdle = false;
			irisOrder = true;
			irisTimeOrderingFour -= Time.deltaTime ;
			}else if(language == "English"){
				round4.enabled = true;
				irisIdle = false;
				irisOrder = true;
				irisTimeOrderingFour -= Time.deltaTime ;
			}
		}
		if(irisTimeOrderingFour <= 0){
			if(language == "Spanish"){
			ronda4.enabled = false;
			irisOrder = false;
			irisIdle = true;
			}else if(language == "English"){
				round4.enabled = false;
				irisOrder = false;
				irisIdle = true;
			}
		}
	}

	/// <summary>
	/// Round five. Its banners are also hidden when the final platform is spawned.
	/// </summary>
	public void irisAttackFive(){
		if(irisTimeOrderingFive > 0 ){
			if(language == "Spanish"){
			ronda5.enabled = true;
			irisIdle = false;
			irisOrder = true;
			irisTimeOrderingFive -= Time.deltaTime ;
			}else if(language == "English"){
				round5.enabled = true;
				irisIdle = false;
				irisOrder = true;
				irisTimeOrderingFive -= Time.deltaTime ;
			}
		}
		if(irisTimeOrderingFive <= 0){
			if(language == "Spanish"){
			ronda5.enabled = false;
			irisOrder = false;
			irisIdle = true;
			}else if(language == "English"){
				round5.enabled = false;
				irisOrder = false;
				irisIdle = true;
			}
		}
	}

	/// <summary>
	/// Called every tick once firstWaveTime is spent. While the after-wave pause is positive,
	/// spawning stays off and the pause counts down only when no enemies are alive. The wave is
	/// marked ended, and spawning allowed again, only when the pause is over and the count is zero.
	/// After firstWaveEnded is set both checks fail, so later calls do nothing.
	/// </summary>
	public void endFirstWave(){
		if(timeAfterFirstWaveEnded > 0 && firstWaveEnded == false){
			if(chorosCount == 0 ){
				timeAfterFirstWaveEnded -= Time.deltaTime;
			}
			canSpawn = false;
		}
		if(timeAfterFirstWaveEnded <= 0 && chorosCount == 0 && firstWaveEnded == false){
			firstWaveEnded = true;
			canSpawn = true;
		}
	}
	/// <summary>
	/// Same rule for wave two, using timeAfterSecondWaveEnded and secondWaveEnded.
	/// </summary>
	public void endSecondWave(){
		if(timeAfterSecondWaveEnded > 0 && secondWaveEnded == false){
			if(chorosCount == 0 ){
				timeAfterSecondWaveEnded -= Time.deltaTime;
			}
			canSpawn = false;
		}
		if(timeAfterSecondWaveEnded <= 0 && chorosCount == 0 && secondWaveEnded == false){
			secondWaveEnded = true;
			canSpawn = true;
		}
	}
	public void endThirdWave(){
		if(timeAfterThirdWaveEnded > 0 && thirdWaveEnded == false){
			if(chorosCount == 0 ){
				timeAfterThirdWaveEnded -= Time.deltaTime;
			}
			canSpawn = false;
		}
		if(timeAfterThirdWaveEnded <= 0 && chorosCount == 0 && thirdWaveEnded == false){
			thirdWaveEnded = true;
			canSpawn = true;
		}
	}
	public void endFourthWave(){
		if(timeAfterFourthWaveEnded > 0 && fourthWaveEnded == false){
			if(chorosCount == 0 ){
				timeAfterFourthWaveEnded -= Time.deltaTime;
			}
			canSpawn = false;
		}
		if(timeAfterFourthWaveEnded <= 0 && chorosCount == 0 && fourthWaveEnded == false){
			fourthWaveEnded = true;
			canSpawn = true;
		}
	}

		/// <summary>
		/// Ending the fifth wave sets canSpawn again, but Spawn is no longer called, because its
		/// block requires fifthWaveEnded to be false.
		/// </summary>
		public void endFifthWave(){
		if(timeAfterFifthWaveEnded > 0 && fifthWaveEnded == false){
			if(chorosCount == 0 ){
				timeAfterFifthWaveEnded -= Time.deltaTime;
			}
			canSpawn = false;
		}
		if(timeAfterFifthWaveEnded <= 0 && chorosCount == 0 && fifthWaveEnded == false){
			fifthWaveEnded = true;
			canSpawn = true;
		}
	}
}
