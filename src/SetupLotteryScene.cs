/*
 * Sets Time.timeScale to 1 on scene load so timed waits run.
 */
using UnityEngine;

public class SetupLotteryScene : MonoBehaviour {
	void Awake() {
		Time.timeScale = 1;
	}
}
