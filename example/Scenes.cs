using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code as their scene files would hold them, registered by build
/// index: 0 the splash, 1 the menu loader (whose MenuInstantiate clones the menu prefab), and i from
/// 2 to MissionCount + 1 the scene of mission i - 1.
/// </summary>
public static partial class Scenes
{
    public const int MissionCount = 5;

    /// <summary>Starts the game afresh: registers the scenes, plays the device, lets the host set
    /// saved values, then loads the splash.</summary>
    public static void Boot(Action before = null)
    {
        Engine.Reset();
        Engine.AddScene(0, "Splash", Splash);
        Engine.AddScene(1, "MenuLoader", MenuLoader);
        for (int i = 2; i <= MissionCount + 1; i++)
        {
            int mission = i - 1;
            Engine.AddScene(i, "Level" + i, () => Mission(mission));
        }
        Application.platform = RuntimePlatform.Android;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        before?.Invoke();
        Engine.LoadScene(0);
    }

    /// <summary>Boots and runs until the menu has started.</summary>
    public static MM_manager BootToMenu(Action before = null)
    {
        Boot(before);
        Engine.RunUntil(() => Menu != null, 2);
        Engine.Frame();
        return Menu;
    }

    public static MM_manager Menu { get { return UnityEngine.Object.FindObjectOfType<MM_manager>(); } }
    public static GP_manager Manager { get { return UnityEngine.Object.FindObjectOfType<GP_manager>(); } }

    /// <summary>Presses the mission tile n on the menu: its button calls Loading.LoadLevel(n + 1) and
    /// OpenLevel(n); runs until the mission has started.</summary>
    public static GP_manager OpenMission(int n)
    {
        Menu.GetComponent<Loading>().LoadLevel(n + 1);
        Menu.OpenLevel(n);
        Engine.RunUntil(() => Engine.SceneIndex == n + 1, 2);
        Engine.Frame();
        return Manager;
    }

    public static void Splash()
    {
        Obj("Splash").AddComponent<Splash>();
        Obj("AndroidInterface").AddComponent<AndroidInterface>();
        Obj("GUIAnimSystem").AddComponent<GSui>();
    }

    public static void MenuLoader()
    {
        Obj("GUIAnimSystem").AddComponent<GSui>();
        Obj("MenuInstantiate").AddComponent<MenuInstantiate>().Menu = Engine.Prefab(MenuPrefab());
    }

    public static void FillMissions(AllMissionInfo info)
    {
        info.MissionName = new[] { "SuicideFactory", "Dockyard", "Bomb Yard", "Hill Camp", "Last Stand" };
        info.MissionTask = new[] { "Eliminate all enemies in the factory", "Clear the dockyard guards",
            "Defuse the bomb and destroy the computer", "Take the hill camp", "Hold the last stand" };
        info.MissionDate = new[] { "12 March", "14 March", "19 March", "2 April", "9 April" };
        info.MissionLocation = new[] { "North Factory", "East Docks", "Rail Yard", "Hill Camp", "Old Fort" };
        info.TotalKillInMission = new[] { 3, 4, 4, 5, 6 };
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    static T Add<T>(string name, GameObject parent, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    static GAui Panel(string name, GameObject parent, bool active = false) { return Add<GAui>(name, parent, active); }

    static GameObject[] Objs(GameObject parent, bool active, params string[] names)
    {
        return names.Select(n => Obj(n, parent, active)).ToArray();
    }

    static GameObject WithChildren(string name, GameObject parent, bool active, params string[] children)
    {
        var g = Obj(name, parent, active);
        Objs(Obj("Panel", g), false, children);
        return g;
    }

    static Sprite[] Sprites(string name, int count)
    {
        return Enumerable.Range(0, count).Select(i => new Sprite(name + " " + i)).ToArray();
    }

    static int[] Ints(params int[] values) { return values; }
}
