using UnityEngine;

/// <summary>
/// Moves the object along x at speed units per second; the x value is tracked separately from the
/// transform.
/// </summary>
public class BusMovement : MonoBehaviour {

	public float speed;
	private Vector3 movDirection;
	
	private float xPosition; 
	

	// Use this for initialization
	void Awake () 
	{
		xPosition = transform.position.x;
	}
	
	// Update is called once per frame
	void Update () 
	{
		xPosition += Time.deltaTime * speed;

		transform.position = new Vector3(xPosition, transform.position.y, transform.position.z);

	}
}
