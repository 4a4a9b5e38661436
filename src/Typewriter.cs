/*
 * Types one line of mission text into a UI Text field, letter by letter, while a typing sound
 * plays. StartTyping picks the line from whichever flag is set: the name, date or location from
 * AllMissionInfo, or a fixed initializing message. It then starts the typeText coroutine. After
 * the last letter, the sound stops and the next Typewriter in the chain starts. If there is no
 * next one, delayf runs a second later to show the flying camera and the target task text, then
 * destroys the info object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Typewriter : MonoBehaviour {

    public Text MissionDetailsTextField;
    public float letterDelay = 0.02f;
    string textToWrite;
    public bool doSkip;
    public AudioSource ads;
    public bool doStart;
    public Typewriter nextTypewriter;
    public GameObject info;
    public AllMissionInfo ObAllmissoninfo;
    public bool IsName;
    public bool IsDate;
    public bool IsLocation;
    public bool IsInitialize;
    public GameObject FlyingCamera;
	void Start () {
        if (doStart)
        {
            StartTyping();
        }
	}
	void Update () {
           
	}

    public void StartTyping()
    {
        ads.Play();
        if (IsName)
        {
            // MissionNo counts from 1, so mission 1 reads index 0 of each list.
            textToWrite = "Mission: " + ObAllmissoninfo.MissionName[PlayerPref.MissionNo - 1];
        }
        else if (IsDate)
        {
            textToWrite = "Date: " + ObAllmissoninfo.MissionDate[PlayerPref.MissionNo - 1];
        }
        else if (IsLocation)
        {
            textToWrite = "Location: " + ObAllmissoninfo.MissionLocation[PlayerPref.MissionNo - 1];
        }
        else if (IsInitialize)
        {
            textToWrite = "Initializing Mission Sequence...";
        }

        MissionDetailsTextField.text = "";

        StartCoroutine(typeText());
    }

    IEnumerator typeText()
    {
        
        Debug.Log("debug   ");
        int  count = 0;
        foreach (char letter in textToWrite.ToCharArray())
        {
            // Setting doSkip ends the coroutine at the next letter, leaving the text partly
            // written and the chain not continued.
            if (!doSkip)
            {              
                count++;
                MissionDetailsTextField.text += letter;
                if (count >= textToWrite.Length)
                {
                    Debug.Log("debug   F");
                    ads.Stop();
                    if (nextTypewriter != null)
                    { 
                        nextTypewriter.StartTyping();
                    }
                    else
                    {
                        Invoke("delayf", 1f);
                    }

                }
                yield return new WaitForSeconds(letterDelay);
            }
            else
            {
                yield break;
            }
        }

    }
    public void delayf()
    {
        GameObject obj = GameObject.Find("GP_Manager").gameObject;

        if (FlyingCamera!=null)
        {
            FlyingCamera.SetActive(true);
        }
        if (obj != null)
        {
            obj.GetComponent<GP_animation>().TargetTaskTextShow();
        }
        Destroy(info.gameObject);
    }
}
