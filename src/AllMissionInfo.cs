using UnityEngine;

public class AllMissionInfo : MonoBehaviour {

    /// <summary>
    /// Parallel arrays, where one index describes the same mission in all five.
    /// </summary>
    public string[] MissionName;
    public string[] MissionTask;
    public string[] MissionDate;
    public string[] MissionLocation;
    public int[] TotalKillInMission;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
