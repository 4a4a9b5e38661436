/*
 * Runs the main menu: level selection, a shop for guns, grenades and armour, quest rewards and a
 * stats page, all keeping progress in PlayerPrefs and mirroring totals in the static PlayerPref
 * fields. Start loads progress, fills the level tiles and seeds defaults. Open_Waapon must run
 * before the shop methods, because it caches each gun panel's child objects and sets CurrentGun
 * and CurrentUpgradeGun_Level. Each purchase or upgrade takes two calls: a check method opens
 * either a confirmation panel or a not-enough-funds panel, and a matching Yes method deducts the
 * price, saves it and refreshes the UI. Changes to the currency counters are animated through
 * animation_number, which has iTween call back into private methods by name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// The same GameObject must also carry an MM_Animation component, because the counter callbacks
/// fetch it with GetComponent on every update tick.
/// </summary>
public class MM_manager : MonoBehaviour
{
    /// <summary>
    /// Number of unlocked levels, read from "Total_unlock_levels" in Start. Tiles whose index is
    /// below this value are shown as open.
    /// </summary>
    private int total_level_unlock = 0;
    public string GameName = "狙击手 Shooter";
    [Header("Menu")]
    public Menu OBMenu;
    [Header("Mission")]
    public LevelSelection OBLevelselection;
    [Header("Weapon")]
    public Weapon OBWeapon;
    [Header("QUEST")]
    public Quest OBQuest;
    [Header("SCORE")]
    public Score OBScore;
    [Header("STORE")]
    public Store OBStore;
    [Header("Turorial")]
    public Tutorial OBTutorial;
    /// <summary>
    /// Stat bonuses worked out by WeaponUpgrade(1) and written to PlayerPrefs only by
    /// YesUpdrage(1). The check must therefore come before the confirmation in the same session, or
    /// the values stored are stale.
    /// </summary>
    int plus_range = 0;
    int plus_damage = 0;
    int plus_accuracy = 0;
    /// <summary>
    /// Index of the gun shown in the shop. It indexes Gun, the stat arrays, GunPrice, GunName and
    /// the W* panel caches alike. Because it is static, every instance shares it.
    /// </summary>
    public static int Gun_Num = 0;
    /// <summary>
    /// Gun model now shown. SelectGun, openOtherItem and the shop-closing methods call SetActive on
    /// it, so Open_Waapon or BWeapon must have assigned it first.
    /// </summary>
    GameObject CurrentGun;
    /// <summary>
    /// The one CUpdrage level indicator that is meant to be visible. Every change hides this object
    /// first, then shows and stores the new one.
    /// </summary>
    GameObject CurrentUpgradeGun_Level;
    /// <summary>
    /// Per-panel caches of the "lock" children, built by Open_Waapon and indexed by gun number like
    /// OBWeapon.GunPanel.
    /// </summary>
    GameObject[] WLock;

    /// <summary>
    /// Marker objects on each gun panel showing which gun is primary or secondary. Primary and
    /// Secondary keep exactly one of each switched on.
    /// </summary>
    GameObject[] WPrimary;
    GameObject[] WSecondary;
    GameObject[] WPrice;
    GameObject[] WTextPrice;
    public Text TextTotalQuest;
    /// <summary>
    /// Started by animation_number for each counter animation and stopped by stopsound when the
    /// tween completes.
    /// </summary>
    public AudioSource counting;
    public GameObject Exit_window;
    /// <summary>
    /// ColorDark and ColorLowAlpha dim the ADS button and its icon on the buy confirmation when the
    /// device is offline.
    /// </summary>
    public Color ColorDark;
    public Color ColorLowAlpha;
    public GameObject contactUs;

    public Image sprt;
    /// <summary>
    /// Set only by openOtherItem ("grenade" or "armor"). It is appended to "upgrade" to form the
    /// item level keys, and it selects the branch in the item buy and upgrade methods.
    /// </summary>
    string itemtype;

    [System.Serializable]
    public class LevelSelection
    {
        public GameObject[] LevelSelectionO;
        public Slider[] LoadingSlder;
        /// <summary>
        /// Indexed by a level's stored star count. Star[0] is also used for every locked tile.
        /// </summary>
        public Sprite[] Star;
        public AllMissionInfo info;
    }

    [System.Serializable]
    public class Weapon
    {
        public GameObject[] Gun;
        public Slider slRange;
        public Slider slDamage;
        public Slider slAccuracy;
        public Slider slUpgRange;
        public Slider slUpgDamage;
        public Slider slUpgAccuracy;
        public Slider slBRange;
        public Slider slBDamage;
        public Slider slBAccuracy;
        public Slider slBUpgRange;
        public Slider slBUpgDamage;
        public Slider slBUpgAccuracy;
        public Slider slBPlusRange;
        public Slider slBPlusDamage;
        public Slider slBPlusAccuracy;

        /// <summary>
        /// Base stats per gun. The matching upg* entry sets the per-level step: a third of the gap,
        /// as computed by upgragevalue.
        /// </summary>
        public int[] range;
        public int[] damage;
        public int[] accuracy;


        public int[] upgRange;
        public int[] upgDamage;
        public int[] upgAccuracy;

        public Text TxtTotalDaller;
        public Text TxtTotalMedal;
        public Text TxtTotalGarnade;
        public Text TxtTotalArmor;

        public GameObject Buy;
        public GameObject upgrade;
        public GameObject ItemUpgrade;
        public Text TxtGunName;

        public string[] GunName;

        /// <summary>
        /// True means the gun is priced in cash (TotalDoller); false means its GunPrice is taken
        /// from medals.
        /// </summary>
        public bool[] IsBuyedByDoller;
        public int[] GunPrice;
        /// <summary>
        /// Indexed by the current upgrade level. A gun's level can reach 4, because the upgrade
        /// button stays visible up to level 3, so this array and CUpdrage need at least five
        /// entries. The item methods also index it by item level.
        /// </summary>
        public int[] upgradePrice;
        /// <summary>
        /// Medal price of the next grenade or armour upgrade, indexed by item level. Levels start
        /// at 1 and can reach 4.
        /// </summary>
        public int[] OtherItemPrice;

        public GameObject primary;
        public GameObject secondary;

        public Sprite Select_Pr_Sec;
        public Sprite UnSelect_Pr_Sec;
        public int grenadePrice = 100;
        public int ArmorPrice = 100;
        /// <summary>
        /// Not-enough-funds panel. Its "Panel" child holds eight variants: cash, medal, grenade and
        /// armour, each with a "_withoutnet" copy.
        /// </summary>
        public GameObject LOfMondy;
        public GameObject SWantoBuyGun;
        public GameObject SWantoBuyOtherItem;
        public GameObject SWantoUpgradeGun;
        public GameObject SWantoUpgradeItem;
        public GameObject SWantoUpgradeOtherItem;
        public Text txtCDollerBuy;
        public Text TxtCMedalUpgrade;
        public GameObject CDoller;
        public GameObject CMedal;

        /// <summary>
        /// Level indicator objects, one per upgrade level. Only CurrentUpgradeGun_Level is meant to
        /// be active.
        /// </summary>
        public GameObject[] CUpdrage;
        public Text CTxtupgradePrice;
        public GameObject CSliders;
        public GameObject CGarnade;
        public GameObject CArmor;

        public GameObject BtnOtherItem;
        public GameObject BtnGuns;
        public Image Btnprimary;
        public Image BtnSecodary;
        public Sprite BtnCheck;
        public Sprite BtnUncheck;
        public GameObject[] GunPanel;


    }

    [System.Serializable]
    public class Menu
    {
        public Text TxtMedal;
        public Text TxtCash;
        public GameObject Gun_modal;
    }

    [System.Serializable]
    public class Quest
    {
        public Text TxtMedal;
        public Text TxtCash;
        public Text TxtGarnade;
        public Text TxtArmor;
    }

    [System.Serializable]
    public class Store
    {
        public Text TxtMedal;
        public Text TxtCash;
    }

    [System.Serializable]
    public class Score
    {
        public Text TxtHeadshot;
        public Text TxtKill;
        public Text TxtTotalTime;
        public Text TxtMedal;
        public Text TxtCash;
    }

    [System.Serializable]
    public class Tutorial
    {
        public GameObject Menu;
        public GameObject shop;
    }

    void Start()
    {
        
        // Resets the global listener volume to full whenever the menu starts, whatever value it
        // held before.
        AudioListener.volume = 1;

        // Stores the tutorial flag, the key whose presence Open_Waapon tests with HasKey.
        PlayerPrefs.SetInt("TutotialComplete", 1);
        // Replaces any slider array assigned in the inspector with one slot per tile; the loop
        // below fills it from each tile's "Slider" child.
        OBLevelselection.LoadingSlder = new Slider[OBLevelselection.LevelSelectionO.Length];

        // On a first run the unlock count is seeded to 1, so tile 0 opens.
        if (!PlayerPrefs.HasKey("Total_unlock_levels"))
        {
            PlayerPrefs.SetInt("Total_unlock_levels", 1);
        }
        total_level_unlock = PlayerPrefs.GetInt("Total_unlock_levels");
        int i = 0;
        // Each tile needs children named "LevelName", "TargetTask", "Slider", "Lock" and "Stars".
        // info.MissionName and info.MissionTask need at least as many entries as there are tiles.
        for (i = 0; i < OBLevelselection.LevelSelectionO.Length; i++)
        {
            OBLevelselection.LevelSelectionO[i].transform.Find("LevelName").GetComponent<Text>().text = OBLevelselection.info.MissionName[i];
            OBLevelselection.LevelSelectionO[i].transform.Find("TargetTask").GetComponent<Text>().text = OBLevelselection.info.MissionTask[i];
            OBLevelselection.LoadingSlder[i] = OBLevelselection.LevelSelectionO[i].transform.Find("Slider").GetComponent<Slider>();
            OBLevelselection.LoadingSlder[i].gameObject.SetActive(false);
            // The integer Random.Range excludes its upper bound, so a level with no stored star
            // count gets 2, which later indexes Star[2].
            if (!PlayerPrefs.HasKey("Star " + i))
            {
                PlayerPrefs.SetInt("Star " + i, UnityEngine.Random.Range(2, 3));
            }

            // Example: with an unlock count of 3, tiles 0–2 show their stored stars and no lock,
            // and tile 3 onward shows the lock and Star[0].
            if (i >= total_level_unlock)
            {
                OBLevelselection.LevelSelectionO[i].transform.Find("Lock").gameObject.SetActive(true);
                OBLevelselection.LevelSelectionO[i].transform.Find("Stars").GetComponent<Image>().sprite = OBLevelselection.Star[0];
            }
            else
            {
                OBLevelselection.LevelSelectionO[i].transform.Find("Stars").GetComponent<Image>().sprite = OBLevelselection.Star[PlayerPrefs.GetInt("Star " + i)];
                OBLevelselection.LevelSelectionO[i].transform.Find("Lock").gameObject.SetActive(false);
            }
        }

        // Gun 0 is marked owned on every start, and defaultvaluesset below marks gun 1 as well.
        PlayerPrefs.SetInt("IsGunBuyed" + 0, 1);

        // PlayerPref holds in-memory copies of the totals. A missing key reads as 0, so a new
        // player starts with nothing.
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");

        defaultvaluesset();
        OBMenu.TxtCash.text = "" + PlayerPref.TotalDoller;
        OBMenu.TxtMedal.text = "" + PlayerPref.TotalMedal;


        OBQuest.TxtCash.text = "" + PlayerPref.TotalDoller;
        OBQuest.TxtMedal.text = "" + PlayerPref.TotalMedal;

        // Only "Primary" is checked. "Secandary" is seeded alongside it under the key spelling the
        // rest of the class reads.
        if (!PlayerPrefs.HasKey("Primary"))
        {
            PlayerPrefs.SetInt("Primary", 0);
            PlayerPrefs.SetInt("Secandary", 1);
        }

        PlayerPref.primarygun = PlayerPrefs.GetInt("Primary");
        PlayerPref.secondarygun = PlayerPrefs.GetInt("Secandary");

        // Shows the contact button only when AndroidInterface.contactUsControl is true.
        contactUs.SetActive(AndroidInterface.contactUsControl);
    }

    public void exitGame()
    {
        Application.Quit();
    }

    public void openurl(string url)
    {
        Application.OpenURL(url);
    }



    void Update()
    {
       
    }


    /// <summary>
    /// Writes the owned flags for guns 0 and 1. Open_Waapon's lock loop reads these flags, so both
    /// guns appear unlocked.
    /// </summary>
    void defaultvaluesset()
    {
        PlayerPrefs.SetInt("IsGunBuyed" + 0, 1);
        PlayerPrefs.SetInt("IsGunBuyed" + 1, 1);
    }

    /// <summary>
    /// Shows Gun_Num's model and its base stats, without the stored bonus that SelectGun adds. It
    /// does not hide the previous CurrentGun.
    /// </summary>
    public void BWeapon()
    {
        CurrentGun = OBWeapon.Gun[Gun_Num];
        CurrentGun.SetActive(true);
        OBWeapon.slRange.value = OBWeapon.range[Gun_Num];
        OBWeapon.slDamage.value = OBWeapon.damage[Gun_Num];
        OBWeapon.slAccuracy.value = OBWeapon.accuracy[Gun_Num];

    }
    /// <summary>
    /// Opens the gun shop on gun 0. It builds the per-panel caches used by SelectGun, Primary,
    /// Secondary and YesBuyGun, then sets the stat sliders, lock icons, prices and level indicator.
    /// </summary>
    public void Open_Waapon()
    {
        Gun_Num = 0;
        WLock = new GameObject[OBWeapon.GunPanel.Length];
        WPrimary = new GameObject[OBWeapon.GunPanel.Length];
        WSecondary = new GameObject[OBWeapon.GunPanel.Length];
        WPrice = new GameObject[OBWeapon.GunPanel.Length];
        WTextPrice = new GameObject[OBWeapon.GunPanel.Length];
        // Gun_Num is 0 throughout this loop, so every pass sets the primary and secondary button
        // sprites for gun 0; only the child caching depends on i.
        for (int i = 0; i < OBWeapon.GunPanel.Length; i++)
        {
            WLock[i] = OBWeapon.GunPanel[i].transform.Find("lock").gameObject;
            WPrimary[i] = OBWeapon.GunPanel[i].transform.Find("primary").gameObject;
            WSecondary[i] = OBWeapon.GunPanel[i].transform.Find("secondary").gameObject;
            WPrice[i] = OBWeapon.GunPanel[i].transform.Find("price").gameObject;
            WTextPrice[i] = WPrice[i].transform.Find("Text").gameObject;

            if (PlayerPref.primarygun == Gun_Num)
            {
                OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
                OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
            }
            else if (PlayerPref.secondarygun == Gun_Num)
            {
                OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
                OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;

            }
            else if (PlayerPref.secondarygun != Gun_Num && PlayerPref.primarygun != Gun_Num)
            {
                OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
                OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
            }
        }

        OBMenu.Gun_modal.SetActive(true);
        CurrentGun = OBWeapon.Gun[0];
        CurrentGun.SetActive(true);
        OBWeapon.TxtTotalDaller.text = "" + PlayerPref.TotalDoller;
        OBWeapon.TxtTotalMedal.text = "" + PlayerPref.TotalMedal;
        OBWeapon.TxtTotalArmor.text = "" + PlayerPrefs.GetInt("TotalArmor");
        OBWeapon.TxtTotalGarnade.text = "" + PlayerPrefs.GetInt("TotalGarnade");
        OBWeapon.TxtGunName.text = OBWeapon.GunName[Gun_Num];
        OBWeapon.CGarnade.SetActive(false);
        OBWeapon.CArmor.SetActive(false);
        // Base stats only. Unlike SelectGun, the "PlusRange"/"PlusDamage"/"PlusAccuracy" bonus is
        // not added here.
        OBWeapon.slRange.value = OBWeapon.range[Gun_Num];
        OBWeapon.slDamage.value = OBWeapon.damage[Gun_Num];
        OBWeapon.slAccuracy.value = OBWeapon.accuracy[Gun_Num];
        OBWeapon.slUpgRange.value = OBWeapon.upgRange[Gun_Num];
        OBWeapon.slUpgDamage.value = OBWeapon.upgDamage[Gun_Num];
        OBWeapon.slUpgAccuracy.value = OBWeapon.upgAccuracy[Gun_Num];

        PlayerPrefs.SetInt("IsGunBuyed" + 0, 1);
        // Requires the stored primary and secondary indices to be valid GunPanel indices.
        WPrimary[PlayerPref.primarygun].SetActive(true);
        WSecondary[PlayerPref.secondarygun].SetActive(true);

        // Gun.Length is used to index the W* arrays, which are sized by GunPanel.Length, so Gun
        // must not be longer than GunPanel. For owned guns the indicator and price use gun 0's
        // level (Gun_Num), not gun i's.
        for (int i = 0; i < OBWeapon.Gun.Length; i++)
        {
            if (PlayerPrefs.GetInt("IsGunBuyed" + i) == 0)
            {
                WLock[i].SetActive(true);
                WPrice[i].SetActive(true);
                OBWeapon.CUpdrage[0].SetActive(true);
                CurrentUpgradeGun_Level = OBWeapon.CUpdrage[0];
            }
            else
            {
                OBWeapon.Buy.SetActive(false);
                WLock[i].SetActive(false);
                WPrice[i].SetActive(false);
                OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)].SetActive(true);
                CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
                OBWeapon.CTxtupgradePrice.text = "" + OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
            }
            WTextPrice[i].GetComponent<Text>().text = "" + OBWeapon.GunPrice[i];
        }

        // The upgrade button shows while the level is 0 to 3. After the upgrade that reaches 4 it
        // is hidden, so gun levels stop at 4.
        if (PlayerPrefs.GetInt("upgrade" + Gun_Num) <= 3)
        {
            OBWeapon.upgrade.SetActive(true);
        }
        else
        {
            OBWeapon.upgrade.SetActive(false);
        }

        OBWeapon.primary.SetActive(true);
        OBWeapon.secondary.SetActive(true);
        OBWeapon.BtnOtherItem.SetActive(false);
        OBWeapon.BtnGuns.SetActive(true);

        // With no tutorial flag stored, the primary/secondary and tab buttons are hidden and guns
        // 0 and 1 show as locked with prices.
        if (!PlayerPrefs.HasKey("TutotialComplete"))
        {
            OBWeapon.primary.SetActive(false);
            OBWeapon.secondary.SetActive(false);
            OBWeapon.BtnOtherItem.SetActive(false);
            OBWeapon.BtnGuns.SetActive(false);
            WPrimary[0].SetActive(false);
            WSecondary[0].SetActive(false);
            WPrimary[1].SetActive(false);
            WSecondary[1].SetActive(false);
            WLock[0].SetActive(true);
            WPrice[0].SetActive(true);
            WLock[1].SetActive(true);
            WPrice[1].SetActive(true);

            OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
            OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
        }

    }



    /// <summary>
    /// Takes a fixed 100 cash. The counter animates from the old to the new total before the value
    /// is saved.
    /// </summary>
    public void Tutorial_Gun1()
    {
        animation_number(PlayerPref.TotalDoller, PlayerPref.TotalDoller - 100, "shopCashAnimation");
        PlayerPref.TotalDoller = PlayerPref.TotalDoller - 100;
        PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);

    }
    /// <summary>
    /// Highlights the secondary button and takes a fixed 100 medals, animated and saved the same
    /// way as Tutorial_Gun1.
    /// </summary>
    public void Tutorial_Gun2()
    {
       
        OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
        OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;

        animation_number(PlayerPref.TotalMedal, PlayerPref.TotalMedal - 100, "shopMedalAnimation");
        PlayerPref.TotalMedal = PlayerPref.TotalMedal - 100;
        PlayerPrefs.SetInt("TotalMedal", PlayerPref.TotalMedal);
    }

    /// <summary>
    /// Switches the shop to gun Gunno. It hides the previous model, so CurrentGun and
    /// CurrentUpgradeGun_Level must already be set by Open_Waapon.
    /// </summary>
    public void SelectGun(int Gunno)
    {
        Gun_Num = Gunno;
        CurrentGun.SetActive(false);
        CurrentGun = OBWeapon.Gun[Gun_Num];
        CurrentGun.SetActive(true);

        if (PlayerPref.primarygun == Gun_Num)
        {
            OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
            OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
        }
        else if (PlayerPref.secondarygun == Gun_Num)
        {
            OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
            OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
        }
        else if (PlayerPref.secondarygun != Gun_Num && PlayerPref.primarygun != Gun_Num)
        {
            OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
            OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
        }
        // Shown stats are base plus stored bonus. Example: range 50 and "PlusRange3" of 20 put the
        // slider at 70.
        OBWeapon.slRange.value = OBWeapon.range[Gun_Num] + PlayerPrefs.GetInt("PlusRange" + Gun_Num);
        OBWeapon.slDamage.value = OBWeapon.damage[Gun_Num] + PlayerPrefs.GetInt("PlusDamage" + Gun_Num);
        OBWeapon.slAccuracy.value = OBWeapon.accuracy[Gun_Num] + PlayerPrefs.GetInt("PlusAccuracy" + Gun_Num);

        OBWeapon.slUpgRange.value = OBWeapon.upgRange[Gun_Num];
        OBWeapon.slUpgDamage.value = OBWeapon.upgDamage[Gun_Num];
        OBWeapon.slUpgAccuracy.value = OBWeapon.upgAccuracy[Gun_Num];
        OBWeapon.TxtGunName.text = OBWeapon.GunName[Gun_Num];

        OBWeapon.CSliders.SetActive(true);
        // Unowned gun: shows Buy instead of upgrade and primary/secondary, shows the gun price,
        // and resets the indicator to level 0.
        if (PlayerPrefs.GetInt("IsGunBuyed" + Gun_Num) == 0)
        {
            OBWeapon.Buy.SetActive(true);
            OBWeapon.upgrade.SetActive(false);
            OBWeapon.primary.SetActive(false);
            OBWeapon.secondary.SetActive(false);
            OBWeapon.txtCDollerBuy.text = "" + OBWeapon.GunPrice[Gun_Num];
            // The medal upgrade price text is a fixed 50 here and does not come from any price
            // array.
            OBWeapon.TxtCMedalUpgrade.text = "" + 50;
            CurrentUpgradeGun_Level.SetActive(false);
            OBWeapon.CUpdrage[0].SetActive(true);
            CurrentUpgradeGun_Level = OBWeapon.CUpdrage[0];
            OBWeapon.CTxtupgradePrice.text = "" + OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)];

            // Chooses the cash or medal icon to match the currency the gun is priced in.
            if (OBWeapon.IsBuyedByDoller[Gun_Num] == true)
            {
                OBWeapon.CMedal.SetActive(false);
                OBWeapon.CDoller.SetActive(true);
            }
            else
            {
                OBWeapon.CMedal.SetActive(true);
                OBWeapon.CDoller.SetActive(false);
            }
        }
        else
        {
            // Owned gun: the upgrade button follows the same level-3 cutoff as Open_Waapon, and
            // the indicator and price follow the gun's stored level.
            OBWeapon.Buy.SetActive(false);
            if (PlayerPrefs.GetInt("upgrade" + Gun_Num) <= 3)
            {
                OBWeapon.upgrade.SetActive(true);
            }
            else
            {
                OBWeapon.upgrade.SetActive(false);
            }
            OBWeapon.primary.SetActive(true);
            OBWeapon.secondary.SetActive(true);
            CurrentUpgradeGun_Level.SetActive(false);

            OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)].SetActive(true);
            CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
            OBWeapon.CTxtupgradePrice.text = "" + OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
        }
        OBWeapon.CArmor.SetActive(false);
        OBWeapon.CGarnade.SetActive(false);
        OBWeapon.BtnOtherItem.SetActive(false);
        OBWeapon.BtnGuns.SetActive(true);
    }

    /// <summary>
    /// First step of buying Gun_Num. It checks the balance in the gun's currency and opens either
    /// the confirmation (SWantoBuyGun) or the not-enough-funds panel; YesBuyGun does the actual
    /// purchase.
    /// </summary>
    public void Buy_Gun()
    {
        // Reloads totals from PlayerPrefs so the comparison uses stored values rather than
        // possibly older cached ones.
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");

        // All eight variants are hidden first, so at most one is switched on below.
        GameObject panel = OBWeapon.LOfMondy.transform.Find("Panel").gameObject;
        panel.transform.Find("Cash").gameObject.SetActive(false);
        panel.transform.Find("Medal").gameObject.SetActive(false);
        panel.transform.Find("Grenade").gameObject.SetActive(false);
        panel.transform.Find("Armor").gameObject.SetActive(false);
        panel.transform.Find("Cash_withoutnet").gameObject.SetActive(false);
        panel.transform.Find("Medal_withoutnet").gameObject.SetActive(false);
        panel.transform.Find("Grenade_withoutnet").gameObject.SetActive(false);
        panel.transform.Find("Armor_withoutnet").gameObject.SetActive(false);

        if (OBWeapon.IsBuyedByDoller[Gun_Num])
        {
            if (PlayerPref.TotalDoller >= OBWeapon.GunPrice[Gun_Num])
            {
                OBWeapon.SWantoBuyGun.SetActive(true);
                // When offline, the ADS button on the confirmation is darkened, its Button
                // component is disabled and its icon is faded. Nothing in this method turns them
                // back on.
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    Transform ADS = OBWeapon.SWantoBuyGun.transform.Find("Panel");
                    ADS.Find("ADS").GetComponent<Image>().color=ColorDark;
                    ADS.Find("ADS").GetComponent<Button>().enabled = false;
                    ADS.Find("ADS").Find("icon").GetComponent<Image>().color = ColorLowAlpha;
                }
            }
            else
            {
                // Too little cash: the cash shortfall variant is chosen by connectivity before the
                // panel opens.
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    panel.transform.Find("Cash_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    panel.transform.Find("Cash").gameObject.SetActive(true);
                }
                OBWeapon.LOfMondy.SetActive(true);
            }
        }
        else
        {
            // Medal-priced guns use the same GunPrice entry, compared against TotalMedal.
            if (PlayerPref.TotalMedal >= OBWeapon.GunPrice[Gun_Num])
            {
                OBWeapon.SWantoBuyGun.SetActive(true);
            }
            else
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    panel.transform.Find("Medal_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    panel.transform.Find("Medal").gameObject.SetActive(true);
                }
                OBWeapon.LOfMondy.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Grenade and armour are always priced in cash. itemtype must be set by openOtherItem
    /// beforehand, or neither branch runs.
    /// </summary>
    public void Buy_OtherItem()
    {


        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");

        
        // The item confirmation panel has four variants (grenade or armour, online or offline),
        // reset here so only one shows.
        GameObject p1 = OBWeapon.SWantoBuyOtherItem.transform.Find("Panel").gameObject;
        p1.transform.Find("Grenade").gameObject.SetActive(false);
        p1.transform.Find("Armor").gameObject.SetActive(false);
        p1.transform.Find("Grenade_withoutnet").gameObject.SetActive(false);
        p1.transform.Find("Armor_withoutnet").gameObject.SetActive(false);
        
        GameObject panel = OBWeapon.LOfMondy.transform.Find("Panel").gameObject;
        panel.transform.Find("Cash").gameObject.SetActive(false);
        panel.transform.Find("Medal").gameObject.SetActive(false);
        panel.transform.Find("Grenade").gameObject.SetActive(false);
        panel.transform.Find("Armor").gameObject.SetActive(false);
        panel.transform.Find("Cash_withoutnet").gameObject.SetActive(false);
        panel.transform.Find("Medal_withoutnet").gameObject.SetActive(false);
        panel.transform.Find("Grenade_withoutnet").gameObject.SetActive(false);
        panel.transform.Find("Armor_withoutnet").gameObject.SetActive(false);
        if (itemtype == "grenade")
        {
            
            // Example: with 250 cash and grenadePrice 100, the confirmation opens; with 80 cash,
            // the grenade shortfall panel opens instead.
            if (PlayerPref.TotalDoller >= OBWeapon.grenadePrice)
            {
                OBWeapon.SWantoBuyOtherItem.SetActive(true);
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    p1.transform.Find("Grenade_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    p1.transform.Find("Grenade").gameObject.SetActive(true);
                }

            }
            else
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    panel.transform.Find("Grenade_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    panel.transform.Find("Grenade").gameObject.SetActive(true);
                }
                OBWeapon.LOfMondy.SetActive(true);
            }

        }
        // This is a separate if, not an else-if. It is still exclusive because itemtype holds
        // a single value.
        if (itemtype == "armor")
        {
            if (PlayerPref.TotalDoller >= OBWeapon.ArmorPrice)
            {
                OBWeapon.SWantoBuyOtherItem.SetActive(true);
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    p1.transform.Find("Armor_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    p1.transform.Find("Armor").gameObject.SetActive(true);
                }
            }
            else
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    panel.transform.Find("Armor_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    panel.transform.Find("Armor").gameObject.SetActive(true);
                }
                OBWeapon.LOfMondy.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Completes a gun purchase. The balance is not compared again here; Buy_Gun opens the
    /// confirmation only when the total covers GunPrice.
    /// </summary>
    public void YesBuyGun()
    {
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");
        if (OBWeapon.IsBuyedByDoller[Gun_Num])
        {
            // The animation is started before the total is reassigned, so the counter runs from
            // the old value to the new one.
            animation_number(PlayerPref.TotalDoller, PlayerPref.TotalDoller - OBWeapon.GunPrice[Gun_Num], "shopCashAnimation");
            PlayerPref.TotalDoller = PlayerPref.TotalDoller - OBWeapon.GunPrice[Gun_Num];
            PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);

            WLock[Gun_Num].SetActive(false);
            WPrice[Gun_Num].SetActive(false);
            OBWeapon.Buy.SetActive(false);
            OBWeapon.upgrade.SetActive(true);
            OBWeapon.primary.SetActive(true);
            OBWeapon.secondary.SetActive(true);
            OBWeapon.SWantoBuyGun.SetActive(false);
            // Saving the owned flag keeps the gun unlocked in later Open_Waapon and SelectGun
            // calls.
            PlayerPrefs.SetInt("IsGunBuyed" + Gun_Num, 1);
            CurrentUpgradeGun_Level.SetActive(false);
            // A newly bought gun normally has no "upgrade" key, so GetInt returns 0 and
            // CUpdrage[0] becomes the active indicator.
            OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)].SetActive(true);
            CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)];

        }
        else
        {
            animation_number(PlayerPref.TotalMedal, PlayerPref.TotalMedal - OBWeapon.GunPrice[Gun_Num], "shopMedalAnimation");
            PlayerPref.TotalMedal = PlayerPref.TotalMedal - OBWeapon.GunPrice[Gun_Num];
            PlayerPrefs.SetInt("TotalMedal", PlayerPref.TotalMedal);

            WLock[Gun_Num].SetActive(false);
            WPrice[Gun_Num].SetActive(false);
            OBWeapon.Buy.SetActive(false);
            OBWeapon.upgrade.SetActive(true);
            OBWeapon.primary.SetActive(true);
            OBWeapon.secondary.SetActive(true);
            PlayerPrefs.SetInt("IsGunBuyed" + Gun_Num, 1);
            OBWeapon.SWantoBuyGun.SetActive(false);
            CurrentUpgradeGun_Level.SetActive(false);
            OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)].SetActive(true);
            CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
        }
    }

    /// <summary>
    /// Completes a grenade or armour purchase in cash and adds one to the matching stock. The text
    /// is set directly, without the counter animation used for guns.
    /// </summary>
    public void YesBuyOtherItem()
    {
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");
        PlayerPref.TotalArmor = PlayerPrefs.GetInt("TotalArmor");
        // The grenade count is stored under "TotalGarnade", the key Open_Waapon also reads.
        PlayerPref.TotalGrenade = PlayerPrefs.GetInt("TotalGarnade");
        if (itemtype == "grenade")
        {
            PlayerPref.TotalDoller = PlayerPref.TotalDoller - OBWeapon.grenadePrice;
            PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
            OBWeapon.TxtTotalDaller.text = PlayerPref.TotalDoller.ToString();

            OBWeapon.SWantoBuyOtherItem.SetActive(false);
            PlayerPref.TotalGrenade += 1;
            PlayerPrefs.SetInt("TotalGarnade", PlayerPref.TotalGrenade);
            OBWeapon.TxtTotalGarnade.text = PlayerPref.TotalGrenade.ToString();
        }
        if (itemtype == "armor")
        {
            PlayerPref.TotalDoller = PlayerPref.TotalDoller - OBWeapon.ArmorPrice;
            PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
            OBWeapon.TxtTotalDaller.text = PlayerPref.TotalDoller.ToString();

            OBWeapon.SWantoBuyOtherItem.SetActive(false);
            PlayerPref.TotalArmor += 1;
            PlayerPrefs.SetInt("TotalArmor", PlayerPref.TotalArmor);
            OBWeapon.TxtTotalArmor.text = PlayerPref.TotalArmor.ToString();
        }
    }

    /// <summary>
    /// missionno is 1-based: mission 1 uses LoadingSlder[0]. The chosen number and slider are left
    /// in PlayerPref, and the slider is made visible.
    /// </summary>
    public void OpenLevel(int missionno)
    {
        PlayerPref.LevelNo = missionno;
        PlayerPref.MissionNo = missionno;
        PlayerPref.Menu_Loading = OBLevelselection.LoadingSlder[missionno - 1];
        OBLevelselection.LoadingSlder[missionno - 1].gameObject.SetActive(true);

    }

    /// <summary>
    /// Per-level stat step: integer division of the gap by 3. Example: up 80 and org 50 give 30 / 3
    /// = 10; a gap of 31 also gives 10.
    /// </summary>
    public int upgragevalue(int up, int org)
    {
        return (up - org) / 3;
    }

    /// <summary>
    /// Upgrade check. Type 1 handles cash upgrades of Gun_Num and prepares the bonus values that
    /// YesUpdrage(1) stores. Type 2 compares medals with GunPrice and opens the gun-buy
    /// confirmation.
    /// </summary>
    public void WeaponUpgrade(int type)
    {
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");
        // Shows the price for the gun's current level, which is what YesUpdrage will charge.
        OBWeapon.CTxtupgradePrice.text = "" + OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)];

        GameObject panel = OBWeapon.LOfMondy.transform.Find("Panel").gameObject;
        panel.transform.Find("Cash").gameObject.SetActive(false);
        panel.transform.Find("Medal").gameObject.SetActive(false);
        panel.transform.Find("Grenade").gameObject.SetActive(false);
        panel.transform.Find("Armor").gameObject.SetActive(false);
        panel.transform.Find("Cash_withoutnet").gameObject.SetActive(false);
        panel.transform.Find("Medal_withoutnet").gameObject.SetActive(false);
        panel.transform.Find("Grenade_withoutnet").gameObject.SetActive(false);
        panel.transform.Find("Armor_withoutnet").gameObject.SetActive(false);
        if (type == 1)
        {
            // Example: at level 2, upgradePrice[2] is compared with the cash total.
            if (PlayerPref.TotalDoller >= OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)])
            {
                OBWeapon.SWantoUpgradeGun.SetActive(true);
            }
            else
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    panel.transform.Find("Cash_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    panel.transform.Find("Cash").gameObject.SetActive(true);
                }
                OBWeapon.LOfMondy.SetActive(true);
            }
            // The "B" sliders fill the comparison view: current stats with the stored bonus, plus
            // the upg* values.
            OBWeapon.slBRange.value = OBWeapon.range[Gun_Num] + PlayerPrefs.GetInt("PlusRange" + Gun_Num);
            OBWeapon.slBDamage.value = OBWeapon.damage[Gun_Num] + PlayerPrefs.GetInt("PlusDamage" + Gun_Num);
            OBWeapon.slBAccuracy.value = OBWeapon.accuracy[Gun_Num] + PlayerPrefs.GetInt("PlusAccuracy" + Gun_Num);
            OBWeapon.slBUpgRange.value = OBWeapon.upgRange[Gun_Num];
            OBWeapon.slBUpgDamage.value = OBWeapon.upgDamage[Gun_Num];
            OBWeapon.slBUpgAccuracy.value = OBWeapon.upgAccuracy[Gun_Num];

            // Example: range 50, upgRange 80 and a stored level of 2 give a step of 10, plus_range
            // of 20, and slBPlusRange at 70.
            int up_range= upgragevalue(OBWeapon.upgRange[Gun_Num], OBWeapon.range[Gun_Num]);
            int up_damage = upgragevalue(OBWeapon.upgDamage[Gun_Num], OBWeapon.damage[Gun_Num]);
            int up_accuracy = upgragevalue(OBWeapon.upgAccuracy[Gun_Num], OBWeapon.accuracy[Gun_Num]);

            // These use the level before YesUpdrage increments it, so the first upgrade from level
            // 0 stores a bonus of 0.
            plus_range = up_range * PlayerPrefs.GetInt("upgrade" + Gun_Num);
            plus_damage = up_damage * PlayerPrefs.GetInt("upgrade" + Gun_Num);
            plus_accuracy = up_accuracy * PlayerPrefs.GetInt("upgrade" + Gun_Num);

            OBWeapon.slBPlusRange.value =OBWeapon.range[Gun_Num] + up_range * PlayerPrefs.GetInt("upgrade" + Gun_Num);
            OBWeapon.slBPlusDamage.value = OBWeapon.damage[Gun_Num] + up_damage * PlayerPrefs.GetInt("upgrade" + Gun_Num);
            OBWeapon.slBPlusAccuracy.value = OBWeapon.accuracy[Gun_Num] + up_accuracy * PlayerPrefs.GetInt("upgrade" + Gun_Num);
        }
        else if (type == 2)
        {
            if (PlayerPref.TotalMedal >= OBWeapon.GunPrice[Gun_Num])
            {
                OBWeapon.SWantoBuyGun.SetActive(true);
            }
            else
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    panel.transform.Find("Medal_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    panel.transform.Find("Medal").gameObject.SetActive(true);
                }
                OBWeapon.LOfMondy.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Medal check for upgrading the item chosen by openOtherItem. It compares against the
    /// in-memory PlayerPref.TotalMedal without reading PlayerPrefs again.
    /// </summary>
    public void ItemUpgrade()
    {
        GameObject panel = OBWeapon.LOfMondy.transform.Find("Panel").gameObject;
        panel.transform.Find("Cash").gameObject.SetActive(false);
        panel.transform.Find("Medal").gameObject.SetActive(false);
        panel.transform.Find("Grenade").gameObject.SetActive(false);
        panel.transform.Find("Armor").gameObject.SetActive(false);
        panel.transform.Find("Cash_withoutnet").gameObject.SetActive(false);
        panel.transform.Find("Medal_withoutnet").gameObject.SetActive(false);
        panel.transform.Find("Grenade_withoutnet").gameObject.SetActive(false);
        panel.transform.Find("Armor_withoutnet").gameObject.SetActive(false);
        // Example: at item level 1, OtherItemPrice[1] is the price checked.
        if (PlayerPref.TotalMedal >= OBWeapon.OtherItemPrice[PlayerPrefs.GetInt("upgrade" + itemtype)])
        {
            OBWeapon.SWantoUpgradeItem.SetActive(true);
            GameObject p1 = OBWeapon.SWantoUpgradeItem.transform.Find("Panel").gameObject;
            // The ADS variant on the confirmation is picked by connectivity, with both hidden
            // first.
            p1.transform.Find("ADS_withoutnet").gameObject.SetActive(false);
            p1.transform.Find("ADS").gameObject.SetActive(false);
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                p1.transform.Find("ADS_withoutnet").gameObject.SetActive(true);
            }
            else
            {
                p1.transform.Find("ADS").gameObject.SetActive(true);
            }
        }
        else
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                panel.transform.Find("Medal_withoutnet").gameObject.SetActive(true);
            }
            else
            {
                panel.transform.Find("Medal").gameObject.SetActive(true);
            }
            OBWeapon.LOfMondy.SetActive(true);
        }

    }

    /// <summary>
    /// Completes an item upgrade. It charges OtherItemPrice at the current item level, then raises
    /// the level by one.
    /// </summary>
    public void YesUpgradeItem()
    {
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");

        // The price is read before the increment below. Example: at level 1 it charges
        // OtherItemPrice[1] and the level becomes 2.
        animation_number(PlayerPref.TotalMedal, PlayerPref.TotalMedal - OBWeapon.OtherItemPrice[PlayerPrefs.GetInt("upgrade" + itemtype)], "shopMedalAnimation");
        PlayerPref.TotalMedal = PlayerPref.TotalMedal - OBWeapon.OtherItemPrice[PlayerPrefs.GetInt("upgrade" + itemtype)];
        PlayerPrefs.SetInt("TotalMedal", PlayerPref.TotalMedal);

        int num = PlayerPrefs.GetInt("upgrade" + itemtype) + 1;
        PlayerPrefs.SetInt("upgrade" + itemtype, num);
        // The item upgrade button stays visible up to level 3. At level 4 it is hidden, so no
        // further charge can be started.
        if (PlayerPrefs.GetInt("upgrade" + itemtype) <= 3)
        {
            OBWeapon.ItemUpgrade.SetActive(true);
        }
        else
        {
            OBWeapon.ItemUpgrade.SetActive(false);
        }
        CurrentUpgradeGun_Level.SetActive(false);
        // The indicator and CTxtupgradePrice are indexed by the item level, and the price text
        // comes from the gun table upgradePrice.
        OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + itemtype)].SetActive(true);
        CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + itemtype)];
        OBWeapon.CTxtupgradePrice.text = OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + itemtype)].ToString();
        OBWeapon.SWantoUpgradeItem.SetActive(false);

        // Shows the next medal price, from OtherItemPrice at the new level.
        OBWeapon.ItemUpgrade.transform.Find("price").GetComponent<Text>().text = "" + OBWeapon.OtherItemPrice[PlayerPrefs.GetInt("upgrade" + itemtype)];
    }

    /// <summary>
    /// Completes a cash gun upgrade. Only type 1 is handled; any other value does nothing.
    /// </summary>
    public void YesUpdrage(int type)
    {
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");
        if (type == 1)
        {
            // The comparison sliders are refreshed with the bonus stored before this call; the new
            // bonus is written just below.
            OBWeapon.slBRange.value = OBWeapon.range[Gun_Num] + PlayerPrefs.GetInt("PlusRange" + Gun_Num);
            OBWeapon.slBDamage.value = OBWeapon.damage[Gun_Num] + PlayerPrefs.GetInt("PlusDamage" + Gun_Num);
            OBWeapon.slBAccuracy.value = OBWeapon.accuracy[Gun_Num] + PlayerPrefs.GetInt("PlusAccuracy" + Gun_Num);
            OBWeapon.slBUpgRange.value = OBWeapon.upgRange[Gun_Num];
            OBWeapon.slBUpgDamage.value = OBWeapon.upgDamage[Gun_Num];
            OBWeapon.slBUpgAccuracy.value = OBWeapon.upgAccuracy[Gun_Num];

            // Stores the bonus fields computed by the last WeaponUpgrade(1) call, then refreshes
            // the main sliders with it.
            PlayerPrefs.SetInt("PlusRange" + Gun_Num, plus_range);
            PlayerPrefs.SetInt("PlusDamage" + Gun_Num, plus_damage);
            PlayerPrefs.SetInt("PlusAccuracy" + Gun_Num, plus_accuracy);

            OBWeapon.slRange.value = OBWeapon.range[Gun_Num] + PlayerPrefs.GetInt("PlusRange" + Gun_Num);
            OBWeapon.slDamage.value = OBWeapon.damage[Gun_Num] + PlayerPrefs.GetInt("PlusDamage" + Gun_Num);
            OBWeapon.slAccuracy.value = OBWeapon.accuracy[Gun_Num] + PlayerPrefs.GetInt("PlusAccuracy" + Gun_Num);

            // Pays the price of the pre-increment level. Example: at level 2 it pays
            // upgradePrice[2], the level becomes 3 and the button stays visible; the next upgrade
            // reaches 4 and hides it.
            animation_number(PlayerPref.TotalDoller, PlayerPref.TotalDoller - OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)], "shopCashAnimation");
            PlayerPref.TotalDoller = PlayerPref.TotalDoller - OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
            PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
            int num = PlayerPrefs.GetInt("upgrade" + Gun_Num) + 1;
            PlayerPrefs.SetInt("upgrade" + Gun_Num, num);
            if (PlayerPrefs.GetInt("upgrade" + Gun_Num) <= 3)
            {
                OBWeapon.upgrade.SetActive(true);
            }
            else
            {
                OBWeapon.upgrade.SetActive(false);
            }

            CurrentUpgradeGun_Level.SetActive(false);
            OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)].SetActive(true);
            CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
            // After the increment, the price text shows the cost of the next level.
            OBWeapon.CTxtupgradePrice.text = "" + OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
            OBWeapon.SWantoUpgradeGun.SetActive(false);

        }
    }

    /// <summary>
    /// Switches the shop view to grenade or armour and records the choice in itemtype for the item
    /// buy and upgrade methods.
    /// </summary>
    public void openOtherItem(string type)
    {
        // Only the grenade key is checked, but both item levels are seeded to 1 together, so item
        // levels start at 1 while gun levels start at 0.
        if (!PlayerPrefs.HasKey("upgradegrenade"))
        {
            PlayerPrefs.SetInt("upgradegrenade", 1);
            PlayerPrefs.SetInt("upgradearmor", 1);
        }
        itemtype = type;
        if (PlayerPrefs.GetInt("upgrade" + itemtype) <= 3)
        {
            OBWeapon.ItemUpgrade.SetActive(true);
        }
        else
        {
            OBWeapon.ItemUpgrade.SetActive(false);
        }

        OBWeapon.ItemUpgrade.transform.Find("price").GetComponent<Text>().text = "" + OBWeapon.OtherItemPrice[PlayerPrefs.GetInt("upgrade" + itemtype)];
        // Requires CurrentUpgradeGun_Level to be non-null, which Open_Waapon sets when Gun is not
        // empty.
        CurrentUpgradeGun_Level.SetActive(false);
        OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + itemtype)].SetActive(true);
        CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + itemtype)];
        OBWeapon.CTxtupgradePrice.text = "" + OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + itemtype)];


        // Hides the gun model, stat sliders and primary/secondary buttons, shows the item's own
        // panel, sets a fixed name label, and swaps the gun and item tab buttons.
        if (type == "grenade")
        {
            CurrentGun.SetActive(false);
            OBWeapon.TxtGunName.text = "手榴弹";
            OBWeapon.CSliders.SetActive(false);
            OBWeapon.primary.SetActive(false);
            OBWeapon.secondary.SetActive(false);
            OBWeapon.CArmor.SetActive(false);
            OBWeapon.CGarnade.SetActive(true);
            OBWeapon.BtnOtherItem.SetActive(true);
            OBWeapon.BtnGuns.SetActive(false);
        }
        else if (type == "armor")
        {
            CurrentGun.SetActive(false);
            OBWeapon.TxtGunName.text = "护甲";
            OBWeapon.CSliders.SetActive(false);
            OBWeapon.primary.SetActive(false);
            OBWeapon.secondary.SetActive(false);
            OBWeapon.CArmor.SetActive(true);
            OBWeapon.CGarnade.SetActive(false);
            OBWeapon.BtnOtherItem.SetActive(true);
            OBWeapon.BtnGuns.SetActive(false);

        }
    }


    public void MenutoShop()
    {
        OBMenu.Gun_modal.SetActive(true);

    }

    /// <summary>
    /// Closes the shop and copies the cached totals to the menu labels, so purchases made in the
    /// shop appear there.
    /// </summary>
    public void ShoptoMenu()
    {
        CurrentGun.SetActive(false);
        OBMenu.Gun_modal.SetActive(false);
        OBMenu.TxtCash.text = "" + PlayerPref.TotalDoller;
        OBMenu.TxtMedal.text = "" + PlayerPref.TotalMedal;
    }
    /// <summary>
    /// Closes the shop without refreshing any totals.
    /// </summary>
    public void ShoptoStores()
    {
        OBMenu.Gun_modal.SetActive(false);
        CurrentGun.SetActive(false);
    }

    /// <summary>
    /// Fills the stats page straight from PlayerPrefs, not from the PlayerPref cache.
    /// </summary>
    public void MenuToScore()
    {
        OBScore.TxtKill.text = "" + PlayerPrefs.GetInt("Total Enemies Kills In All Missions");
        OBScore.TxtHeadshot.text = "" + PlayerPrefs.GetInt("Total HeadShot");
        OBScore.TxtMedal.text = "" + PlayerPrefs.GetInt("TotalMedal");
        OBScore.TxtCash.text = "" + PlayerPrefs.GetInt("TotalDoller");
        float time = PlayerPrefs.GetFloat("Total Time Played");
        // Example: 125 seconds gives min 2 and sec 5, shown as "02:05". Minutes are not capped, so
        // 6000 seconds shows "100:00".
        float min = Mathf.Floor(time / 60);
        float sec = time % 60;
        OBScore.TxtTotalTime.text = string.Format("{0:00}:{1:00}", min, sec);

    }

    /// <summary>
    /// Makes Gun_Num the primary gun. If it was the secondary, the two swap places; otherwise only
    /// the primary changes. The primary and secondary never end up on the same gun.
    /// </summary>
    public void Primary()
    {
        int primarygun = PlayerPref.primarygun;
        int secondarygun = PlayerPref.secondarygun;

        if (PlayerPref.primarygun != Gun_Num)
        {
            OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
            OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;

            // Both old markers are cleared; the branches below switch back on the ones that still
            // apply.
            WPrimary[primarygun].SetActive(false);
            WSecondary[secondarygun].SetActive(false);

            WPrimary[Gun_Num].SetActive(true);
            WSecondary[Gun_Num].SetActive(false);

            // Example: primary 0, secondary 1, Gun_Num 1 gives secondary 0 and primary 1. Here
            // WPrimary[secondarygun] is gun 1's marker.
            if (PlayerPref.secondarygun == Gun_Num)
            {
                PlayerPref.secondarygun = primarygun;
                PlayerPrefs.SetInt("Secandary", primarygun);
                WSecondary[primarygun].SetActive(true);

                PlayerPref.primarygun = Gun_Num;
                PlayerPrefs.SetInt("Primary", Gun_Num);
                WPrimary[secondarygun].SetActive(true);
            }
            else
            {
                // Example: primary 0, secondary 1, Gun_Num 2 gives primary 2 while secondary stays
                // 1, and its marker is turned back on.
                WPrimary[primarygun].SetActive(false);
                PlayerPref.primarygun = Gun_Num;
                PlayerPrefs.SetInt("Primary", Gun_Num);
                WPrimary[Gun_Num].SetActive(true);
                WSecondary[secondarygun].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Mirror of Primary: makes Gun_Num the secondary gun. If Gun_Num was the primary, the two
    /// swap; otherwise only the secondary changes.
    /// </summary>
    public void Secondary()
    {
        int primarygun = PlayerPref.primarygun;
        int secondarygun = PlayerPref.secondarygun;
        if (PlayerPref.secondarygun != Gun_Num)
        {
            OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
            OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;

            WPrimary[primarygun].SetActive(false);
            WSecondary[secondarygun].SetActive(false);

            WPrimary[Gun_Num].SetActive(false);
            WSecondary[Gun_Num].SetActive(true);

            // Example: primary 0, secondary 1, Gun_Num 0 gives primary 1 and secondary 0.
            // WSecondary[primarygun] is gun 0's marker.
            if (PlayerPref.primarygun == Gun_Num)
            {
                PlayerPref.primarygun = secondarygun;
                PlayerPrefs.SetInt("Primary", secondarygun);
                WPrimary[secondarygun].SetActive(true);

                PlayerPref.secondarygun = Gun_Num;
                PlayerPrefs.SetInt("Secandary", Gun_Num);
                WSecondary[primarygun].SetActive(true);
            }
            else
            {
                WSecondary[secondarygun].SetActive(false);
                PlayerPref.secondarygun = Gun_Num;
                PlayerPrefs.SetInt("Secandary", Gun_Num);
                WSecondary[Gun_Num].SetActive(true);
                WPrimary[primarygun].SetActive(true);

            }
        }

    }

    /// <summary>
    /// Copies the cached PlayerPref totals to every panel's labels without reading PlayerPrefs, so
    /// callers must update the cache first.
    /// </summary>
    public void ResetDoler()
    {
        OBMenu.TxtCash.text = "" + PlayerPref.TotalDoller;
        OBMenu.TxtMedal.text = "" + PlayerPref.TotalMedal;

        OBQuest.TxtCash.text = "" + PlayerPref.TotalDoller;
        OBQuest.TxtMedal.text = "" + PlayerPref.TotalMedal;


        OBStore.TxtCash.text = "" + PlayerPref.TotalDoller;
        OBStore.TxtMedal.text = "" + PlayerPref.TotalMedal;


        OBWeapon.TxtTotalDaller.text = "" + PlayerPref.TotalDoller;
        OBWeapon.TxtTotalMedal.text = "" + PlayerPref.TotalMedal;
        OBWeapon.TxtTotalArmor.text = "" + PlayerPref.TotalArmor;
        OBWeapon.TxtTotalGarnade.text = "" + PlayerPref.TotalGrenade;

        
    }

    /// <summary>
    /// Claims a quest reward. The quest number and medal reward are read from the "Value" of the
    /// "No" and "Price" Slider children on the quest object.
    /// </summary>
    public void QuestTaskComplete(GameObject gm)
    {

        int questno = (int)gm.transform.Find("No").GetComponent<Slider>().value;
        // The "TaskCompleted" flag for this quest number is saved before the reward is paid.
        PlayerPrefs.SetInt("TaskCompleted" + questno, 1);

        int price = (int)gm.transform.Find("Price").GetComponent<Slider>().value;
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");

        // The reward is animated on the quest medal label, then added to the total and saved.
        animation_number(PlayerPref.TotalMedal, PlayerPref.TotalMedal + price, "questMedal");
        PlayerPref.TotalMedal = PlayerPref.TotalMedal + price;
        PlayerPrefs.SetInt("TotalMedal", PlayerPref.TotalMedal);

        OBQuest.TxtCash.text = "" + PlayerPref.TotalDoller;
        // Stores -10 times the quest number, for example -30 for quest 3.
        PlayerPrefs.SetInt("Temp_percentage =" + questno, -10 * questno);

        PlayerPref.TotalQuest -= 1;

        // Shows the remaining quest count with at least two digits, for example 7 as "07".
        this.TextTotalQuest.text = PlayerPref.TotalQuest.ToString("00");

    }


    /// <summary>
    /// Tweens a number from from_value to to_value over a time scaled to the size of the change.
    /// iTween calls the method named updatefunction with each float value, and calls stopsound at
    /// the end.
    /// </summary>
    public void animation_number(int from_value, int to_value, string updatefunction)
    {
        // The starting 10 is always replaced by the absolute difference below.
        int value = 10;
        if (from_value < to_value)
        {
            value = to_value - from_value;
        }
        else
        {
            value = from_value - to_value;
        }
        counting.Play();


        // Per-unit time falls as the change grows. Examples: 5 gives 0.5 s, 20 gives 0.4 s, 100
        // gives 1 s, 300 gives 0.6 s, and a change of 0 gives 0 s.
        float time = 0;
        if (value <= 5)
        {
            time = value * 0.1f;
        }
        else if (value > 5 && value <= 10)
        {
            time = value * 0.08f;
        }
        else if (value > 10 && value <= 15)
        {
            time = value * 0.05f;
        }
        else if (value > 15 && value <= 50)
        {
            time = value * 0.02f;
        }
        else if (value > 50 && value <= 100)
        {
            time = value * 0.01f;
        }
        else if (value > 100 && value <= 200)
        {
            time = value * 0.005f;
        }
        else if (value > 200)
        {
            time = value * 0.002f;
        }

        // updatefunction must name one of the float callbacks below. iTween finds them by name, so
        // renaming a callback breaks the strings passed in by callers.
        iTween.ValueTo(gameObject, iTween.Hash("from", from_value, "to", to_value, "time", time,
                                               "onupdate", updatefunction, "oncomplete", "stopsound"
                                              ));

    }

	/// <summary>
	/// The tween value is truncated to an int for display, and the MM_Animation effect is triggered
	/// on every update.
	/// </summary>
	private void questMedal(float newvalue)
	{
		OBQuest.TxtMedal.text = ((int)newvalue).ToString();
        gameObject.GetComponent<MM_Animation>().QuestMedalA();
	}
	private void shopCashAnimation(float newvalue)
	{
		OBWeapon.TxtTotalDaller.text = ((int)newvalue).ToString();
        gameObject.GetComponent<MM_Animation>().ShopCashA();
    }
	private void shopMedalAnimation(float newvalue)
	{
		OBWeapon.TxtTotalMedal.text = ((int)newvalue).ToString();
        gameObject.GetComponent<MM_Animation>().ShopMedalA();
    }

    /// <summary>
    /// Named as the tween's "oncomplete" target, so the counting sound stops when the count
    /// finishes.
    /// </summary>
    private void stopsound()
    {
        counting.Stop();
    }

}
