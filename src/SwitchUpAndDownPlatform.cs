using UnityEngine;

/// <summary>
/// A platform that goes up and down between minHeight and maxHeight, only while its switch has it
/// on.
/// </summary>
public class SwitchUpAndDownPlatform : MonoBehaviour {

	public float minHeight;
	public float maxHeight;
	public float speed = 1f;
	public bool isActive;
	float direction = 1f;

	void Update () {
		if(isActive){
			transform.Translate(0, direction * speed * Time.deltaTime, 0);
			if(transform.position.y >= maxHeight){
				direction = -1f;
			}
			else if(transform.position.y <= minHeight){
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
