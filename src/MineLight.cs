/*
 * Pulses a mine's material glow and flags when the player comes near. Start begins a loop of two
 * iTween value tweens that start each other on completion, feeding values between 0.25 and 1.0
 * through colorUpdate into "_InnerColorPower". Update measures the distance to "FPS Player" each
 * frame and, when it is within 9 units while PlayerPref.isMinesTextShow is false, calls
 * ExtraItemADs' mines notice and sets the flag.
 */
using UnityEngine;

public class MineLight : MonoBehaviour {

    Renderer rend;
    Transform Target;
    ExtraItemADs Ob_ExtraItemADs;
    float playerDistance;

    // Use this for initialization
    void Start () {
        rend = GetComponent<Renderer>();
        increasingPower();

        if (GameObject.Find("FPS Player"))
        {
            Target = GameObject.Find("FPS Player").transform;
        }

        if (PlayerPref.is_apply_chang)
        {
            Ob_ExtraItemADs = GameObject.Find("GP_Manager").GetComponent<ExtraItemADs>();
        }
    }

    void colorUpdate(float t)
    {
        // Reading rend.material gives this renderer its own material instance, so the pulse does
        // not change other objects sharing the material.
        rend.material.SetFloat("_InnerColorPower", t);
    }

    void increasingPower()
    {
        // Each half takes 0.35 seconds, so one full pulse lasts 0.7 seconds.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.25f, "to", 1.0f, "time", 0.35f, "easetype", iTween.EaseType.easeInOutCubic, "onupdate", "colorUpdate", "oncomplete", "decreasingPower"));
    }



    void decreasingPower()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", 1.0f, "to", 0.25f, "time", 0.35f, "easetype", iTween.EaseType.easeInOutCubic, "onupdate", "colorUpdate", "oncomplete", "increasingPower"));
    }
    // Update is called once per frame
    void Update () {
        // Target is set only when "FPS Player" was found in Start.
        playerDistance = Vector3.Distance(Target.transform.position, transform.position);

        if (PlayerPref.isMinesTextShow == false && playerDistance <= 9)
        {
            // Ob_ExtraItemADs is only looked up when is_apply_chang is set, so it can be null here.
            if (Ob_ExtraItemADs != null)
            {
                Ob_ExtraItemADs.MinesNearby_in();
            }

            // The flag lives on PlayerPref, so once any mine sets it no mine triggers again until
            // it is set back to false.
            PlayerPref.isMinesTextShow = true;
        }
    }
}
