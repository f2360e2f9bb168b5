/*
 * Looks up cutscene text in a flat array stored language by language: index = language * totalRows
 * + part.
 */
using UnityEngine;

[System.Serializable]
public class CutsceneLocalization : ScriptableObject
{
    public string[] partNames;
    public int totalRows, totalColumns;

    public string GetLocalizedName(CutsceneTextParts c, Languages l)
    {
        int realIndex = (int)(l) * totalRows + (int)(c);
        return partNames[realIndex];
    }
}
