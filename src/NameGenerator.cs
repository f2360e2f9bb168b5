using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands out names from the "ChineseName" text asset, one per line, avoiding repeats until the
/// whole list has been used.
/// </summary>
public static class NameGenerator
{

    public static string[] firstNameSyllables = new string[] { "zi", "fa", "su", "se", "za", "ze", "ra", "as", "mu", "di", "yu", "xi", "vi", "mi" };
    public static string[] lastNameSyllables = new string[] { "in", "li", "on", "ak", "ta", "ek", "ok", "ru", "mi", "ho", "ya", "an", "du", "pu", "gu" };

    public static string[] myName = new string[141];
    public static List<int> isUsed = new List<int>();
    public static string CreateNewName()
    {
       
        for (int i = 0; i < myName.Length; i++)
        {
            // Reloads and splits the asset on every pass and every call; the asset must hold at
            // least 141 lines or the index runs past the split result.
            myName[i] = ((TextAsset)Resources.Load("ChineseName")).text.Split('\n')[i];
        }
        string firstName = string.Empty;
        int length = 1;
        for (int i = 0; i < length; i++)
        {
            firstName += firstNameSyllables[Random.Range(0, firstNameSyllables.Length)];
        }

        string first = string.Empty;
        first = firstName.Substring(0, 1);
        firstName = firstName.Remove(0, 1);
        first = first.ToUpper();
        firstName = first + firstName;

        string lastName = string.Empty;
        length = 1;
        for (int i = 0; i < length; i++)
        {
            lastName += lastNameSyllables[Random.Range(0, lastNameSyllables.Length)];
        }
        // Only this draw decides the result; the syllable names built above are discarded.
        int total = Random.Range(0, myName.Length);
        string javaName = myName[Chongfu(total)];
        return javaName;
    }
    /// <summary>
    /// Returns an index not yet in isUsed, re-drawing at random on each collision and recording the
    /// one it settles on.
    /// </summary>
    public static int Chongfu(int total)
    {
        int t = total;
        

        if (isUsed.Contains(t))
        {
            t = Random.Range(0, myName.Length);
            t = Chongfu(t);
        }
        else
        {
            isUsed.Add(t);
        }

        // Once every index has been handed out the record is cleared, so names can repeat only
        // after a full cycle.
        if (isUsed.Count == myName.Length)
        {
            isUsed.Clear();
        }

        Debug.Log(t);

        return t;
    }

}
