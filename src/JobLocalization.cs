/*
 * Looks up job names in a flat array stored language by language: index = language * totalRows +
 * job.
 */
using UnityEngine;

[System.Serializable]
public class JobLocalization : ScriptableObject
{
    public string[] jobNames;
    public int totalRows, totalColumns;

    public string GetLocalizedName(Job j, Languages l)
    {
        int realIndex = (int)(l) * totalRows + (int)(j);
        return jobNames[realIndex];
    }
}
