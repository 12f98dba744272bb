/*
 * Copies the boss manager's three state flags onto the Animator's Idle, Order and Dead booleans
 * every frame, setting one true and the other two false.
 */
using UnityEngine;

public class IrisAnimator : MonoBehaviour {

	public IrisBossManager irisBossManagerScript;
	Animator irisAnimator;
	// Use this for initialization
	void Awake () {
		irisAnimator = GetComponent<Animator>();
		irisBossManagerScript = transform.parent.GetComponent<IrisBossManager>();
	}
	
	// Update is called once per frame
	void Update () {
		if(irisBossManagerScript.irisIdle == true){
			irisAnimator.SetBool ("Idle",true);
			irisAnimator.SetBool ("Order",false);
			irisAnimator.SetBool ("Dead",false);
		}
		if(irisBossManagerScript.irisOrder == true){
			irisAnimator.SetBool ("Order",true);
			irisAnimator.SetBool ("Idle",false);
			irisAnimator.SetBool ("Dead",false);
		}
		// This check runs last, so when several flags are true Dead wins, and Order wins over
		// Idle.
		if(irisBossManagerScript.irisDead == true){
			irisAnimator.SetBool ("Order",false);
			irisAnimator.SetBool ("Idle",false);
			irisAnimator.SetBool ("Dead",true);
		}
	}
}
