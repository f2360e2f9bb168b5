/*
 * Looks up item names in a flat array stored language by language: index = language * totalRows +
 * item.
 */
using UnityEngine;

[System.Serializable]
public class ItemLocalization : ScriptableObject
{
    public string[] itemNames;
    public int totalRows, totalColumns;

    public string GetLocalizedName(Item i, Languages l)
    {
        int realIndex = (int)(l) * totalRows + (int)(i);
        return itemNames[realIndex];
    }
}
