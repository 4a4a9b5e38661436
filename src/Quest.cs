/*
 * Builds 100 quest tasks, works out each one's progress percentage from lifetime counters kept in
 * PlayerPrefs, and draws them into numbered child rows of this object. Start first writes every
 * task's text from Target. It then stores a progress value under "Temp_percentage =" plus the
 * index for each task not flagged "TaskCompleted". Finally it pairs rows with entries, sorts the
 * entries by progress and lets LogItems draw them. resetQuest rebuilds the same rows from the
 * stored values without recomputing them, so it needs Start to have filled QuestTask first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A task index i encodes kind and tier: i % 10 picks the kind of goal and counter, and i / 10
/// picks the tier, so index 37 is kind 7, tier 3.
/// </summary>
public class Quest : MonoBehaviour
{
    /// <summary>
    /// Filled in the order rows are matched, then re-sorted by descending Percentage, so entry k is
    /// drawn into the k-th matched row rather than into the row it was built from.
    /// </summary>
    public List<QuestItem> items = new List<QuestItem>();

    /// <summary>
    /// Rows in the order they were matched. This list is never sorted, which is what puts the
    /// highest-progress entry in the first row.
    /// </summary>
    public List<GameObject> quest = new List<GameObject>();
    public List<Text> TxtTarget = new List<Text>();
    //medals
    public int[] Percentage_accievemetn;
    /// <summary>
    /// Medal reward per task index. It needs an entry for every matched row, or building the entry
    /// throws IndexOutOfRangeException.
    /// </summary>
    public int[] medal;
    /// <summary>
    /// Start replaces this with a fresh 100-slot array, so any inspector values are discarded.
    /// </summary>
    public string[] QuestTask;
    // target
    public int[] Target;

    /// <summary>
    /// Zero-based index of the next row to match. It doubles as the task index for the PlayerPrefs
    /// keys, QuestTask and medal.
    /// </summary>
    private int totalquest;

    /// <summary>
    /// Shows PlayerPref.TotalQuest as two digits.
    /// </summary>
    public Text TextTotalQuest;
    

    // Use this for initialization
    private void Start()
    {
        // Every slot from 0 to 99 receives text below, grouped by kind.
        QuestTask = new string[100];
        // Kind 0 text embeds the goal for total enemy kills.
        QuestTask[0] = "击败 " + Target[0] + "恐怖分子 ";
        QuestTask[10] = "击败 " + Target[10] + "恐怖分子 ";
        QuestTask[20] = "击败 " + Target[20] + "恐怖分子 ";
        QuestTask[30] = "击败 " + Target[30] + "恐怖分子 ";
        QuestTask[40] = "击败 " + Target[40] + "恐怖分子 ";
        QuestTask[50] = "击败 " + Target[50] + "恐怖分子 ";
        QuestTask[60] = "击败 " + Target[60] + "恐怖分子 ";
        QuestTask[70] = "击败 " + Target[70] + "恐怖分子 ";
        QuestTask[80] = "击败 " + Target[80] + "恐怖分子 ";
        QuestTask[90] = "击败 " + Target[90] + "恐怖分子 ";


        // Kind 1 text embeds a goal in whole minutes played.
        QuestTask[1] = "游戏时长 " + Target[1] + "分钟 ";
        QuestTask[11] = "游戏时长 " + Target[11] + "分钟 ";
        QuestTask[21] = "游戏时长 " + Target[21] + "分钟 ";
        QuestTask[31] = "游戏时长 " + Target[31] + "分钟 ";
        QuestTask[41] = "游戏时长 " + Target[41] + "分钟 ";
        QuestTask[51] = "游戏时长 " + Target[51] + "分钟 ";
        QuestTask[61] = "游戏时长 " + Target[61] + "分钟 ";
        QuestTask[71] = "游戏时长 " + Target[71] + "分钟 ";
        QuestTask[81] = "游戏时长 " + Target[81] + "分钟 ";
        QuestTask[91] = "游戏时长 " + Target[91] + "分钟 ";


        // Kind 2 names mission 1 to 10 by tier and embeds no goal value.
        QuestTask[2] = "完成关卡 1";
        QuestTask[12] = "完成关卡 2";
        QuestTask[22] = "完成关卡 3";
        QuestTask[32] = "完成关卡 4";
        QuestTask[42] = "完成关卡 5";
        QuestTask[52] = "完成关卡 6";
        QuestTask[62] = "完成关卡 7";
        QuestTask[72] = "完成关卡 8";
        QuestTask[82] = "完成关卡 9";
        QuestTask[92] = "完成关卡 10";

        // Kind 3 text embeds the headshot goal.
        QuestTask[3] = Target[3] + " 致命一击";
        QuestTask[13] = Target[13] + " 致命一击";
        QuestTask[23] = Target[23] + " 致命一击";
        QuestTask[33] = Target[33] + " 致命一击";
        QuestTask[43] = Target[43] + " 致命一击";
        QuestTask[53] = Target[53] + " 致命一击";
        QuestTask[63] = Target[63] + " 致命一击";
        QuestTask[73] = Target[73] + " 致命一击";
        QuestTask[83] = Target[83] + " 致命一击";
        QuestTask[93] = Target[93] + " 致命一击";


        // Kind 4 text embeds the sniper kill goal.
        QuestTask[4] = "狙击手 [" + Target[4] + "] 消灭";
        QuestTask[14] = "狙击手 [" + Target[14] + "] 消灭";
        QuestTask[24] = "狙击手 [" + Target[24] + "] 消灭";
        QuestTask[34] = "狙击手 [" + Target[34] + "] 消灭";
        QuestTask[44] = "狙击手 [" + Target[44] + "] 消灭";
        QuestTask[54] = "狙击手 [" + Target[54] + "] 消灭";
        QuestTask[64] = "狙击手 [" + Target[64] + "] 消灭";
        QuestTask[74] = "狙击手 [" + Target[74] + "] 消灭";
        QuestTask[84] = "狙击手 [" + Target[84] + "] 消灭";
        QuestTask[94] = "狙击手 [" + Target[94] + "] 消灭";

        // Kind 5 text changes at tier 5, in step with the counter read below: the shotgun counter
        // for tiers 0 to 4 and the M4 counter for tiers 5 to 9.
        QuestTask[5] = "手枪手 [" + Target[5] + "] 消灭";
        QuestTask[15] = "手枪手 [" + Target[15] + "] 消灭";
        QuestTask[25] = "手枪手 [" + Target[25] + "] 消灭";
        QuestTask[35] = "手枪手 [" + Target[35] + "] 消灭";
        QuestTask[45] = "手枪手 [" + Target[45] + "] 消灭";
        QuestTask[55] = "M4 [" + Target[55] + "] 消灭";
        QuestTask[65] = "M4 [" + Target[65] + "] 消灭";
        QuestTask[75] = "M4 [" + Target[75] + "] 消灭";
        QuestTask[85] = "M4 [" + Target[85] + "] 消灭";
        QuestTask[95] = "M4 [" + Target[95] + "] 消灭";

        // Kind 6 pairs with the AK47 counter for tiers 0 to 4 and the M1911 counter for tiers 5 to
        // 9.
        QuestTask[6] = "AK-47 [" + Target[6] + "] 消灭";
        QuestTask[16] = "AK-47 [" + Target[16] + "] 消灭";
        QuestTask[26] = "AK-47 [" + Target[26] + "] 消灭";
        QuestTask[36] = "AK-47 [" + Target[36] + "] 消灭";
        QuestTask[46] = "AK-47 [" + Target[46] + "] 消灭";
        QuestTask[56] = "M9 [" + Target[56] + "] 消灭";
        QuestTask[66] = "M9 [" + Target[66] + "] 消灭";
        QuestTask[76] = "M9 [" + Target[76] + "] 消灭";
        QuestTask[86] = "M9 [" + Target[86] + "] 消灭";
        QuestTask[96] = "M9 [" + Target[96] + "] 消灭";

        // Kind 7 pairs with the MP5 counter for tiers 0 to 4 and the FNP counter for tiers 5 to 9.
        QuestTask[7] = "MP5 [" + Target[7] + "] 消灭";
        QuestTask[17] = "MP5 [" + Target[17] + "] 消灭";
        QuestTask[27] = "MP5 [" + Target[27] + "] 消灭";
        QuestTask[37] = "MP5 [" + Target[37] + "] 消灭";
        QuestTask[47] = "MP5 [" + Target[47] + "] 消灭";
        QuestTask[57] = "FNP-90 [" + Target[57] + "] 消灭";
        QuestTask[67] = "FNP-90 [" + Target[67] + "] 消灭";
        QuestTask[77] = "FNP-90 [" + Target[77] + "] 消灭";
        QuestTask[87] = "FNP-90 [" + Target[87] + "] 消灭";
        QuestTask[97] = "FNP-90 [" + Target[97] + "] 消灭";


        // Kind 8 names mission 11 to 20 by tier.
        QuestTask[8] = "完成关卡 11";
        QuestTask[18] = "完成关卡 12";
        QuestTask[28] = "完成关卡 13";
        QuestTask[38] = "完成关卡 14";
        QuestTask[48] = "完成关卡 15";
        QuestTask[58] = "完成关卡 16";
        QuestTask[68] = "完成关卡 17";
        QuestTask[78] = "完成关卡 18";
        QuestTask[88] = "完成关卡 19";
        QuestTask[98] = "完成关卡 20";

        // Kind 9 text embeds the goal for the stored distance-shot total.
        QuestTask[9] = "远射 " + Target[9] + "数量";
        QuestTask[19] = "远射 " + Target[19] + "数量";
        QuestTask[29] = "远射 " + Target[29] + "数量";
        QuestTask[39] = "远射 " + Target[39] + "数量";
        QuestTask[49] = "远射 " + Target[49] + "数量";
        QuestTask[59] = "远射 " + Target[59] + "数量";
        QuestTask[69] = "远射 " + Target[69] + "数量";
        QuestTask[79] = "远射 " + Target[79] + "数量";
        QuestTask[89] = "远射 " + Target[89] + "数量";
        QuestTask[99] = "远射 " + Target[99] + "数量";

        // Lifetime counters are read once for the whole loop. Missing keys read as 0.
        var enemyCount = PlayerPrefs.GetInt("Total Enemies Kills In All Missions");
        var totalHeadshot = PlayerPrefs.GetInt("Total HeadShot");
        var totalPlayTime = PlayerPrefs.GetFloat("Total Time Played");
        var SniperKills = PlayerPrefs.GetInt("Total Enemies Kills By Weapon Sniper");
        var M4Kills = PlayerPrefs.GetInt("Total Enemies Kills By Weapon M4");
        var AK47kills = PlayerPrefs.GetInt("Total Enemies Kills By Weapon AK47");
        var shotgunkills = PlayerPrefs.GetInt("Total Enemies Kills By Weapon Shotgun");
        var M1911kills = PlayerPrefs.GetInt("Total Enemies Kills By Weapon M1911");
        var MP5kills = PlayerPrefs.GetInt("Total Enemies Kills By Weapon MP5");
        var FNPkills = PlayerPrefs.GetInt("Total Enemies Kills By Weapon FNP");
        var totalDistanceShot = PlayerPrefs.GetInt("Total Distance Shot");

        // Seconds become whole minutes: 754 seconds gives Floor(12.57) = 12.
        var minutes = Mathf.Floor(totalPlayTime / 60);

        // Each index matches exactly one of the blocks below, chosen by its last digit and, for
        // kinds 5 to 7, by its tier. Tasks already flagged completed are skipped, so their stored
        // percentage stays as it was.
        for (var i = 0; i < QuestTask.Length; i++)
        {
            switch (i)
            {
                case 0:
                case 10:
                case 20:
                case 30:
                case 40:
                case 50:
                case 60:
                case 70:
                case 80:
                case 90:
                    if (PlayerPrefs.GetInt("TaskCompleted" + i) == 0)
                    {
                        int tempPer;
                        // Integer math truncates and is not capped: 45 kills against a goal of 30
                        // stores 150, and 29 against 30 stores 96.
                        if (Target[i] != 0) tempPer = enemyCount * 100 / Target[i];
                        else tempPer = 0;
                        PlayerPrefs.SetInt("Temp_percentage =" + i, tempPer);
                    }

                    break;
            }

            switch (i)
            {
                case 1:
                case 11:
                case 21:
                case 31:
                case 41:
                case 51:
                case 61:
                case 71:
                case 81:
                case 91:

                    if (PlayerPrefs.GetInt("TaskCompleted" + i) == 0)
                    {
                        int tempPer;
                        // 12 minutes against a 20-minute goal stores 12 * 100 / 20 = 60.
                        if (Target[i] != 0) tempPer = (int)(minutes * 100 / Target[i]);
                        else tempPer = 0;
                        PlayerPrefs.SetInt("Temp_percentage =" + i, tempPer);
                    }

                    break;
            }

            switch (i)
            {
                case 2:
                case 12:
                case 22:
                case 32:
                case 42:
                case 52:
                case 62:
                case 72:
                case 82:
                case 92:

                    if (PlayerPrefs.GetInt("TaskCompleted" + i) == 0)
                    {
                        // The tier picks the mission: i = 22 gives 22 / 10 + 1 = 3.
                        var totalkill = PlayerPrefs.GetInt("Total Enemies Kill In Mission" + (i / 10 + 1));
                        var totalEnemy = PlayerPrefs.GetInt("Total Enemy In Mission " + (i / 10 + 1));
                        var tempPer = 0;

                        // When the mission's enemy total is 0 or missing, nothing is written and
                        // any earlier stored value stays.
                        if (totalEnemy != 0)
                        {
                            tempPer = totalkill * 100 / totalEnemy;
                            // The value is held between -10 and 100: 7 of 10 kills stores 70, and
                            // 15 of 10 stores 100.
                            tempPer = Mathf.Clamp(tempPer, -10, 100);
                            PlayerPrefs.SetInt("Temp_percentage =" + i, tempPer);
                        }
                    }

                    break;
            }

            switch (i)
            {
                case 8:
                case 18:
                case 28:
                case 38:
                case 48:
                case 58:
                case 68:
                case 78:
                case 88:
                case 98:
                    if (PlayerPrefs.GetInt("TaskCompleted" + i) == 0)
                    {
                        // Same as kind 2 but shifted by 10 missions: i = 38 gives 3 + 1 + 10 =
                        // mission 14.
                        var totalkill = PlayerPrefs.GetInt("Total Enemies Kill In Mission" + ((i / 10 + 1) + 10));
                        var totalEnemy = PlayerPrefs.GetInt("Total Enemy In Mission " + ((i / 10 + 1) + 10));
                        var tempPer = 0;

                        if (totalEnemy != 0)
                        {
                            tempPer = totalkill * 100 / totalEnemy;
                            tempPer = Mathf.Clamp(tempPer, -10, 100);
                            PlayerPrefs.SetInt("Temp_percentage =" + i, tempPer);
                        }
                    }

                    break;
            }

            switch (i)
            {
                case 3:
                case 13:
                case 23:
                case 33:
                case 43:
                case 53:
                case 63:
                case 73:
                case 83:
                case 93:
                    if (PlayerPrefs.GetInt("TaskCompleted" + i) == 0)
                    {
                        int tempPer;
                        if (Target[i] != 0) tempPer = totalHeadshot * 100 / Target[i];
                        else tempPer = 0;
                        PlayerPrefs.SetInt("Temp_percentage =" + i, tempPer);
                    }

                    break;
            }

            switch (i)
            {
                case 4:
                case 14:
                case 24:
                case 34:
                case 44:
                case 54:
                case 64:
                case 74:
                case 84:
                case 94:

                    if (PlayerPrefs.GetInt("TaskCompleted" + i) == 0)
                    {
                        int tempPer;
                        if (Target[i] != 0) tempPer = SniperKills * 100 / Target[i];
                        else tempPer = 0;
                        PlayerPrefs.SetInt("Temp_percentage =" + i, tempPer);
                    }

                    break;
            }

            switch (i)
            {
                case 5:
                case 15:
                case 25:
                case 35:
                case 45:

                    if (PlayerPrefs.GetInt("TaskCompleted" + i) == 0)
                    {
                        int tempPer;
                        // Tiers 0 to 4 of kind 5 read the shotgun counter.
                        if (Target[i] != 0) tempPer = shotgunkills * 100 / Target[i];
                        else tempPer = 0;
                        PlayerPrefs.SetInt("Temp_percentage =" + i, tempPer);
                    }

                    break;
            }

            switch (i)
            {
                case 55:
                case 65:
                case 75:
                case 85:
                case 95:

                    if (PlayerPrefs.GetInt("TaskCompleted" + i) == 0)
                    {
                        int tempPer;
                        // Tiers 5 to 9 of kind 5 read the M4 counter.
                        if (Target[i] != 0) tempPer = M4Kills * 100 / Target[i];
                        else tempPer = 0;
                        PlayerPrefs.SetInt("Temp_percentage =" + i, tempPer);
                    }

                    break;
            }

            switch (i)
            {
                case 6:
                case 16:
                case 26:
                case 36:
                case 46:

                    if (PlayerPrefs.GetInt("TaskCompleted" + i) == 0)
                    {
                        int tempPer;
                        if (Target[i] != 0) tempPer = AK47kills * 100 / Target[i];
                        else tempPer = 0;
                        PlayerPrefs.SetInt("Temp_percentage =" + i, tempPer);
                    }

                    break;
            }

            switch (i)
            {
                case 56:
                case 66:
                case 76:
                case 86:
                case 96:

                    if (PlayerPrefs.GetInt("TaskCompleted" + i) == 0)
                    {
                        int tempPer;
                        // Tiers 5 to 9 of kind 6 read the M1911 counter.
                        if (Target[i] != 0) tempPer = M1911kills * 100 / Target[i];
                        else tempPer = 0;
                        PlayerPrefs.SetInt("Temp_percentage =" + i, tempPer);
                    }

                    break;
            }

            switch (i)
            {
                case 7:
                case 17:
                case 27:
                case 37:
                case 47:

                    if (PlayerPrefs.GetInt("TaskCompleted" + i) == 0)
                    {
                        int tempPer;
                        if (Target[i] != 0) tempPer = MP5kills * 100 / Target[i];
                        else tempPer = 0;
                        PlayerPrefs.SetInt("Temp_percentage =" + i, tempPer);
                    }

                    break;
            }

            // Written as an if instead of a switch, but it applies the same rule to the FNP
            // counter for tiers 5 to 9 of kind 7.
            if (i == 57 || i == 67 || i == 77 || i == 87 || i == 97)
                if (PlayerPrefs.GetInt("TaskCompleted" + i) == 0)
                {
                    int tempPer;
                    if (Target[i] != 0) tempPer = FNPkills * 100 / Target[i];
                    else tempPer = 0;
                    PlayerPrefs.SetInt("Temp_percentage =" + i, tempPer);
                }

            switch (i)
            {
                case 9:
                case 19:
                case 29:
                case 39:
                case 49:
                case 59:
                case 69:
                case 79:
                case 89:
                case 99:

                    if (PlayerPrefs.GetInt("TaskCompleted" + i) == 0)
                    {
                        int tempPer;
                        // Uses the stored distance total the same way: a total of 500 against a
                        // goal of 1000 stores 50.
                        if (Target[i] != 0) tempPer = totalDistanceShot * 100 / Target[i];
                        else tempPer = 0;
                        PlayerPrefs.SetInt("Temp_percentage =" + i, tempPer);
                    }

                    break;
            }
        }

        // Both counters restart so that counting begins from zero. PlayerPref.TotalQuest ends as
        // the number of unfinished tasks at 100 percent or more.
        totalquest = 0;
        PlayerPref.TotalQuest = 0;

        // Only direct children are visited. The expected name, "quest1 (" + (totalquest + 1) +
        // ")", advances only after a match, so rows must sit in hierarchy order. A row out of
        // order is skipped and blocks every later one.
        foreach (Transform t in transform)
            if (t.name == "quest1 (" + (totalquest + 1) + ")")
            {
                int per;

                // Only unfinished tasks can raise the claimable count. Both branches load the same
                // stored percentage.
                if (PlayerPrefs.GetInt("TaskCompleted" + totalquest) == 0)
                {
                    per = PlayerPrefs.GetInt("Temp_percentage =" + totalquest);

                    if (per >= 100)
                        PlayerPref.TotalQuest++;
                }
                else per = PlayerPrefs.GetInt("Temp_percentage =" + totalquest);
                // The row and its entry are added together, so quest and items always have the
                // same count, which LogItems relies on.
                quest.Add(t.gameObject);
                items.Add(new QuestItem
                {
                    No = totalquest,
                    Percentage = per,
                    Task = QuestTask[totalquest],
                    medal = medal[totalquest]
                });

                totalquest++;
            }
        



        

        // OrderByDescending is stable, so entries with equal percentages keep their row order.
        items = items.OrderByDescending(w => w.Percentage).ToList();
        LogItems("Sorted");

        // The format pads to two digits: 7 shows as "07".
        TextTotalQuest.text = PlayerPref.TotalQuest.ToString("00");
        
    }
    
    public bool isRestData = true;

    /// <summary>
    /// Rebuilds rows and entries from the stored percentages without recomputing them or changing
    /// TotalQuest. Completed tasks get -10 so they sort last and LogItems draws them as done.
    /// </summary>
    public void resetQuest()
    {
      
        // Both lists are emptied so the rebuild starts from nothing, mirroring Start.
        items.RemoveRange(0, items.Count);
        quest.Clear();
        totalquest = 0;  
        foreach (Transform t in transform)
            if (t.name == "quest1 (" + (totalquest + 1) + ")")
            {
                int per;

                if (PlayerPrefs.GetInt("TaskCompleted" + totalquest) == 0)
                    per = PlayerPrefs.GetInt("Temp_percentage =" + totalquest);
                else
                    per = -10;
                quest.Add(t.gameObject);
                items.Add(new QuestItem
                {
                    No = totalquest,
                    Percentage = per,
                    Task = QuestTask[totalquest],
                    medal = medal[totalquest]
                });
                totalquest++;
            }
      
        // Completed tasks at -10 drop below every unfinished task, whose values are 0 or more
        // unless a counter is negative.
        items = items.OrderByDescending(w => w.Percentage).ToList();
        LogItems("Sorted");
        // Sorting finished
        TextTotalQuest.text = PlayerPref.TotalQuest.ToString("00");
        
	
    }

    /// <summary>
    /// Draws entry k into row k by finding child objects by name, so each row must contain every
    /// child named here or Find returns null and the call throws. Rows are reused between calls, so
    /// every element is first set back to the in-progress look.
    /// </summary>
    private void LogItems(string title)
    {
      

        for (var i = 0; i < items.Count; i++)
        {
            
       
            quest[i].transform.Find("slider_percentage").gameObject.SetActive(true);
            quest[i].transform.Find("Txt_percent").gameObject.SetActive(true);
            quest[i].transform.Find("Completed").gameObject.SetActive(false);
            quest[i].transform.Find("GOOD").gameObject.SetActive(false);
            quest[i].transform.Find("Text_medal").gameObject.SetActive(true);
            quest[i].transform.Find("Claim").gameObject.SetActive(false);

            quest[i].transform.Find("Txt_percent").GetComponent<Text>().text = items[i].Percentage + "%";

            quest[i].transform.Find("Text_medal").GetComponent<Text>().text = "+" + items[i].medal;

            // The Claim button's child sliders No and Price carry the task index and medal reward.
            // A Slider keeps its value within its configured min and max.
            quest[i].transform.Find("Claim").Find("No").GetComponent<Slider>().value = items[i].No;
            quest[i].transform.Find("Claim").Find("Price").GetComponent<Slider>().value = items[i].medal;

            quest[i].transform.Find("slider_percentage").GetComponent<Slider>().value = items[i].Percentage;

            quest[i].transform.Find("Task").GetComponent<Text>().text = items[i].Task;
            // 100 percent or more hides the progress bar and offers Claim.
            if (items[i].Percentage >= 100)
            {
                quest[i].transform.Find("slider_percentage").gameObject.SetActive(false);
                quest[i].transform.Find("Txt_percent").gameObject.SetActive(false);

                quest[i].transform.Find("Claim").gameObject.SetActive(true);
            }
            else if (items[i].Percentage >= 0)
            {
                // From 0 to 99 the row keeps the progress bar and percentage text.
                quest[i].transform.Find("Completed").gameObject.SetActive(false);
                quest[i].transform.Find("slider_percentage").gameObject.SetActive(true);
                quest[i].transform.Find("Txt_percent").gameObject.SetActive(true);
            }
            else
            {
                // A negative value, such as the -10 that resetQuest gives completed tasks, shows
                // the completed marks and hides the medal text.
                quest[i].transform.Find("slider_percentage").gameObject.SetActive(false);
                quest[i].transform.Find("Txt_percent").gameObject.SetActive(false);

                quest[i].transform.Find("Completed").gameObject.SetActive(true);
                quest[i].transform.Find("GOOD").gameObject.SetActive(true);
                quest[i].transform.Find("Text_medal").gameObject.SetActive(false);
            }
        }
    }
}
