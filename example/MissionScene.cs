/*
 * Builds one mission's scene in code. Mission creates the player, both cameras, and the GP_Manager
 * object with its scripts and HUD, then passes the pieces to BuildBriefing, BuildEnemies,
 * BuildExtraTasks and BuildProps. Mission numbers start at 1: mission m reads MissionData[m - 1]
 * and TotalKillInMission[m - 1], so m runs from 1 to MissionCount. These two lookups are the only
 * parts that differ between missions.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static partial class Scenes
{
    /// <summary>Each mission's own data, as its scene file holds it: the bomb countdown in minutes
    /// and the extra tasks (the time bomb and the target computer) that it asks for.</summary>
    static readonly GP_manager.GP_MissionInfo[] MissionData =
    {
        new GP_manager.GP_MissionInfo(),
        new GP_manager.GP_MissionInfo(),
        new GP_manager.GP_MissionInfo { TotalExtraItemTime = 2, IsExtraItemPick = true, TotalExtraItemPick = 2 },
        new GP_manager.GP_MissionInfo(),
        new GP_manager.GP_MissionInfo(),
    };

    /// <summary>The mission layout, filled with the given mission's own data, as that mission's scene file holds it.</summary>
    public static void Mission(int mission)
    {
        Obj("GUIAnimSystem").AddComponent<GSui>();
        // A scene-root mission-data object, filled by the same FillMissions call the menu prefab
        // uses. The briefing typewriters and the enemy count both read it.
        var info = Add<AllMissionInfo>("AllMissionInfo", null);
        FillMissions(info);

        var player = Obj("FPS Player");
        var fps = player.AddComponent<FPSPlayer>();
        fps.WeaponEffectsComponent = player.AddComponent<WeaponEffects>();
        player.AddComponent<MouseCursor>();
        var weapons = Obj("Weapons");
        // Two guns: Sniper at index 0 and M4 at index 1. PlayerWeapons.Start reads
        // weaponOrder[PlayerPref.CurrentGunIndex], so that index must be 0 or 1 in this scene.
        weapons.AddComponent<PlayerWeapons>().weaponOrder = new[] { "Sniper", "M4" }.Select(n =>
        {
            var gun = Add<WeaponBehavior>(n, weapons);
            gun.ammo = 12;
            gun.maxAmmo = 30;
            gun.bulletsLeft = 6;
            gun.gameObject.layer = 8;
            Obj("Scope", gun.gameObject).layer = 8;
            return gun.gameObject;
        }).ToArray();
        // Both cameras start at this eye height of 1.6. Only the main camera gets the MainCamera
        // tag and CameraControl.
        var eye = new Vector3(0, 1.6f, 0);
        var camera = Add<Camera>("Main Camera", null);
        camera.tag = "MainCamera";
        camera.transform.position = eye;
        var control = camera.gameObject.AddComponent<CameraControl>();
        control.playerObj = player;
        control.weaponObj = weapons;
        camera.gameObject.AddComponent<ColorCorrectionCurves>().enabled = false;
        var weaponCamera = Add<Camera>("Weapon Camera", null);
        weaponCamera.transform.position = eye;

        // FPSPlayer.ShowHealth finds this object by the name GP_Manager, so every heal and damage
        // call depends on the name staying as it is.
        var gp = Obj("GP_Manager");
        var manager = gp.AddComponent<GP_manager>();
        var animation = gp.AddComponent<GP_animation>();
        var ads = gp.AddComponent<ExtraItemADs>();
        var start = gp.AddComponent<StartLevel_info>();
        var target = gp.AddComponent<Target>();
        gp.AddComponent<UnityAdsExample>();
        manager.is_apply_change = true;
        // For example, mission 3 takes MissionData[2], the only entry with extra-item time and
        // pick counts set (2 and 2).
        manager.GPMissionInfo = MissionData[mission - 1];
        manager.hints = new[] { "Aim for the head to save bullets.", "Armour takes the first hits for you.", "Bombs can only be defused from close by." };
        var canvas = Add<Canvas>("Canvas", gp);
        var c = canvas.gameObject;
        // One canvas is shared by GP_animation and ExtraItemADs, and the HUD, minimap, pause and
        // end screens all sit under it.
        animation.m_Canvas = ads.m_Canvas = canvas;
        var hud = Obj("Menu", c);
        var minimap = Obj("Minimap", c);
        var powerbar = Obj("powerbar", hud);
        Add<Image>("bar_simple", powerbar);
        Add<Image>("bar_glow", powerbar, false);
        // The same inactive pause object goes into GPMain.Pause and GPGamePause.Pause.
        // WithChildren gives it a Panel child holding inactive BOTTOM and BOTTOM_withoutnet
        // objects.
        var pause = WithChildren("Pause", c, false, "BOTTOM", "BOTTOM_withoutnet");
        manager.GPMain = new GP_manager.GP_MainC
        {
            TxtCash = Add<Text>("Cash", hud), TxtMedal = Add<Text>("Medal", hud), TxtBulletLeft = Add<Text>("BulletLeft", hud),
            TxtTime = Add<Text>("Time", hud), TxtKill = Add<Text>("Kills", hud), TxtAmmo = Add<Text>("Ammo", hud),
            TxtGarnade = Add<Text>("Grenades", hud), TxtArmor = Add<Text>("Armors", hud), ImgArmor = Add<Image>("Armor", hud),
            crossHair1 = Add<Image>("CrossHair", hud).gameObject, crossCentre = Add<Image>("CrossCentre", hud).gameObject,
            Menu = hud, Pause = pause, Minimap = minimap, FPSMenu = Obj("FPSMenu", c), GlowArmor = Obj("GlowArmor", hud, false),
            powerbar = powerbar, ArmorAds = Obj("ArmorAds", hud, false), healthanimation = Obj("HealthAnimation", hud, false),
        };
        // The controls sit under the HUD Menu object, so deactivating the HUD also hides them.
        var controls = Obj("Controls", hud);
        manager.GPZoom = new GP_manager.Zoom
        {
            Zoomimage = Obj("Scope", c, false), MainMenu = controls, Jump = Obj("Jump", controls), garnade = Obj("Grenade", controls),
            Gun = Obj("Fire", controls), MoveInput = Obj("MoveInput", controls), ZoomSlider = Add<Slider>("Zoom", controls),
            WeaponCamera = weaponCamera,
        };
        manager.GPGamePause = new GP_manager.GP_GamePause { Pause = pause, music = Add<AudioSource>("Music", gp) };
        // Both end screens start inactive. Program reads Gamecompleted.activeSelf after the last
        // kill to report whether the mission was won.
        var completed = Obj("GameCompleted", c, false);
        manager.GPGameCompleted = new GP_manager.GP_GameComplete
        {
            Gamecompleted = completed, TxtCash = Add<Text>("Cash", completed), TxtQuest = Add<Text>("Quest", completed), Hint = Add<Text>("Hint", completed),
        };
        var over = Obj("GameOver", c, false);
        manager.GPGameOver = new GP_manager.GP_GameOver { GameOver = over, Cash = Add<Text>("Cash", over), Quest = Add<Text>("Quest", over), Hint = Add<Text>("Hint", over) };

        animation.TargetTask = Panel("TargetTask", c);
        animation.TxtTargetTask = Add<Text>("Text", animation.TargetTask.gameObject);
        animation.ExtraTaskComplete = Panel("ExtraTaskComplete", c);
        animation.TxtExtraTaskComple = Add<Text>("Text", animation.ExtraTaskComplete.gameObject);

        // ExtraItemADs gets the same FPSPlayer whose hitPoints HealPlayer and ApplyDamage change.
        // Panel creates the panels below inactive, while the three AudioSources go on GP_Manager
        // itself.
        ads.player = fps;
        ads.health = Panel("Health", c);
        ads.bullets = Panel("Bullets", c);
        ads.Lackofcash = Panel("Lackofcash", c);
        ads.LackoffCash_Health = Obj("Health", ads.Lackofcash.gameObject);
        ads.LackoffCash_Bullet = Obj("Bullet", ads.Lackofcash.gameObject);
        ads.Cash = Panel("CashCounter", c);
        ads.TxtCash = Add<Text>("Text", ads.Cash.gameObject);
        ads.TxtAmo = Add<Text>("Ammo", ads.bullets.gameObject);
        ads.AmmoEquiped = Panel("AmmoEquiped", c);
        ads.armorEquiped = Panel("ArmorEquiped", c);
        ads.healthEquiped = Panel("HealthEquiped", c);
        ads.healthFull = Panel("HealthFull", c);
        ads.HeadShoot = Panel("HeadShot", c);
        ads.MagazineFull = Panel("MagazineFull", c);
        ads.FreeGrenade = Panel("FreeGrenade", c);
        ads.FreeArmor = Panel("FreeArmor", c);
        ads.EnjoyingWindow = Panel("EnjoyingWindow", c);
        ads.RateusWindow = Panel("RateusWindow", c);
        ads.TextMinesNearby = Panel("MinesNearby", c);
        ads.TextExtraWarning = Panel("SuicideWarning", c);
        ads.counting = Add<AudioSource>("Counting", gp);
        ads.AudioHeadShoot = Add<AudioSource>("HeadShotSound", gp);
        ads.AudioSwipe = Add<AudioSource>("Swipe", gp);

        // BuildEnemies takes its count from TotalKillInMission[mission - 1], so mission 1 gets 3
        // enemies. BuildExtraTasks puts its icons under the minimap object made above.
        BuildBriefing(start, canvas, info);
        BuildEnemies(target, info.TotalKillInMission[mission - 1], player.transform);
        BuildExtraTasks(minimap);
        BuildProps();
    }

    /// <summary>
    /// Creates the inactive briefing, plus four Typewriter lines under the inactive
    /// Missioninfosimple object, and hands the briefing and an inactive other_level_info to
    /// StartLevel_info.
    /// </summary>
    static void BuildBriefing(StartLevel_info start, Canvas canvas, AllMissionInfo info)
    {
        var c = canvas.gameObject;
        var briefing = Add<Info>("Level_One_info", c, false);
        briefing.m_Canvas = canvas;
        briefing.title = Panel("Title", briefing.gameObject);
        briefing.skip = Panel("Skip", briefing.gameObject);
        briefing.music = Add<AudioSource>("Music", briefing.gameObject);
        var details = briefing.Missioninfosimple = Obj("Missioninfosimple", c, false);
        Typewriter next = null;
        for (int line = 3; line >= 0; line--)
        {
            var typewriter = Add<Typewriter>("Line " + line, details);
            typewriter.MissionDetailsTextField = typewriter.gameObject.AddComponent<Text>();
            typewriter.ads = typewriter.gameObject.AddComponent<AudioSource>();
            typewriter.info = details;
            typewriter.ObAllmissoninfo = info;
            typewriter.IsName = line == 0;
            typewriter.IsDate = line == 1;
            typewriter.IsLocation = line == 2;
            typewriter.IsInitialize = line == 3;
            typewriter.doStart = line == 0;
            typewriter.nextTypewriter = next;
            next = typewriter;
        }
        start.Level_One_info = briefing.gameObject;
        start.other_level_info = Obj("other_level_info", c, false);
    }

    /// <summary>
    /// Spawns count enemies, splits them into two target areas, and adds the fallen enemy, the
    /// hostage and the suicide bomber.
    /// </summary>
    static void BuildEnemies(Target target, int count, Transform player)
    {
        var enemies = Enumerable.Range(1, count).Select(i =>
        {
            var enemy = Obj("Enemy " + i);
            // Enemies stand in a row 5 apart at z = 40. With 3 enemies, x is -5, 0 and 5.
            enemy.transform.position = new Vector3(5 * i - 10, 0, 40);
            enemy.AddComponent<Animator>();
            enemy.AddComponent<CharacterDamage>();
            enemy.AddComponent<EPower>().enemy = enemy;
            enemy.AddComponent<EnemyVisible>().HealthBar = Obj("HealthBar", enemy, false);
            return enemy;
        }).ToArray();
        // The look helpers go under enemies[0], so count must be at least 1.
        Obj("LookTarget", enemies[0]).AddComponent<LookTarget>();
        Obj("LookPoint", enemies[0]).AddComponent<LookPoint>();
        // The first area gets the larger half when count is odd. Count 3 gives first = 2, so the
        // areas hold 2 and 1; count 4 gives 2 and 2.
        int first = (count + 1) / 2;
        target.GPTargetArea = new[]
        {
            new Target.GP_TargetArea { Enemyies = enemies.Take(first).ToArray() },
            new Target.GP_TargetArea { Enemyies = enemies.Skip(first).ToArray() },
        };
        var fallen = Obj("Fallen Enemy");
        fallen.AddComponent<Animator>();
        fallen.AddComponent<EnemyDeath>();

        // Kit.KillEnemy finds this Hostage with FindObjectOfType after each kill and calls
        // Rescue_hostage on it. Its target marker sits 15 further along z.
        var hostage = Obj("Hostage");
        hostage.transform.position = new Vector3(10, 0, 10);
        hostage.AddComponent<NavMeshAgent>();
        hostage.AddComponent<Animator>();
        var h = hostage.AddComponent<Hostage>();
        h.Player = player;
        h.Target = Add<MovePoint>("HostageTarget", null).transform;
        h.Target.position = new Vector3(10, 0, 25);

        // The bomber starts at z = 80 and targets the player's transform. Its ExplosiveObject is
        // on the same object.
        var bomber = Obj("Suicide Bomber");
        bomber.transform.position = new Vector3(0, 0, 80);
        bomber.AddComponent<Animator>();
        var suicide = bomber.AddComponent<Suicide>();
        suicide.Target = player;
        suicide.exp_obj = bomber.AddComponent<ExplosiveObject>();
    }

    /// <summary>
    /// Adds a bl_MiniMapItem child to owner and an icon named after owner under the minimap, for
    /// example Time Bomb Icon.
    /// </summary>
    static bl_MiniMapItem MapItem(GameObject owner, GameObject minimap)
    {
        var item = Add<bl_MiniMapItem>("MiniMapItem", owner);
        item.Icon = Obj(owner.name + " Icon", minimap);
        return item;
    }

    /// <summary>
    /// Places the time bomb with its timer texts, hidden Spark and Diffused objects and defuse
    /// sound; the computer with its Screen; and a mine. The bomb and the computer get minimap
    /// icons.
    /// </summary>
    static void BuildExtraTasks(GameObject minimap)
    {
        var bomb = Obj("Time Bomb");
        bomb.tag = "timeBomb";
        bomb.transform.position = new Vector3(30, 1.6f, 0);
        bomb.AddComponent<SphereCollider>();
        bomb.AddComponent<AudioSource>();
        var timeBomb = bomb.AddComponent<TimeBomb>();
        timeBomb.TxtTimeBump = Add<TextMesh>("Timer", bomb);
        timeBomb.Bar = Add<TextMesh>("Bar", bomb);
        timeBomb.SparkEffect = Obj("Spark", bomb, false);
        timeBomb.TxtDiffuse = Obj("Diffused", bomb, false);
        timeBomb.AsBombDifuse = Add<AudioSource>("DefuseSound", bomb);
        timeBomb.MMIcon = MapItem(bomb, minimap);
        // A separate root-level sphere collider of radius 1, offset 3 from the bomb on both x and
        // z.
        var wall = Add<SphereCollider>("Wall", null);
        wall.transform.position = new Vector3(33, 1.6f, -3);
        wall.radius = 1;

        var computer = Add<ComputerDestroy>("Computer", null);
        computer.transform.position = new Vector3(-30, 1, 0);
        computer.lcd = Add<Renderer>("Screen", computer.gameObject).gameObject;
        computer.MMIcon = MapItem(computer.gameObject, minimap);

        var mine = Obj("Mine");
        mine.transform.position = new Vector3(0, 0, -30);
        mine.AddComponent<Renderer>();
        mine.AddComponent<MineLight>();
    }

    /// <summary>
    /// Adds standalone props at root level. Each animated prop gets an Animator plus a script
    /// holding its clip name: Wave for the flag, Fly for the helicopter.
    /// </summary>
    static void BuildProps()
    {
        Add<AutoDestroy>("Smoke", null).delayTime = 5;
        Add<RotateGameobject>("Radar", null);
        Add<MovePointout>("Pickup Marker", null).transform.position = new Vector3(0, 10, 20);
        var flag = Obj("Flag");
        flag.AddComponent<Animator>();
        flag.AddComponent<StartAnimaton>().AnimationNamme = "Wave";
        var helicopter = Obj("Helicopter");
        helicopter.AddComponent<Animator>();
        var fly = helicopter.AddComponent<StartAnimaiotn>();
        fly.anim_name = "Fly";
        fly.Gun = Obj("Helicopter Gun", helicopter);
        Add<TimeManager>("TimeManager", null);
        Add<SortedItems>("SortedItems", null);
    }
}
