// Stand-in for the 2D raycast character controller add-on: the character's settings and state,
// the platform base class and the hit information the scripts read. The controller's own motion
// and raycasts are not rebuilt: the host calls Platform2D.DoAction where the character touches a
// platform, as the controller would.
using UnityEngine;

public enum RC_Direction { UP, DOWN, LEFT, RIGHT }

public enum MovementStyle { PHYSICS_LIKE, DIGITAL }

public enum TouchControllerButtonType { LEFT, RIGHT, JUMP }

public class MovementSettings
{
	public float walkSpeed;
	public MovementStyle movementStyle;
}

public class JumpSettings
{
	public bool canDoubleJump;
	public float jumpVelocity;
	public float doubleJumpVelocity;
	public float jumpHeldTime;
}

public class WallSettings
{
	public bool canWallJump;
	public bool canWallSlide;
	public float edgeDetectionOffset;
}

public class RaycastCharacterController2D : MonoBehaviour
{
	public MovementSettings movement = new MovementSettings();
	public JumpSettings jump = new JumpSettings();
	public WallSettings wall = new WallSettings();
	public Vector2 Velocity;
	public bool IsSwimming;
}

/// <summary>One of the character's rays, and the side of the character it was cast from.</summary>
public class RaycastCollider2D
{
	public RC_Direction direction;
}

/// <summary>A platform the character reacts to: DoAction runs when the character touches it.</summary>
public class Platform2D : MonoBehaviour
{
	public virtual void DoAction(RaycastCollider2D collider, RaycastCharacterController2D character) { }
}

/// <summary>The box that takes hits for a character or an enemy.</summary>
public class HitBox2D : MonoBehaviour
{
	public int health = 100;

	public void Damage(int amount) => health -= amount;
}

/// <summary>Base of scripts that the touch system sends OnTouchBegan to.</summary>
public class TouchInput : MonoBehaviour { }
