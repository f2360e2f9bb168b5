/*
 * Looks up trait names in a flat array stored language by language: index = language * totalRows +
 * trait.
 */
using UnityEngine;

[System.Serializable]
public class TraitLocalization : ScriptableObject
{
    public string[] traitNames;
    public int totalRows, totalColumns;

    public string GetLocalizedName(Traits t, Languages l)
    {
        int realIndex = (int)(l) * totalRows + (int)(t);
        return traitNames[realIndex];
    }
}
