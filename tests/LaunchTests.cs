/*
 * Checks the game's launch: the boot scene moves to scene 1 after a tenth of a second and calls
 * the Android activity's start hooks, and a first menu, booted with a saved balance, shows every
 * mission tile with only mission one open, saves the default unlock and weapon slots and shows the
 * saved cash and medals.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LaunchTests : GameTest
{
    [Fact]
    public void Splash_opens_the_menu_loader_after_a_tenth_of_a_second_and_greets_the_activity()
    {
        Scenes.Boot();
        // 0.08 s is still under the tenth of a second, so the scene stays 0; the next 0.04 s
        // brings the total to 0.12 s and crosses it.
        Engine.Run(0.08f);
        Assert.Equal(0, Engine.SceneIndex);
        Engine.Run(0.04f);
        Assert.Equal(1, Engine.SceneIndex);
        Assert.Equal(new[] { "GameStart", "ContactUsControl" }, AndroidActivity.Calls);
        Assert.NotNull(GameObject.Find("AndroidInterface"));
    }

    [Fact]
    public void First_menu_names_the_tiles_opens_only_mission_one_and_shows_the_saved_balance()
    {
        var menu = Scenes.BootToMenu(() =>
        {
            PlayerPrefs.SetInt("TotalDoller", 350);
            PlayerPrefs.SetInt("TotalMedal", 40);
            AndroidActivity.ContactUsControl = true;
        });
        var levels = menu.OBLevelselection;
        for (int i = 0; i < Scenes.MissionCount; i++)
        {
            var tile = levels.LevelSelectionO[i].transform;
            Assert.Equal(levels.info.MissionName[i], TextOf(tile, "LevelName"));
            Assert.Equal(levels.info.MissionTask[i], TextOf(tile, "TargetTask"));
            // Only mission one (i = 0) is open, with its lock hidden and Star[2]; every later tile
            // shows its lock and Star[0], and no tile shows its slider.
            Assert.Equal(i > 0, tile.Find("Lock").gameObject.activeSelf);
            Assert.False(tile.Find("Slider").gameObject.activeSelf);
            Assert.Same(levels.Star[i > 0 ? 0 : 2], tile.Find("Stars").GetComponent<UnityEngine.UI.Image>().sprite);
        }
        Assert.Equal(1, PlayerPrefs.GetInt("Total_unlock_levels"));
        Assert.Equal(0, PlayerPrefs.GetInt("Primary"));
        Assert.Equal(1, PlayerPrefs.GetInt("Secandary"));
        Assert.Equal("350", menu.OBMenu.TxtCash.text);
        Assert.Equal("40", menu.OBMenu.TxtMedal.text);
        Assert.True(menu.contactUs.activeSelf);
        Assert.True(menu.GetComponent<MM_Animation>().MainMenu.gameObject.activeSelf);
    }
}
