/*
 * Drives a mission scene end to end through the test harness, checking HUD text, saved PlayerPrefs
 * and scene objects. Each test calls Open, which boots to the menu with preferences seeded and
 * then loads a mission. Simulated time is then advanced with Engine.Run and Engine.Frame before
 * reading results. The helpers below read the enemies, shop, player, first gun and recorded finish
 * calls from whatever scene is loaded at the time. Tests that open several missions reassign gp
 * each time and read only from the newest manager.
 */
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class MissionTests : GameTest
{
    /// <summary>Boots with the mission unlocked and the cash saved, and opens it from its tile.</summary>
    static GP_manager Open(int mission, int cash = 0, Action before = null)
    {
        // Preferences are written inside the boot callback, so they are in place when the menu
        // starts.
        Scenes.BootToMenu(() =>
        {
            PlayerPrefs.SetInt("TotalDoller", cash);
            PlayerPrefs.SetInt("Total_unlock_levels", mission);
            // before runs after cash and unlock count are written, so it can override them; the
            // next-mission test uses this to raise Total_unlock_levels from 2 to 4.
            before?.Invoke();
        });
        return Scenes.OpenMission(mission);
    }

    /// <summary>
    /// Flattens each target area's enemy list in area order, so index 0 is the first enemy of the
    /// first area. Tests rely on this order: in mission 1 the third enemy belongs to a later area
    /// and starts inactive.
    /// </summary>
    static GameObject[] Enemies(GP_manager gp) { return gp.GetComponent<Target>().GPTargetArea.SelectMany(a => a.Enemyies).ToArray(); }
    static ExtraItemADs Shop(GP_manager gp) { return gp.GetComponent<ExtraItemADs>(); }
    static FPSPlayer Player() { return Object.FindObjectOfType<FPSPlayer>(); }
    static WeaponBehavior Gun() { return Object.FindObjectOfType<PlayerWeapons>().weaponOrder[0].GetComponent<WeaponBehavior>(); }
    /// <summary>
    /// Counts the recorded GameFinish calls. Tests expect exactly one after a mission ends, even
    /// when the ending trigger fires twice.
    /// </summary>
    static int Finishes() { return AndroidActivity.Calls.Count(c => c == "GameFinish"); }

    [Fact]
    public void The_first_missions_briefing_types_the_mission_then_shows_its_task()
    {
        // Cash is shown exactly as seeded, and the kill counter starts at 0 over mission 1's three
        // enemies.
        var gp = Open(1, cash: 70);
        Assert.Equal("0/3", gp.GPMain.TxtKill.text);
        Assert.Equal("70", gp.GPMain.TxtCash.text);
        Assert.Equal(100, PlayerPref.Health);
        var start = gp.GetComponent<StartLevel_info>();
        Assert.False(start.other_level_info.activeSelf);
        var info = start.Level_One_info.GetComponent<Info>();
        var details = info.Missioninfosimple;
        // Inactive children are included because the details panel is still hidden here, and
        // sorting by object name makes the order match the expected array.
        var lines = details.GetComponentsInChildren<Typewriter>(true).OrderBy(t => t.name).Select(t => t.MissionDetailsTextField).ToArray();
        // After 19.5 s only the title is up. About 2.7 s later every typewriter line has finished
        // typing.
        Engine.Run(19.5f);
        Assert.True(info.title.gameObject.activeSelf);
        Assert.False(details.activeSelf);
        Engine.Run(2.7f);
        Assert.Equal(new[] { "Mission: SuicideFactory", "Date: 12 March", "Location: North Factory", "Initializing Mission Sequence..." },
            lines.Select(l => l.text));
        var animation = gp.GetComponent<GP_animation>();
        Assert.False(animation.TargetTask.gameObject.activeSelf);
        // The task banner appears within 1.5 s after the typed lines.
        Engine.Run(1.5f);
        Assert.True(animation.TargetTask.gameObject.activeSelf);
        Assert.Equal("Eliminate all enemies in the factory", animation.TxtTargetTask.text);
        // UnityEngine.Object's overloaded == reports destroyed objects as null, so this checks
        // that both the briefing and its details panel were destroyed once the task appeared.
        Assert.True(details == null && info == null);
    }

    [Fact]
    public void Later_missions_replays_and_a_skipped_briefing_take_their_own_paths()
    {
        // Missions after the first show other_level_info instead of the first-mission briefing.
        var gp = Open(3);
        var start = gp.GetComponent<StartLevel_info>();
        Assert.True(start.other_level_info.activeSelf);
        Assert.False(start.Level_One_info.activeSelf);

        // Replay reloads the mission. The two frames let the new scene load, so Scenes.Manager
        // becomes a different GP_manager that skips both briefings and shows the task at once.
        gp.Replay();
        Engine.Frame();
        Engine.Frame();
        start = Scenes.Manager.GetComponent<StartLevel_info>();
        Assert.NotSame(gp, Scenes.Manager);
        Assert.False(start.other_level_info.activeSelf || start.Level_One_info.activeSelf);
        Assert.True(Scenes.Manager.GetComponent<GP_animation>().TargetTask.gameObject.activeSelf);

        // Mission 2 also goes through Level_One_info. Skipping 0.1 s in keeps the details panel
        // hidden for 21 s, longer than an unskipped briefing takes to show it.
        gp = Open(2);
        var info = gp.GetComponent<StartLevel_info>().Level_One_info.GetComponent<Info>();
        Engine.Run(0.1f);
        info.skipinfo();
        var details = info.Missioninfosimple;
        Engine.Run(21);
        Assert.False(details.activeSelf);
    }

    [Fact]
    public void The_clock_counts_up_and_the_bomb_countdown_ends_the_mission_once()
    {
        // Mission 1's clock counts up in m:ss, so 65 s reads "1:05".
        var gp = Open(1);
        Engine.Run(65);
        Assert.Equal("1:05", gp.GPMain.TxtTime.text);

        // Mission 3 counts down from two minutes instead. After 99.5 s the 20.5 s left read
        // "0:20". The single kill makes the game-over reward nonzero.
        gp = Open(3, cash: 100);
        Kit.KillEnemy(Enemies(gp)[0]);
        Engine.Run(99.5f);
        Assert.Equal("0:20", gp.GPMain.TxtTime.text);
        Assert.NotEqual(Color.red, gp.GPMain.TxtTime.color);
        // The text turns red somewhere between 20.5 and 9.5 s remaining.
        Engine.Run(11);
        Assert.Equal(Color.red, gp.GPMain.TxtTime.color);
        // RunUntil reports whether the game-over panel appeared within 12 more seconds.
        Assert.True(Engine.RunUntil(() => gp.GPGameOver.GameOver.activeSelf, 12));
        Assert.Equal("0:00", gp.GPMain.TxtTime.text);
        Assert.Equal("+14", gp.GPGameOver.Cash.text);
        // The reward is added to the seeded cash: 100 + 14 = 114.
        Assert.Equal(114, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Equal(0, PlayerPref.Health);
        Assert.Equal(0f, Player().hitPoints);
        int explosions = 0;
        // Destroys and counts every object named Explosion; exactly one means the countdown's end
        // fired only once.
        for (GameObject explosion; (explosion = GameObject.Find("Explosion")) != null; explosions++) Object.Destroy(explosion);
        Assert.Equal(1, explosions);
        Assert.Equal("00:00", Object.FindObjectOfType<TimeBomb>().TxtTimeBump.text);
        Assert.True(Camera.main.GetComponent<ColorCorrectionCurves>().enabled);
        Assert.False(gp.GPMain.Menu.activeSelf);
        // Time is frozen, so running 2 more seconds must neither pay again nor send a second
        // finish call.
        Assert.Equal(0f, Time.timeScale);
        Engine.Run(2);
        Assert.Equal(114, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Equal(1, Finishes());
    }

    [Fact]
    public void Kills_open_the_next_area_and_the_last_one_completes_the_mission()
    {
        // With 30 cash, killing the first two enemies activates the third, which sits in the next
        // area.
        var gp = Open(1, cash: 30);
        var enemies = Enemies(gp);
        Assert.False(enemies[2].activeSelf);
        Kit.KillEnemy(enemies[0]);
        Kit.KillEnemy(enemies[1]);
        Assert.True(enemies[2].activeSelf);
        Assert.Equal("2/3", gp.GPMain.TxtKill.text);
        // The per-mission kill count, the all-missions total and the mission's enemy total are
        // each saved under their own keys, spelled as they stand.
        Assert.Equal(2, PlayerPrefs.GetInt("Total Enemies Kill In Mission1"));
        Assert.Equal(2, PlayerPrefs.GetInt("Total Enemies Kills In All Missions"));
        Assert.Equal(3, PlayerPrefs.GetInt("Total Enemy In Mission 1"));
        Engine.Run(1);
        // The last kill raises the unlock count to 2 at once. The completion panel appears between
        // 1.9 and 2.1 s later and pays 18, so 30 becomes 48.
        Kit.KillEnemy(enemies[2]);
        Assert.Equal(2, PlayerPrefs.GetInt("Total_unlock_levels"));
        Engine.Run(1.9f);
        Assert.False(gp.GPGameCompleted.Gamecompleted.activeSelf);
        Engine.Run(0.2f);
        Assert.True(gp.GPGameCompleted.Gamecompleted.activeSelf);
        Assert.Equal("+18", gp.GPGameCompleted.TxtCash.text);
        Assert.Equal(48, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Contains(gp.GPGameCompleted.Hint.text, gp.hints);
        Assert.Equal("0", gp.GPGameCompleted.TxtQuest.text);
        // About 3.1 s of simulated play has passed, so the saved play time is at least 3.
        Assert.True(PlayerPrefs.GetFloat("Total Time Played") >= 3);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1, Finishes());
        // One second after completion the rating prompt opens: the device is online and IsRate is
        // unset.
        Engine.Run(1);
        Assert.True(Shop(gp).EnjoyingWindow.gameObject.activeSelf);
    }

    [Fact]
    public void Completion_waits_for_the_extra_tasks_offers_rating_only_online_and_caps_the_unlocks()
    {
        // Mission 3 also has extra tasks, so clearing its enemies alone keeps the task banner up,
        // shows no completion panel and leaves the unlock count at 3.
        var gp = Open(3);
        foreach (var enemy in Enemies(gp)) Kit.KillEnemy(enemy);
        Assert.True(gp.GetComponent<GP_animation>().TargetTask.gameObject.activeSelf);
        Engine.Run(3);
        Assert.False(gp.GPGameCompleted.Gamecompleted.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("Total_unlock_levels"));

        // Completing mission 5 leaves the unlock count at 5, and IsRate = 1 suppresses the rating
        // prompt.
        gp = Open(5, before: () => PlayerPrefs.SetInt("IsRate", 1));
        foreach (var enemy in Enemies(gp)) Kit.KillEnemy(enemy);
        Engine.Run(3);
        Assert.True(gp.GPGameCompleted.Gamecompleted.activeSelf);
        Assert.Equal(5, PlayerPrefs.GetInt("Total_unlock_levels"));
        Assert.False(Shop(gp).EnjoyingWindow.gameObject.activeSelf);

        gp = Open(1);
        // Going offline after Open still suppresses the prompt, so reachability is checked when
        // the mission completes.
        Application.internetReachability = NetworkReachability.NotReachable;
        foreach (var enemy in Enemies(gp)) Kit.KillEnemy(enemy);
        Engine.Run(3);
        Assert.True(gp.GPGameCompleted.Gamecompleted.activeSelf);
        Assert.False(Shop(gp).EnjoyingWindow.gameObject.activeSelf);
    }

    [Fact]
    public void The_bomb_is_defused_by_looking_at_it_and_the_computer_counts_once()
    {
        // The bomb timer shows mm:ss, "01:59" after 0.5 s. The weapon camera stands in for the
        // player's eye near the bomb.
        var gp = Open(3);
        var bomb = Object.FindObjectOfType<TimeBomb>();
        var eye = gp.GPZoom.WeaponCamera.transform;
        Engine.Run(0.5f);
        Assert.Equal("01:59", bomb.TxtTimeBump.text);
        eye.position = new Vector3(30, 1.6f, -3);
        Engine.Run(0.6f);
        Assert.Equal("-----", bomb.Bar.text);
        // Defuse progress is a bar of five dashes. It advances only while the camera faces the
        // bomb: 2 s facing elsewhere changes nothing.
        eye.LookAt(new Vector3(33, 1.6f, -3));
        Engine.Run(2);
        Assert.Equal("-----", bomb.Bar.text);
        eye.LookAt(bomb.transform.position);
        Engine.Run(0.4f);
        Assert.Equal("----", bomb.Bar.text);
        // Looking away keeps the progress already made instead of resetting it. About 2.7 s of
        // facing time in total clears all five dashes and shows STOP.
        eye.LookAt(new Vector3(30, 100, 10));
        Engine.Run(3);
        Assert.Equal("----", bomb.Bar.text);
        eye.LookAt(bomb.transform.position);
        Engine.Run(1.8f);
        Assert.Equal("-", bomb.Bar.text);
        Engine.Run(0.5f);
        Assert.Equal("STOP", bomb.TxtTimeBump.text);
        // Defusing counts one extra task, updates the banner and turns off the bomb's minimap
        // icon. The defuse notice follows about 2 s later.
        Assert.Equal(1, PlayerPref.ExtraTask_achivement);
        var animation = gp.GetComponent<GP_animation>();
        Assert.Equal("Diffuse Bomb  1/2", animation.TxtExtraTaskComple.text);
        Assert.True(animation.ExtraTaskComplete.gameObject.activeSelf);
        Assert.False(bomb.MMIcon.Icon);
        Engine.Run(2);
        Assert.True(bomb.TxtDiffuse.activeSelf);

        var computer = Object.FindObjectOfType<ComputerDestroy>();
        var screen = computer.lcd.GetComponent<Renderer>();
        // The second shot is ignored, so the count goes to 2 rather than 3.
        computer.FireAtComputer();
        computer.FireAtComputer();
        Assert.Equal(2, PlayerPref.ExtraTask_achivement);
        Assert.Equal("Target Destroy  2/2", animation.TxtExtraTaskComple.text);
        Assert.False(computer.MMIcon.Icon);
        // After the hit the screen renderer toggles on alternate frames, then ends disabled within
        // 1.2 s.
        Engine.Frame();
        bool first = screen.enabled;
        Engine.Frame();
        Assert.NotEqual(first, screen.enabled);
        Engine.Run(1.2f);
        Assert.False(screen.enabled);

        // With both extra tasks done, clearing the enemies completes the mission within 2.1 s.
        foreach (var enemy in Enemies(gp)) Kit.KillEnemy(enemy);
        Engine.Run(2.1f);
        Assert.True(gp.GPGameCompleted.Gamecompleted.activeSelf);
    }

    [Fact]
    public void Health_and_ammo_are_bought_for_a_hundred_and_refused_without_the_cash()
    {
        // With 150 cash, 30 damage leaves 70 health. Opening the health shop pauses time.
        var gp = Open(1, cash: 150);
        var shop = Shop(gp);
        Player().ApplyDamage(30, null, false);
        Assert.Equal(70, PlayerPref.Health);
        shop.healthAnimate_in();
        Assert.Equal(0f, Time.timeScale);
        // A purchase costs 100 and heals 10, so cash becomes 50 and health 80.
        shop.useButon_health();
        Assert.Equal(50, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Equal(80, PlayerPref.Health);
        Assert.True(shop.healthEquiped.gameObject.activeSelf);
        shop.healthAnimate_out();
        // The equipped notice hides between 2.9 and 3.1 s after the shop closes.
        Engine.Run(2.9f);
        Assert.True(shop.healthEquiped.gameObject.activeSelf);
        Assert.Equal("50", shop.TxtCash.text);
        Engine.Run(0.2f);
        Assert.False(shop.healthEquiped.gameObject.activeSelf);

        // With only 50 left, both purchases are refused and nothing changes. Only the most recent
        // lack-of-cash panel stays visible.
        shop.useButon_health();
        Assert.True(shop.Lackofcash.gameObject.activeSelf);
        Assert.True(shop.LackoffCash_Health.activeSelf);
        shop.useButon_Bullet();
        Assert.True(shop.LackoffCash_Bullet.activeSelf);
        Assert.False(shop.LackoffCash_Health.activeSelf);
        Assert.Equal(50, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Equal(80, PlayerPref.Health);
        Assert.Equal(12, Gun().ammo);
        // Closing the lack-of-cash panel restores normal time within 2 s, even though the shop was
        // opened again.
        shop.healthAnimate_in();
        shop.useButon_health();
        shop.lackofcash_out();
        Engine.Run(2);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Ammo_is_capped_at_the_magazine_and_a_full_bar_is_not_charged()
    {
        var gp = Open(1, cash: 400);
        var shop = Shop(gp);
        // One purchase adds 6 rounds to the starting 12 and charges 100.
        shop.useButon_Bullet();
        Assert.Equal(18, Gun().ammo);
        Assert.Equal("6/18", shop.TxtAmo.text);
        Assert.True(shop.AmmoEquiped.gameObject.activeSelf);
        Assert.Equal(300, PlayerPrefs.GetInt("TotalDoller"));
        // With 26 rounds, the purchase fills to the 30-round cap and shows MagazineFull without
        // charging.
        Gun().ammo = 26;
        shop.useButon_Bullet();
        Assert.Equal(30, Gun().ammo);
        Assert.True(shop.MagazineFull.gameObject.activeSelf);
        // At full health the purchase is refused with healthFull and costs nothing.
        shop.useButon_health();
        Assert.True(shop.healthFull.gameObject.activeSelf);
        Assert.Equal(300, PlayerPrefs.GetInt("TotalDoller"));
    }

    [Fact]
    public void In_mission_ad_rewards_heal_reload_and_grant_a_grenade_and_armour()
    {
        // Each reward is applied on the following frame.
        var gp = Open(1);
        var ads = gp.GetComponent<UnityAdsExample>();
        Player().ApplyDamage(15, null, false);
        ads.ShowRewardedAd("Playmode_Health");
        Engine.Frame();
        // Health goes from 85 to 95, ammo from 12 to 18, and stock gains one grenade shown as
        // "01".
        Assert.Equal(95, PlayerPref.Health);
        ads.ShowRewardedAd("Playmode_Bullet");
        Engine.Frame();
        Assert.Equal(18, Gun().ammo);
        ads.ShowRewardedAd("Playmode_Grenade");
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("TotalGarnade"));
        Assert.Equal("01", gp.GPMain.TxtGarnade.text);
        Assert.True(Shop(gp).FreeGrenade.gameObject.activeSelf);
        // The armour ad button shows while no armour is held. It hides once the armour reward adds
        // one, and no cash is spent on any reward.
        Assert.True(gp.GPMain.ArmorAds.activeSelf);
        ads.ShowRewardedAd("Playmode_Armor");
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("TotalArmor"));
        Assert.Equal("01", gp.GPMain.TxtArmor.text);
        Assert.False(gp.GPMain.ArmorAds.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("TotalDoller"));
    }

    [Fact]
    public void Grenades_and_armour_are_used_from_the_saved_stock_and_armour_drains_in_fifteen_seconds()
    {
        // Both stocks start at 2, so the armour ad button stays hidden.
        var gp = Open(1, before: () =>
        {
            PlayerPrefs.SetInt("TotalGarnade", 2);
            PlayerPrefs.SetInt("TotalArmor", 2);
        });
        Assert.False(gp.GPMain.ArmorAds.activeSelf);
        gp.usegarnade();
        Assert.Equal("1", gp.GPMain.TxtGarnade.text);
        // Once the grenade stock reaches 0, a further use leaves it at 0.
        gp.usegarnade();
        gp.usegarnade();
        Assert.Equal(0, PlayerPrefs.GetInt("TotalGarnade"));

        // The second use does nothing while armour is already active, so only one of the two is
        // spent.
        gp.usearmor();
        gp.usearmor();
        Assert.Equal(1, PlayerPrefs.GetInt("TotalArmor"));
        Assert.Equal("01", gp.GPMain.TxtArmor.text);
        Assert.True(gp.GPMain.GlowArmor.activeSelf);
        Assert.True(Shop(gp).armorEquiped.gameObject.activeSelf);
        // The armour gauge drains linearly over 15 s: about half after 7.5 s and empty after 15.1
        // s, when the glow and IsPickArmor clear.
        gp.StartArmor();
        Engine.Run(7.5f);
        Assert.InRange(gp.GPMain.ImgArmor.fillAmount, 0.45f, 0.55f);
        Engine.Run(7.6f);
        Assert.Equal(0f, gp.GPMain.ImgArmor.fillAmount);
        Assert.False(gp.GPMain.GlowArmor.activeSelf);
        Assert.False(PlayerPref.IsPickArmor);
        Assert.False(gp.GPMain.ArmorAds.activeSelf);
        // Using the last armour empties the stock, yet the ad button appears only after
        // ArmorAdsShow.
        gp.usearmor();
        Assert.Equal(0, PlayerPrefs.GetInt("TotalArmor"));
        gp.ArmorAdsShow();
        Assert.True(gp.GPMain.ArmorAds.activeSelf);
    }

    [Fact]
    public void The_scope_hides_the_controls_and_moves_the_gun_to_its_layer()
    {
        var gp = Open(1);
        var gun = PlayerPref.CurrentGun;
        // Zooming hides the controls and sets the field of view to 25. The gun stays on layer 8 at
        // first and has moved to layer 22 after 0.3 s.
        gp.Zoom_in1();
        Assert.False(gp.GPZoom.MainMenu.activeSelf || gp.GPZoom.Jump.activeSelf || gp.GPZoom.Gun.activeSelf);
        Assert.Equal(25, PlayerPref.Fov);
        Assert.True(PlayerPref.IsZoom);
        Assert.Equal(8, gun.layer);
        Engine.Run(0.3f);
        Assert.True(gun.GetComponentsInChildren<Transform>(true).All(t => t.gameObject.layer == 22));
        Assert.True(gp.GPZoom.Zoomimage.activeSelf);
        // The zoom slider writes straight into PlayerPref.Fov.
        gp.GPZoom.ZoomSlider.value = 40;
        Assert.Equal(40, PlayerPref.Fov);
        // Zooming out restores the controls and a weapon camera field of view of 90. The scope
        // child is back on layer 8 one frame later.
        gp.Zoom_out();
        Assert.False(gp.GPZoom.Zoomimage.activeSelf);
        Assert.True(gp.GPZoom.MainMenu.activeSelf && gp.GPZoom.MoveInput.activeSelf);
        Assert.Equal(90f, gp.GPZoom.WeaponCamera.fieldOfView);
        Engine.Frame();
        Assert.Equal(8, gun.transform.Find("Scope").gameObject.layer);
    }

    [Fact]
    public void Pause_freezes_the_mission_and_resume_and_settings_restart_it()
    {
        var gp = Open(1);
        var bottom = gp.GPGamePause.Pause.transform.Find("Panel");
        // Pause sets timeScale to 0, so 2 s of running leaves the clock text unchanged.
        gp.Pause();
        Assert.True(bottom.Find("BOTTOM").gameObject.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        var time = gp.GPMain.TxtTime.text;
        Engine.Run(2);
        Assert.Equal(time, gp.GPMain.TxtTime.text);
        gp.Resume();
        Assert.Equal(1f, Time.timeScale);
        Assert.True(gp.GPGamePause.music.isPlaying);
        Assert.Equal(1f, AudioListener.volume);
        // Paused while offline, the panel shows BOTTOM_withoutnet in place of BOTTOM.
        Application.internetReachability = NetworkReachability.NotReachable;
        gp.Pause();
        Assert.True(bottom.Find("BOTTOM_withoutnet").gameObject.activeSelf);
        Assert.False(bottom.Find("BOTTOM").gameObject.activeSelf);
        gp.Resume();
        // The settings panel pauses time, and unsetting resumes it.
        gp.setting();
        Assert.Equal(0f, Time.timeScale);
        gp.unsetting();
        Assert.Equal(1f, Time.timeScale);

        gp.GPGamePause.Pause.SetActive(false);
        // Escape opens the main pause panel when the pause screen is hidden.
        Engine.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.True(gp.GPMain.Pause.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void After_a_mission_the_next_one_home_and_replay_load_their_scenes()
    {
        // Finishing mission 2 does not lower an unlock count that is already 4.
        var gp = Open(2, before: () => PlayerPrefs.SetInt("Total_unlock_levels", 4));
        foreach (var enemy in Enemies(gp)) Kit.KillEnemy(enemy);
        Engine.Run(3);
        Assert.True(gp.GPGameCompleted.Gamecompleted.activeSelf);
        // NextMission sets mission 3's number, enemy count and task before loading. Two frames
        // later scene index 4 is active, with a fresh kill counter and the later-mission intro.
        gp.NextMission();
        Assert.Equal(3, PlayerPref.MissionNo);
        Assert.Equal(4, PlayerPref.TotalEnemy);
        Assert.Equal("Defuse the bomb and destroy the computer", PlayerPref.MissionTask);
        Assert.Equal(4, PlayerPrefs.GetInt("Total_unlock_levels"));
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(4, Engine.SceneIndex);
        Assert.Equal("0/4", Scenes.Manager.GPMain.TxtKill.text);
        Assert.True(Scenes.Manager.GetComponent<StartLevel_info>().other_level_info.activeSelf);

        // Mission 3's two-minute countdown reads "1:57" after 3 s.
        Engine.Run(3);
        Assert.Equal("1:57", Scenes.Manager.GPMain.TxtTime.text);
        // Home loads the menu within a second and saves the play time.
        Scenes.Manager.Home();
        Assert.True(Engine.RunUntil(() => Scenes.Menu != null, 1));
        Assert.True(PlayerPrefs.GetFloat("Total Time Played") >= 3);
    }

    [Fact]
    public void The_hud_helpers_show_ammo_crosshair_balance_and_notices()
    {
        var gp = Open(1, cash: 40);
        var shop = Shop(gp);
        PlayerPref.BulletLeft = 5;
        PlayerPref.Ammo = 20;
        // Ammo writes the stored bullets left over the stored ammo. Amo takes the total first and
        // the bullets left second.
        gp.Ammo();
        Assert.Equal("5/20", gp.GPMain.TxtAmmo.text);
        gp.Amo(30, 6);
        Assert.Equal("6/30", gp.GPMain.TxtBulletLeft.text);
        var cross = gp.GPMain.crossHair1;
        gp.CrossHairShow();
        gp.CrossHairColer_red();
        Assert.Equal(Color.red, cross.GetComponent<Image>().color);
        gp.CrossHairColer_white();
        Assert.Equal(Color.white, cross.GetComponent<Image>().color);
        Assert.True(cross.activeSelf);
        PlayerPref.TotalDoller = 75;
        // Reset shows the cash held in PlayerPref.TotalDoller.
        gp.Reset();
        Assert.Equal("75", gp.GPMain.TxtCash.text);
        // Each body part has its own "Total " counter key. A headshot also shows the shop's
        // notice, which hides within 2.1 s while healthFull stays up.
        gp.SaveTotalHeadShoot("HeadShot");
        gp.SaveTotalHeadShoot("Body");
        Assert.Equal(1, PlayerPrefs.GetInt("Total HeadShot"));
        Assert.Equal(1, PlayerPrefs.GetInt("Total Body"));
        Assert.True(shop.HeadShoot.gameObject.activeSelf);
        gp.healthTextanimate();
        gp.magzinefullanimation();
        Assert.True(shop.healthFull.gameObject.activeSelf && shop.MagazineFull.gameObject.activeSelf);
        Assert.Equal("6/12", shop.TxtAmo.text);
        Engine.Run(2.1f);
        Assert.False(shop.HeadShoot.gameObject.activeSelf);
        Assert.True(shop.healthFull.gameObject.activeSelf);
        shop.RateusAnimate_in();
        // RateUs records IsRate = 1 and closes the rating window.
        gp.RateUs("market://details");
        Assert.Equal(1, PlayerPrefs.GetInt("IsRate"));
        Assert.False(shop.RateusWindow.gameObject.activeSelf);
        shop.EnjoyingWindwoAnimate_in();
        gp.EnjoyingWindow_out();
        Assert.False(shop.EnjoyingWindow.gameObject.activeSelf);
    }

    [Fact]
    public void The_hostage_runs_to_safety_after_two_kills_and_its_death_ends_the_mission_once()
    {
        var gp = Open(1);
        var hostage = Object.FindObjectOfType<Hostage>();
        var start = hostage.transform.position;
        // The hostage stays put after one kill and starts running after the second.
        Kit.KillEnemy(Enemies(gp)[0]);
        Engine.Run(1);
        Assert.Equal(start, hostage.transform.position);
        Kit.KillEnemy(Enemies(gp)[1]);
        Engine.Run(1);
        Assert.True(hostage.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Run"));
        Assert.NotEqual(start, hostage.transform.position);
        // Within 5 s it stops within 1 unit of its target and goes idle.
        Engine.Run(5);
        Assert.True(Vector3.Distance(hostage.transform.position, hostage.Target.position) <= 1);
        Assert.True(hostage.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Idle"));

        // Calling Die twice ends the mission only once. The game-over panel appears between 1.9
        // and 2.1 s later, paying 16 onto zero cash.
        hostage.Die();
        hostage.Die();
        Engine.Run(1.9f);
        Assert.False(gp.GPGameOver.GameOver.activeSelf);
        Engine.Run(0.2f);
        Assert.True(gp.GPGameOver.GameOver.activeSelf);
        Assert.Equal("+16", gp.GPGameOver.Cash.text);
        Assert.Equal(16, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Equal(1, Finishes());
    }

    [Fact]
    public void The_suicide_bomber_warns_within_thirty_units_and_blows_up_within_three()
    {
        var gp = Open(1);
        var bomber = Object.FindObjectOfType<Suicide>().transform;
        Engine.Run(0.5f);
        Assert.False(Shop(gp).TextExtraWarning.gameObject.activeSelf);
        // At 25 units (inside 30) the warning shows. At 2 units (inside 3) the bomber disappears,
        // health drops to 0 and the explosion spawns at its position.
        bomber.position = new Vector3(0, 0, 25);
        Engine.Frame();
        Assert.True(Shop(gp).TextExtraWarning.gameObject.activeSelf);
        bomber.position = new Vector3(0, 0, 2);
        Engine.Frame();
        Assert.False(bomber.gameObject.activeSelf);
        Assert.Equal(0, PlayerPref.Health);
        Assert.Equal(bomber.position, GameObject.Find("Explosion").transform.position);
        // Game over follows within 1.1 s of the blast.
        Engine.Run(1.1f);
        Assert.True(gp.GPGameOver.GameOver.activeSelf);
    }

    [Fact]
    public void Mines_pulse_and_warn_once_when_the_player_comes_close()
    {
        var gp = Open(1);
        var material = Object.FindObjectOfType<MineLight>().GetComponent<Renderer>().material;
        // The mine glow pulses: near 1 after 0.34 s and about 0.3 after 0.68 s.
        Engine.Run(0.34f);
        Assert.InRange(material.GetFloat("_InnerColorPower"), 0.9f, 1f);
        Engine.Run(0.34f);
        Assert.InRange(material.GetFloat("_InnerColorPower"), 0.25f, 0.35f);
        var notice = Shop(gp).TextMinesNearby.gameObject;
        Assert.False(notice.activeSelf);
        // Coming close shows the notice, which hides within 3.1 s. A second approach does not show
        // it again.
        Player().transform.position = new Vector3(0, 0, -22);
        Engine.Frame();
        Assert.True(notice.activeSelf);
        Engine.Run(3.1f);
        Assert.False(notice.activeSelf);
        Player().transform.position = new Vector3(0, 0, -29);
        Engine.Run(1);
        Assert.False(notice.activeSelf);
    }

    [Fact]
    public void Enemies_show_their_health_bar_close_by_fall_and_start_at_full_power()
    {
        var gp = Open(1);
        var enemy = Enemies(gp)[0];
        var bar = enemy.GetComponent<EnemyVisible>().HealthBar;
        // Enemies start at 100 health.
        Assert.Equal(100, enemy.GetComponent<EPower>().health);
        Engine.Frame();
        Assert.False(bar.activeSelf);
        // The health bar shows with the camera 10 units away and hides at 16.
        Camera.main.transform.position = enemy.transform.position + new Vector3(0, 0, -10);
        Engine.Frame();
        Assert.True(bar.activeSelf);
        Camera.main.transform.position = enemy.transform.position + new Vector3(0, 0, -16);
        Engine.Frame();
        Assert.False(bar.activeSelf);
        // The pre-placed fallen enemy plays one of the two death animations.
        var fallen = GameObject.Find("Fallen Enemy").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
        Assert.True(fallen.IsName("Die forward") || fallen.IsName("Die backwards"));
    }

    [Fact]
    public void Scene_props_play_their_parts()
    {
        Open(1);
        // The sorted item names come out in this fixed order.
        Assert.Equal(new[] { "ITEM01", "ITEM75", "ITEM64", "ITEM05" }, Object.FindObjectOfType<SortedItems>().items.Select(i => i.itemName));
        // Repeated Singleton Get calls return the same instance.
        Assert.Same(Singleton<QuestItem>.Get(), Singleton<QuestItem>.Get());
        Assert.True(GameObject.Find("Flag").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Wave"));
        Assert.True(GameObject.Find("Helicopter").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Fly"));
        var marker = GameObject.Find("Pickup Marker").transform;
        // The pickup marker rises from about 5 to about 10 units between 0.26 s and 0.51 s.
        Engine.Run(0.26f);
        Assert.InRange(marker.position.y, 5f, 5.5f);
        Engine.Run(0.25f);
        Assert.InRange(marker.position.y, 9.5f, 10f);
        // By 5 s the smoke is gone and the radar has turned to about 50 degrees. The helicopter
        // gun only appears after 32 s.
        Engine.Run(4.5f);
        Assert.Null(GameObject.Find("Smoke"));
        Assert.InRange(GameObject.Find("Radar").transform.eulerAngles.y, 50f, 51f);
        Assert.Null(GameObject.Find("Helicopter Gun"));
        Engine.Run(27);
        Assert.NotNull(GameObject.Find("Helicopter Gun"));
        Engine.DrawGizmos();
        Assert.Equal(Color.magenta, Gizmos.color);

        // Slow motion sets timeScale to 0.05 and fixedDeltaTime to 0.001, and locks the cursor.
        // Escape then unlocks it.
        Object.FindObjectOfType<TimeManager>().DoSlowmotion();
        Assert.Equal(0.05f, Time.timeScale);
        Assert.Equal(0.001f, Time.fixedDeltaTime, 5);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Engine.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
    }

    [Fact]
    public void The_android_bridge_plays_an_ad_and_quits_on_backspace()
    {
        // Booting reports GameStart first.
        Scenes.BootToMenu();
        Assert.Equal("GameStart", AndroidActivity.Calls[0]);
        int played = 0;
        // The ad callback runs on the next frame, not during the PlayAd call.
        SingletonMonoBehaviour<AndroidInterface>.Instance.PlayAd(() => played++);
        Assert.Equal(0, played);
        Engine.Frame();
        Assert.Equal(1, played);
        // Backspace reports Quit and stops the engine.
        Engine.PressKey(KeyCode.Backspace);
        Engine.Frame();
        Assert.Equal("Quit", AndroidActivity.Calls.Last());
        Assert.True(Engine.Stopped);
    }
}
