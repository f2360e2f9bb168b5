// The FinalBattle scene: the titan fights through its task button; at victory the victory screen and the score breakdown.
// Objects to click: Attack (the titan strikes; its progress bar runs), ScoresButton (on the victory message: shows the score
// breakdown), MainMenuButton (on the scores: back to MainMenu). Texts: VictoryText, ScoreLines, Points, ScoreTitle, Score.
using UnityEngine;
using UnityEngine.UI;

public static class FinalBattleScene
{
    public static void Build()
    {
        Lasting.EnsureCreated();
        Lasting.EnsureSlot();

        GameObject services = global::Build.Obj("FinalBattle", null, false);
        services.AddComponent<GameCenter>();
        // The battle's own music value (MainMenuMusic maps 220-230 to 253, the value VictoryUI leaves for the menu).
        services.AddComponent<PlaySoundTrack>().sceneValueForTransition = 225f;
        FinalBattleController controller = services.AddComponent<FinalBattleController>();
        // The enemy falls after ten strikes of 10 at levels 0; each strike takes 2 s at armor level 0.
        controller.enemyHealth = 100;
        controller.baseDamage = 10;
        controller.attackTime = 2f;

        GameObject canvas = global::Build.Obj("Canvas", null, false);
        Transform tasks = global::Build.Obj("Tasks", canvas.transform).transform;
        foreach (FinalBattleController.FinalBattleActions action in System.Enum.GetValues(typeof(FinalBattleController.FinalBattleActions)))
        {
            Button b = global::Build.Button(action.ToString(), tasks, null, action.ToString().ToUpper());
            FinalBattleButton fb = b.gameObject.AddComponent<FinalBattleButton>();
            fb.assignedTask = action;
            fb.myButton = b;
            fb.progressBar = global::Build.Add<Slider>("ProgressBar", b.transform);
            b.onClick.AddListener(fb.OnClick);
            controller.taskButtons[(int)action] = fb;
        }

        GameObject victory = global::Build.Obj("Victory", canvas.transform, false);
        VictoryUI victoryUI = victory.AddComponent<VictoryUI>();
        GameObject message = global::Build.Obj("VictoryMessage", victory.transform);
        global::Build.Label("VictoryText", message.transform, "VICTORY! The titan has won the final battle.");
        global::Build.Button("ScoresButton", message.transform, victoryUI.ShowScores, "SCORE");
        GameObject scores = global::Build.Obj("Scores", victory.transform);
        global::Build.Label("ScoreLines", scores.transform, "Days\nWolves killed\nChupacabras killed\nTribals killed\nSpiders killed\nDungeons cleared\n"
            + "Strangers helped\nCities discovered\nThieves\nInsane workers\nWorkers died\nHardcore");
        victoryUI.points = global::Build.Label("Points", scores.transform);
        global::Build.Label("ScoreTitle", scores.transform, "FINAL SCORE");
        victoryUI.scoreT = global::Build.Label("Score", scores.transform);
        global::Build.Button("MainMenuButton", scores.transform, victoryUI.MainMenu, "MAIN MENU");
        victoryUI.victoryMessage = message;
        victoryUI.scoresUI = scores;
        controller.victoryUI = victoryUI;

        services.SetActive(true);
        canvas.SetActive(true);
    }
}
