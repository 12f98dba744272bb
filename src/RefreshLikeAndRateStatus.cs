/*
 * Each click asks the linked RateOnFBToGetLilian script to re-run CheckLike.
 */
using UnityEngine;

public class RefreshLikeAndRateStatus : MonoBehaviour {

	public RateOnFBToGetLilian likeScript;
	
	void OnClick () {

		
		likeScript.CheckLike();


	}
}
