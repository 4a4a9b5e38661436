/*
 * Drives the game end to end: boots to the menu and prints its tiles, opens mission 1, and kills
 * every enemy through Kit.KillEnemy as the engine advances. It then prints the win screen and
 * saved values, returns home, and prints the menu again.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>Plays the game as the Unity player and a player would: launches it, shows the menu,
/// opens mission 1 from its tile, plays it through and goes home.</summary>
public static class Program
{
    public static void Main()
    {
        var menu = Scenes.BootToMenu();
        Engine.Run(2);
        PrintMenu(menu);

        Console.WriteLine();
        Console.WriteLine("== Opening mission 1 from its tile ==");
        var manager = Scenes.OpenMission(1);
        Engine.Run(25);
        var target = manager.GetComponent<Target>();
        // Areas are walked in order, so the first area's enemies die first, with Engine.Run(0.5f)
        // before each kill.
        foreach (var area in target.GPTargetArea)
            foreach (var enemy in area.Enemyies)
            {
                Engine.Run(0.5f);
                Kit.KillEnemy(enemy);
                Console.WriteLine("Killed " + enemy.name + ": HUD " + manager.GPMain.TxtKill.text);
            }
        Engine.Run(3);
        Console.WriteLine("Mission won: " + manager.GPGameCompleted.Gamecompleted.activeSelf + ", reward " + manager.GPGameCompleted.TxtCash.text
            + ", hint \"" + manager.GPGameCompleted.Hint.text + "\"");
        Console.WriteLine("Saved cash " + PlayerPrefs.GetInt("TotalDoller") + ", missions unlocked " + PlayerPrefs.GetInt("Total_unlock_levels"));

        Console.WriteLine();
        Console.WriteLine("== Home ==");
        manager.Home();
        // Waits until an MM_manager exists again before printing the menu.
        Engine.RunUntil(() => Scenes.Menu != null, 2);
        Engine.Run(1);
        PrintMenu(Scenes.Menu);
    }

    /// <summary>
    /// Looks up the Lock, LevelName and TargetTask children by the names BuildLevels gives them. A
    /// tile counts as locked while its Lock object is active.
    /// </summary>
    static void PrintMenu(MM_manager menu)
    {
        Console.WriteLine("== Main menu ==");
        foreach (var tile in menu.OBLevelselection.LevelSelectionO)
        {
            var locked = tile.transform.Find("Lock").gameObject.activeSelf;
            Console.WriteLine(tile.name + ": " + tile.transform.Find("LevelName").GetComponent<UnityEngine.UI.Text>().text
                + " - " + tile.transform.Find("TargetTask").GetComponent<UnityEngine.UI.Text>().text + (locked ? " [locked]" : " [open]"));
        }
        Console.WriteLine("Cash " + menu.OBMenu.TxtCash.text + ", medals " + menu.OBMenu.TxtMedal.text);
    }
}
