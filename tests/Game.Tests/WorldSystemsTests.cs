// The day, the areas, the messages and the pause menu's keys in the world scene. The day's count and the
// saved slot are tested in WorldTests.DayTurnsAndSaves; here the order of the phases and what the dawn stores first.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WorldSystemsTests
{
    static SaveData Stored() { return JsonUtility.FromJson<SaveData>(PlayerPrefs.GetString("Slot1")); }

    // A villager killed in the day is gone from the slot stored at dawn; the phases come every quarter day, and the
    // dawn is announced only once the new day and the villagers are stored.
    [Fact]
    public void ADayTurnsFourPhasesInOrderAndStoresTheDawnBeforeAnnouncingIt()
    {
        List<AI> villagers = CharacterTests.Continue(CharacterTests.Woodcutter("Lives", Traits.Hardworking), CharacterTests.Woodcutter("Dies", Traits.Hardworking));
        villagers.Find(v => v.mName == "Dies").TakeDamage(1000);

        var seen = new List<string>();
        DayPhaseChangeHandler record = phase =>
        {
            SaveData stored = Stored();
            seen.Add(phase + "@" + (int)System.Math.Round(Time.time) + " day " + stored.gameDays + " villagers " + stored.workerSaveData.Count);
        };
        DayNightController.OnDayPhaseChange += record;
        try { Play.Run("wait 242"); }
        finally { DayNightController.OnDayPhaseChange -= record; }

        Assert.Equal(new[] { "Day@60 day 0 villagers 2", "Dusk@120 day 0 villagers 2", "Night@180 day 0 villagers 2", "Dawn@240 day 1 villagers 1" }, seen);
        Assert.Equal("Lives", Stored().workerSaveData[0].mName);
    }

    // The save keeps the area (and a new run still has it), the listeners hear of it (the camera's right arrow shows)
    // and the settlement's bounds reach the outermost unlocked area.
    [Fact]
    public void UnlockAreaRecordsItRaisesTheEventAndWidensTheBounds()
    {
        string prefs = Play.Start("world");
        GameAreas areas = GameAreas.GetInstance();
        Assert.Null(Play.Find("HUD/RightArrow"));
        Assert.Equal(5f, areas.GetAreaRightExtent());

        int raised = 0;
        action count = () => raised++;
        GameAreas.OnAreaUnlock += count;
        try { areas.UnlockArea(GameArea.River); }
        finally { GameAreas.OnAreaUnlock -= count; }

        Assert.Equal(1, raised);
        Assert.True(SaveLoadUtility.GetInstance().GetCurrentSaveSlot().capturedAreas[(int)GameArea.River]);
        Assert.NotNull(Play.Find("HUD/RightArrow"));
        Assert.Equal(GameArea.Shelter, areas.GetLeftMostArea());
        Assert.Equal(GameArea.River, areas.GetRightMostArea());
        Assert.Equal(-5f, areas.GetAreaLeftExtent());
        Assert.Equal(15f, areas.GetAreaRightExtent());

        areas.UnlockArea(GameArea.Temple);
        SaveLoadUtility.GetInstance().SaveCurrentSlot();
        Play.Start("world", prefs);
        Assert.True(GameAreas.GetInstance().GetIsUnlocked(GameArea.River));
        Assert.False(GameAreas.GetInstance().GetIsUnlocked(GameArea.Cave));
        Assert.Equal(GameArea.Temple, GameAreas.GetInstance().GetRightMostArea());
        Assert.Equal(35f, GameAreas.GetInstance().GetAreaRightExtent());
    }

    // Two messages at once: the first shows in the chosen language for its while, then the second, then the line
    // clears.
    [Fact]
    public void MessagesShowOneAfterAnotherInTheChosenLanguage()
    {
        Play.Start("world");
        LocalizationController.GetInstance().SetCurrentLanguage(Languages.German);
        MessagesUI.GetInstance().ShowMessage(MessageNames.WandererArrived);
        MessagesUI.GetInstance().ShowMessage(MessageNames.FamilyArrived);

        Assert.Equal("Ein Wanderer ist in deiner Siedlung angekommen.", Play.Text("Messages/MessageText"));
        Play.Run("wait 3.9");
        Assert.Equal("Ein Wanderer ist in deiner Siedlung angekommen.", Play.Text("Messages/MessageText"));
        Play.Run("wait 0.2");
        Assert.Equal("Eine Familie ist in deiner Siedlung angekommen.", Play.Text("Messages/MessageText"));
        Play.Run("wait 4");
        Assert.Equal("", Play.Text("Messages/MessageText"));
    }

    // The pause menu is added to InputStack with time stopped: its keys are blocked for half a second of real time,
    // then Cancel resumes.
    [Fact]
    public void PauseMenuKeysAnswerAfterHalfASecondWhileTimeIsStopped()
    {
        Play.Start("world");
        Play.Run("wait 1", "key PauseWindows");
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Play.Find("PauseMenu"));

        Play.Run("key Cancel");
        Assert.NotNull(Play.Find("PauseMenu"));

        Play.Run("wait 0.5", "key Cancel");
        Assert.Null(Play.Find("PauseMenu"));
        Assert.Equal(1f, Time.timeScale);
    }
}
