/*
 * Sets the Animator bool Dead once the assigned EasyChoroJailDie reports isDead; it never sets it
 * back to false.
 */
using UnityEngine;

public class EasyChoroJailAnimator : MonoBehaviour 
{

	public EasyChoroJailDie easyChoroDieScript;
	private Animator easyChoroAnimator;

	void Awake () 
	{
		easyChoroAnimator = GetComponent<Animator>();
		easyChoroAnimator.SetBool("Dead", false);
	}

	void Update () 
	{
		if(easyChoroDieScript.isDead)
		{
			easyChoroAnimator.SetBool("Dead", true);
		}
	}
}
