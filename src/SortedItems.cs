/*
 * Builds four fixed ITEM records on start and replaces the list with a copy ordered by startPos
 * ascending, giving ITEM01, ITEM75, ITEM64, ITEM05 for positions 1, 2, 4 and 5.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plain data record that is sorted by startPos.
/// </summary>
public class ITEM
{
    public string itemName { get; set; }
    public string itemType { get; set; }
    public int startPos { get; set; }
}

public class SortedItems : MonoBehaviour
{

    public List<ITEM> items = new List<ITEM>();
    // Use this for initialization
    void Start()
    {
        items.Add(new ITEM
        {
            itemName = "ITEM64",
            itemType = "ITEMTYPE4",
            startPos = 4

        });
        items.Add(new ITEM
        {
            itemName = "ITEM75",
            itemType = "ITEMTYPE1",
            startPos = 2

        });
        items.Add(new ITEM
        {
            itemName = "ITEM05",
            itemType = "ITEMTYPE1",
            startPos = 5

        });
        items.Add(new ITEM
        {
            itemName = "ITEM01",
            itemType = "ITEMTYPE1",
            startPos = 1

        });

        LogItems("Unsorted");
        // OrderBy returns a new sequence, so the field is reassigned with the sorted list.
        items = items.OrderBy(w => w.startPos).ToList();
        LogItems("Sorted");        
    }

    
    private void LogItems(string title)
    {       

        for (var i = 0; i < items.Count; i++)
        {

        }
    }

   
}
