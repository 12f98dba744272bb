using UnityEngine;

/// <summary>
/// The boss level's camera: shakes around its rest position for a while, then goes back to it.
/// </summary>
public class TsjCamera : MonoBehaviour {

	public float shakeAmount = 0.1f;
	Vector3 restPosition;
	float shakeTime;

	void Awake () {
		restPosition = transform.position;
	}

	void Update () {
		if(shakeTime > 0){
			shakeTime -= Time.deltaTime;
			transform.position = restPosition;
			if(shakeTime > 0){
				transform.Translate(Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount), 0);
			}
		}
	}

	public void ShakeCamera (float duration) {
		shakeTime = duration;
	}
}
