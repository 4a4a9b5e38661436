using UnityEngine;

public class TimeManager : MonoBehaviour
{
    public float slowdownFactor = 0.05f;
    public float slowdownLength = 2f;

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void DoSlowmotion()
    {
        Time.timeScale = slowdownFactor;
        // Scales the physics step with game time; 0.05 × 0.02 gives 0.001 seconds.
        Time.fixedDeltaTime = Time.timeScale * .02f;
    }
}
