// Shared test setup: a fresh start of the host at a scene, the player's commands, and what the player sees.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Play
{
    // Starts the host at scene as a new run would: everything reset, PlayerPrefs read from prefsPath
    // (a new temp file when null), the scene built and its first frame run. Returns the PlayerPrefs path,
    // so a later Start with it is the next run on the same save.
    public static string Start(string scene, string prefsPath = null)
    {
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
        StandIn.Reset();
        StandIn.PlayerPrefsPath = prefsPath ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
        Scenes.RegisterAll();
        StandIn.LoadSceneNow(scene);
        StandIn.Step();
        return StandIn.PlayerPrefsPath;
    }

    // The save of the game being played.
    public static SaveData Save { get { return SaveLoadUtility.GetInstance().GetCurrentSaveSlot(); } }

    // A game continued from slot 1 after change brought its save to where play would have it, as MainMenu's
    // continue loads it.
    public static void Continue(Action<SaveData> change)
    {
        Start("world");
        change(Save);
        SaveLoadUtility.GetInstance().SaveCurrentSlot();
        StandIn.LoadSceneNow("world");
        StandIn.Step();
    }

    // Host commands, one a line: "click Slot1/NewGame", "wait 5", "key S".
    public static void Run(params string[] lines)
    {
        foreach (string line in lines) HostCommands.Run(line);
    }

    // What the game printed (Debug.Log, opened URLs) while act ran.
    public static string Output(Action act)
    {
        TextWriter before = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { act(); }
        finally { Console.SetOut(before); }
        return output.ToString();
    }

    // The active object named by path ("A/B" where names repeat), or null.
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        foreach (GameObject go in HostCommands.Hierarchy())
        {
            if (!go.activeInHierarchy) continue;
            Transform t = go.transform;
            int i = names.Length - 1;
            for (; i >= 0 && t != null && t.name == names[i]; i--) t = t.parent;
            if (i < 0) return go;
        }
        return null;
    }

    // The text shown on the active object at path (null when it is not shown).
    public static string Text(string path)
    {
        GameObject go = Find(path);
        return go == null ? null : go.GetComponent<Text>().text;
    }
}
