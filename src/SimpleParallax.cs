using UnityEngine;


public class SimpleParallax : MonoBehaviour {

    public float parallaxFactor = 0.94f;

    // Use this for initialization
	void Start () {
       
	}
	
	// Update is called once per frame
	void Update () {

        // Z is fixed at 10 to keep the background behind the gameplay layer.
        transform.position = new Vector3(doParallaxInX(), transform.position.y, 10f);
	}

    public float doParallaxInX()
    {
        // With factor 0.94 the background moves 94% as fast as the camera; camera x 12 gives
        // (12-2)*0.94 = 9.4.
        return (Camera.main.transform.position.x - 2f) * parallaxFactor;
    }
}
