// The cutscene after the titan's release, the final battle and the victory screen.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FinaleTests
{
    [Fact]
    public void CutsceneShowsItsTextInTheCurrentLanguageThenLoadsTheFinalBattle()
    {
        // The first start only creates prefs; German is written into them, and the second start
        // reads it, so the cutscene begins already in German.
        string prefs = Play.Start("GodsRiseCutscene");
        PlayerPrefs.SetInt("Language", (int)Languages.German);
        Play.Start("GodsRiseCutscene", prefs);

        // At 29.5 s the whole text has been shown but the battle has not yet been requested; by
        // 30.1 s it has.
        Play.Run("wait 29.5");
        LocalizationController loc = LocalizationController.GetInstance();
        Assert.Equal(Languages.German, loc.GetCurrentLanguage());
        Assert.Equal(loc.GetLocalizedCutscene(CutsceneTextParts.GodsRise) + "\n\n" + loc.GetLocalizedCutscene(CutsceneTextParts.BattleBegins), Play.Text("CutsceneText"));
        // A phrase from the English text must not appear, so a text left untranslated would fail
        // the check.
        Assert.DoesNotContain("The temple", Play.Text("CutsceneText"));
        Assert.DoesNotContain("FinalBattle", StandIn.SceneLog);

        Play.Run("wait 0.6");
        Assert.Equal("FinalBattle", StandIn.SceneLog[StandIn.SceneLog.Count - 1]);
    }

    [Fact]
    public void FinalBattleFoughtToTheEndShowsVictoryAndTheScoreThenTheMainMenu()
    {
        string prefs = Play.Start("FinalBattle");
        SaveData save = SaveLoadUtility.GetInstance().GetCurrentSaveSlot();
        save.gameDays = 12;
        save.wolvesKilled = 7;
        save.spidersKilled = 2;
        save.dungonesCleared = 1;
        save.workersDied = 3;
        save.isHardCore = true;
        save.titanArmorUpgradeLevel = 1;
        save.titanSwordUpgradeLevel = 1;
        SaveLoadUtility.GetInstance().SaveCurrentSlot();
        Play.Start("FinalBattle", prefs);

        // Sword level 1 strikes for 20 of the enemy's 100; armor level 1 halves the 2 s a strike takes.
        int strikes = 0;
        // The cap of 20 strikes ends the loop if victory never comes.
        while (Play.Find("Victory") == null && strikes < 20)
        {
            Play.Run("click Attack", "wait 1");
            strikes++;
        }
        Assert.Equal(5, strikes);
        Assert.NotNull(Play.Find("VictoryMessage"));
        // The score list stays hidden until ScoresButton is clicked.
        Assert.Null(Play.Find("Scores"));

        Play.Run("click ScoresButton");
        // The slot is fetched again after the click, so the score is compared with the save as it
        // stands then.
        save = SaveLoadUtility.GetInstance().GetCurrentSaveSlot();
        // The list has twelve lines, each a count times its points; for example, 12 days at -1
        // each, 3 dead villagers at -20 each, and a last line that adds the fixed 1000 on top of
        // GetFinalScore.
        string[] lines = Play.Text("Points").Split('\n');
        Assert.Equal(12, lines.Length);
        Assert.Equal("12*(-1)", lines[0]);
        Assert.Equal("7*(+1)", lines[1]);
        Assert.Equal("2*(+10)", lines[4]);
        Assert.Equal("1*(+50)", lines[5]);
        Assert.Equal("3*(-20)", lines[10]);
        Assert.Equal("1000(+1000)", lines[11]);
        Assert.Equal((save.GetFinalScore() + 1000).ToString(), Play.Text("Score"));

        Play.Run("click MainMenuButton");
        Assert.Equal("MainMenu", StandIn.SceneLog[StandIn.SceneLog.Count - 1]);
        Assert.Equal(1f, Time.timeScale);
    }
}
