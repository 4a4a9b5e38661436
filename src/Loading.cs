/*
 * Starts an asynchronous load of a level's scene and mirrors its progress in a loading slider.
 * LoadLevel copies that level's mission data from AllMissionInfo into PlayerPref fields, shows the
 * level's slider and starts the load; Update then writes the load progress to that slider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    AsyncOperation async;
    bool is_open_scene;
    public AllMissionInfo info;
    // Use this for initialization
    void Start()
    {
        is_open_scene = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (is_open_scene)
        {
            // async is assigned before the coroutine's first yield, which runs inside the
            // StartCoroutine call that follows setting this flag, so it is set before the next
            // Update.
            PlayerPref.Menu_Loading.value = async.progress;
        }
    }

    IEnumerator LoadScene(int levelname)
    {
        async = Application.LoadLevelAsync(levelname);

        yield return async;
    }

    public void LoadLevel(int levelname)
    {
        PlayerPref.LevelNo = levelname - 1;
        PlayerPref.MissionNo = levelname - 1;

        // Level N reads entry N - 2 of the sliders and mission arrays, so N must be at least 2; N
        // = 3 reads entry 1 while LevelNo and MissionNo get 2.
        PlayerPref.Menu_Loading = this.gameObject.GetComponent<MM_manager>().OBLevelselection.LoadingSlder[levelname - 2];

        PlayerPref.MissionTask = info.MissionTask[levelname - 2]; 

        PlayerPref.MissionName = info.MissionName[levelname - 2];

        PlayerPref.TotalEnemy = info.TotalKillInMission[levelname - 2];
       
        this.gameObject.GetComponent<MM_manager>().OBLevelselection.LoadingSlder[levelname - 2].gameObject.SetActive(true);

        is_open_scene = true;

        StartCoroutine(LoadScene(levelname));
        PlayerPref.IsComeFromMenu = true;
    }
}
