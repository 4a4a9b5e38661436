/*
 * Plain data record for one quest: number, percentages, medal and task text.
 */
using UnityEngine;

public class QuestItem
{
    public int No { get; set; }

    public int Percentage { get; set; }
    public int Original_Percentage { get; set; }
    public  int medal { get; set; }

    public string Task { get; set; }
}
