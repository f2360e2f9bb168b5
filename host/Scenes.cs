// The scene builders, registered with the SceneManager stand-in.
public static class Scenes
{
    /// <summary>
    /// Program calls this before its first load, so every scene name must be registered here first;
    /// each key is the exact string a load passes, such as Program's default "boot".
    /// </summary>
    public static void RegisterAll()
    {
        UnityEngine.StandIn.RegisterScene("boot", BootScene.Build);
        UnityEngine.StandIn.RegisterScene("MainMenu", MainMenuScene.Build);
        UnityEngine.StandIn.RegisterScene("world", WorldScene.Build);
        UnityEngine.StandIn.RegisterScene("dungeon", DungeonScene.Build);
        UnityEngine.StandIn.RegisterScene("GodsRiseCutscene", GodsRiseCutsceneScene.Build);
        // This name must match the levelName the cutscene's LoadLevelAfterDelay loads.
        UnityEngine.StandIn.RegisterScene("FinalBattle", FinalBattleScene.Build);
    }
}
