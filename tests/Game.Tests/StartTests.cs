// The start behind the activation check and a save slot's round trip through SaveLoadUtility.
using UnityEngine;
using Xunit;

/// <summary>
/// Two host starts at the boot scene. The first checks that the run asks to quit and never sleeps
/// the screen, with the StartGame object shown and no SaveSlots. The second writes a hardcore new
/// game to slot 3 and reads it back from the same PlayerPrefs file on a second start, then deletes
/// it and starts once more.
/// </summary>
public class StartTests
{
    [Fact]
    public void BootStopsAtTheRefusedActivation()
    {
        Play.Start("boot");

        Assert.True(StandIn.QuitRequested);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.NotNull(Play.Find("StartGame"));
        Assert.Null(Play.Find("SaveSlots"));
    }

    [Fact]
    public void SlotSurvivesARoundTripThroughSaveLoadUtility()
    {
        string prefs = Play.Start("boot");
        SaveLoadUtility.GetInstance().CreateNewSave(true, SaveSlots.Slot3);
        SaveLoadUtility.GetInstance().GetCurrentSaveSlot().gameDays = 4;
        SaveLoadUtility.GetInstance().SaveCurrentSlot();

        // Passing prefs makes this start the next run on the file the first start wrote, not a
        // fresh one.
        Play.Start("boot", prefs);
        SaveData loaded = SaveLoadUtility.GetInstance().GetSaveSlot(SaveSlots.Slot3);
        Assert.Equal(4, loaded.gameDays);
        Assert.True(loaded.isHardCore);
        Assert.True(loaded.isBuilt[(int)Building.Campsite]);

        SaveLoadUtility.GetInstance().DeleteSave(SaveSlots.Slot3);
        Assert.Null(SaveLoadUtility.GetInstance().GetSaveSlot(SaveSlots.Slot3));
        Play.Start("boot", prefs);
        Assert.Null(SaveLoadUtility.GetInstance().GetSaveSlot(SaveSlots.Slot3));
    }
}
