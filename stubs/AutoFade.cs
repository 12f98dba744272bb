// Stand-in for the AutoFade helper: loads the level through Application.LoadLevel; no fade is drawn.
using UnityEngine;

public class AutoFade : MonoBehaviour
{
	public static void LoadLevel(string levelName, float fadeOutTime, float fadeInTime, Color color) => Application.LoadLevel(levelName);
}
