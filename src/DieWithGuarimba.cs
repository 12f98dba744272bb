/*
 * Kills the assigned EasyChoroDie when this object collides with anything tagged Guarimba.
 */
using UnityEngine;

public class DieWithGuarimba : MonoBehaviour {

	public EasyChoroDie easyChoroDieScript;

	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == "Guarimba")
		{
			easyChoroDieScript.Die();
		}
	}

}
