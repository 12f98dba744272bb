using UnityEngine;

/// <summary>
/// Passes the manager's waveBegan flag to the Attacking animation every frame.
/// </summary>
public class TsjAnimator : MonoBehaviour {

	Animator LodAnimator;
	public TsjLvlManager tsjLvlManagerScript;

	void Start () {
		LodAnimator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		LodAnimator.SetBool ("Attacking", tsjLvlManagerScript.waveBegan);
	}
}
