// The boot scene, the game's first: the lasting objects (Lasting), testLoader (loads the save slots) and StartGame
// (keeps the screen awake, asks the Android activity for activation, then would load MainMenu).
// Nothing to click: the activation is always refused, so the program ends here. Tries and tests start at MainMenu.
using UnityEngine;

public static class BootScene
{
    public static void Build()
    {
        Lasting.Create();

        GameObject loader = global::Build.Obj("testLoader", null, false);
        loader.AddComponent<testLoader>();

        GameObject start = global::Build.Obj("StartGame", null, false);
        start.AddComponent<StartGame>().loadDungeon = false;

        loader.SetActive(true);
        start.SetActive(true);
    }
}
