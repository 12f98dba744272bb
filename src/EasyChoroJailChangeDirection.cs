/*
 * Reverses the assigned EasyChoroJail whenever a trigger without a HitBox2D enters.
 */
using UnityEngine;

public class EasyChoroJailChangeDirection : MonoBehaviour {

	public EasyChoroJail easyChoroScript;

	void OnTriggerEnter2D(Collider2D Other)
	{
		HitBox2D hb = Other.GetComponent<HitBox2D>();

		//	If other is player, exit method
		if (hb != null)
		{
			return;
		}

		// Going left only clears goLeft; Update then sets goRight on the next frame. If both flags
		// were set, both branches run and the result is left.
		if(easyChoroScript.goLeft)
		{
			easyChoroScript.goLeft = false;
		}
		if(easyChoroScript.goRight)
		{
			easyChoroScript.goLeft = true;
			easyChoroScript.goRight = false;
		}
	}
	void Update ()
	{

		if(easyChoroScript.goRight == false && easyChoroScript.goLeft == false)
		{
			easyChoroScript.goRight = true;
		}
	}
}
