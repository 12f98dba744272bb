using UnityEngine;

public class TouchControllerButton : MonoBehaviour {
    public TouchControllerButtonType type;
    public Texture2D normalTexture;
    public Texture2D heldTexture;
    public SpriteRenderer held;

    protected bool isHeld = false;
    /// <summary>
    /// Enables the held sprite only when entering the held state; repeated calls while already held
    /// just keep the flag set.
    /// </summary>
    public virtual void Held() {
        if (!isHeld) {
            held.enabled = true;
        }
        isHeld = true;
    }

    /// <summary>
    /// Always hides the sprite and clears the flag, so the next Held call shows it again.
    /// </summary>
    public virtual void Released() {
        held.enabled = false;
        isHeld = false;
    }

}
