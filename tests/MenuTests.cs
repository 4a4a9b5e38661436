/*
 * Drives the main menu through its public handlers and checks which panels show, which PlayerPrefs
 * keys are saved, and the prices and texts on screen. Each test boots to the menu through Menu,
 * which saves a cash and medal balance and any extra keys first, so the menu reads them as values
 * saved by an earlier run. Effects that take time are checked by advancing the engine with Frame,
 * Run or RunUntil. Some tests boot again or reload scene 0 within one test to see how a fresh menu
 * behaves.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Balances default to 0; before runs after both are set, so it can also override TotalDoller
    /// or TotalMedal.
    /// </summary>
    static MM_manager Menu(int cash = 0, int medals = 0, Action before = null)
    {
        return Scenes.BootToMenu(() =>
        {
            PlayerPrefs.SetInt("TotalDoller", cash);
            PlayerPrefs.SetInt("TotalMedal", medals);
            before?.Invoke();
        });
    }

    /// <summary>
    /// Reads activeSelf of the found child, so a hidden parent does not matter; a path that is not
    /// found throws on the null Transform.
    /// </summary>
    static bool Shown(GameObject parent, string path) { return parent.transform.Find(path).gameObject.activeSelf; }

    [Fact]
    public void Navigation_moves_the_panels_and_escape_closes_the_open_one()
    {
        var menu = Menu();
        var anim = menu.GetComponent<MM_Animation>();
        var panels = new[] { anim.Shop, anim.Store, anim.Quest, anim.Score, anim.Setting, anim.LevelSelection };
        var opens = new Action[] { anim.MenuToShop, anim.MenuToStore, anim.MenuToQuest, anim.MenuToScore, anim.MenuToSetting, anim.MenuToLevelSelection };
        var closes = new Action[] { anim.ShopToMenu, anim.StoreToMenu, anim.QuestToMenu, anim.ScoreToMenu, anim.SettingToMenu, anim.LevelSelectionToMenu };
        // Each panel is opened and then closed in turn, so every close must bring MainMenu back
        // before the next open is checked.
        for (int i = 0; i < panels.Length; i++)
        {
            opens[i]();
            Assert.True(panels[i].gameObject.activeSelf);
            Assert.False(anim.MainMenu.gameObject.activeSelf);
            closes[i]();
            Assert.False(panels[i].gameObject.activeSelf);
            Assert.True(anim.MainMenu.gameObject.activeSelf);
        }
        // The URL must come through verbatim and be the only one recorded so far.
        menu.openurl("market://details");
        Assert.Equal(new[] { "market://details" }, Engine.OpenedUrls);

        // With the gun view and Shop open, a single Escape must close Shop, hide Gun_modal, leave
        // Exit_window hidden and call Quit on the activity.
        menu.Open_Waapon();
        anim.MenuToShop();
        Engine.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.False(anim.Shop.gameObject.activeSelf);
        Assert.True(anim.MainMenu.gameObject.activeSelf);
        Assert.False(menu.OBMenu.Gun_modal.activeSelf);
        Assert.False(anim.Exit_window.activeSelf);
        Assert.Contains("Quit", AndroidActivity.Calls);

        // On a freshly booted menu with no panel open, Escape shows the exit window instead.
        menu = Menu();
        Engine.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.True(menu.GetComponent<MM_Animation>().Exit_window.activeSelf);

        // exitGame is expected to stop the engine directly.
        menu = Menu();
        menu.exitGame();
        Assert.True(Engine.Stopped);
    }

    [Fact]
    public void Settings_are_saved_on_a_first_run_and_each_toggle_applies_and_saves_its_choice()
    {
        var setting = Menu().GetComponent<MM_Setting>();
        // A first run has no saved settings, so the menu must save each flag as 1 and sensitivity
        // as 1, and set quality level 3.
        foreach (var key in new[] { "sound", "music", "autoshoot", "lowquality" }) Assert.Equal(1, PlayerPrefs.GetInt(key));
        Assert.Equal(1f, PlayerPrefs.GetFloat("sensivity"));
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        var sources = setting.OBSound.GetComponentsInChildren<AudioSource>();

        // Sound off mutes every AudioSource under OBSound and shows the Background image; on
        // again, the source named Fire returns to 0.1 and all others to 1.
        setting.sound.isOn = false;
        Assert.All(sources, s => Assert.Equal(0f, s.volume));
        Assert.True(setting.sound.transform.Find("Background").GetComponent<Image>().enabled);
        setting.sound.isOn = true;
        Assert.All(sources, s => Assert.Equal(s.name == "Fire" ? 0.1f : 1f, s.volume));
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));

        // Music off stops bbmusic and saves 0; on again, it plays.
        setting.music.isOn = false;
        Assert.False(setting.bbmusic.isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        setting.music.isOn = true;
        Assert.True(setting.bbmusic.isPlaying);

        // Unticking quality raises the level from 3 to 4 and clears IsQualityLow; auto shoot and
        // sensitivity each write both the PlayerPref static and the saved key.
        setting.quality.isOn = false;
        Assert.Equal(4, QualitySettings.GetQualityLevel());
        Assert.False(PlayerPref.IsQualityLow);
        setting.auto_shoot.isOn = false;
        Assert.False(PlayerPref.AutoFire);
        Assert.Equal(0, PlayerPrefs.GetInt("autoshoot"));
        setting.sensitivity.value = 0.4f;
        Assert.Equal(0.4f, PlayerPref.Sensitivity);
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("sensivity"));
    }

    [Fact]
    public void Saved_settings_are_applied_on_a_later_run()
    {
        // With every flag saved as 0 and sensitivity as 0.6, the boot must leave all four toggles
        // off, the sources muted, music stopped, quality at 4 and the slider at 0.6.
        var setting = Menu(before: () =>
        {
            foreach (var key in new[] { "sound", "music", "autoshoot", "lowquality" }) PlayerPrefs.SetInt(key, 0);
            PlayerPrefs.SetFloat("sensivity", 0.6f);
        }).GetComponent<MM_Setting>();
        Assert.False(setting.sound.isOn || setting.music.isOn || setting.quality.isOn || setting.auto_shoot.isOn);
        Assert.All(setting.OBSound.GetComponentsInChildren<AudioSource>(), s => Assert.Equal(0f, s.volume));
        Assert.False(setting.bbmusic.isPlaying);
        Assert.Equal(4, QualitySettings.GetQualityLevel());
        Assert.False(PlayerPref.IsSoundOn || PlayerPref.IsMusicOn || PlayerPref.AutoFire);
        Assert.Equal(0.6f, setting.sensitivity.value);
    }

    [Fact]
    public void A_gun_bought_with_enough_cash_is_charged_and_saved()
    {
        // 600 cash covers gun 2's price of 500: confirming leaves 100, saves IsGunBuyed2 and hides
        // the gun's lock.
        var menu = Menu(cash: 600);
        menu.Open_Waapon();
        var w = menu.OBWeapon;
        Assert.True(Shown(w.GunPanel[2], "lock"));
        menu.SelectGun(2);
        Assert.True(w.Buy.activeSelf);
        Assert.Equal("500", w.txtCDollerBuy.text);
        menu.Buy_Gun();
        Assert.True(w.SWantoBuyGun.activeSelf);
        menu.YesBuyGun();
        Assert.Equal(100, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Equal(1, PlayerPrefs.GetInt("IsGunBuyed2"));
        Assert.False(Shown(w.GunPanel[2], "lock"));
        Assert.False(w.SWantoBuyGun.activeSelf);
        // TxtTotalDaller is only checked after 1.5 s of engine time, so its update is allowed to
        // lag behind the purchase.
        Engine.Run(1.5f);
        Assert.Equal("100", w.TxtTotalDaller.text);
    }

    [Fact]
    public void Buying_a_gun_without_the_balance_opens_the_panel_of_its_currency_and_network()
    {
        // 100 cash cannot pay gun 2's 500, so Buy_Gun opens LOfMondy with its Cash panel; once the
        // network reads NotReachable, the same call shows Cash_withoutnet and hides Cash.
        var menu = Menu(cash: 100, medals: 250);
        var panel = menu.OBWeapon.LOfMondy.transform.Find("Panel").gameObject;
        menu.Open_Waapon();
        menu.SelectGun(2);
        menu.Buy_Gun();
        Assert.True(Shown(panel, "Cash"));
        Application.internetReachability = NetworkReachability.NotReachable;
        menu.Buy_Gun();
        Assert.True(Shown(panel, "Cash_withoutnet"));
        Assert.False(Shown(panel, "Cash"));

        // Gun 3 is priced in medals (CMedal shows); WeaponUpgrade(2) must open the buy prompt with
        // LOfMondy left closed, and confirming takes 200 of the 250 medals and no cash.
        menu.SelectGun(3);
        Assert.True(menu.OBWeapon.CMedal.activeSelf);
        menu.OBWeapon.LOfMondy.SetActive(false);
        menu.WeaponUpgrade(2);
        Assert.True(menu.OBWeapon.SWantoBuyGun.activeSelf);
        Assert.False(menu.OBWeapon.LOfMondy.activeSelf);
        menu.YesBuyGun();
        Assert.Equal(50, PlayerPrefs.GetInt("TotalMedal"));
        Assert.Equal(100, PlayerPrefs.GetInt("TotalDoller"));
        // Gun 4, with 100 cash left and still offline, must show the offline cash panel again.
        menu.SelectGun(4);
        menu.Buy_Gun();
        Assert.True(Shown(panel, "Cash_withoutnet"));
    }

    [Fact]
    public void Upgrades_charge_the_price_of_the_level_left_and_stop_past_level_three()
    {
        // Each WeaponUpgrade(1) and YesUpdrage(1) pair raises upgrade0 by one and leaves exactly
        // one CUpdrage marker on, the one for the new level; the four rounds cost 100, 200, 300
        // and 400, leaving 1000 of 2000.
        var menu = Menu(cash: 2000);
        var w = menu.OBWeapon;
        menu.Open_Waapon();
        for (int level = 0; level < 4; level++)
        {
            Assert.True(w.upgrade.activeSelf);
            menu.WeaponUpgrade(1);
            Assert.True(w.SWantoUpgradeGun.activeSelf);
            menu.YesUpdrage(1);
            Assert.Equal(level + 1, PlayerPrefs.GetInt("upgrade0"));
            Assert.True(w.CUpdrage[level + 1].activeSelf);
            Assert.Single(w.CUpdrage, upgradeLevel => upgradeLevel.activeSelf);
        }
        Assert.Equal(2000 - 100 - 200 - 300 - 400, PlayerPrefs.GetInt("TotalDoller"));
        // After level 4 the upgrade button hides; PlusRange0 must be the 15-point gap from 80 to
        // 95 rounded down to a multiple of 3, which stays 15, and slRange must read 95.
        Assert.False(w.upgrade.activeSelf);
        Assert.Equal((95 - 80) / 3 * 3, PlayerPrefs.GetInt("PlusRange0"));
        Assert.Equal(80 + 15, w.slRange.value);
    }

    [Fact]
    public void Primary_and_secondary_swap_and_are_saved()
    {
        var menu = Menu();
        menu.Open_Waapon();
        var panels = menu.OBWeapon.GunPanel;
        // Gun 1 is the saved secondary, so selecting it marks the secondary button with
        // Select_Pr_Sec; making it primary swaps the saved slots to Primary 1 and Secandary 0 and
        // moves the panel markers.
        menu.SelectGun(1);
        Assert.Same(menu.OBWeapon.Select_Pr_Sec, menu.OBWeapon.secondary.GetComponent<Image>().sprite);
        menu.Primary();
        Assert.Equal(1, PlayerPrefs.GetInt("Primary"));
        Assert.Equal(0, PlayerPrefs.GetInt("Secandary"));
        Assert.True(Shown(panels[1], "primary") && Shown(panels[0], "secondary"));
        Assert.False(Shown(panels[0], "primary") || Shown(panels[1], "secondary"));
        // Making gun 2 secondary takes the slot from gun 0 while gun 1 stays primary.
        menu.SelectGun(2);
        menu.Secondary();
        Assert.Equal(1, PlayerPrefs.GetInt("Primary"));
        Assert.Equal(2, PlayerPrefs.GetInt("Secandary"));
        Assert.True(Shown(panels[2], "secondary") && Shown(panels[1], "primary"));
        Assert.False(Shown(panels[0], "secondary"));
    }

    [Fact]
    public void Shop_moves_show_and_hide_the_gun_and_the_tutorial_charges_its_fixed_prices()
    {
        // With only 50 cash and 300 medals, the two tutorial purchases together still take 100
        // cash and 100 medals, so the cash balance goes to -50.
        var menu = Menu(cash: 50, medals: 300);
        menu.MenutoShop();
        Assert.True(menu.OBMenu.Gun_modal.activeSelf);
        menu.Open_Waapon();
        menu.SelectGun(3);
        // BWeapon must show gun 3's model and set slRange to 35.
        menu.BWeapon();
        Assert.True(menu.OBWeapon.Gun[3].activeSelf);
        Assert.Equal(35, menu.OBWeapon.slRange.value);
        menu.Tutorial_Gun1();
        menu.Tutorial_Gun2();
        Assert.Equal(-50, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Equal(200, PlayerPrefs.GetInt("TotalMedal"));
        // Leaving for the store hides both the gun display and the model; back at the menu, the
        // texts show the new balance, negative cash included.
        menu.ShoptoStores();
        Assert.False(menu.OBMenu.Gun_modal.activeSelf || menu.OBWeapon.Gun[3].activeSelf);
        menu.ShoptoMenu();
        Assert.Equal("-50", menu.OBMenu.TxtCash.text);
        Assert.Equal("200", menu.OBMenu.TxtMedal.text);
    }

    [Fact]
    public void A_grenade_is_bought_for_cash_and_upgraded_for_medals()
    {
        // The price text reads 50, the medal cost of the next upgrade; buying the grenade takes
        // 100 of the 250 cash, and upgrading takes those 50 medals, sets upgradegrenade to 2 and
        // raises the shown price to 100.
        var menu = Menu(cash: 250, medals: 120);
        var w = menu.OBWeapon;
        menu.Open_Waapon();
        menu.openOtherItem("grenade");
        Assert.True(w.CGarnade.activeSelf);
        Assert.False(w.CSliders.activeSelf);
        Assert.Equal("50", w.ItemUpgrade.transform.Find("price").GetComponent<Text>().text);
        menu.Buy_OtherItem();
        Assert.True(Shown(w.SWantoBuyOtherItem, "Panel/Grenade"));
        menu.YesBuyOtherItem();
        Assert.Equal(150, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Equal(1, PlayerPrefs.GetInt("TotalGarnade"));
        Assert.Equal("1", w.TxtTotalGarnade.text);
        menu.ItemUpgrade();
        Assert.True(Shown(w.SWantoUpgradeItem, "Panel/ADS"));
        menu.YesUpgradeItem();
        Assert.Equal(70, PlayerPrefs.GetInt("TotalMedal"));
        Assert.Equal(2, PlayerPrefs.GetInt("upgradegrenade"));
        Assert.Equal("100", w.ItemUpgrade.transform.Find("price").GetComponent<Text>().text);
        Assert.True(w.CUpdrage[2].activeSelf);
        // Leaving and reopening the weapon view must still show the one saved grenade.
        menu.ShoptoMenu();
        menu.Open_Waapon();
        Assert.Equal("1", w.TxtTotalGarnade.text);
    }

    [Fact]
    public void Armour_without_the_balance_opens_the_lack_panel_of_its_network()
    {
        // 50 cash is too little for armour, so Buy_Gun's counterpart opens LOfMondy's Armor panel;
        // offline, ItemUpgrade opens Medal_withoutnet without its confirm prompt, and no cash is
        // taken.
        var menu = Menu(cash: 50);
        var panel = menu.OBWeapon.LOfMondy.transform.Find("Panel").gameObject;
        menu.Open_Waapon();
        menu.openOtherItem("armor");
        Assert.True(menu.OBWeapon.CArmor.activeSelf);
        menu.Buy_OtherItem();
        Assert.True(Shown(panel, "Armor"));
        Application.internetReachability = NetworkReachability.NotReachable;
        menu.ItemUpgrade();
        Assert.True(Shown(panel, "Medal_withoutnet"));
        Assert.False(menu.OBWeapon.SWantoUpgradeItem.activeSelf);
        Assert.Equal(50, PlayerPrefs.GetInt("TotalDoller"));
    }

    [Fact]
    public void Quests_show_saved_progress_and_a_claim_pays_its_medals()
    {
        // With 5 kills and 5 headshots saved before boot, the menu counts one claimable quest and
        // shows it as 01.
        var menu = Menu(before: () =>
        {
            PlayerPrefs.SetInt("Total Enemies Kills In All Missions", 5);
            PlayerPrefs.SetInt("Total HeadShot", 5);
        });
        Assert.Equal("01", menu.TextTotalQuest.text);
        var quest = UnityEngine.Object.FindObjectOfType<Quest>();
        menu.GetComponent<MM_Animation>().MenuToQuest();
        // quest1 (1) must offer a claim, with its slider at 3 and a 10-medal reward, and quest1
        // (2) must read 50%.
        var first = quest.transform.Find("quest1 (1)");
        Assert.True(first.Find("Claim").gameObject.activeSelf);
        Assert.Equal(3, first.Find("Claim/No").GetComponent<Slider>().value);
        Assert.Equal("+10", TextOf(first, "Text_medal"));
        Assert.Equal("50%", TextOf(quest.transform.Find("quest1 (2)"), "Txt_percent"));

        // Claiming, then resetQuest, pays 10 medals, saves TaskCompleted3 and drops the count to
        // 00; the last quest's tile shows Completed, and OBQuest's medal text is checked only
        // after a second of engine time.
        menu.QuestTaskComplete(first.Find("Claim").gameObject);
        quest.resetQuest();
        Assert.Equal(10, PlayerPrefs.GetInt("TotalMedal"));
        Assert.Equal(1, PlayerPrefs.GetInt("TaskCompleted3"));
        Assert.Equal("00", menu.TextTotalQuest.text);
        var last = quest.transform.Find("quest1 (" + Scenes.QuestCount + ")");
        Assert.Equal(3, last.Find("Claim/No").GetComponent<Slider>().value);
        Assert.True(last.Find("Completed").gameObject.activeSelf);
        Engine.Run(1);
        Assert.Equal("10", menu.OBQuest.TxtMedal.text);
    }

    [Fact]
    public void Career_score_shows_the_saved_totals()
    {
        // The animation opens the score panel and the manager fills it; 3725 s saved must read
        // 62:05, since 62 × 60 + 5 = 3725.
        var menu = Menu(cash: 200, medals: 30, before: () =>
        {
            PlayerPrefs.SetInt("Total Enemies Kills In All Missions", 12);
            PlayerPrefs.SetInt("Total HeadShot", 4);
            PlayerPrefs.SetFloat("Total Time Played", 3725f);
        });
        menu.GetComponent<MM_Animation>().MenuToScore();
        menu.MenuToScore();
        var score = menu.OBScore;
        Assert.Equal(new[] { "12", "4", "30", "200", "62:05" },
            new[] { score.TxtKill.text, score.TxtHeadshot.text, score.TxtMedal.text, score.TxtCash.text, score.TxtTotalTime.text });
    }

    [Fact]
    public void A_rewarded_cash_ad_pays_after_the_ad_and_an_unknown_type_pays_nothing()
    {
        // The reward lands one frame after ShowRewardedAd: the balance stays 20 until
        // Engine.Frame, then becomes 520. The unknown type Gold still plays an ad, making two
        // PlayAd calls, but pays nothing.
        var menu = Menu(cash: 20);
        var ads = menu.GetComponent<UnityAdsExample>();
        ads.ShowRewardedAd("Cash");
        Assert.Equal(20, PlayerPrefs.GetInt("TotalDoller"));
        Engine.Frame();
        Assert.Equal(520, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Equal("520", menu.OBMenu.TxtCash.text);
        ads.ShowRewardedAd("Gold");
        Engine.Frame();
        Assert.Equal(520, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Equal(2, AndroidActivity.Calls.Count(c => c == "PlayAd"));
    }

    [Fact]
    public void Each_rewarded_ad_type_grants_its_own_reward()
    {
        // Starting from zero, the five ads must add up to 15 cash, 103 medals, one grenade and one
        // armour; only these totals and the store and weapon texts are checked.
        var menu = Menu();
        var ads = menu.GetComponent<UnityAdsExample>();
        foreach (var type in new[] { "Cash_Popup", "Medal", "Medal_Popup", "Grenade", "Armor" })
        {
            ads.ShowRewardedAd(type);
            Engine.Frame();
        }
        Assert.Equal(15, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Equal(103, PlayerPrefs.GetInt("TotalMedal"));
        Assert.Equal(1, PlayerPrefs.GetInt("TotalGarnade"));
        Assert.Equal(1, PlayerPrefs.GetInt("TotalArmor"));
        Assert.Equal("103", menu.OBStore.TxtMedal.text);
        Assert.Equal("1", menu.OBWeapon.TxtTotalArmor.text);
    }

    [Fact]
    public void Opening_a_mission_sets_its_data_and_its_slider_follows_the_load()
    {
        // With three levels unlocked, LoadLevel(4) runs before OpenLevel(3); mission 3 is Bomb
        // Yard with 4 enemies, its slider at index 2 shows and reads 0.25 after two frames.
        var menu = Menu(before: () => PlayerPrefs.SetInt("Total_unlock_levels", 3));
        var slider = menu.OBLevelselection.LoadingSlder[2];
        menu.GetComponent<Loading>().LoadLevel(4);
        menu.OpenLevel(3);
        Assert.Equal(3, PlayerPref.MissionNo);
        Assert.Equal("Bomb Yard", PlayerPref.MissionName);
        Assert.Equal(menu.OBLevelselection.info.MissionTask[2], PlayerPref.MissionTask);
        Assert.Equal(4, PlayerPref.TotalEnemy);
        Assert.True(slider.gameObject.activeSelf);
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(0.25f, slider.value);
        // RunUntil waits up to 1 s for scene 4; one more frame lets the game scene's kill text
        // read 0/4.
        Engine.RunUntil(() => Engine.SceneIndex == 4, 1);
        Assert.Equal(4, Engine.SceneIndex);
        Engine.Frame();
        Assert.Equal("0/4", Scenes.Manager.GPMain.TxtKill.text);
    }

    [Fact]
    public void Level_pages_and_the_car_shop_follow_the_saved_unlocks_and_coins()
    {
        // Two unlocked levels leave 1 and 2 open and 3 to 5 locked on page one; page two (6 to 10)
        // is all locked and moves level_slider to 0.1. Buying car 2 leaves its lock on, while car
        // 1 takes 500 of the 600 coins and is saved as bought.
        var menu = Menu(before: () =>
        {
            PlayerPrefs.SetInt("Total_unlock_levels", 2);
            PlayerPrefs.SetInt("total_coin", 600);
        });
        var levels = menu.GetComponentInChildren<LevelSelection>();
        Assert.Equal(new[] { "1", "2", "3", "4", "5" }, levels.Text_levelno.Select(t => t.text));
        Assert.Equal(new[] { false, false, true, true, true }, levels.lock_.Select(l => l.activeSelf));
        levels.Btn_Next_level();
        Assert.Equal(new[] { "6", "7", "8", "9", "10" }, levels.Text_levelno.Select(t => t.text));
        Assert.True(levels.lock_.All(l => l.activeSelf));
        Assert.Equal(0.1f, levels.level_slider.value);
        levels.Btn_Back_level();
        Assert.Equal("1", levels.Text_levelno[0].text);
        Assert.False(levels.lock_[1].activeSelf);

        levels.Btn_car_next();
        levels.Btn_car_next();
        levels.Btn_buy();
        Assert.True(levels.locks.activeSelf);
        levels.Btn_car_back();
        levels.Btn_buy();
        Assert.Equal(100, PlayerPrefs.GetInt("total_coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("is_car_buyed1"));
        Assert.False(levels.locks.activeSelf);
        Assert.Equal("100", levels.Total_coins.text);

        // With the toggle off, soundonoff sets AudioListener.volume to 0; Escape on this screen
        // stops the engine.
        levels.toggle_sound.isOn = false;
        levels.soundonoff();
        Assert.Equal(0f, AudioListener.volume);
        Engine.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.True(Engine.Stopped);
    }

    [Fact]
    public void The_car_shop_wraps_around_and_shows_owned_prices()
    {
        // Back from car 0 wraps to car 2; carmodel is static, so after reloading scene 0 the shop
        // still shows car 2's name sprite and lock. Next from car 2 wraps to 0 and its price
        // sprite.
        var levels = Menu().GetComponentInChildren<LevelSelection>();
        levels.Btn_car_back();
        Assert.Equal(2, LevelSelection.carmodel);
        Assert.Same(levels.car_price_sprite[2], levels.car_price_img.sprite);
        Engine.LoadScene(0);
        Engine.RunUntil(() => Scenes.Menu != null, 2);
        Engine.Frame();
        levels = Scenes.Menu.GetComponentInChildren<LevelSelection>();
        Assert.Same(levels.car_name_sprite[2], levels.car_name_img.sprite);
        Assert.True(levels.locks.activeSelf);
        levels.Btn_car_next();
        Assert.Equal(0, LevelSelection.carmodel);
        Assert.Same(levels.car_price_sprite[0], levels.car_price_img.sprite);
        // Next then back returns to car 0, with both its price and name sprites.
        levels.Btn_car_next();
        levels.Btn_car_back();
        Assert.Same(levels.car_price_sprite[0], levels.car_price_img.sprite);
        Assert.Same(levels.car_name_sprite[0], levels.car_name_img.sprite);
    }
}
