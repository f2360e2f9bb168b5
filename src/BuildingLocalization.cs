/*
 * Looks up building names in a flat array stored language by language: index = language *
 * totalRows + building.
 */
using UnityEngine;

[System.Serializable]
public class BuildingLocalization : ScriptableObject
{
    public string[] buildingNames;
    public int totalRows, totalColumns;

    public string GetLocalizedName(Building b, Languages l)
    {
        int realIndex = (int)(l) * totalRows + (int)(b);
        return buildingNames[realIndex];
    }
}
