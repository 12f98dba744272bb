/*
 * Sets the Animator's Dead bool once the assigned EasyChoroDie reports isDead; nothing here clears
 * it again.
 */
using UnityEngine;

public class EasyChoroAnimator : MonoBehaviour {

	public EasyChoroDie easyChoroDieScript;

	Animator easyChoroAnimator;
	
	void Awake() {
		easyChoroAnimator = GetComponent<Animator>();
		easyChoroAnimator.SetBool("Dead", false);
	}

	void Update(){
		
		if(easyChoroDieScript.isDead == true)
		{
			easyChoroAnimator.SetBool("Dead", true);
		}			
	}
}
