/*
 * Unlocks up to two boss achievements at startup, each only when its boss pref equals 2, its own
 * pref isn't yet 10, and the game service is connected.
 */
using UnityEngine;

public class BossesAchievements : MonoBehaviour {
	public string[] bossesAchievements;
	public string IrisBoss;
	public string TsjBoss;

	// Use this for initialization
	private void Start () {
		if(PlayerPrefs.GetInt(IrisBoss) == 2 && PlayerPrefs.GetInt(bossesAchievements[0]) != 10 && ConnectToGameServices.Connected == true)
		{
			SA_Singleton<UM_GameServiceManager>.instance.UnlockAchievement(bossesAchievements[0]);
			// Storing 10 marks the achievement as sent, so later starts skip the unlock call.
			PlayerPrefs.SetInt(bossesAchievements[0],10);
		}
		if(PlayerPrefs.GetInt(TsjBoss) == 2 && PlayerPrefs.GetInt(bossesAchievements[1]) != 10 && ConnectToGameServices.Connected == true)
		{
			SA_Singleton<UM_GameServiceManager>.instance.UnlockAchievement(bossesAchievements[1]);
			PlayerPrefs.SetInt(bossesAchievements[1],10);
		}
	}
}
