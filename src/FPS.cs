using UnityEngine;

public class FPS : MonoBehaviour {

	// Update is called once per frame
	void Update () {

        // Clearing the console first leaves only the latest value showing.
        Debug.ClearDeveloperConsole();
        // Frames per second from the last frame time; 0.02 s gives 50.
        Debug.Log(1 / Time.deltaTime);

	
	}
}
