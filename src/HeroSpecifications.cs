using UnityEngine;

/// <summary>
/// One hero's settings, set in the inspector; SetupHero copies them onto the character.
/// </summary>
[System.Serializable]
public class HeroSpecifications {
	public RuntimeAnimatorController animatorController;
	public float speed;
	public MovementStyle movementStyle;
	public bool canDoubleJump;
	public float jumpVelocity;
	public float doubleJumpVelocity;
	public float jumpHeldTime;
	public bool canWallJump;
	public bool canWallSlide;
	public float edgeDetectionOffset;
	public float jumpAudioPitch;
	public float damageAudioPitch;
}
