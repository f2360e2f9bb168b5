// The GodsRiseCutscene scene: the story text typed out in the current language, then the final battle.
// Objects the player sees: CutsceneText (the story). Nothing to click; after LoadLevelAfterDelay's wait the scene FinalBattle loads.
using UnityEngine;
using UnityEngine.UI;

public static class GodsRiseCutsceneScene
{
    public static void Build()
    {
        Lasting.EnsureCreated();

        GameObject canvas = global::Build.Obj("Canvas", null, false);
        // CutsceneTextLocalization comes before AnimateTextOnEnable, so the typewriter types the localized text.
        Text text = global::Build.Label("CutsceneText", canvas.transform);
        CutsceneTextLocalization parts = text.gameObject.AddComponent<CutsceneTextLocalization>();
        parts.myType = new[] { CutsceneTextParts.GodsRise, CutsceneTextParts.BattleBegins };
        text.gameObject.AddComponent<AnimateTextOnEnable>().output = text;

        GameObject director = global::Build.Obj("Cutscene", null, false);
        // At 0.08 s a character the longest language (293 characters) takes 23.5 s to type; then a few seconds to read.
        LoadLevelAfterDelay loader = director.AddComponent<LoadLevelAfterDelay>();
        loader.waitTime = 30f;
        loader.levelName = "FinalBattle";
        // The cutscene's own music value (MainMenuMusic maps 236-245 to the menu's 257).
        director.AddComponent<PlaySoundTrack>().sceneValueForTransition = 240f;

        canvas.SetActive(true);
        director.SetActive(true);
    }
}
