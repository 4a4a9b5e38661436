/*
 * Holds game-wide state as static fields that any script can read, such as score, ammo, mission
 * and quest progress, and the settings flags that MM_Setting sets. Nothing here writes to disk, so
 * the values last only while the app runs; MM_Setting copies the settings into Unity's
 * PlayerPrefs.
 */
using UnityEngine;

public sealed class PlayerPref{

	
	public static int Score;
	public static int Health;
	public static int Remaining_Bullet;
	public static int BulletLeft;
	public static int Ammo;
	public static int LevelNo;
	//level
	public static int TotalDoller,TotalMedal,TotalGrenade,TotalArmor;
	public static int TotalEnemyKills;
	//stats
	public static int HeadShoot,TotalHeadShoot;
	//Quest 
	public static bool IsPickArmor = false, IsStartArmor = false;
	public static bool IsComeFromMenu =  true;
    public static string CurrentWeaponName = "Sniper";
    public static int CurrentGunIndex = 0;
    public static int RewardedBonus = 0;
    public static string RewardedBonusType = "Cash";
    public static int Fov = 1;
    #region newUI
    public static int Range_AutoFire = 500;
    public static int TotalEnemy = 10;
    public static int KillEnemy = 0;
    public static int MissionNo = 1;
    public static int TotalQuest = 0;
    #endregion
    #region quest
    public static int primarygun = 0;
    public static int secondarygun = 2;
    public static bool is_apply_chang = true;
    public static bool isGarnadeThrough = false;
    public static bool isMinesTextShow = false;
    public static int DefuseBombTime = 0;
    public static string MissionTask = "Eleminate all Enemies in the first mission";
    public static bool isExtraItemPick = false;
    public static int ExtraTask_achivement = 0;
    public static int TotalExtraTask = 0; // total extra done through the game
    public static string MissionName = "SuicideFactory";
    #endregion

     public static  float TotalTimePlayed = 0;

    public static bool Use_AutoFire = true;
    /// <summary>
    /// MM_Setting sets this from the "autoshoot" setting; Use_AutoFire above is a separate flag.
    /// </summary>
    public static bool AutoFire = true;
    public static bool IsGameOver = false;
	public static bool IsGamePause = false;
	public static bool IsSoundOn = true;
	public static bool IsMusicOn = true;
	public static bool IsQualityLow = true;
	/// <summary>
	/// It is zero until MM_Setting loads the stored "sensivity" value.
	/// </summary>
	public static float Sensitivity;
    public static GameObject CurrentGun = null;
    public static bool IsZoom = false;
/// <summary>
/// It is null until some script assigns a slider.
/// </summary>
public static UnityEngine.UI.Slider Menu_Loading;
   

}
