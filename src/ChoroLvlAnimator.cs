/*
 * Maps ChoroLvl and ChoroDie state on the same object to the Animator's State integer: 0
 * patrolling, 1 chasing, 2 stopped, 3 dead.
 */
using UnityEngine;

public class ChoroLvlAnimator : MonoBehaviour {

	Animator choroAnimator;
	ChoroLvl choroLvlScript;
	ChoroDie choroDieScript;

	void Awake() {
		choroDieScript = GetComponent<ChoroDie>();
		choroLvlScript = GetComponent<ChoroLvl>();
		choroAnimator = GetComponent<Animator>();
		choroAnimator.SetInteger("State", 0);
	}
	
	/// <summary>
	/// The checks run in order, so a later true flag overrides an earlier one in the same frame,
	/// and dead overrides all.
	/// </summary>
	void Update(){
		if(choroLvlScript.isChasing == true)
		{
			choroAnimator.SetInteger("State", 1);
		}

		if(choroLvlScript.isPatroling == true)
		{
			choroAnimator.SetInteger("State", 0);
		}
		
		if(choroLvlScript.Stopped == true)
		{
						choroAnimator.SetInteger("State", 2);
		}

		if(choroDieScript.isDead == true)
		{
			choroAnimator.SetInteger("State", 3);
		}
			
		}
}
