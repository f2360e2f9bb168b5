/*
 * Hands out names drawn from the first 141 lines of the ChineseName text resource, avoiding
 * repeats until every line has been used once. CreateNewName refills names on each call, picks a
 * random index and lets GetUnusedIndex replace it with one not yet taken. usedIndices is shared
 * static state that persists across calls.
 */
using System.Collections.Generic;
using UnityEngine;

public static class NameGenerator
{

    public static string[] firstNameSyllables = new string[] { "zi", "fa", "su", "se", "za", "ze", "ra", "as", "mu", "di", "yu", "xi", "vi", "mi" };
    public static string[] lastNameSyllables = new string[] { "in", "li", "on", "ak", "ta", "ek", "ok", "ru", "mi", "ho", "ya", "an", "du", "pu", "gu" };

    public static string[] names = new string[141];
    public static List<int> usedIndices = new List<int>();
    public static string CreateNewName()
    {
       
        for (int i = 0; i < names.Length; i++)
        {
            // The resource is loaded and split again on every pass; it must hold at least 141
            // newline-separated lines, or the index runs past the split array.
            names[i] = ((TextAsset)Resources.Load("ChineseName")).text.Split('\n')[i];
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
        int index = Random.Range(0, names.Length);
        return names[GetUnusedIndex(index)];
    }
    /// <summary>
    /// Returns an index not yet in usedIndices, re-drawing at random on each collision and recording
    /// the one it settles on.
    /// </summary>
    public static int GetUnusedIndex(int index)
    {
        int t = index;
        

        if (usedIndices.Contains(t))
        {
            t = Random.Range(0, names.Length);
            t = GetUnusedIndex(t);
        }
        else
        {
            usedIndices.Add(t);
        }

        // Taking the last free index empties the record, so the list is never full when a call
        // begins and the redraw always has a free index to find; the following 141 calls can then
        // reuse every name.
        if (usedIndices.Count == names.Length)
        {
            usedIndices.Clear();
        }

        Debug.Log(t);

        return t;
    }

}
