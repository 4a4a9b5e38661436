/*
 * Bridges the game to the Android activity. Awake gets the current activity through UnityPlayer
 * and keeps this object across scene loads. It then calls the Java GameStart and caches the
 * ContactUsControl result in a static field. Other methods forward calls by method name, and
 * PlayAd stores a callback that OnAdPlayed later runs.
 */
using UnityEngine;
using System;

public class AndroidInterface : SingletonMonoBehaviour<AndroidInterface> {

	AndroidJavaClass jc;
	AndroidJavaObject jo;

	Action onAdPlayed = null;

	static public bool contactUsControl = false;

	protected override  void Awake()
	{
		// Runs first so the singleton instance is set before the Java calls.
		base.Awake ();

		jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

		DontDestroyOnLoad (this.gameObject);

		GameStart ();
		ContactUsControl ();
	}

	void Update()
	{
		// Back or Escape hands quitting over to the Java side.
		if (Input.GetKeyDown(KeyCode.Backspace) || Input.GetKeyDown(KeyCode.Escape))
		{
			Quit();
          
    	}
    }

	public void GameStart()
	{
		jo.Call ("GameStart");
	}

	public void GameFinish()
	{
		jo.Call ("GameFinish");
	}

	public void Quit()
	{
		jo.Call ("Quit");
    
	}

	public void PlayAd(Action onAdPlayed)
	{
		this.onAdPlayed = onAdPlayed;
		jo.Call ("PlayAd");
	}

	public void OnAdPlayed()
	{
		onAdPlayed ();
	}

    
    public void ContactUsControl()
    {
        contactUsControl = jo.Call<bool>("ContactUsControl");
    }


}
