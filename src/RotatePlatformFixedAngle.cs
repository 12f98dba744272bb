using UnityEngine;

/// <summary>
/// A platform that turns round z toward a fixed angle, only while its switch has it on.
/// </summary>
public class RotatePlatformFixedAngle : MonoBehaviour {

	public float angle = 90f;
	public float degreesPerSecond = 90f;
	public bool isActive;
	float currentAngle;

	void Update () {
		if(isActive){
			currentAngle = Mathf.MoveTowards(currentAngle, angle, degreesPerSecond * Time.deltaTime);
			transform.rotation = Quaternion.Euler(0, 0, currentAngle);
		}
	}

	public void Activate () {
		isActive = true;
	}

	public void DeActivate () {
		isActive = false;
	}
}
