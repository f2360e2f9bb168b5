/*
 * Looks up resource names in a flat array stored language by language: index = language *
 * totalRows + resource.
 */
using UnityEngine;

[System.Serializable]
public class ResourceLocalization : ScriptableObject
{
    public string[] resourceNames;
    public int totalRows, totalColumns;

    public string GetLocalizedName(Resource r, Languages l)
    {
        int realIndex = (int)(l) * totalRows + (int)(r);
        return resourceNames[realIndex];
    }
}
