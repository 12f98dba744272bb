/*
 * Acts as a two-way switch. When the character's raycast collider touches it from
 * activateDirection, it turns on emission, every listed switchable platform and every listed box
 * collider. A touch from deactivateDirection turns them all off. Each target array is checked for
 * null before its loop, so any group can be left empty in the inspector, but every element of an
 * assigned array must be set.
 */
using UnityEngine;

public class ActivateEmitter : Platform2D {

	public Emitter targetEmitter;
	public SwitchCirclePlatform[] switchableTargetCirclePlatform;
	public SwitchBackAndFortPlatform[] switchableTargetBackAndFort;
	public SwitchUpAndDownPlatform[] switchableTargetUpAndDown;
	public BoxCollider2D[] switchableTargetBoxCollider2D;
	public RotatePlatformFixedAngle[] switchableRotatePlatform;
	public bool emitterActive = true;
	/// <summary>
	/// If activateDirection and deactivateDirection hold the same value, only the activate branch
	/// ever runs, because it is tested first.
	/// </summary>
	public RC_Direction activateDirection = RC_Direction.RIGHT;
	public RC_Direction deactivateDirection = RC_Direction.LEFT;

	public override void DoAction (RaycastCollider2D collider, RaycastCharacterController2D character)
	{

		if(collider.direction == activateDirection)
		{	
			if(targetEmitter != null)
			{
					// This only sets the flag; the Emitter keeps its own timer and spawns only
					// while allowEmision is true.
					targetEmitter.allowEmision = true;
			}
			if(switchableTargetCirclePlatform != null)
			{
				foreach(SwitchCirclePlatform switchableTarget in switchableTargetCirclePlatform)
				{
					switchableTarget.Activate();
				}
			}
			if(switchableTargetBackAndFort != null)
			{
				foreach(SwitchBackAndFortPlatform switchableTarget in switchableTargetBackAndFort)
				{
					switchableTarget.Activate();
				
				}
			}
			if(switchableTargetUpAndDown != null)
			{
				foreach(SwitchUpAndDownPlatform switchableTarget in switchableTargetUpAndDown)
				{
					switchableTarget.Activate();
				
				}
			}
			if(switchableTargetBoxCollider2D != null)
			{
				foreach(BoxCollider2D switchableTarget in switchableTargetBoxCollider2D)
				{
					// Box colliders are switched directly through enabled, while the platform
					// types are switched through their own Activate and DeActivate calls.
					switchableTarget.enabled = true;
				}
			}

			if(switchableRotatePlatform != null)
			{
				foreach(RotatePlatformFixedAngle switchableTarget in switchableRotatePlatform)
				{
					switchableTarget.Activate();
				}
			}


		}

		else if(collider.direction == deactivateDirection)
		{
			if(targetEmitter != null)
			{
					targetEmitter.allowEmision = false;
			}
			if(switchableTargetCirclePlatform != null)
			{
				foreach(SwitchCirclePlatform switchableTarget in switchableTargetCirclePlatform)
				{
					switchableTarget.DeActivate();
				}
			}

			if(switchableTargetBackAndFort != null)
			{
				foreach(SwitchBackAndFortPlatform switchableTarget in switchableTargetBackAndFort)
				{
					switchableTarget.DeActivate();
				
				}
			}

			if(switchableTargetUpAndDown != null)
			{
				foreach(SwitchUpAndDownPlatform switchableTarget in switchableTargetUpAndDown)
				{
					switchableTarget.DeActivate();
				
				}
			}

			if(switchableTargetBoxCollider2D != null)
			{
				foreach(BoxCollider2D switchableTarget in switchableTargetBoxCollider2D)
				{
					switchableTarget.enabled = false;
				}
			}

			if(switchableRotatePlatform != null)
			{
				foreach(RotatePlatformFixedAngle switchableTarget in switchableRotatePlatform)
				{
					switchableTarget.DeActivate();
				}
			}
		}
		else
		{
			// A touch from any direction other than the two configured ones changes nothing else.
			// It only stops emission, and only when emitterActive has been set false.
			if(emitterActive == false && targetEmitter != null)
			{
				targetEmitter.allowEmision = false;
			}
		}
	}
}
