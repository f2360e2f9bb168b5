/*
 * Looks up interface texts in a flat array stored language by language: index = language *
 * totalRows + element.
 */
using UnityEngine;

[System.Serializable]
public class InterfaceLocalization : ScriptableObject
{
    public string[] interfaceNames;
    public int totalRows, totalColumns;

    public string GetLocalizedName(InterfaceElements i, Languages l)
    {
        int realIndex = (int)(l) * totalRows + (int)(i);
        return interfaceNames[realIndex];
    }
}
