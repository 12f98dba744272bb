/*
 * Sets the Animator's integer State parameter each frame from the ImprovedPatrol on the same
 * object. Death is checked last, so its value overrides both the patrol and the shooting values.
 */
using UnityEngine;

public class GNBAnimatorScript : MonoBehaviour {

    //0 es para patrolling
    //1 es para shooting player
    //2 es para death

    private Animator GNBAnimator;
    private ImprovedPatrol patrolScript;

	void Awake () {

        patrolScript = GetComponent<ImprovedPatrol>();
        GNBAnimator = GetComponent<Animator>();       
	}
	
	void Update () {

        if (patrolScript.isPatroling)
        {
            GNBAnimator.SetInteger("State", 0);
        }

        if (!patrolScript.isPatroling)
        {
            GNBAnimator.SetInteger("State",1);
        }

        if (patrolScript.getDead())
        {
            GNBAnimator.SetInteger("State", 2);
        }
	}
}
