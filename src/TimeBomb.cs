/*
 * Runs a bomb countdown shown as mm:ss and lets the player defuse the bomb by looking at it from
 * close range. Each frame, Update counts down and casts a ray from the weapon camera. While the
 * ray keeps hitting the bomb, an iTween value tween calls UpdateDefusingBomb to shrink the dash
 * bar. When the tween completes, EndDefusingBomb records the extra task, notifies the manager,
 * plays effects and schedules EndBomb.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeBomb : MonoBehaviour {

    public TextMesh TxtTimeBump;
    float minutes;
    float seconds;
    float timer;
    float timeLeft;
    public AudioSource AsBombDifuse;
    float CountdownTime = 5;
    bool IsBombDefused;
    float defusetime = 6;
    Camera mainCamera;
    public GameObject SparkEffect;
    public GameObject TxtDiffuse;
    public TextMesh Bar;
    public AudioSource aSource;
    private float playerDistance;
    private Transform Target;
    public bl_MiniMapItem MMIcon;
    bool IsDefusingBomb;
    void Start ()
    {
        timer = 0;
        if (GameObject.Find("Weapon Camera"))
        {
            mainCamera = GameObject.Find("Weapon Camera").GetComponent<Camera>();
        }
        // Target is the camera's transform, so playerDistance is measured from the camera to the
        // bomb's pivot.
        Target = mainCamera.transform;
        // CountdownTime keeps its default of 5 seconds until settime runs 0.05 s later.
        Invoke("settime", .05f);
	}
    void settime()
    {
        // DefuseBombTime is multiplied by 60, so it is read as minutes: a value of 2 gives 120
        // seconds.
        CountdownTime = 60 * PlayerPref.DefuseBombTime;
    }
	void Update ()
    {
        // This runs before the defused check, and timeLeft starts at 0, so the first frame also
        // shows 00:00.
        if (timeLeft <= 0)
        {
            TxtTimeBump.text = string.Format("{0:00}:{1:00}", 0, 0);
        }
        if (IsBombDefused)
        {
            return;
        }
        timer += Time.deltaTime;
        timeLeft = CountdownTime - timer;
        // Floors the countdown at zero, so it stops at 00:00.
        timeLeft = Mathf.Clamp(timeLeft, 0.0f, timeLeft);
        // For example, timeLeft 125.4 gives minutes 2 and seconds 5, shown as "02:05".
        minutes = Mathf.Floor(timeLeft / 60);
        seconds = Mathf.Floor(timeLeft % 60);
        TxtTimeBump.text= string.Format("{0:00}:{1:00}", minutes, seconds); 
        playerDistance = Vector3.Distance(Target.position, transform.position);
        RaycastHit hit;

        if (mainCamera != null)
        {
            // The ray reaches only 5 units. The 6-unit pivot distance is a separate check, and
            // both must pass.
            if (Physics.Raycast(mainCamera.transform.position, mainCamera.transform.forward, out hit, 5) && hit.collider.tag == "timeBomb" && playerDistance < 6)
            {
                // The flag stops a new tween from starting on every frame while the player keeps
                // aiming at the bomb.
                if (!IsDefusingBomb)
                {
                    IsDefusingBomb = true;
                    // The tween runs from defusetime down to 1 over half of defusetime seconds, so
                    // from the initial 6 it takes 3 seconds. UpdateDefusingBomb writes each value
                    // back into defusetime, so an interrupted attempt resumes from where it
                    // stopped. For example, from 3.5 it runs to 1 over 1.75 seconds.
                    iTween.ValueTo(gameObject, iTween.Hash("from", defusetime, "to", 1, "time", defusetime * 0.5f, "onupdate", "UpdateDefusingBomb", "oncomplete", "EndDefusingBomb"));
                }
            }
            // Looking at nothing, at something else or from too far cancels the defuse in progress.
            else if (IsDefusingBomb)
            {
                // Stopping the tween leaves defusetime and the dash bar at their last values.
                iTween.Stop(this.gameObject);
                IsDefusingBomb = false;
            }
        }
    }
    void StartDefusingBomb()
    {
        IsDefusingBomb = true;
    }
    /// <summary>
    /// Runs once when the tween completes. IsBombDefused then makes Update return before counting or
    /// raycasting.
    /// </summary>
    void EndDefusingBomb()
    {
        PlayerPref.ExtraTask_achivement++;
        if (GameObject.Find("GP_Manager").GetComponent<GP_animation>())
        {
            GameObject.Find("GP_Manager").GetComponent<GP_animation>().ExtraTaskCompleteShow("Diffuse Bomb  " + PlayerPref.ExtraTask_achivement  +"/" +PlayerPref.TotalExtraTask);
        }
        if (GameObject.Find("GP_Manager").GetComponent<GP_manager>())
        {
            GameObject.Find("GP_Manager").GetComponent<GP_manager>().CheckMissionCompleteCondition();
        }
        if (AsBombDifuse)
        {
            AsBombDifuse.Play();
        }
        // Disables this object's own AudioSource, which is separate from AsBombDifuse, the source
        // that plays the defuse sound.
        gameObject.GetComponent<AudioSource>().enabled = false;
        IsBombDefused = true;
        TxtTimeBump.text = "STOP";
        Bar.text = "";   
        SparkEffect.SetActive(true);
        if (PlayerPref.is_apply_chang) {
            MMIcon.HideItem();
            MMIcon.DestroyItem(true);
            Object.Destroy(MMIcon.gameObject, 1f);
        }
        // Two seconds later, EndBomb replaces the spark effect with the TxtDiffuse object and
        // clears the timer text.
        Invoke("EndBomb", 2);
    }
    void EndBomb()
    {
        TxtDiffuse.SetActive(true);
        SparkEffect.SetActive(false);
        TxtTimeBump.text = "";
    }
    void UpdateDefusingBomb(float t)
    {
        defusetime = t;
        // Truncating the tween value picks the number of dashes: 4.7 shows four, and the final 1.0
        // shows one.
        switch ((int)t)
        {
            case 6:
                Bar.text = "------";
                break;
            case 5:
                Bar.text = "-----";
                break;
            case 4:
                Bar.text = "----";
                break;
            case 3:
                Bar.text = "---";
                break;
            case 2:
                Bar.text = "--";
                break;
            case 1:
                Bar.text = "-";
                break;
            case 0:
                Bar.text = "";
                break;

        }
    }
	
}
