/*
 * Handles a single hit on a target computer. It counts an extra task, shows progress and checks
 * mission completion through the GP_Manager object, then flickers the screen and switches it off.
 * Firecomplete stops later hits from counting again.
 */
using UnityEngine;

public class ComputerDestroy : MonoBehaviour {
	public GameObject lcd;
	public GameObject MiniMap;
	private bool Firecomplete = false;
	public bl_MiniMapItem MMIcon;
	public void FireAtComputer()
	{
		if(Firecomplete)return;
		PlayerPref.ExtraTask_achivement++;
		if(GameObject.Find("GP_Manager").GetComponent<GP_animation>())
		{
			GameObject.Find("GP_Manager").GetComponent<GP_animation>().ExtraTaskCompleteShow("Target Destroy  "+PlayerPref.ExtraTask_achivement+"/"+PlayerPref.TotalExtraTask);
		}
		if(GameObject.Find("GP_Manager").GetComponent<GP_manager>())
		{
		    GameObject.Find("GP_Manager").GetComponent<GP_manager> ().CheckMissionCompleteCondition ();
		}
		// Tweens from 2 to 1 over one second. Each update toggles the screen renderer so it
		// blinks, and offlcd leaves it off.
		iTween.ValueTo(gameObject, iTween.Hash("from",2, "to", 1, "time",1,"onupdate",
		                                       "UpdateMonitor","oncomplete","offlcd"));

		if (PlayerPref.is_apply_chang) {
			MMIcon.HideItem();
			MMIcon.DestroyItem(true);
			Destroy(MMIcon.gameObject,1.00f);
		}
		Firecomplete = true;
	}
	private void UpdateMonitor( float t ) {
		if(lcd.GetComponent<Renderer>().enabled)
		{
			lcd.GetComponent<Renderer>().enabled = false;
		}
		else
		{
			lcd.GetComponent<Renderer>().enabled = true;
		}
	}

	public void offlcd()
	{
		lcd.GetComponent<Renderer>().enabled = false;
	}
}
