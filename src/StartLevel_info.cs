/*
 * At scene start, shows a mission intro panel when the player has just come from the menu,
 * choosing the level-one panel for missions 1 and 2 and the generic panel for any other mission.
 * Otherwise it shows the target task text through GP_animation and turns on the flying camera if
 * one is assigned. The menu flag is then cleared.
 */
using UnityEngine;

public class StartLevel_info : MonoBehaviour {

    public GameObject Level_One_info;
    public GameObject other_level_info;
    public GameObject FlyingCamera;
   

    // Use this for initialization
    void Start () {
        Debug.Log("mission no = " + PlayerPref.MissionNo + "  come from menu " + PlayerPref.IsComeFromMenu);

        if (PlayerPref.IsComeFromMenu)
        {
            if (PlayerPref.MissionNo == 1 || PlayerPref.MissionNo == 2)
            {

                Level_One_info.SetActive(true);
                // The Info.newsd call runs 0.05 seconds after the panel is activated rather than
                // directly. The string must match the leveloneinfo method name exactly.
                Invoke("leveloneinfo", 0.05f);
            }
            else
            {
                other_level_info.SetActive(true);
            }

        }
        else 
        {
            // Needs a GP_animation component on this same object.
            this.gameObject.GetComponent<GP_animation>().TargetTaskTextShow();
            if (FlyingCamera)
            {
                FlyingCamera.SetActive(true);
            }
            
        }

        PlayerPref.IsComeFromMenu = false;
    }



    void leveloneinfo()
    {
        Level_One_info.GetComponent<Info>().newsd();
    }
}
