/*
 * Switches the menu canvas between panels by sliding GAui panels in and out through GUIAnimSystem,
 * and maps Escape to the matching way back. Each transition method stores the panel now shown in
 * status, and Update reads it when Escape is released to slide that panel out and the main menu
 * in, or to open the exit window from the menu. Awake turns off GUIAnimSystem's automatic
 * animation so panels move only on these calls, and Start slides the main menu in and enables
 * raycasts on the canvas.
 */
using UnityEngine;

public class MM_Animation : MonoBehaviour {
	public Canvas m_Canvas;
	public GAui MainMenu;
	public GAui Store;
	public GAui Shop;
	public GAui Quest;
	public GAui LevelSelection;
	public GAui Score;
	public GAui Setting;
	public GAui QuestMedal;
	public GAui ShopMedal;
	public GAui ShopCash;

	public GameObject Fire;
	public GameObject Exit_window;

	/// <summary>
	/// Values must match the case labels in Update exactly, including the lowercase "setting"; any
	/// other value makes Escape do nothing.
	/// </summary>
	string status = "Menu";

	void Awake () { 
		if (enabled) { 
			GUIAnimSystem.Instance.m_AutoAnimation = false; 
		} 																																																																													
	}

	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {

			switch (status) {
			case "Menu":
				Exit_window.SetActive (true);
				break;
			case "Levelselection":
				LevelSelectionToMenu ();
				break;
			case "Shop":
				// Leaving the shop also calls MM_manager's ShoptoMenu before the slide-out.
				this.gameObject.GetComponent<MM_manager> ().ShoptoMenu ();
				ShopToMenu ();
				break;
			case "Score":
				ScoreToMenu ();
				// Fire is shown again when leaving Score, Store, Quest or setting, but not when
				// leaving level selection or the shop.
				Fire.SetActive (true);
				break;
			case "Store":
				StoreToMenu ();
				Fire.SetActive (true);
				break;
			case "Quest":
				QuestToMenu ();
				Fire.SetActive (true);
				break;
			case "setting":
				SettingToMenu ();
				Fire.SetActive (true);
				break;					
			}
		}
	}

	// Use this for initialization
	void Start () {
		MainMenu.MoveIn (GUIAnimSystem.eGUIMove.SelfAndChildren);
		GUIAnimSystem.Instance.SetGraphicRaycasterEnable (m_Canvas, true);
	}




	public void MenuToLevelSelection()
	{
		status = "Levelselection";
		MainMenu.MoveOut (GUIAnimSystem.eGUIMove.SelfAndChildren);
		LevelSelection.MoveIn (GUIAnimSystem.eGUIMove.SelfAndChildren);
	}

	public void LevelSelectionToMenu()
	{
        status = "Menu";
		MainMenu.MoveIn (GUIAnimSystem.eGUIMove.SelfAndChildren);
		LevelSelection.MoveOut (GUIAnimSystem.eGUIMove.SelfAndChildren);

	}

	public void MenuToShop()
	{
        status = "Shop";
		MainMenu.MoveOut (GUIAnimSystem.eGUIMove.SelfAndChildren);
		Shop.MoveIn (GUIAnimSystem.eGUIMove.SelfAndChildren);
	}

	public void MenuToScore()
	{
        status = "Score";
		MainMenu.MoveOut (GUIAnimSystem.eGUIMove.SelfAndChildren);
		Score.MoveIn (GUIAnimSystem.eGUIMove.SelfAndChildren);

	}

	public void MenuToStore()
	{
        status = "Store";
		MainMenu.MoveOut (GUIAnimSystem.eGUIMove.SelfAndChildren);
		Store.MoveIn (GUIAnimSystem.eGUIMove.SelfAndChildren);

	}

	public void MenuToQuest()
	{
        status = "Quest";
		MainMenu.MoveOut (GUIAnimSystem.eGUIMove.SelfAndChildren);
		Quest.MoveIn (GUIAnimSystem.eGUIMove.SelfAndChildren);

	}

	public void MenuToSetting()
	{
        status = "setting";
		MainMenu.MoveOut (GUIAnimSystem.eGUIMove.SelfAndChildren);
		Setting.MoveIn (GUIAnimSystem.eGUIMove.SelfAndChildren);

	}

	public void ShopToMenu()
	{
        status = "Menu";
		MainMenu.MoveIn (GUIAnimSystem.eGUIMove.SelfAndChildren);
		Shop.MoveOut (GUIAnimSystem.eGUIMove.SelfAndChildren);
	}

	public void StoreToMenu()
	{
        status = "Menu";
		MainMenu.MoveIn (GUIAnimSystem.eGUIMove.SelfAndChildren);
		Store.MoveOut (GUIAnimSystem.eGUIMove.SelfAndChildren);
	}

	public void ShopToStore()
	{
		// Status becomes Store, so Escape from here runs StoreToMenu and returns to the main menu.
		status = "Store";
		Store.MoveIn (GUIAnimSystem.eGUIMove.SelfAndChildren);
		Shop.MoveOut (GUIAnimSystem.eGUIMove.SelfAndChildren);
	}

	public void QuestToMenu()
	{
        status = "Menu";
		MainMenu.MoveIn (GUIAnimSystem.eGUIMove.SelfAndChildren);
		Quest.MoveOut (GUIAnimSystem.eGUIMove.SelfAndChildren);
	}

	public void ScoreToMenu()
	{
        status = "Menu";
		MainMenu.MoveIn (GUIAnimSystem.eGUIMove.SelfAndChildren);
		Score.MoveOut (GUIAnimSystem.eGUIMove.SelfAndChildren);
	}

	public void SettingToMenu()
	{
        status = "Menu";
		MainMenu.MoveIn (GUIAnimSystem.eGUIMove.SelfAndChildren);
		Setting.MoveOut (GUIAnimSystem.eGUIMove.SelfAndChildren);
	}


	/// <summary>
	/// Medal and cash panels move in without their children and leave status as it is, so Escape
	/// still acts on the panel beneath.
	/// </summary>
	public void QuestMedalA()
	{
		QuestMedal.MoveIn (GUIAnimSystem.eGUIMove.Self);
	}

	public void ShopCashA()
	{
		ShopCash.MoveIn (GUIAnimSystem.eGUIMove.Self);
	}

	public void ShopMedalA()
	{
		ShopMedal.MoveIn (GUIAnimSystem.eGUIMove.Self);
	}

}
