/*
 * Sets up the player character at scene start from the hero name stored under the "Selected"
 * PlayerPrefs key. Awake caches the character controller and the Animator; Start compares that
 * name with fixed strings and passes the matching HeroSpecifications asset to
 * SetHeroEspecifications. That method copies the asset's animator, movement, jump, wall and
 * audio-pitch values onto the controller and the two sounds. Awake has to run before Start so both
 * references are set.
 */
using UnityEngine;

public class SetupHero : MonoBehaviour {
	private RaycastCharacterController2D heroController;
	private Animator animatorController;
	public AudioSource jumpSound;
	public AudioSource damageSound;

	/// <summary>
	/// Holds one asset per selectable hero, set in the inspector; Start picks among them only by
	/// the stored name.
	/// </summary>
	public HeroSpecifications Student;
	public HeroSpecifications Lilian;
	public HeroSpecifications Chavez;
	public HeroSpecifications perezJimenez;
	public HeroSpecifications Che;
	public HeroSpecifications Doc;
	public HeroSpecifications Flaco;
	public HeroSpecifications MaCorina;
	public HeroSpecifications Luisito;
	public HeroSpecifications anonymous;
	public HeroSpecifications Bolivar;
	public HeroSpecifications Leopoldo;
	public HeroSpecifications Iguana;
	public HeroSpecifications Obama;
	
	void  Awake(){
		heroController = GetComponent<RaycastCharacterController2D>();
		// GetComponentInChildren also checks this object itself, so the Animator may sit on the
		// root or on any child.
		animatorController = GetComponentInChildren<Animator>();

	}
	void Start () {

		// Matches are exact and case-sensitive, and some stored names contain spaces, e.g. "Perez
		// Jimenez" selects perezJimenez. If no string matches, as with a missing key read as
		// empty, nothing is applied and the controller keeps its inspector values.
		if(PlayerPrefs.GetString("Selected") == "Student"){
			SetHeroEspecifications(Student, heroController, animatorController);
		}
		if(PlayerPrefs.GetString("Selected") == "Lilian"){
			SetHeroEspecifications(Lilian, heroController, animatorController);
		}
		if(PlayerPrefs.GetString("Selected") == "Chavez"){
			SetHeroEspecifications(Chavez, heroController, animatorController);
		}
		if(PlayerPrefs.GetString("Selected") == "Perez Jimenez"){
			SetHeroEspecifications(perezJimenez, heroController, animatorController);
		}
		if(PlayerPrefs.GetString("Selected") == "Che"){
			SetHeroEspecifications(Che, heroController, animatorController);
		}
		if(PlayerPrefs.GetString("Selected") == "Doc"){
			SetHeroEspecifications(Doc, heroController, animatorController);
		}
		if(PlayerPrefs.GetString("Selected") == "Flaco"){
			SetHeroEspecifications(Flaco, heroController, animatorController);
		}
		if(PlayerPrefs.GetString("Selected") == "Ma Corina"){
			SetHeroEspecifications(MaCorina, heroController, animatorController);
		}
		if(PlayerPrefs.GetString("Selected") == "Luisito"){
			SetHeroEspecifications(Luisito, heroController, animatorController);
		}
		if(PlayerPrefs.GetString("Selected") == "Anonymous"){
			SetHeroEspecifications(anonymous, heroController, animatorController);
		}
		if(PlayerPrefs.GetString("Selected") == "Bolivar"){
			SetHeroEspecifications(Bolivar, heroController, animatorController);
		}
		if(PlayerPrefs.GetString("Selected") == "Leopoldo"){
			SetHeroEspecifications(Leopoldo, heroController, animatorController);
		}
		if(PlayerPrefs.GetString("Selected") == "Iguana"){
			SetHeroEspecifications(Iguana, heroController, animatorController);
		}
		if(PlayerPrefs.GetString("Selected") == "Obama"){
			SetHeroEspecifications(Obama, heroController, animatorController);
		}

	}


	
	/// <summary>
	/// Overwrites each listed field with the asset's value, so nothing from an earlier hero
	/// survives a second call.
	/// </summary>
	public void SetHeroEspecifications(HeroSpecifications HS, RaycastCharacterController2D contr, Animator AController){

		AController.runtimeAnimatorController = HS.animatorController;

		contr.movement.walkSpeed = HS.speed;
		contr.movement.movementStyle = HS.movementStyle;
		contr.jump.canDoubleJump = HS.canDoubleJump;
		contr.jump.jumpVelocity = HS.jumpVelocity;
		contr.jump.doubleJumpVelocity = HS.doubleJumpVelocity;
		contr.jump.jumpHeldTime = HS.jumpHeldTime;
		contr.wall.canWallJump = HS.canWallJump;
		contr.wall.canWallSlide = HS.canWallSlide;
		contr.wall.edgeDetectionOffset = HS.edgeDetectionOffset;
		// A pitch of 1.2, for example, plays the shared jump clip higher and faster than at 1.
		jumpSound.pitch = HS.jumpAudioPitch;
		damageSound.pitch = HS.damageAudioPitch;



	}
}
