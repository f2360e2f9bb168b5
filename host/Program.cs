// Does Unity's part: loads the first scene, runs its first frame, then reads the player's commands from standard input.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.RegisterAll();
        StandIn.LoadSceneNow(args.Length > 0 ? args[0] : "boot");
        StandIn.Step();
        string line;
        while (!StandIn.QuitRequested && (line = Console.ReadLine()) != null)
            if (!HostCommands.Run(line)) break;
    }
}
