// A dungeon run, and the rules it rests on: Heal once per room-clear screen, the player's death (game over; a
// hardcore save is erased; a restart returns to the day the run began).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DungeonTests
{
    // The room tasks a player clicks to clear a room, in DungeonHud's button names.
    static readonly string[] RoomTasks = { "Attack", "OpenTreasure", "Examine", "SearchPile" };

    /// <summary>
    /// A task whose object is absent counts as not offered, and so does one that is shown but not
    /// interactable; the Heal test depends on that second case.
    /// </summary>
    static bool Offered(string button)
    {
        GameObject go = Play.Find("Hud/Tasks/" + button);
        return go != null && go.GetComponent<Button>().interactable;
    }

    // Clicks what the room offers until it is clear (Next room or Finish shows, or the run is over); returns the room's
    // first task, which names its kind.
    static string ClearRoom()
    {
        string kind = null;
        // The pass limit of 100 keeps a room that never clears from hanging the test, and the Hud
        // check ends the loop once the player has died and the Hud is gone.
        for (int i = 0; i < 100 && Play.Find("Hud/Tasks/MoveToNextArea") == null && Play.Find("Hud/Tasks/Finish") == null && Play.Find("Hud") != null; i++)
        {
            // Only the first offered task in RoomTasks' order is clicked on each pass, and kind
            // keeps the first one ever clicked; a room that offered nothing gives null.
            foreach (string task in RoomTasks)
            {
                if (!Offered(task)) continue;
                if (kind == null) kind = task;
                Play.Run("click " + task);
                break;
            }
            // The half-second wait lets the clicked action play out before the buttons are checked
            // again.
            Play.Run("wait 0.5");
        }
        return kind;
    }

    // A new run at the dungeon whose rooms come from seed, on the save a first run made; with an alchemist in the save,
    // who goes along, or a hardcore save when asked.
    static void Enter(int seed, bool withAlchemist = false, bool hardcore = false)
    {
        // This first run only creates the save, and its prefs are handed to the second Start, so
        // the run under test loads the hardcore flag and the alchemist stored by SaveCurrentSlot.
        string prefs = Play.Start("dungeon");
        SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isHardCore = hardcore;
        if (withAlchemist)
        {
            // The slot arrays are sized by the number of ItemSlot names, so every slot index used
            // as an array index fits.
            int slots = System.Enum.GetNames(typeof(ItemSlot)).Length;
            SaveLoadUtility.GetInstance().GetCurrentSaveSlot().workerSaveData.Add(new WorkerData
            {
                mName = "Ada", mJob = Job.Alchemist, mTrait = Traits.Wise, hasSlotItems = new bool[slots], slotItems = new Item[slots]
            });
        }
        SaveLoadUtility.GetInstance().SaveCurrentSlot();
        // Seeding comes after the setup run and just before the run under test, so that run builds
        // its rooms from the seed.
        Random.InitState(seed);
        Play.Start("dungeon", prefs);
    }

    [Fact]
    public void RunThroughCombatAndTreasureEndsWithTheLootListedAndTakenToTheSettlement()
    {
        Enter(1);
        var kinds = new List<string>();
        // The last room shows Finish rather than MoveToNextArea, so the move is clicked only after
        // the first three.
        for (int room = 0; room < 4; room++)
        {
            kinds.Add(ClearRoom());
            if (room < 3) Play.Run("click MoveToNextArea");
        }
        Assert.Contains("Attack", kinds);
        Assert.Contains("OpenTreasure", kinds);

        Play.Run("click Finish", "wait 5");
        Assert.NotNull(Play.Find("DungeonOver"));
        // These are copies taken at the run's end, so the later comparison with the save uses the
        // loot as it was then, whatever the inventory does afterwards.
        var loot = new Dictionary<Resource, int>(DungeonInventory.GetInstance().GetResources());
        var items = new Dictionary<Item, int>(DungeonInventory.GetInstance().GetItems());
        var shown = new List<string>();
        // Rows are read in hierarchy order, and only active ones count, each as its Name text and
        // Quantity text joined by a space.
        foreach (GameObject go in HostCommands.Hierarchy())
            if (go.activeInHierarchy && go.name.StartsWith("LootRow"))
                shown.Add(go.transform.Find("Name").GetComponent<Text>().text + " " + go.transform.Find("Quantity").GetComponent<Text>().text);
        LocalizationController loc = LocalizationController.GetInstance();
        var expected = new List<string>();
        // The expected rows list resources first, then items, in dictionary order; Assert.Equal on
        // lists also checks order, so the rows must appear in exactly that order.
        foreach (var kvp in loot) expected.Add(loc.GetLocalizedResourceName(kvp.Key) + " " + kvp.Value);
        foreach (var kvp in items) expected.Add(loc.GetLocalizedItemName(kvp.Key) + " " + kvp.Value);
        // At least one item is required, so the item rows are actually tested.
        Assert.True(items.Count > 0);
        Assert.Equal(expected, shown);

        Play.Run("click ReturnButton");
        Assert.Equal("world", StandIn.SceneLog[StandIn.SceneLog.Count - 1]);
        Assert.Equal(1f, Time.timeScale);
        SaveData save = SaveLoadUtility.GetInstance().GetCurrentSaveSlot();
        // Exact equality is checked, not an increase, so this holds only while the new save starts
        // with none of the looted resources and items.
        foreach (var kvp in loot) Assert.Equal(kvp.Value, save.resourceQuantity[(int)kvp.Key]);
        foreach (var kvp in items) Assert.Equal(kvp.Value, save.itemQuantity[(int)kvp.Key]);
        Assert.Equal(1, save.dungonesCleared);
    }

    [Fact]
    public void HealIsOfferedOncePerRoomClearScreen()
    {
        // Heal is offered only because the alchemist goes along, and the first room, a fight,
        // leaves the player below full health.
        Enter(1, withAlchemist: true);
        Assert.Equal("Attack", ClearRoom());
        PlayerStateManager player = Play.Find("Dungeon/Player").GetComponent<PlayerStateManager>();
        Assert.True(player.GetHealth() < player.GetMaxHealth());
        Assert.True(Offered("Heal"));

        // Fifteen seconds is long enough for the heal to bring health all the way back to the
        // maximum.
        Play.Run("click Heal", "wait 15");
        Assert.Equal(player.GetMaxHealth(), player.GetHealth());
        Assert.True(Offered("MoveToNextArea"));
        // After use, the Heal button stays on the screen but is no longer interactable.
        Assert.NotNull(Play.Find("Hud/Tasks/Heal"));
        Assert.False(Offered("Heal"));
    }

    [Fact]
    public void PlayersDeathShowsTheGameOverAndErasesAHardcoreSave()
    {
        Enter(1, hardcore: true);
        PlayerStateManager player = Play.Find("Dungeon/Player").GetComponent<PlayerStateManager>();
        // With one health point left, the first fight kills the player.
        player.playerCharacter.currentHealth = 1;
        ClearRoom();

        Assert.False(player.IsAlive());
        Assert.NotNull(Play.Find("DungeonHud/GameOver"));
        Assert.Null(Play.Find("DungeonHud/Hud"));
        // The "..." placeholder in the message becomes 0, because this save has survived no days.
        Assert.Equal(LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.YourSettlementSurvivedFor).Replace("...", "0"), Play.Text("SurvivedText"));
        Assert.NotNull(Play.Find("GameOver/NoReload"));
        Assert.Null(Play.Find("GameOver/RestartButton"));
        // A hardcore death erases the slot both in memory and from PlayerPrefs.
        Assert.Null(SaveLoadUtility.GetInstance().GetSaveSlot(SaveSlots.Slot1));
        Assert.False(PlayerPrefs.HasKey("Slot1"));

        Play.Run("click GameOver/QuitButton");
        Assert.Equal("MainMenu", StandIn.SceneLog[StandIn.SceneLog.Count - 1]);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RestartAfterADeathReturnsToTheDayTheRunBegan()
    {
        // The run starts from a continued save on day 5 with the dungeon task unlocked, so the
        // dungeon is entered from the world as a player would.
        Play.Continue(save =>
        {
            save.gameDays = 5;
            save.taskButtonAvailable[(int)TasksUI.Tasks.EnterDungeon] = true;
        });
        Random.InitState(1);
        Play.Run("click Tasks/EnterDungeon", "wait 0.1");
        Play.Find("Dungeon/Player").GetComponent<PlayerStateManager>().playerCharacter.currentHealth = 1;
        ClearRoom();

        Play.Run("click RestartButton", "wait 0.1");
        Assert.Equal("world", StandIn.SceneLog[StandIn.SceneLog.Count - 1]);
        // The day counter is back at the value it had when the dungeon was entered.
        Assert.Equal(5, Play.Save.gameDays);
    }
}
