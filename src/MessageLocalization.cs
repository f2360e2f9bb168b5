/*
 * Looks up message texts in a flat array stored language by language: index = language * totalRows
 * + message.
 */
using UnityEngine;

[System.Serializable]
public class MessageLocalization : ScriptableObject
{
    public string[] messageNames;
    public int totalRows, totalColumns;

    public string GetLocalizedName(MessageNames m, Languages l)
    {
        int realIndex = (int)(l) * totalRows + (int)(m);
        return messageNames[realIndex];
    }
}
