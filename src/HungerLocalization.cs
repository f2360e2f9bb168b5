/*
 * Looks up hunger names in a flat array stored language by language: index = language * totalRows
 * + hunger.
 */
using UnityEngine;

[System.Serializable]
public class HungerLocalization : ScriptableObject
{
    public string[] hungerNames;
    public int totalRows, totalColumns;

    public string GetLocalizedName(Hunger h, Languages l)
    {
        int realIndex = (int)(l) * totalRows + (int)(h);
        return hungerNames[realIndex];
    }
}
