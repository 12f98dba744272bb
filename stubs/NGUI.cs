// Stand-in for the NGUI widgets the scripts use: state holders, nothing is drawn. NGUI sends
// OnClick to a tapped widget's object; the host does that with SendMessage("OnClick").
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public Color color = Color.white;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

/// <summary>Moves its widget while enabled; here only the enabled state is kept.</summary>
public class TweenPosition : MonoBehaviour { }

/// <summary>Turns its widget while enabled; here only the enabled state is kept.</summary>
public class TweenRotation : MonoBehaviour { }

/// <summary>The host's part of NGUI's touch input: a tap reaches a widget only through its enabled
/// collider, and arrives as OnClick.</summary>
public static class UITap
{
	public static void Tap(GameObject widget)
	{
		Collider collider = widget.GetComponent<Collider>();
		if (collider != null && collider.enabled)
			widget.SendMessage("OnClick");
	}
}
