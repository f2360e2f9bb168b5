// The host's `show`: every active Text in hierarchy order with its object's name, then the active panels (objects holding shown text).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Show
{
    public static void Print()
    {
        var panels = new List<string>();
        foreach (GameObject go in HostCommands.Hierarchy())
        {
            if (!go.activeInHierarchy) continue;
            foreach (Text t in go.GetComponents<Text>())
                if (t.enabled) Console.WriteLine(go.name + ": " + t.text.Replace("\n", " / "));
            if (go.transform.parent != null && go.transform.childCount > 0 && go.GetComponent<Text>() == null && go.GetComponent<Button>() == null
                && Array.Exists(go.GetComponentsInChildren<Text>(), t => t.enabled && t.gameObject != go))
                panels.Add(go.name);
        }
        Console.WriteLine("panels: " + string.Join(", ", panels));
    }
}
