/*
 * Switches the helicopter between its bomb and missile scripts every frame. ChooseWeapon sets the
 * two flags from the Player's and the helicopter's x positions, and Update enables the matching
 * script and disables the other. Awake starts both scripts disabled.
 */
using UnityEngine;

public class HelicoptershootManager : MonoBehaviour 
{
	private Transform target;
	public float positiveDistanceToChangeToMisile;
	public bool canShootMisile;
	public bool canShootBomb;
	private HelicopterShoot bombShootScript;
	private HelicopterShootFront misileShootScript;
	// Use this for initialization
	void Awake () 
	{
		bombShootScript = GetComponent<HelicopterShoot>();
		misileShootScript = GetComponent<HelicopterShootFront>();
		target = GameObject.FindGameObjectWithTag("Player").transform;
		bombShootScript.enabled = false;
		misileShootScript.enabled = false;
	}

	// Update is called once per frame
	void Update () 
	{
		ChooseWeapon();
		if(canShootMisile)
		{
		misileShootScript.enabled = true;
		bombShootScript.enabled = false;
		}
		else if (canShootBomb)
		{
		bombShootScript.enabled = true;
		misileShootScript.enabled = false;
		}
	}

	/// <summary>
	/// Picks the missile when both x values are positive and the player is at least
	/// positiveDistanceToChangeToMisile ahead. Picks the bomb when the gap is smaller or both are
	/// at x&lt;=0. Mixed signs keep the last choice. For example, with a distance of 3, helicopter
	/// x=2 and player x=6, the gap is 4, so the missile is chosen; an exact tie also picks the
	/// missile.
	/// </summary>
	public void ChooseWeapon()
	{
		if(target.position.x > 0)
		{
			if(transform.position.x > 0)
			{
				if(target.position.x - transform.position.x >= positiveDistanceToChangeToMisile)
				{
					canShootMisile = true;
					canShootBomb = false;
				}
				else if(target.position.x - transform.position.x <= positiveDistanceToChangeToMisile)
				{
					canShootMisile = false;
					canShootBomb = true;
				}
			}

		}
		if(target.position.x <= 0)
		{
			if(transform.position.x <= 0)
			{
			canShootBomb = true;
			canShootMisile = false;
			}
		}
	}
}
