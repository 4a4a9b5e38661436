/*
 * Plays a timed intro: newsd starts the music, animates the title and skip button in, shows
 * Missioninfosimple after skiptime seconds and destroys this object one second later; skipinfo
 * cancels only the panel reveal.
 */
using UnityEngine;

public class Info : MonoBehaviour {

	public Canvas m_Canvas;
	public GAui title;
	public GAui skip;
	public AudioSource music;
	public int skiptime=20;
	public GameObject Missioninfosimple;
	void Start () {
		GUIAnimSystem.Instance.SetGraphicRaycasterEnable(m_Canvas, true);
	}

	void Awake ()
	{
		if(enabled)
		GUIAnimSystem.Instance.m_AutoAnimation = false;
	}

	public void newsd()
	{	
		Invoke ("startotherinfo",skiptime);
		music.Play ();
		title.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
		skip.MoveIn(GUIAnimSystem.eGUIMove.Self);
		Destroy (gameObject, skiptime+1);
	}

	public void startotherinfo(){
		Missioninfosimple.SetActive (true);
	}

	public void skipinfo(){
		CancelInvoke ("startotherinfo");
	}
}
