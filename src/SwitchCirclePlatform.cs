using UnityEngine;

/// <summary>
/// A platform that goes round a circle, starting from its right-hand point, only while its switch
/// has it on.
/// </summary>
public class SwitchCirclePlatform : MonoBehaviour {

	public float radius = 1f;
	public float degreesPerSecond = 90f;
	public bool isActive;
	Vector3 center;
	float angle;

	void Awake () {
		center = transform.position - new Vector3(radius, 0, 0);
	}

	void Update () {
		if(isActive){
			angle += degreesPerSecond * Time.deltaTime * Mathf.Deg2Rad;
			transform.position = center + new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0) * radius;
		}
	}

	public void Activate () {
		isActive = true;
	}

	public void DeActivate () {
		isActive = false;
	}
}
