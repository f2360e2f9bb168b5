// The settlement (`world`): the day, the player's tasks, building, crafting, pause, game over, the daily bonus and
// the messages.
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests
{
    /// <summary>
    /// Reads the wood count from the live save slot rather than the PlayerPrefs copy, so it
    /// reflects deposits as soon as they happen.
    /// </summary>
    static int Wood { get { return Play.Save.resourceQuantity[(int)Resource.Wood]; } }

    // Runs frames until cond holds, for what waits on real time (the daily bonus asks a time service first).
    static void WaitFor(Func<bool> cond)
    {
        // The loop ends on the first frame where cond holds or after 10 seconds of wall-clock
        // time. A timeout is not a failure here, so the caller's next assertion is what reports
        // it.
        Stopwatch watch = Stopwatch.StartNew();
        while (!cond() && watch.Elapsed.TotalSeconds < 10)
        {
            StandIn.Step();
            // Sleeping between frames lets real time pass. The awaited work depends on real time,
            // which stepping frames alone would not advance.
            Thread.Sleep(2);
        }
    }

    [Fact]
    public void DayTurnsAndSaves()
    {
        Play.Start("world");
        // The dawn falls at 240 seconds, the fourth quarter-day phase. Waiting 242 lets the new
        // day be counted and stored before the checks.
        Play.Run("wait 242");

        Assert.Equal(1, Play.Save.gameDays);
        // Checks the stored "Slot1" copy as well as the live slot, so dawn both advanced the day
        // and saved it.
        Assert.Equal(1, JsonUtility.FromJson<SaveData>(PlayerPrefs.GetString("Slot1")).gameDays);
        // An alpha above one half means the saving indicator is still visible two seconds after
        // dawn's save.
        Assert.True(Play.Find("Saving").GetComponent<Image>().color.a > 0.5f);
        // The second day, as the save slot shows it (stored days count from zero).
        Play.Run("click PauseButton");
        // gameDays is 1 here, yet the pause menu shows the second day.
        Assert.Equal("DAY 2", Play.Text("PauseMenu/Day"));
    }

    [Fact]
    public void CollectedWoodReachesTheStockAtTheShelter()
    {
        Play.Start("world");
        Play.Run("click Tasks/CollectWood", "wait 3");
        // After 3 seconds the wood is still on its way. By 10 seconds it has reached the stock and
        // the task button is usable again.
        Assert.Equal(0, Wood);

        Play.Run("wait 7");
        Assert.Equal(1, Wood);
        Assert.True(Play.Find("Tasks/CollectWood").GetComponent<Button>().interactable);
    }

    // After a blow at the night's wolf the player stands idle with the load it carried; sent for wood again, it
    // brings no more than the load holds.
    [Fact]
    public void CollectingWoodWithALoadCarriedFillsOnlyTheRoomLeft()
    {
        Play.Start("world");
        // The fixed seed and the set cycle length make the night's wolf arrive within the
        // 6000-step budget the same way on every run.
        UnityEngine.Random.InitState(1);
        DayNightController.GetInstance().dayCycleLength = 160f;
        CharacterResources load = GameController.GetInstance().mPlayer.playerResources;
        // Steps frames until the Attack task appears. The 6000 cap keeps the test from hanging if
        // no wolf comes.
        for (int i = 0; i < 6000 && Play.Find("Tasks/Attack") == null; i++) StandIn.Step();
        Play.Run("click Tasks/CollectWood");
        // Waits until the player is carrying something, so the attack below interrupts a trip with
        // one unit in hand.
        for (int i = 0; i < 600 && load.GetResourceQuantity() == 0; i++) StandIn.Step();
        Play.Run("click Tasks/Attack", "wait 3");
        Assert.Equal(CharacterState.Idle, GameController.GetInstance().mPlayer.currentState);
        Assert.Equal(1, load.GetResourceQuantity());

        Play.Run("click Tasks/CollectWood", "wait 15");
        // The stock was 0 and the load already held 1. Ending at 1 means the new trip added
        // nothing beyond what was carried.
        Assert.Equal(1, Wood);
    }

    [Fact]
    public void ThePlayerSmeltsIronAndCoalAtTheSteelworks()
    {
        // Continue edits the save before the world loads, so the steelworks and its task exist
        // from the first frame.
        Play.Continue(save =>
        {
            save.isBuilt[(int)Building.Steelworks] = true;
            save.taskButtonAvailable[(int)TasksUI.Tasks.WorkInSmelter] = true;
            save.resourceQuantity[(int)Resource.Iron] = 1;
            save.resourceQuantity[(int)Resource.Coal] = 1;
        });
        Play.Run("click Tasks/WorkInSmelter", "wait 20");
        Assert.Equal(0, Play.Save.resourceQuantity[(int)Resource.Iron]);
        Assert.Equal(0, Play.Save.resourceQuantity[(int)Resource.Coal]);
        // Both inputs are used up and the player carries one unit of output, which has not yet
        // reached the stock.
        Assert.Equal(1, GameController.GetInstance().mPlayer.playerResources.GetResourceQuantity());
    }

    [Fact]
    public void BuildTabUnlocksWhenABonfireIsAffordable()
    {
        Play.Start("world");
        // Two trips give 2 wood, which is not enough for a bonfire, so the tab stays hidden.
        for (int i = 0; i < 2; i++) Play.Run("click Tasks/CollectWood", "wait 8");
        Assert.Null(Play.Find("TabBar/Build"));

        Play.Run("click Tasks/CollectWood", "wait 8");
        // The third trip brings the wood to 3, which meets the bonfire's cost ("Wood 3/3"), and
        // the tab appears.
        Assert.Equal("BUILD", Play.Text("TabBar/Build/Text"));
        Assert.NotNull(Play.Find("TabBar/Build/Dot"));

        Play.Run("click TabBar/Build");
        // Opening the tab clears its new-item dot and replaces the task list.
        Assert.Null(Play.Find("TabBar/Build/Dot"));
        Assert.Null(Play.Find("TasksUI/Tasks"));
        Assert.Equal("Wood 3/3", Play.Text("Build/Bonfire/Cost"));
    }

    [Fact]
    public void BuildingABonfirePaysAndMarksItBuilt()
    {
        Play.Continue(save =>
        {
            save.resourceQuantity[(int)Resource.Wood] = 5;
            save.isUIOptionUnlocked[(int)BottomUIState.Build] = true;
        });
        Play.Run("click TabBar/Build", "click Build/Bonfire", "wait 1");
        // The cost is paid at once (5 − 3 = 2), while the building is only marked built after its
        // construction time.
        Assert.Equal(2, Wood);
        Assert.False(Play.Save.isBuilt[(int)Building.Bonfire]);

        Play.Run("wait 4");
        Assert.True(Play.Save.isBuilt[(int)Building.Bonfire]);
        Assert.Null(Play.Find("Build/Bonfire"));
        // Saves explicitly, because the stored copy only changes on a save.
        SaveLoadUtility.GetInstance().SaveCurrentSlot();
        Assert.True(JsonUtility.FromJson<SaveData>(PlayerPrefs.GetString("Slot1")).isBuilt[(int)Building.Bonfire]);
    }

    [Fact]
    public void BuildTabOfAContinuedGameShowsWhatIsUnlockedAndAffordable()
    {
        Play.Continue(save =>
        {
            save.resourceQuantity[(int)Resource.Wood] = 2;
            save.isBuilt[(int)Building.Bonfire] = true;
            save.isUIOptionUnlocked[(int)BottomUIState.Build] = true;
        });
        Play.Run("click TabBar/Build");

        Assert.Contains("Wood 2/10", Play.Text("Build/Farm/Cost"));
        // With 2 of the 10 wood the farm is listed but not clickable. The pasture is not listed at
        // all.
        Assert.False(Play.Find("Build/Farm").GetComponent<Button>().interactable);
        Assert.Null(Play.Find("Build/Pasture"));
    }

    [Fact]
    public void CraftingATorchAddsOne()
    {
        Play.Continue(save =>
        {
            save.resourceQuantity[(int)Resource.Wood] = 2;
            save.isBuilt[(int)Building.Bonfire] = true;
            save.isUIOptionUnlocked[(int)BottomUIState.Crafting] = true;
        });
        Play.Run("click TabBar/Crafting");
        Assert.Equal("Torch(0)", Play.Text("Crafting/Torch/Name"));

        Play.Run("click Crafting/Torch", "wait 4");
        Assert.Equal(1, Play.Save.itemQuantity[(int)Item.Torch]);
        // The torch used both units of wood, and its name shows the new count.
        Assert.Equal(0, Wood);
        Assert.Equal("Torch(1)", Play.Text("Crafting/Torch/Name"));
    }

    [Fact]
    public void DeathShowsGameOverAndErasesAHardcoreSave()
    {
        Play.Start("MainMenu");
        Play.Run("click Slot1/NewGame", "click Hardcore", "wait 1");
        // A hardcore slot is stored as soon as the new game starts.
        Assert.True(PlayerPrefs.HasKey("Slot1"));

        GameController.GetInstance().mPlayer.TakeDamage(1000);
        Play.Run("wait 2");
        Assert.Equal("Your settlement survived for 0 days", Play.Text("GameOver/SurvivedFor"));
        Assert.NotNull(Play.Find("GameOver/NoReload"));
        Assert.Null(Play.Find("GameOver/Restart"));
        // On death a hardcore save is erased, and the game-over screen offers no restart.
        Assert.False(PlayerPrefs.HasKey("Slot1"));
    }

    [Fact]
    public void PauseStopsTimeAndQuitLoadsARunningMainMenu()
    {
        Play.Start("world");
        Play.Run("click PauseButton");
        float paused = DayNightController.GetInstance().currentCycleTime;
        Play.Run("wait 2");
        // The cycle time does not move while paused, because the pause menu stops time.
        Assert.Equal(paused, DayNightController.GetInstance().currentCycleTime);

        Play.Run("click Resume", "wait 2");
        // The 1.9 threshold leaves room for frame stepping over the two seconds.
        Assert.True(DayNightController.GetInstance().currentCycleTime > paused + 1.9f);

        Play.Run("click PauseButton", "click Quit", "click QuitYes");
        Assert.Equal("MainMenu", StandIn.SceneLog[StandIn.SceneLog.Count - 1]);
        // Quitting restores the time scale to 1, so the main menu runs rather than staying frozen.
        Assert.Equal(1f, Time.timeScale);
        Assert.NotNull(Play.Find("Slot1/Saved/Continue"));
    }

    [Fact]
    public void NewDateAdvancesTheLoginDayOnceAndAClaimAddsItsReward()
    {
        string prefs = Play.Start("world");
        WaitFor(() => PlayerPrefs.GetInt("LoginDay") == 1);
        int wood = Wood;
        // Declining first and then claiming after half a second checks that a declined offer can
        // still be claimed.
        Play.Run("click DailyBonus/Day1", "click BtnNo", "wait 0.5", "click BtnYes");
        Assert.Equal(wood + 50, Wood);
        Assert.Equal(2, Play.Save.itemQuantity[(int)Item.Cart]);
        Assert.True(Play.Find("DailyBonus/Day1/Got").GetComponent<Image>().enabled);

        // A claimed day, or one not reached yet, offers nothing more.
        Play.Run("click BtnConfirm", "click DailyBonus/Day1", "click DailyBonus/Day2");
        // No confirmation dialog opens for the claimed day or for a day not yet reached.
        Assert.Null(Play.Find("BtnNo"));
        Assert.Equal(wood + 50, Wood);

        // The same date again: the claimed day stays the login day and the bonus stays shut.
        Play.Start("world", prefs);
        Play.Run("wait 1");
        Assert.Null(Play.Find("DailyBonus"));
        Assert.Equal(1, PlayerPrefs.GetInt("LoginDay"));

        // Setting AgoDate one day back makes the next start see a new date, which should advance
        // the login day once.
        PlayerPrefs.SetString("AgoDate", DateTime.Now.AddDays(-1).ToString("yyyyMMdd"));
        Play.Start("world", prefs);
        WaitFor(() => PlayerPrefs.GetInt("LoginDay") == 2);
        // Repeats the condition because WaitFor does not fail on a timeout.
        Assert.Equal(2, PlayerPrefs.GetInt("LoginDay"));
    }

    [Fact]
    public void ABuildingsMessageShowsInTheCurrentLanguage()
    {
        Play.Continue(save =>
        {
            save.resourceQuantity[(int)Resource.Wood] = 10;
            save.isBuilt[(int)Building.Bonfire] = true;
            save.isUIOptionUnlocked[(int)BottomUIState.Build] = true;
        });
        LocalizationController.GetInstance().SetCurrentLanguage(Languages.French);
        Play.Run("click TabBar/Build", "click Build/Farm", "wait 5");

        string french = LocalizationController.GetInstance().GetLocalizedMessages(MessageNames.FarmBuilt);
        // Compares against whatever French text the controller returns. The next check confirms
        // the English text differs, so the match really depends on the language.
        Assert.Equal(french, Play.Text("Messages/MessageText"));
        LocalizationController.GetInstance().SetCurrentLanguage(Languages.English);
        Assert.NotEqual(LocalizationController.GetInstance().GetLocalizedMessages(MessageNames.FarmBuilt), french);
    }
}
