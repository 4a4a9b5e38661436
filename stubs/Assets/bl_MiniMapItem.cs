// Stand-in for the minimap package's map item: the icon that marks its object on the minimap.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    /// <summary>The icon on the minimap, set in the scene.</summary>
    public GameObject Icon;

    public void HideItem() { Icon.SetActive(false); }
    public void DestroyItem(bool inmediate) { Destroy(Icon); }
}
