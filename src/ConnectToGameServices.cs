using UnityEngine;

/// <summary>
/// Signs in to the game services when the menu loads; Connected tells the other scripts whether
/// they are connected.
/// </summary>
public class ConnectToGameServices : MonoBehaviour {

	public static bool Connected;

	void Awake () {
		UM_GameServiceManager.instance.Connect();
		Update();
	}

	void Update () {
		Connected = UM_GameServiceManager.instance.ConnectionSate == UM_ConnectionState.CONNECTED;
	}
}
