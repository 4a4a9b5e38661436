/*
 * Runs the in-mission HUD and mission flow. Start loads stored cash, medals, grenades and armor
 * from PlayerPrefs into the shared static PlayerPref state and resets per-mission values. Update
 * advances the static timer and draws it either as elapsed time or as a bomb countdown. Other
 * scripts call in as play goes on: Health, Ammo, KillEnemy, usegarnade and usearmor update
 * PlayerPref and the labels, and KillEnemy leads through CheckMissionCompleteCondition to
 * GameCompleted. GameCompleted, GameOver and Pause set IsGameOver or IsGamePause, which freezes
 * Update, and set Time.timeScale to 0; Replay, Resume, Home and NextMission resume play or load
 * another scene.
 */
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class GP_manager : MonoBehaviour
{
	
	/// <summary>
	/// Inspector-assigned reference groups; these nested classes hold no logic of their own.
	/// </summary>
	[Serializable]
	public class GP_MainC
	{
		public Text TxtCash;
		public Text TxtMedal;
		public Text TxtHealth;
		public Text TxtBulletLeft;
		public Text TxtTime;
		public Text TxtKill;
		public Text TxtAmmo;
		public Text TxtGarnade;
		public Text TxtArmor;
		public Image ImgArmor;
		public Image PowerBar;
		public GameObject crossHair1;
		public GameObject crossCentre;
		public GameObject Menu;
		public GameObject Pause;
		public GameObject Minimap;
		public GameObject FPSMenu;
		public GameObject GlowArmor;
		public GameObject powerbar;
		public GameObject ArmorAds;
		public GameObject healthanimation;
	}

	[Serializable]
	public class Zoom
	{
		public GameObject Zoomimage;
		public GameObject MainMenu;
		public GameObject Jump;
		public GameObject garnade;
		public GameObject Gun;
		public GameObject MoveInput;
		public Slider ZoomSlider;
		public Camera WeaponCamera;
	}

	[Serializable]
	public class GP_GameComplete
	{
		public Text TxtCash;
		public Text TxtQuest;
		public Text Hint;
		public GameObject Gamecompleted;
	}

	[Serializable]
	public class GP_GamePause
	{
		public Text hint;
		public GameObject Pause;
		public AudioSource music;
	}

	[Serializable]
	public class GP_GameOver
	{
		public GameObject GameOver;
		public Text Cash;
		public Text Quest;
		public Text Hint;
	}

	[Serializable]
	public class GP_MissionInfo
	{
		/// <summary>
		/// Resetvalues copies these into PlayerPref: TotalExtraItemTime is read as minutes by the
		/// countdown in Update, and IsExtraItemPick turns on both that countdown and the extra-item
		/// requirement in CheckMissionCompleteCondition.
		/// </summary>
		public int TotalExtraItemTime;
		public bool IsExtraItemPick;
		public int TotalExtraItemPick;
	}

	/// <summary>
	/// Copied to PlayerPref.is_apply_chang in Start; Hostage reads that flag to decide whether to
	/// look up this manager for its game-over call.
	/// </summary>
	public bool is_apply_change;
	public GP_MainC GPMain;
	public Zoom GPZoom;
	public GP_GameComplete GPGameCompleted;
	public GP_GamePause GPGamePause;
	public GP_GameOver GPGameOver;
	public GP_MissionInfo GPMissionInfo;
	WeaponEffects WeaponEffectsComponent;

	void Start()
	{
			
		// GameCompleted, GameOver and Pause mute the global listener volume, so a mission starts
		// by setting it back to 1.
		AudioListener.volume=1;

		// Needs the main camera to carry CameraControl whose playerObj has an FPSPlayer; Timeover
		// uses this reference for its explosion.
		WeaponEffectsComponent = Camera.main.GetComponent<CameraControl>().playerObj.GetComponent<FPSPlayer>().WeaponEffectsComponent;

		// Runs before the HUD is filled, so the kill label below starts at 0 kills.
		Resetvalues();

		PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
		PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");

		PlayerPref.is_apply_chang = is_apply_change;

		// Every slider change, including the one Zoom_in1 makes by setting value, copies the
		// slider into PlayerPref.Fov.
		GPZoom.ZoomSlider.onValueChanged.AddListener((float a) => {
			ValueChangeCheck();
		});

		GPMain.TxtKill.text = PlayerPref.KillEnemy + "/" + PlayerPref.TotalEnemy;
		// One more than the current count, so the first Ammo call sees a difference and writes the
		// ammo label.
		bulletLeft = PlayerPref.BulletLeft + 1; 
		GPMain.TxtCash.text = PlayerPref.TotalDoller.ToString();
		GPMain.TxtMedal.text = PlayerPref.TotalMedal.ToString();

		CrossHairHide();

		PlayerPrefs.SetInt("Total Enemy In Mission " + PlayerPref.MissionNo, PlayerPref.TotalEnemy);
		PlayerPref.TotalGrenade = PlayerPrefs.GetInt("TotalGarnade");
		PlayerPref.TotalArmor = PlayerPrefs.GetInt("TotalArmor");
		// The "00" format pads to two digits: 3 shows as 03.
		GPMain.TxtGarnade.text = PlayerPref.TotalGrenade.ToString("00");
		GPMain.TxtArmor.text = PlayerPref.TotalArmor.ToString("00");

		// Clears the armor flags for the new mission and shows the armor ad when the stock is 0.
		ArmorAdsShow ();
	}

	/// <summary>
	/// timer is static, so without this reset the previous mission's time would carry into this
	/// one.
	/// </summary>
	void Resetvalues()
	{
		timer = 0f;
		PlayerPref.DefuseBombTime = GPMissionInfo.TotalExtraItemTime;
		PlayerPref.isExtraItemPick = GPMissionInfo.IsExtraItemPick;
		PlayerPref.ExtraTask_achivement=0;
		PlayerPref.TotalExtraTask = GPMissionInfo.TotalExtraItemPick;
		PlayerPref.Fov = 15;
		PlayerPref.Health = 100;
		PlayerPref.KillEnemy = 0;
		PlayerPref.IsGameOver = false;
		PlayerPref.IsGamePause = false;
		PlayerPref.isMinesTextShow=false;
		PlayerPref.isGarnadeThrough=false;
	}

	public void ValueChangeCheck()
	{
		PlayerPref.Fov=(int)GPZoom.ZoomSlider.value;
		PlayerPref.IsGameOver = false;
		PlayerPref.IsGamePause = false;
	}

	float minutes, seconds, timeLeft;
	/// <summary>
	/// Counts unpaused seconds; being static, it is shared by every instance and outlives scene
	/// loads until Resetvalues or saveTotalTime zeroes it.
	/// </summary>
	public static float timer;
	/// <summary>
	/// Last BulletLeft drawn to the ammo label; Ammo redraws only when it changes.
	/// </summary>
	int bulletLeft;

	public AllMissionInfo info;

	void Update()
	{
		// Game over and pause both stop the clock and skip the Android back-key check below.
		if(PlayerPref.IsGameOver || PlayerPref.IsGamePause){
			return;
		}
		timer += Time.deltaTime;

		if (PlayerPref.isExtraItemPick) {
			// Countdown mode: with DefuseBombTime 2 and timer 30, timeLeft is 90, shown as 1:30.
			timeLeft = (60 * PlayerPref.DefuseBombTime) - timer;
			// The upper bound is timeLeft itself, so this only floors the value at zero.
			timeLeft = Mathf.Clamp (timeLeft, 0.0f, timeLeft);
			minutes = Mathf.Floor (timeLeft / 60);
			seconds = Mathf.Floor (timeLeft % 60);
			// Turns the clock red for the final ten seconds.
			if (timeLeft <= 10) {
				GPMain.TxtTime.color = Color.red;
			}
			// Runs once at zero; the pending GameOver then sets IsGameOver a second later.
			if (timeLeft <= 0 && !IsInvoking ("GameOver")) {
				Timeover (Camera.main.transform.position);
			}
		} else {
			// Count-up mode: a timer of 125 shows as 2:05.
			minutes = Mathf.Floor(timer / 60);
			seconds = Mathf.Floor(timer % 60);
		}

		GPMain.TxtTime.text = string.Format("{0:0}:{1:00}", minutes, seconds);

		// On Android the back button arrives as Escape; it opens the pause panel and stops time.
		if (Input.GetKeyUp (KeyCode.Escape) && Application.platform == RuntimePlatform.Android) {
			GPMain.Pause.SetActive (true);
			Time.timeScale = 0;
		}

	}

	/// <summary>
	/// Ends a timed mission: 200 damage to the object named "FPS Player", the health bar set to
	/// zero, an explosion at point, and GameOver one second later. Update's IsInvoking check stops
	/// this from repeating while that call waits.
	/// </summary>
	public void Timeover(Vector3 point)
	{
		GameObject.Find("FPS Player").GetComponent<FPSPlayer>().ApplyDamage(200,null, false);
		Health(0);
		WeaponEffectsComponent.ExplosionEffect(point);
		Invoke("GameOver", 1.0f);
	}

	/// <summary>
	/// Stores health clamped to 0..100 as an int and switches between the plain bar and the
	/// glowing, animated low-health bar at 40. The threshold uses the rounded value but the stored
	/// one truncates: 39.6 shows the plain bar while Health becomes 39 and the fill is 0.39.
	/// </summary>
	public void Health(float health)
	{
		
		PlayerPref.Health = (int)Mathf.Clamp (health, 0, 100);
		if (Mathf.Clamp (Mathf.Round (health), 0f, 100f) >= 40) {
			GPMain.powerbar.transform.Find ("bar_simple").gameObject.SetActive (true);
			GPMain.powerbar.transform.Find ("bar_glow").gameObject.SetActive (false);
			GPMain.healthanimation.SetActive (false);
		} else {
			GPMain.healthanimation.SetActive (true);
			GPMain.powerbar.transform.Find ("bar_simple").gameObject.SetActive (false);
			GPMain.powerbar.transform.Find ("bar_glow").gameObject.SetActive (true);
		}


		GPMain.powerbar.transform.Find ("bar_simple").GetComponent<Image> ().fillAmount = (PlayerPref.Health*0.01f);
		GPMain.powerbar.transform.Find ("bar_glow").GetComponent<Image> ().fillAmount =(PlayerPref.Health*0.01f);
	}

	public void usegarnade()
	{
		// Reads the stored count first so the PlayerPrefs value is the one decremented; the clamp
		// floors at 0, so 0 grenades stays 0 rather than -1.
		PlayerPref.TotalGrenade = PlayerPrefs.GetInt("TotalGarnade");
		PlayerPref.TotalGrenade -= 1;
		PlayerPref.TotalGrenade = Mathf.Clamp(PlayerPref.TotalGrenade, 0, PlayerPref.TotalGrenade);
		PlayerPrefs.SetInt("TotalGarnade",PlayerPref.TotalGrenade);
		GPMain.TxtGarnade.text = "" + PlayerPref.TotalGrenade;
	}

	public void usearmor()
	{	
		PlayerPref.TotalArmor = PlayerPrefs.GetInt ("TotalArmor");
		// Only one armor can be active: it needs no armor running and at least one stored. The
		// fill and glow set here are drained later by StartArmor.
		if (!PlayerPref.IsPickArmor && PlayerPref.TotalArmor >= 1) {
			PlayerPref.TotalArmor -= 1;
			PlayerPref.TotalArmor = Mathf.Clamp(PlayerPref.TotalArmor, 0, PlayerPref.TotalArmor);
			PlayerPrefs.SetInt("TotalArmor",PlayerPref.TotalArmor);
			GPMain.TxtArmor.text = PlayerPref.TotalArmor.ToString("00");
			GPMain.ImgArmor.fillAmount = 1;
			PlayerPref.IsPickArmor = true;
			GPMain.GlowArmor.SetActive (true);

			gameObject.GetComponent<ExtraItemADs> ().armorPick_in ();
		}
	}


	/// <summary>
	/// Clears both armor flags and shows the armor ad panel only when no armor is left.
	/// </summary>
	public void ArmorAdsShow(){
		PlayerPref.IsPickArmor = false;
		PlayerPref.IsStartArmor = false;
		if (PlayerPref.TotalArmor <= 0) {
			GPMain.ArmorAds.SetActive (true);
		} else {
			GPMain.ArmorAds.SetActive (false);
		}
	}

	private float armortime=1;
	/// <summary>
	/// Writes 3 into upgradearmor before reading it, so tweentime is 3 * 5 = 15 seconds. iTween
	/// calls UpdateArmor each step and armorend at the end by method name, so renaming either
	/// breaks the tween.
	/// </summary>
	public void StartArmor()
	{	
		PlayerPrefs.SetInt ("upgradearmor", 3);
		float tweentime = PlayerPrefs.GetInt("upgradearmor")*5;
		armortime = 1f;
		iTween.ValueTo(gameObject, iTween.Hash("from",armortime,"to",0f,"time",tweentime, "onupdate", "UpdateArmor", "oncomplete","armorend"));
	}

	void UpdateArmor(float newvalue){
		GPMain.ImgArmor.fillAmount =newvalue;
	}

	void armorend(){
		PlayerPref.IsPickArmor = false;
		PlayerPref.IsStartArmor = false;
		GPMain.GlowArmor.SetActive (false);
		ArmorAdsShow ();
	}
	public void Ammo()
	{
		// Redraws only when PlayerPref.BulletLeft differs from the last value drawn.
		if(bulletLeft != PlayerPref.BulletLeft)
		{
			bulletLeft = PlayerPref.BulletLeft;
			GPMain.TxtAmmo.text = PlayerPref.BulletLeft + "/" + PlayerPref.Ammo;
		}
	}



		public void KillEnemy()
		{
		// Reads PlayerPref.KillEnemy as already updated; the label and the three kill records are
		// written before the completion check and the optional Target area check.
		GPMain.TxtKill.text = PlayerPref.KillEnemy + "/" + PlayerPref.TotalEnemy;

		saveTotalEnemiesInMission ();

		SaveTotalEnemiesKillInAllMission ();

		SaveTotalEnemiesKillByWeapon ();
		CheckMissionCompleteCondition ();

		if (gameObject.GetComponent<Target> ()) {
			gameObject.GetComponent<Target> ().checkClearArea ();
		}
		}


	public void CheckMissionCompleteCondition(){
		// Completion needs every enemy killed and, when extra items are on, at least
		// TotalExtraItemPick of them collected. The results panel opens after 2 s and TimeControll
		// runs at 3 s; both are Invoke calls, so they wait on scaled time.
		if (PlayerPref.KillEnemy >= PlayerPref.TotalEnemy) {
			if (GPMissionInfo.IsExtraItemPick) {
				if (PlayerPref.ExtraTask_achivement >= GPMissionInfo.TotalExtraItemPick) {
					if (GameObject.Find ("GP_Manager").GetComponent<GP_animation> ()) {
						GameObject.Find ("GP_Manager").GetComponent<GP_animation> ().ExtraTaskCompleteHide ();
					}

					ratesusandlevelcompletesave ();
					Invoke ("GameCompleted", 2.0f);
					Debug.Log ("(allkill = " + PlayerPref.KillEnemy);
					Invoke ("TimeControll", 3.0f);
				}
				if (PlayerPref.ExtraTask_achivement == 0) {
					if (GameObject.Find ("GP_Manager").GetComponent<GP_animation> ()) {
						GameObject.Find ("GP_Manager").GetComponent<GP_animation> ().TargetTaskTextShow ();
					}
				}
			} else {
				ratesusandlevelcompletesave ();
				Invoke ("GameCompleted", 2.0f);
				Invoke ("TimeControll", 3.0f);
			}
		}
	}


	void ratesusandlevelcompletesave(){
		Debug.Log ("RAte us window enter");
		// The rate window is offered only when online and IsRate is still 0, which an unset key
		// also reads as; RateUs sets it to 1.
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			Debug.Log ("Net Available");
			if (PlayerPrefs.GetInt ("IsRate") == 0) {	
				Debug.Log ("Rateus Available");
				StartCoroutine (EnjoyingWindow_in ());
			}
		}

		// Unlocks the next mission if needed: MissionNo 3 with 2 stored saves 4, while a stored 7
		// is left alone.
		if (PlayerPrefs.GetInt ("Total_unlock_levels") <= PlayerPref.MissionNo) {
			PlayerPrefs.SetInt ("Total_unlock_levels", PlayerPref.MissionNo + 1);
		}
		// Mission 5 overrides this with 5, whatever was stored.
		if (PlayerPref.MissionNo == 5) {
			PlayerPrefs.SetInt ("Total_unlock_levels", 5);
		}
	}

	void TimeControll(){
		Time.timeScale=0;
	}

	public void saveTotalEnemiesInMission(){

		// Keeps the highest kill count ever reached in this mission.
		if (PlayerPref.KillEnemy > PlayerPrefs.GetInt ("Total Enemies Kill In Mission" + PlayerPref.MissionNo)) {
			PlayerPrefs.SetInt ("Total Enemies Kill In Mission" + PlayerPref.MissionNo, PlayerPref.KillEnemy);
		}

	}

	public void SaveTotalEnemiesKillInAllMission(){
		int enemieskill=PlayerPrefs.GetInt ("Total Enemies Kills In All Missions");
		enemieskill++;
		PlayerPrefs.SetInt ("Total Enemies Kills In All Missions", enemieskill);
	}

	public void SaveTotalEnemiesKillByWeapon(){
		// The key includes CurrentWeaponName, so each weapon keeps its own count.
		int Weaponenemieskill=PlayerPrefs.GetInt("Total Enemies Kills By Weapon "+PlayerPref.CurrentWeaponName);
		Weaponenemieskill++;
		PlayerPrefs.SetInt("Total Enemies Kills By Weapon "+PlayerPref.CurrentWeaponName,Weaponenemieskill);
	}

	public void SaveTotalHeadShoot(string shottype)
	{	
		// Counts under "Total " plus the shot type; only "HeadShot" also triggers the head-shot
		// animation.
		int totalshot=PlayerPrefs.GetInt("Total "+shottype);
		totalshot++;
		if (shottype == "HeadShot") {
			gameObject.GetComponent<ExtraItemADs> ().headshoot_in ();
		}

		PlayerPrefs.SetInt("Total "+shottype,totalshot);
	}

	/// <summary>
	/// Adds this mission's elapsed time to the lifetime total and zeroes it, so it is added once.
	/// </summary>
	public void saveTotalTime(){
		PlayerPref.TotalTimePlayed=PlayerPrefs.GetFloat("Total Time Played");
		PlayerPref.TotalTimePlayed += timer;
		timer = 0f;
		PlayerPrefs.SetFloat("Total Time Played", PlayerPref.TotalTimePlayed);
	}

	public void GameCompleted()
	{
		SingletonMonoBehaviour<AndroidInterface>.Instance.GameFinish ();
		AudioListener.volume=0;

		GPGamePause.music.Pause ();

		// Setting IsGameOver first stops Update before the time is saved and the panel opens.
		PlayerPref.IsGameOver = true;
		saveTotalTime();
		GPGameCompleted.Gamecompleted.SetActive(true);
		GPMain.Menu.SetActive(false);
		GPMain.Minimap.SetActive(false);
		GPMain.FPSMenu.SetActive(false);
		// Random.Range with int bounds excludes the upper one, so any index from 0 to Length-1 can
		// be picked; hints needs at least one entry.
		GPGameCompleted.Hint.text=hints[UnityEngine.Random.Range(0,hints.Length)];
		GPGameCompleted.TxtQuest.text=PlayerPref.TotalQuest.ToString();

		// Reward is 12 plus 2 per kill: 5 kills adds 22, shown as +22 and saved.
		PlayerPref.TotalDoller = PlayerPref.TotalDoller + 12 + (PlayerPref.KillEnemy * 2);
		GPGameCompleted.TxtCash.text = "+" + (12 + (PlayerPref.KillEnemy * 2));
		PlayerPrefs.SetInt("TotalDoller",PlayerPref.TotalDoller);
		Time.timeScale=0;
	}

	public void Reset()
	{
		GPMain.TxtCash.text = PlayerPref.TotalDoller.ToString();
		GPMain.TxtMedal.text = PlayerPref.TotalMedal.ToString();
		GPMain.TxtGarnade.text = PlayerPref.TotalGrenade.ToString("00");
		GPMain.TxtArmor.text = PlayerPref.TotalArmor.ToString("00");
	}

	public void CrossHairColer_red()
	{
		GPMain.crossHair1.GetComponent<Image>().color = Color.red;
	}
	public void CrossHairColer_white()
	{
		GPMain.crossHair1.GetComponent<Image>().color = Color.white;
	}

	public void CrossHairHide()
	{
		GPMain.crossHair1.SetActive(false);
	}
	public void CrossHairShow()
	{
		GPMain.crossHair1.SetActive(true);
	}

	// zoom controll
	public void Zoom_in1()
	{
		// The touch controls hide at once, but the weapon layer and scope image change only after
		// 0.25 s, and only if IsZoom is still true by then.
		GPZoom.MainMenu.SetActive(false);
		GPZoom.Jump.SetActive(false);
		GPZoom.garnade.SetActive(false);
		GPZoom.Gun.SetActive(false);
		GPZoom.MoveInput.SetActive(false);
		StartCoroutine(SetLayerOnAll(22, 0.25f));
		// Setting the slider fires its listener too, which writes the same value to Fov.
		GPZoom.ZoomSlider.value = 25;
		PlayerPref.Fov = (int)GPZoom.ZoomSlider.value;
		GPMain.crossHair1.GetComponent<Image>().enabled=false;
		GPMain.crossCentre.GetComponent<Image>().enabled=false;
		CrossHairHide();
		PlayerPref.IsZoom = true;
	}

	public void Zoom_out()
	{
		// Clearing IsZoom first makes any zoom-in coroutine that is still waiting give up.
		PlayerPref.IsZoom = false;
		GPZoom.Zoomimage.SetActive(false);
		GPZoom.MainMenu.SetActive(true);
		GPZoom.Jump.SetActive(true);
		GPZoom.garnade.SetActive(true);
		GPZoom.Gun.SetActive(true);
		GPZoom.MoveInput.SetActive(true);
		StartCoroutine(SetLayerOnAll(8, 0.0f));
		GPZoom.WeaponCamera.fieldOfView = 90;
		GPMain.crossHair1.GetComponent<Image>().enabled=true;
		GPMain.crossCentre.GetComponent<Image>().enabled=true;
		// The crosshair images are re-enabled but the crosshair object stays hidden until
		// CrossHairShow.
		CrossHairHide();
	}
		
	/// <summary>
	/// Moves the current gun and every child, inactive ones included, to layer after delay seconds
	/// of scaled time; layer 22 also shows the scope image.
	/// </summary>
	IEnumerator SetLayerOnAll(int layer, float delay)
	{
		yield return new WaitForSeconds(delay);
		// A zoom-out within the delay cancels the pending zoom-in.
		if (layer == 22 && !PlayerPref.IsZoom) yield break;
		GameObject Gun = PlayerPref.CurrentGun;
		CrossHairHide();
		Gun.layer = layer;
		foreach (Transform t in Gun.GetComponentsInChildren<Transform>(true))
		{
			t.gameObject.layer = layer;
		}
		if (layer == 22) {
			GPZoom.Zoomimage.SetActive(true);
		}
	}

	public void Amo(int amo,int bulletleft)
	{
		// A separate label from the one Ammo writes, shown as bulletleft/amo.
		GPMain.TxtBulletLeft.text=bulletleft+"/"+amo;
	}

	public string[] hints;
	public void Replay()
	{	
		// Time.timeScale is global and would stay 0 in the reloaded scene, so it is restored
		// first.
		Time.timeScale=1;
		Application.LoadLevel (Application.loadedLevelName);
	}

	public void Resume()
	{
		AudioListener.volume=1;
		// musiconnoff decides whether the music restarts or resumes.
		musiconnoff();
		Time.timeScale=1;
		PlayerPref.IsGamePause = false;
	}

	/// <summary>
	/// Mission arrays are 0-based, so mission n reads index n-1; mission n's scene is build index n+1.
	/// </summary>
	public void NextMission()
	{
		int nextmission=PlayerPref.MissionNo+1;
		// Max keeps any higher unlock value already stored.
		PlayerPrefs.SetInt ("Total_unlock_levels", Mathf.Max (PlayerPrefs.GetInt ("Total_unlock_levels"), PlayerPref.MissionNo + 1));
		PlayerPref.IsComeFromMenu=true;

		// Needs an object named AllMissionInfo in the current scene.
		info=GameObject.Find("AllMissionInfo").GetComponent<AllMissionInfo>();
		PlayerPref.LevelNo=nextmission;
		PlayerPref.MissionNo=nextmission;
		PlayerPref.MissionTask = info.MissionTask[nextmission-1];
		PlayerPref.MissionName=info.MissionName[nextmission-1];
		PlayerPref.TotalEnemy=info.TotalKillInMission[nextmission-1];
		Debug.Log ("Totalkillenmies==  " + PlayerPref.TotalEnemy);
		Application.LoadLevel (nextmission + 1);
		PlayerPref.IsComeFromMenu=true;
	}

	public void Home()
	{
		Time.timeScale=1;
		// Adds this mission's time to the lifetime total before scene 0 loads.
		saveTotalTime();
		Application.LoadLevel (0);
		
	}

	public void Pause()
	{	
		AudioListener.volume=0;
		GPGamePause.music.Pause ();
		PlayerPref.IsGamePause = true;

		// Both bottom bars are hidden first, then only the one matching the network state is
		// shown.
		GameObject panel = GPGamePause.Pause.transform.Find ("Panel").gameObject;
		panel.transform.Find ("BOTTOM").gameObject.SetActive (false);
		panel.transform.Find ("BOTTOM_withoutnet").gameObject.SetActive (false);

		if (Application.internetReachability == NetworkReachability.NotReachable) {
			panel.transform.Find ("BOTTOM_withoutnet").gameObject.SetActive (true);
		} else {
			panel.transform.Find ("BOTTOM").gameObject.SetActive (true);
		}
		Time.timeScale=0;
	}

	public void setting(){
		// Only the time scale changes; IsGamePause stays as it is, so Update keeps running with
		// zero delta.
		Time.timeScale=0;
	}

	public void unsetting(){
		Time.timeScale=1;
	}

	public void GameOver()
	{
		SingletonMonoBehaviour<AndroidInterface>.Instance.GameFinish ();
		AudioListener.volume=0;

		// Needs a ColorCorrectionCurves component on the main camera.
		Camera.main.transform.GetComponent<ColorCorrectionCurves> ().enabled = true;

		GPGamePause.music.Pause ();
		PlayerPref.IsGameOver = true;
		GPMain.Menu.SetActive(false);
		GPMain.Minimap.SetActive(false);
		GPMain.FPSMenu.SetActive(false);
		GPGameOver.GameOver.SetActive(true);
		GPGameOver.Quest.text=PlayerPref.TotalQuest.ToString();		
		// Same reward as GameCompleted, 12 plus 2 per kill, paid on failure too.
		PlayerPref.TotalDoller = PlayerPref.TotalDoller + 12 + (PlayerPref.KillEnemy * 2);
		GPGameOver.Cash.text = "+" + (12 + (PlayerPref.KillEnemy * 2));
		PlayerPrefs.SetInt("TotalDoller",PlayerPref.TotalDoller);
		Time.timeScale=0;
	}

	public void healthTextanimate(){
		gameObject.GetComponent<ExtraItemADs> ().healthfull_in (); 
	}

	public void magzinefullanimation(){
		gameObject.GetComponent<ExtraItemADs> ().Resetmagzine ();
	}

	public void musiconnoff(){
		// A music value of 1 calls Play, which starts the clip over; any other value resumes it
		// with UnPause.
		if (PlayerPrefs.GetInt ("music") == 1) {
			GPGamePause.music.Play ();
		} else {
			GPGamePause.music.UnPause ();
		}
	}

	IEnumerator EnjoyingWindow_in()
	{	
		// A realtime wait, because GameCompleted sets timeScale to 0 before 2.7 s pass and a
		// scaled wait would never end.
		yield return new WaitForSecondsRealtime (2.7f);
		GetComponent<ExtraItemADs> ().EnjoyingWindwoAnimate_in ();
	}
	public void EnjoyingWindow_out()
	{	
		gameObject.GetComponent<ExtraItemADs>().EnjoyingWindwoAnimate_out();
	}
	public void RateUs(string url)
	{
		// Stops the rate window from being scheduled again.
		PlayerPrefs.SetInt ("IsRate", 1);
		gameObject.GetComponent<ExtraItemADs>().RateusAnimate_out();
	}
}
