using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The loot of this dungeon run: resources and items by quantity. DungeonManager fills it and adds
/// it to the settlement's stock on exit; DungeonHud lists it on the loot screen.
/// </summary>
public class DungeonInventory : MonoBehaviour
{
    private static DungeonInventory mInstance = null;

    private Dictionary<Resource, int> mResources;
    private Dictionary<Item, int> mItems;

    private void Awake()
    {
        mInstance = this;
        mResources = new Dictionary<Resource, int>();
        mItems = new Dictionary<Item, int>();
    }

    public static DungeonInventory GetInstance()
    {
        return mInstance;
    }

    public Dictionary<Resource, int> GetResources()
    {
        return mResources;
    }

    public Dictionary<Item, int> GetItems()
    {
        return mItems;
    }
}
