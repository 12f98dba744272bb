using UnityEngine;

/// <summary>
/// A platform that goes back and forth between leftBound and rightBound, only while its switch has
/// it on.
/// </summary>
public class SwitchBackAndFortPlatform : MonoBehaviour {

	public float leftBound;
	public float rightBound;
	public float speed = 1f;
	public bool isActive;
	float direction = 1f;

	void Update () {
		if(isActive){
			transform.Translate(direction * speed * Time.deltaTime, 0, 0);
			if(transform.position.x >= rightBound){
				direction = -1f;
			}
			else if(transform.position.x <= leftBound){
				direction = 1f;
			}
		}
	}

	public void Activate () {
		isActive = true;
	}

	public void DeActivate () {
		isActive = false;
	}
}
