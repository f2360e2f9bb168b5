// The host's input commands, one a line: wait S, click NAME, key NAME, drag DX, show, quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class HostCommands
{
    // Runs one command; false when the host should stop.
    public static bool Run(string line)
    {
        string[] parts = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0 || parts[0].StartsWith("#")) return true;
        string arg = parts.Length > 1 ? parts[1].Trim() : "";
        switch (parts[0])
        {
            case "wait": StandIn.RunSeconds(float.Parse(arg, CultureInfo.InvariantCulture)); break;
            case "click": Click(arg); break;
            case "key": StandIn.PressKey(arg); StandIn.Step(); break;
            case "drag":
                StandIn.Drag(float.Parse(arg, CultureInfo.InvariantCulture));
                for (int i = 0; i < StandIn.DragFrames; i++) StandIn.Step();
                break;
            case "show": Show.Print(); break;
            case "quit": return false;
            default: Console.WriteLine("commands: wait S | click NAME | key NAME | drag DX | show | quit"); break;
        }
        return !StandIn.QuitRequested;
    }

    // Clicks the active, interactable Button on the object named NAME (or ending in the path A/B), then runs a frame.
    static void Click(string path)
    {
        Button found = null;
        foreach (GameObject go in Hierarchy())
        {
            Button b = go.GetComponent<Button>();
            if (b == null || !go.activeInHierarchy || !Matches(go.transform, path)) continue;
            found = b;
            if (b.interactable) break;
        }
        if (found == null) { Console.WriteLine("no active button " + path); return; }
        if (!found.interactable) { Console.WriteLine("button " + path + " is not interactable"); return; }
        found.onClick.Invoke();
        StandIn.Step();
    }

    static bool Matches(Transform t, string path)
    {
        string[] names = path.Split('/');
        for (int i = names.Length - 1; i >= 0; i--, t = t.parent)
            if (t == null || t.name != names[i]) return false;
        return true;
    }

    // Every object, roots in creation order, children in Transform order.
    public static IEnumerable<GameObject> Hierarchy()
    {
        var stack = new Stack<Transform>();
        foreach (GameObject root in StandIn.RootObjects())
        {
            stack.Push(root.transform);
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                yield return t.gameObject;
                for (int i = t.childCount - 1; i >= 0; i--) stack.Push(t.GetChild(i));
            }
        }
    }
}
