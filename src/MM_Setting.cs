/*
 * Drives a settings menu: Start wires four toggles and a slider to handlers. Each handler shows or
 * hides the toggle's Background image, sets the matching static flag in PlayerPref and stores the
 * choice in PlayerPrefs. defaultsetting then seeds PlayerPrefs with defaults on a first launch and
 * pushes the stored values into the widgets, the static flags, the audio sources under OBSound,
 * the background music and the quality level. Start must fill ObSound_no before defaultsetting
 * runs, because both defaultsetting and Sound loop over it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MM_Setting : MonoBehaviour {
	/// <summary>
	/// The toggles map to the PlayerPrefs keys "sound", "music", "lowquality" and "autoshoot";
	/// while a toggle is on, the Image on its child named Background is hidden.
	/// </summary>
	public Toggle sound,music,quality,auto_shoot;
	public Slider sensitivity;
	public AudioSource bbmusic;
	public Transform OBSound ;
    /// <summary>
    /// GetComponentsInChildren also returns OBSound's own Transform, so an AudioSource on the root
    /// is muted and restored along with its children.
    /// </summary>
    public Transform[] ObSound_no;
	void Start()
    {
        

        // This runs before defaultsetting, which reads the array; with no includeInactive
        // argument, only active children are collected.
        ObSound_no = OBSound.GetComponentsInChildren<Transform>();
		sound.onValueChanged.AddListener((bool value) => Sound(value));
		music.onValueChanged.AddListener((bool value) => Music(value));
		quality.onValueChanged.AddListener((bool value) => Quality(value));
		auto_shoot.onValueChanged.AddListener((bool value) => Auto_shoot(value));
		// The float passed in is ignored; ValueChangeCheck reads sensitivity.value itself.
		sensitivity.onValueChanged.AddListener((float a) => ValueChangeCheck());
        
        // The listeners are already attached, so when defaultsetting assigns isOn or value and the
        // value actually changes, onValueChanged fires and the matching handler writes the same
        // setting back.
        defaultsetting();
	}

    void ValueChangeCheck()
    {
        // Every slider move updates the in-memory copy and saves the "sensivity" key at once.
        PlayerPref.Sensitivity = sensitivity.value;
        PlayerPrefs.SetFloat("sensivity", PlayerPref.Sensitivity);
    }

	public void defaultsetting()
    {
        // Only "sound" is tested: if it is absent, this counts as a first launch and all five keys
        // are written together. On a fresh install, sound, music, autoshoot and low quality start
        // on and sensitivity starts at 1.
        if (!PlayerPrefs.HasKey("sound"))
        {
            PlayerPrefs.SetInt("sound", 1);
            PlayerPrefs.SetInt("music", 1);
            PlayerPrefs.SetInt("autoshoot", 1);
            PlayerPrefs.SetInt("lowquality", 1);
            PlayerPrefs.SetFloat("sensivity", 1f); // default
        }
       

        if (PlayerPrefs.GetInt("sound") == 1)
        {
            PlayerPref.IsSoundOn = true;
            sound.isOn = true;
            sound.gameObject.transform.Find("Background").GetComponent<Image>().enabled = false;
            // Every source is set to full volume, and then any child named Fire drops to 0.1; the
            // second line must come after the first, or Fire would end at 1.
            foreach (Transform sound in ObSound_no)
            {
                if(sound.GetComponent<AudioSource>()) sound.GetComponent<AudioSource>().volume = 1f;
                if (sound.name == "Fire" && sound.GetComponent<AudioSource>()) sound.GetComponent<AudioSource>().volume = 0.1f;

            }
        }
        else
        {
            PlayerPref.IsSoundOn = false;
            sound.isOn = false;
            foreach (Transform sound in ObSound_no)
            {
                if (sound.GetComponent<AudioSource>()) sound.GetComponent<AudioSource>().volume = 0f;
                
            }
        }

        if (PlayerPrefs.GetInt("music") == 1)
        {
            PlayerPref.IsMusicOn = true;
            music.isOn = true;
            music.gameObject.transform.Find("Background").GetComponent<Image>().enabled = false;
            bbmusic.Play();
        }
        else
        {
            PlayerPref.IsMusicOn = false;
            music.isOn = false;
            bbmusic.Stop();
        }

        if (PlayerPrefs.GetInt("autoshoot") == 1)
        {
            PlayerPref.AutoFire = true;
            auto_shoot.isOn = true;
            auto_shoot.gameObject.transform.Find("Background").GetComponent<Image>().enabled = false;
        }
        else
        {
            PlayerPref.AutoFire = false;
            auto_shoot.isOn = false;
        }

        if (PlayerPrefs.GetInt("lowquality") == 1)
        {
            PlayerPref.IsQualityLow = true;
            quality.isOn = true;
            quality.gameObject.transform.Find("Background").GetComponent<Image>().enabled = false;
            // Index 3 is used when the low flag is set and 4 otherwise, the same as in Quality;
            // the true argument also applies expensive changes.
            QualitySettings.SetQualityLevel(3, true);
        }
        else
        {
            QualitySettings.SetQualityLevel(4, true);
            PlayerPref.IsQualityLow = false;
            quality.isOn = false;
        }
        // On a fresh install, the block above has just stored 1 here, so the slider starts at 1.
        PlayerPref.Sensitivity = PlayerPrefs.GetFloat("sensivity");
        sensitivity.value =PlayerPref.Sensitivity;
    }

	void Update ()
    {
	
	}

	/// <summary>
	/// Unlike defaultsetting, the off branch here shows the Background image again, and both
	/// branches save the choice.
	/// </summary>
	void Sound(bool value)
    {
		if(value)
        {
			sound.gameObject.transform.Find("Background").GetComponent<Image>().enabled = false;
			PlayerPref.IsSoundOn = true;
            PlayerPrefs.SetInt("sound", 1);
            // Inside the loop, sound names each child Transform and hides the toggle field of the
            // same name.
            foreach (Transform sound in ObSound_no)
            {
                
                if (sound.GetComponent<AudioSource>()) sound.GetComponent<AudioSource>().volume = 1f;
                if (sound.name == "Fire" && sound.GetComponent<AudioSource>()) sound.GetComponent<AudioSource>().volume = 0.1f;

            }
        }
		else
        {
			sound.gameObject.transform.Find("Background").GetComponent<Image>().enabled = true;
			PlayerPref.IsSoundOn = false;
            PlayerPrefs.SetInt("sound", 0);
            foreach (Transform sound in ObSound_no)
            {
               
                if (sound.GetComponent<AudioSource>()) sound.GetComponent<AudioSource>().volume = 0f;

            }
        }
	}

	void Music(bool value)
    {
		if(value)
        {
			music.gameObject.transform.Find("Background").GetComponent<Image>().enabled = false;
			PlayerPref.IsMusicOn = true;
            PlayerPrefs.SetInt("music", 1);
            // Play starts the clip if the source isn't playing, and UnPause resumes a source that
            // the off branch paused.
            if (!bbmusic.isPlaying)
            {
                bbmusic.Play();
            }
			
            bbmusic.UnPause();
		}
        else
        {
			music.gameObject.transform.Find("Background").GetComponent<Image>().enabled = true;
			PlayerPref.IsMusicOn = false;
            PlayerPrefs.SetInt("music", 0);
            // Pause, unlike Stop in defaultsetting, keeps the source's position so that UnPause
            // can resume it.
            bbmusic.Pause();
        }
	}
	void Quality(bool value)
    {
		if(value)
        {
			quality.gameObject.transform.Find("Background").GetComponent<Image>().enabled = false;
			PlayerPref.IsQualityLow = true;
            PlayerPrefs.SetInt("lowquality", 1);
            QualitySettings.SetQualityLevel(3, true);
		}
		else{
			quality.gameObject.transform.Find("Background").GetComponent<Image>().enabled = true;
            PlayerPref.IsQualityLow = false;
            PlayerPrefs.SetInt("lowquality", 0);
            QualitySettings.SetQualityLevel(4, true);
		}
	
	}

	/// <summary>
	/// Only the flag and the stored key change here; nothing in this class fires shots.
	/// </summary>
	void Auto_shoot(bool value)
    {
		if(value)
        {
			auto_shoot.gameObject.transform.Find("Background").GetComponent<Image>().enabled = false;
			PlayerPref.AutoFire = true;
            PlayerPrefs.SetInt("autoshoot", 1);
		}
		else
        {
			auto_shoot.gameObject.transform.Find("Background").GetComponent<Image>().enabled = true;
			PlayerPref.AutoFire = false;
            PlayerPrefs.SetInt("autoshoot", 0);
        }
	}



}
