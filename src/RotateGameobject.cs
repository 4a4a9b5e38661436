using UnityEngine;

public class RotateGameobject : MonoBehaviour
{
	public int speed = 10;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Turns about the local Y axis at speed degrees per second regardless of frame rate: 10
		// gives one full turn in 36 seconds.
		transform.Rotate (0, Time.deltaTime * speed, 0);
	}
}
