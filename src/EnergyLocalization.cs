/*
 * Looks up energy names in a flat array stored language by language: index = language * totalRows
 * + energy.
 */
using UnityEngine;

[System.Serializable]
public class EnergyLocalization : ScriptableObject
{
    public string[] energyNames;
    public int totalRows, totalColumns;

    public string GetLocalizedName(Energy e, Languages l)
    {
        int realIndex = (int)(l) * totalRows + (int)(e);
        return energyNames[realIndex];
    }
}
