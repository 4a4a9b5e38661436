/*
 * Boots the menu with saved kill counts and checks the quest panels' task text and progress for
 * FNP and sniper quests.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The slips mended in the first commit's scripts.</summary>
public class SlipTests : GameTest
{
    /// <summary>
    /// Resets the quests, then picks the panel whose Claim/No slider holds the given number.
    /// </summary>
    static Transform QuestPanel(int no)
    {
        var quest = Object.FindObjectOfType<Quest>();
        quest.resetQuest();
        return quest.transform.Cast<Transform>().First(t => t.Find("Claim/No").GetComponent<Slider>().value == no);
    }

    [Fact]
    public void The_FNP_quests_of_every_tier_count_FNP_kills_against_their_own_target()
    {
        // With 35 FNP kills, quest 67 reads 50%, so its target is 70. The other tiers name targets
        // of 60 and 100.
        Scenes.BootToMenu(() => PlayerPrefs.SetInt("Total Enemies Kills By Weapon FNP", 35));
        Assert.Equal("50%", TextOf(QuestPanel(67), "Txt_percent"));
        Assert.Equal("FNP-90 [60] 消灭", TextOf(QuestPanel(57), "Task"));
        Assert.Equal("FNP-90 [100] 消灭", TextOf(QuestPanel(97), "Task"));
    }

    [Fact]
    public void A_kill_with_the_sniper_rifle_moves_the_menus_sniper_quest()
    {
        // A single kill in mission 1 moves sniper quest 4 to 10% once the menu is back.
        Scenes.BootToMenu(() => PlayerPrefs.SetInt("Total_unlock_levels", 1));
        Scenes.OpenMission(1);
        Kit.KillEnemy(GameObject.Find("Enemy 1"));
        Scenes.Manager.Home();
        Engine.RunUntil(() => Scenes.Menu != null, 2);
        Engine.Frame();
        Assert.Equal("10%", TextOf(QuestPanel(4), "Txt_percent"));
    }
}
