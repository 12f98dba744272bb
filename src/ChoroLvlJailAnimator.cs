/*
 * Sets the Animator integer State every frame from ChoroLvl's flags and ChoroJailDie's isDead: 0
 * for patrolling, 1 for chasing, 2 for stopped and 3 for dead.
 */
using UnityEngine;

public class ChoroLvlJailAnimator : MonoBehaviour {

	private Animator choroAnimator;
	private ChoroLvl choroLvlScript;
	private ChoroJailDie choroDieScript;

	void Awake()
	{
		choroDieScript = GetComponent<ChoroJailDie>();
		choroLvlScript = GetComponent<ChoroLvl>();
		choroAnimator = GetComponent<Animator>();
		choroAnimator.SetInteger("State", 0);
	}
	void Update () 
	{
		// The checks run in order and later ones overwrite earlier ones, so dead outranks stopped,
		// which outranks patrolling and chasing.
		if(choroLvlScript.isChasing)
		{
			choroAnimator.SetInteger("State", 1);
		}
		if(choroLvlScript.isPatroling)
		{
			choroAnimator.SetInteger("State", 0);
		}
		if (choroLvlScript.Stopped)
		{
			choroAnimator.SetInteger("State", 2);
		}
		if (choroDieScript.isDead)
		{
			choroAnimator.SetInteger("State", 3);
		}
	}
}
