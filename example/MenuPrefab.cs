/*
 * Builds the menu prefab in code. MenuPrefab creates one root object carrying the menu scripts,
 * then passes the same MM_manager, MM_Animation and canvas to BuildLevels, BuildShop and
 * BuildQuests, which create their panels and fill the scripts' fields. The steps must run in this
 * order: the shop reads the gun modal from OBMenu, and the quests read TextTotalQuest from the
 * manager, so both must be set beforehand.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Number of quest slots. The Target and medal arrays and the quest1 (i) items in BuildQuests
    /// all have this length.
    /// </summary>
    public const int QuestCount = 100;
    /// <summary>
    /// One entry per gun. BuildShop uses this order as the index of every per-gun array, and names
    /// the gun objects and GunPanel objects after these entries.
    /// </summary>
    static readonly string[] GunNames = { "Sniper", "M4", "AK47", "MP5", "FNP" };

    /// <summary>The menu prefab: MM_manager, MM_Animation, MM_Setting, Loading and UnityAdsExample
    /// on one object, with every panel their handlers reach. The panels that carry a script of their
    /// own (the quests, the level selection) start live, as they do off-screen in Unity.</summary>
    public static GameObject MenuPrefab()
    {
        var root = Obj("Menu");
        var manager = root.AddComponent<MM_manager>();
        var animation = root.AddComponent<MM_Animation>();
        var setting = root.AddComponent<MM_Setting>();
        var loading = root.AddComponent<Loading>();
        root.AddComponent<UnityAdsExample>();
        // Loading gets this AllMissionInfo instance here, and BuildLevels gets the same instance
        // later, so both see what FillMissions writes.
        var info = loading.info = Add<AllMissionInfo>("AllMissionInfo", root);
        FillMissions(info);
        var canvas = animation.m_Canvas = Add<Canvas>("Canvas", root);
        var c = canvas.gameObject;
        var sounds = Obj("OBSound", root);
        Add<AudioSource>("Click", sounds);
        Add<AudioSource>("Fire", sounds);
        manager.counting = Add<AudioSource>("Counting", sounds);
        animation.Fire = Obj("Fire", root);
        // One inactive object is shared by the manager and the animation script, so either script
        // can show or hide it.
        manager.Exit_window = animation.Exit_window = Obj("Exit_window", c, false);

        var main = animation.MainMenu = Panel("MainMenu", c);
        // Gun_modal is set here, before BuildShop runs, because BuildShop creates the five gun
        // objects under manager.OBMenu.Gun_modal.
        manager.OBMenu = new MM_manager.Menu
        {
            TxtCash = Add<Text>("Cash", main.gameObject),
            TxtMedal = Add<Text>("Medal", main.gameObject),
            Gun_modal = Obj("GunModal", root, false),
        };
        // BuildQuests copies this Text into the Quest component, so it must be created before
        // BuildQuests runs.
        manager.TextTotalQuest = Add<Text>("TextTotalQuest", main.gameObject);
        manager.contactUs = Obj("ContactUs", main.gameObject);

        // Passing true keeps this panel active from the start, whereas Panel otherwise creates
        // inactive panels.
        var levels = animation.LevelSelection = Panel("LevelSelection", c, true);
        BuildLevels(manager, levels.gameObject, info);
        BuildShop(manager, animation, c);

        var store = animation.Store = Panel("Store", c);
        manager.OBStore = new MM_manager.Store { TxtCash = Add<Text>("Cash", store.gameObject), TxtMedal = Add<Text>("Medal", store.gameObject) };
        var score = (animation.Score = Panel("Score", c)).gameObject;
        manager.OBScore = new MM_manager.Score
        {
            TxtHeadshot = Add<Text>("Headshots", score), TxtKill = Add<Text>("Kills", score), TxtTotalTime = Add<Text>("Time", score),
            TxtMedal = Add<Text>("Medal", score), TxtCash = Add<Text>("Cash", score),
        };
        BuildQuests(manager, animation, c);

        // SettingToggle gives each of the four toggles an Image child named Background. The music
        // AudioSource goes on the root, not under the settings panel.
        var settings = (animation.Setting = Panel("Setting", c)).gameObject;
        setting.sound = SettingToggle("Sound", settings);
        setting.music = SettingToggle("Music", settings);
        setting.quality = SettingToggle("Quality", settings);
        setting.auto_shoot = SettingToggle("AutoShoot", settings);
        setting.sensitivity = Add<Slider>("Sensitivity", settings);
        setting.bbmusic = Add<AudioSource>("Music", root);
        setting.OBSound = sounds.transform;
        return root;
    }

    static Toggle SettingToggle(string name, GameObject parent)
    {
        var toggle = Add<Toggle>(name, parent);
        Add<Image>("Background", toggle.gameObject);
        return toggle;
    }

    /// <summary>
    /// Builds one tile per mission and a car shop on the level-selection panel. With MissionCount 5
    /// the tiles are Mission 1 to Mission 5, at indexes 0 to 4 of LevelSelectionO, Text_levelno and
    /// lock_, so the three arrays stay aligned. Program.PrintMenu finds the Lock, LevelName and
    /// TargetTask children by name, so those names must not change.
    /// </summary>
    static void BuildLevels(MM_manager manager, GameObject panel, AllMissionInfo info)
    {
        var levels = panel.AddComponent<LevelSelection>();
        manager.OBLevelselection = new MM_manager.LevelSelection { info = info, Star = Sprites("Stars", 4), LevelSelectionO = new GameObject[MissionCount] };
        levels.Text_levelno = new Text[MissionCount];
        levels.lock_ = new GameObject[MissionCount];
        for (int i = 0; i < MissionCount; i++)
        {
            var tile = manager.OBLevelselection.LevelSelectionO[i] = Obj("Mission " + (i + 1), panel);
            Add<Text>("LevelName", tile);
            Add<Text>("TargetTask", tile);
            Add<Slider>("Slider", tile);
            Add<Image>("Stars", tile);
            levels.lock_[i] = Obj("Lock", tile);
            levels.Text_levelno[i] = Add<Text>("LevelNo", tile);
        }
        levels.level_slider = Add<Slider>("Pages", panel);
        var cars = Obj("CarShop", panel);
        // Three active car objects. car_price, power, speed and defence below each hold three
        // values in the same order, so Car 2 has price 500, power 60, speed 70 and defence 50.
        levels.Cars = Objs(cars, true, "Car 1", "Car 2", "Car 3");
        levels.car_name_img = Add<Image>("CarName", cars);
        levels.car_name_sprite = Sprites("CarName", 3);
        levels.car_price_img = Add<Image>("CarPrice", cars);
        levels.car_price_sprite = Sprites("CarPrice", 7);
        levels.btn_play_car = Add<Image>("Play", cars);
        levels.btn_play_car_img = Sprites("Play", 2);
        levels.btn_buy_car = Add<Image>("Buy", cars);
        levels.btn_buy_car_img = Sprites("Buy", 2);
        levels.car_price = Ints(0, 500, 1500);
        levels.power = Ints(40, 60, 80);
        levels.speed = Ints(50, 70, 90);
        levels.defence = Ints(30, 50, 70);
        levels.sliderPower = Add<Slider>("Power", cars);
        levels.sliderspeed = Add<Slider>("Speed", cars);
        levels.sliderdefence = Add<Slider>("Defence", cars);
        levels.locks = Obj("Locks", cars);
        levels.Total_coins = Add<Text>("Coins", cars);
        levels.toggle_sound = Add<Toggle>("Sound", cars);
    }

    /// <summary>
    /// Builds the gun shop and fills manager.OBWeapon. MenuPrefab must set OBMenu first. The
    /// purchase and upgrade dialogs go straight on the canvas, not inside the shop panel.
    /// </summary>
    static void BuildShop(MM_manager manager, MM_Animation animation, GameObject canvas)
    {
        var shop = (animation.Shop = Panel("Shop", canvas)).gameObject;
        animation.ShopCash = Panel("ShopCash", shop);
        animation.ShopMedal = Panel("ShopMedal", shop);
        var sliders = Obj("Sliders", shop);
        // Every stat slider goes under the Sliders object, which is also handed over as CSliders.
        Slider S(string name) { return Add<Slider>(name, sliders); }
        // Each per-gun array has five entries in GunNames order. For example, index 3 (MP5) has
        // IsBuyedByDoller false, GunPrice 200, range 35 rising to 50 when upgraded, damage 30 to
        // 45, accuracy 55 to 70, and upgradePrice 400.
        var w = manager.OBWeapon = new MM_manager.Weapon
        {
            Gun = Objs(manager.OBMenu.Gun_modal, false, GunNames),
            GunName = GunNames,
            IsBuyedByDoller = new[] { true, true, true, false, true },
            GunPrice = Ints(0, 0, 500, 200, 1500),
            range = Ints(80, 50, 45, 35, 40), damage = Ints(90, 45, 55, 30, 35), accuracy = Ints(85, 60, 50, 55, 60),
            upgRange = Ints(95, 65, 60, 50, 55), upgDamage = Ints(99, 60, 70, 45, 50), upgAccuracy = Ints(97, 75, 65, 70, 75),
            upgradePrice = Ints(100, 200, 300, 400, 500),
            OtherItemPrice = Ints(0, 50, 100, 150, 200),
            CSliders = sliders,
            slRange = S("Range"), slDamage = S("Damage"), slAccuracy = S("Accuracy"),
            slUpgRange = S("UpgRange"), slUpgDamage = S("UpgDamage"), slUpgAccuracy = S("UpgAccuracy"),
            slBRange = S("BRange"), slBDamage = S("BDamage"), slBAccuracy = S("BAccuracy"),
            slBUpgRange = S("BUpgRange"), slBUpgDamage = S("BUpgDamage"), slBUpgAccuracy = S("BUpgAccuracy"),
            slBPlusRange = S("BPlusRange"), slBPlusDamage = S("BPlusDamage"), slBPlusAccuracy = S("BPlusAccuracy"),
            TxtTotalDaller = Add<Text>("Cash", shop), TxtTotalMedal = Add<Text>("Medal", shop),
            TxtTotalGarnade = Add<Text>("Grenades", shop), TxtTotalArmor = Add<Text>("Armors", shop),
            TxtGunName = Add<Text>("GunName", shop),
            Buy = Obj("Buy", shop), upgrade = Obj("Upgrade", shop), ItemUpgrade = Obj("ItemUpgrade", shop),
            primary = Add<Image>("Primary", shop).gameObject, secondary = Add<Image>("Secondary", shop).gameObject,
            Select_Pr_Sec = new Sprite("Selected"), UnSelect_Pr_Sec = new Sprite("Unselected"),
            txtCDollerBuy = Add<Text>("BuyCash", shop), TxtCMedalUpgrade = Add<Text>("UpgradeMedal", shop),
            CDoller = Obj("CashIcon", shop), CMedal = Obj("MedalIcon", shop),
            CUpdrage = Objs(shop, false, "Level 0", "Level 1", "Level 2", "Level 3", "Level 4"),
            CTxtupgradePrice = Add<Text>("UpgradePrice", shop),
            CGarnade = Obj("Grenade", shop), CArmor = Obj("Armor", shop),
            BtnOtherItem = Obj("BtnOtherItem", shop), BtnGuns = Obj("BtnGuns", shop),
            LOfMondy = WithChildren("LOfMondy", canvas, false, "Cash", "Medal", "Grenade", "Armor",
                "Cash_withoutnet", "Medal_withoutnet", "Grenade_withoutnet", "Armor_withoutnet"),
            SWantoBuyGun = WithChildren("SWantoBuyGun", canvas, false),
            SWantoBuyOtherItem = WithChildren("SWantoBuyOtherItem", canvas, false, "Grenade", "Armor", "Grenade_withoutnet", "Armor_withoutnet"),
            SWantoUpgradeGun = Obj("SWantoUpgradeGun", canvas, false),
            SWantoUpgradeItem = WithChildren("SWantoUpgradeItem", canvas, false, "ADS", "ADS_withoutnet"),
        };
        Add<Text>("price", w.ItemUpgrade);
        // WithChildren always creates a child named Panel, even when no child names are given as
        // here, so this Find succeeds.
        var ads = Obj("ADS", w.SWantoBuyGun.transform.Find("Panel").gameObject);
        ads.AddComponent<Image>();
        ads.AddComponent<Button>();
        Add<Image>("icon", ads);
        manager.ColorDark = new Color(0.3f, 0.3f, 0.3f);
        manager.ColorLowAlpha = new Color(1, 1, 1, 0.4f);
        // One shop panel per gun, in GunNames order. Each has inactive lock, primary and secondary
        // markers, and an inactive price object whose Text child is named Text.
        w.GunPanel = GunNames.Select(n =>
        {
            var panel = Obj("GunPanel " + n, shop);
            Objs(panel, false, "lock", "primary", "secondary");
            Add<Text>("Text", Obj("price", panel, false));
            return panel;
        }).ToArray();
    }

    static void BuildQuests(MM_manager manager, MM_Animation animation, GameObject canvas)
    {
        // Active from the start so the Quest component on its List child is on an active object.
        var panel = (animation.Quest = Panel("Quest", canvas, true)).gameObject;
        animation.QuestMedal = Panel("QuestMedal", panel);
        manager.OBQuest = new MM_manager.Quest
        {
            TxtCash = Add<Text>("Cash", panel), TxtMedal = Add<Text>("Medal", panel),
            TxtGarnade = Add<Text>("Grenades", panel), TxtArmor = Add<Text>("Armors", panel),
        };
        var quest = Add<Quest>("List", panel);
        quest.TextTotalQuest = manager.TextTotalQuest;
        // Slot n: kind n % 10 (kills, minutes, mission, headshots, sniper, ...), tier n / 10.
        int[] goal = { 10, 10, 0, 5, 10, 10, 10, 10, 0, 5 };
        // Worked values: slot 13 is kind 3 with goal 5 in tier 1, so its target is 5 * 2 = 10.
        // Slots 2 and 8 have goal 0, so their targets are 0 in every tier.
        quest.Target = Enumerable.Range(0, QuestCount).Select(n => goal[n % 10] * (n / 10 + 1)).ToArray();
        // The medal depends only on the tier: slots 0 to 9 give 10, and slots 90 to 99 give 100.
        quest.medal = Enumerable.Range(0, QuestCount).Select(n => 10 * (n / 10 + 1)).ToArray();
        // Item names run from quest1 (1) to quest1 (100), while Target and medal are indexed 0 to
        // 99.
        for (int i = 1; i <= QuestCount; i++)
        {
            var item = Obj("quest1 (" + i + ")", quest.gameObject);
            Add<Slider>("slider_percentage", item);
            Add<Text>("Txt_percent", item);
            Objs(item, false, "Completed", "GOOD");
            Add<Text>("Text_medal", item);
            Add<Text>("Task", item);
            var claim = Obj("Claim", item, false);
            Add<Slider>("No", claim);
            Add<Slider>("Price", claim);
        }
    }
}
