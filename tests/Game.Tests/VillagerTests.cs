// The villagers of the settlement (`world`): arrival and lists, jobs, items, exploration and trade, strangers, hunger
// and thieves, hunting, then the rules they rest on.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Runs the settlement scene from prepared saves and checks villagers as play shows them: arrivals,
/// the Workers tab and villager menu, job changes and items, daily work, sleep and meals,
/// expeditions and trade, strangers, and hunger turning villagers into thieves or scholars. Most
/// tests go through Continue, which edits slot 1, saves it, seeds Random and reloads the scene with
/// a chosen day length. Time then advances with wait commands or with Watch, which steps frames and
/// gathers each change of the message text. Villager and SetStock build save entries, and
/// OpenVillager reaches a villager's menu through the player's own clicks.
/// </summary>
public class VillagerTests
{
    /// <summary>
    /// Reads the current slot on each call, so a count taken before a wait stays fixed while later
    /// calls see what the frames changed.
    /// </summary>
    static int Stock(Resource r) { return Play.Save.resourceQuantity[(int)r]; }

    static int Stock(Item i) { return Play.Save.itemQuantity[(int)i]; }

    /// <summary>
    /// Sets the count and the discovered flag together, as a stock the player has gathered would
    /// have both.
    /// </summary>
    static void SetStock(SaveData s, Resource r, int n) { s.resourceQuantity[(int)r] = n; s.hasResourceBeenDiscovered[(int)r] = true; }

    static void SetStock(SaveData s, Item i, int n) { s.itemQuantity[(int)i] = n; s.hasItemBeenDiscovered[(int)i] = true; }

    static LocalizationController Loc { get { return LocalizationController.GetInstance(); } }

    // A game continued from slot 1 after change brought its save to where play would have it, with a day of dayLength
    // seconds (the scene's DayNightController, set before its first frame) and Random seeded, so each run is the same.
    static void Continue(Action<SaveData> change, float dayLength = 60f)
    {
        // The first start gives a current save slot for change to edit; the scene is then loaded
        // again from what SaveCurrentSlot wrote.
        Play.Start("world");
        change(Play.Save);
        // Saving before the reload makes the new scene load the edited data, as a continued game
        // would.
        SaveLoadUtility.GetInstance().SaveCurrentSlot();
        // Seeding before the load fixes every random draw from here on, so a rerun with the same
        // save takes the same path.
        UnityEngine.Random.InitState(1);
        StandIn.LoadSceneNow("world");
        // Set after the load and before the first Step, so the first frame already runs with
        // dayLength. The tests' waits are counted against it: with the default 60 s, the hunger
        // test's 29 s wait ends before dusk and its next 6 s pass it.
        DayNightController.GetInstance().dayCycleLength = dayLength;
        StandIn.Step();
    }

    // A saved villager standing by the shelter, holding items (each in the slot the scene's item data gives it).
    static WorkerData Villager(string name, Job job, Traits trait, Hunger hunger = Hunger.WellFed, params Item[] items)
    {
        // One array entry per ItemSlot name, so every slot index read from the item table fits in
        // hasSlotItems and slotItems.
        int slots = Enum.GetNames(typeof(ItemSlot)).Length;
        // Energy is not set here; tests that need it set mEnergy on the returned data, as the
        // woodcutter and exhausted guard tests do.
        var data = new WorkerData { mName = name, mJob = job, mTrait = trait, mHunger = hunger, hasSlotItems = new bool[slots], slotItems = new Item[slots] };
        Items[] table = WorldData.ItemTable();
        foreach (Item item in items)
        {
            // The slot comes from the item table, so each item lands in the slot it takes; two
            // items of the same slot leave only the later one.
            int slot = (int)table[(int)item].slotTaken;
            data.hasSlotItems[slot] = true;
            data.slotItems[slot] = item;
        }
        return data;
    }

    /// <summary>
    /// Read fresh on each use, which is why tests copy it into their own list before villagers turn
    /// thief, flee or die.
    /// </summary>
    static List<AI> Workers { get { return WorkerManager.GetInstance().GetAllWorkers(); } }

    /// <summary>
    /// Returns null when no worker has the name, so a missing villager fails at the first member
    /// access.
    /// </summary>
    static AI Worker(string name) { return Workers.Find(a => a.mName == name); }

    // Runs frames for seconds of game time (or until stop holds) and returns every message shown meanwhile, in order
    // (added to shown when given).
    static List<string> Watch(float seconds, Func<bool> stop = null, List<string> shown = null)
    {
        // Looked up once before the loop, since Find walks the whole hierarchy; the Text is then
        // read every frame.
        Text text = Play.Find("Messages/MessageText").GetComponent<Text>();
        shown = shown ?? new List<string>();
        // Rounds up: with a FrameStep of 0.2, 15 s gives 75 frames, and 0.1 s still gives one
        // frame.
        int frames = (int)Math.Ceiling(seconds / StandIn.FrameStep);
        for (int i = 0; i < frames && (stop == null || !stop()); i++)
        {
            // stop is checked before each frame, so a condition already true runs no frame at all.
            StandIn.Step();
            // Empty text is skipped and a message is kept only when it differs from the last one
            // kept, so a message held for many frames counts once, while the same message after
            // another is added again.
            if (text.text != "" && (shown.Count == 0 || shown[shown.Count - 1] != text.text)) shown.Add(text.text);
        }
        return shown;
    }

    /// <summary>
    /// The localized text of m, in the form the message panel shows it, to compare with what Watch
    /// gathers.
    /// </summary>
    static string Message(MessageNames m) { return Loc.GetLocalizedMessages(m); }

    /// <summary>
    /// Shown means active in the hierarchy, since Play.Find skips inactive objects.
    /// </summary>
    static bool Shown(string path) { return Play.Find(path) != null; }

    // The object at path, shown or not, for a check made every frame (Find walks the whole screen).
    static GameObject Lookup(string path)
    {
        string[] names = path.Split('/');
        foreach (GameObject go in HostCommands.Hierarchy())
        {
            Transform t = go.transform;
            int i = names.Length - 1;
            // Walks up from each object while names match from last to first, so "A/B" matches any
            // B whose parent is named A, whatever lies above A.
            for (; i >= 0 && t != null && t.name == names[i]; i--) t = t.parent;
            // Returns the first match in hierarchy order even when inactive, so a test can hold
            // the object and poll activeInHierarchy in a stop condition.
            if (i < 0) return go;
        }
        return null;
    }

    // Workers tab → a job's villagers → the villager's menu.
    static void OpenVillager(Job job, string name)
    {
        // Rows are all named Worker, so the loop picks the row by the name its Name text shows.
        Play.Run("click TabBar/Workers", "click WorkerTypes/" + job);
        foreach (GameObject go in HostCommands.Hierarchy())
            if (go.activeInHierarchy && go.name.StartsWith("Worker") && go.transform.parent.name == "Rows" && go.transform.Find("Name").GetComponent<Text>().text == name)
            {
                // The button's listeners are invoked and one frame run so the menu is up for the
                // next command; when no row carries the name nothing is clicked and the test's
                // next lookup fails.
                go.GetComponent<Button>().onClick.Invoke();
                StandIn.Step();
                return;
            }
    }

    [Fact]
    public void WanderersArriveAtTheBonfireAndAreListedByJobWithTheirEquipment()
    {
        Continue(s =>
        {
            s.isBuilt[(int)Building.Bonfire] = true;
            s.workerSaveData.Add(Villager("Ana", Job.Woodcutter, Traits.Brave, Hunger.WellFed, Item.IronAxe, Item.Cart));
        }, 100f);
        // The Workers tab stays hidden because its UI option is not unlocked, even with Ana in the
        // save.
        Assert.False(Shown("TabBar/Workers"));

        // The first says hello at the bonfire; a second of the group follows within seconds.
        List<string> messages = Watch(70f, () => Workers.Exists(a => a.myType == Job.Wanderer));
        // The first watch stops at the first wanderer; six more seconds catch a follower and its
        // message.
        messages.AddRange(Watch(6f));
        List<AI> wanderers = Workers.FindAll(a => a.myType == Job.Wanderer);
        Assert.NotEmpty(wanderers);
        // One wanderer expects WandererArrived, more than one expect FamilyArrived.
        Assert.Contains(Message(wanderers.Count == 1 ? MessageNames.WandererArrived : MessageNames.FamilyArrived), messages);
        float bonfire = BuildingsManager.GetInstance().GetBuilding(Building.Bonfire).transform.position.x;
        // The first wanderer stands within 4.1 units either side of the bonfire's x.
        Assert.InRange(wanderers[0].transform.position.x, bonfire - 4.1f, bonfire + 4.1f);

        Play.Run("click TabBar/Workers");
        // Job buttons read "( n )" with the number of villagers of that job.
        Assert.Equal("( " + wanderers.Count + " )", Play.Text("WorkerTypes/Wanderer/Number"));
        Assert.Equal("( 1 )", Play.Text("WorkerTypes/Woodcutter/Number"));
        Assert.False(Shown("WorkerTypes/Guard"));

        Play.Run("click WorkerTypes/Wanderer");
        Assert.Equal(wanderers[0].mName, Play.Text("WorkersList/Rows/Worker/Name"));
        Assert.NotEqual("", wanderers[0].mName);
        Assert.Equal(Loc.GetLocalizedTraitName(wanderers[0].characterTrait), Play.Text("WorkersList/Rows/Worker/Trait"));
        Assert.Equal(Loc.GetLocalizedHungerName(wanderers[0].mHungerState), Play.Text("WorkersList/Rows/Worker/Hunger"));
        // Compared by enum order: a new wanderer may come hungry, but no hungrier than
        // HasNotEatenInDays.
        Assert.True(wanderers[0].mHungerState <= Hunger.HasNotEatenInDays);
        Assert.Equal(Loc.GetLocalizedEnergyName(Energy.WellRested), Play.Text("WorkersList/Rows/Worker/Energy"));

        Play.Run("click WorkersList/Back", "click WorkerTypes/Woodcutter");
        // A row shows an icon for each filled slot: the axe fills RightHand and the cart Carry,
        // and with no armor the Armor icon stays hidden.
        Assert.True(Shown("WorkersList/Rows/Worker/RightHand"));
        Assert.True(Shown("WorkersList/Rows/Worker/Carry"));
        Assert.False(Shown("WorkersList/Rows/Worker/Armor"));
        Play.Run("click WorkersList/Rows/Worker");
        Assert.Equal("Ana", Play.Text("WorkerMenu/Name"));
        Assert.Equal(Loc.GetLocalizedItemName(Item.IronAxe), Play.Text("WorkerMenu/RightHand/Title"));
        Assert.Equal(Loc.GetLocalizedItemName(Item.Cart), Play.Text("WorkerMenu/CarryItem/Title"));
    }

    [Fact]
    public void AnAssignedWoodcutterWorksDayAfterDaySleepsEatsAndDeposits()
    {
        Continue(s =>
        {
            s.isUIOptionUnlocked[(int)BottomUIState.Workers] = true;
            SetStock(s, Resource.Food, 5);
            // Ana begins a step hungry with 5 food in stock, so the dusk meal below can be
            // counted.
            s.workerSaveData.Add(Villager("Ana", Job.Idler, Traits.Brave, Hunger.LittleHungry));
        });
        OpenVillager(Job.Idler, "Ana");
        // With Ana moved to Woodcutter no idler is left, so the Idler button hides.
        Play.Run("click WorkerMenu/Job", "click Jobs/Woodcutter");
        Assert.Equal("( 1 )", Play.Text("WorkerTypes/Woodcutter/Number"));
        Assert.False(Shown("WorkerTypes/Idler"));
        AI ana = Worker("Ana");
        Assert.Equal(Job.Woodcutter, ana.myType);

        // 28 s of the 60 s day leave time for her to cut and deposit wood before dusk.
        Play.Run("wait 28");
        int firstDay = Stock(Resource.Wood);
        Assert.True(firstDay > 0);

        // Dusk: hunger rises a step, she goes to sleep at the shelter and eats one food a step.
        Play.Run("wait 20");
        Assert.Equal(CharacterState.Sleep, ana.currentState);
        // LittleHungry rises a step at dusk and two meals take it back to WellFed, leaving 5 − 2 =
        // 3 food.
        Assert.Equal(Hunger.WellFed, ana.mHungerState);
        Assert.Equal(3, Stock(Resource.Food));

        // 40 s more carry the night into the next day: gameDays reads 1, she is awake and the wood
        // has grown past the first day's count.
        Play.Run("wait 40");
        Assert.Equal(1, Play.Save.gameDays);
        Assert.NotEqual(CharacterState.Sleep, ana.currentState);
        Assert.True(Stock(Resource.Wood) > firstDay);
    }

    [Fact]
    public void AWoodcutterOfAContinuedGameWorksThroughTheDayAwake()
    {
        // Saved at dawn with the energy its night left, as uninterrupted play saves it.
        Continue(s =>
        {
            WorkerData ana = Villager("Ana", Job.Woodcutter, Traits.Brave);
            ana.mEnergy = Energy.Rested;
            s.workerSaveData.Add(ana);
        });
        // 15.5 s gives a baseline; the next 14 s must add wood and find her awake on Rested
        // energy.
        Play.Run("wait 15.5");
        int dawn = Stock(Resource.Wood);

        Play.Run("wait 14");
        Assert.NotEqual(CharacterState.Sleep, Worker("Ana").currentState);
        Assert.True(Stock(Resource.Wood) > dawn);
    }

    [Fact]
    public void AnItemIsEquippedUpgradedAndUnequipped()
    {
        Continue(s =>
        {
            s.isUIOptionUnlocked[(int)BottomUIState.Workers] = true;
            SetStock(s, Item.IronAxe, 1);
            // The Sickle is held by Ana with none in stock; discovered, it has a row in the item
            // list marked Equipped.
            s.hasItemBeenDiscovered[(int)Item.Sickle] = true;
            s.workerSaveData.Add(Villager("Ana", Job.Woodcutter, Traits.Brave, Hunger.WellFed, Item.Sickle));
        });
        OpenVillager(Job.Woodcutter, "Ana");
        Assert.Equal(Loc.GetLocalizedItemName(Item.Sickle), Play.Text("WorkerMenu/RightHand/Title"));

        Play.Run("click WorkerMenu/RightHand");
        // The list title adds the stock count in brackets after the name: one axe gives the name
        // followed by "(1)".
        Assert.Equal(Loc.GetLocalizedItemName(Item.IronAxe) + "(1)", Play.Text("UpgradeItems/Items/IronAxe/Title"));
        Assert.True(Shown("UpgradeItems/Items/Sickle/Equipped"));
        // Equipping swaps: the axe leaves the stock (1 → 0) and the sickle goes back to it (0 →
        // 1).
        Play.Run("click UpgradeItems/Items/IronAxe");
        Assert.Equal(Loc.GetLocalizedItemName(Item.IronAxe), Play.Text("WorkerMenu/RightHand/Title"));
        Assert.Equal(0, Stock(Item.IronAxe));
        Assert.Equal(1, Stock(Item.Sickle));

        // Unequip empties the slot: the title is blank and the axe returns to stock.
        Play.Run("click WorkerMenu/RightHand", "click UpgradeItems/Unequip");
        Assert.Equal("", Play.Text("WorkerMenu/RightHand/Title"));
        Assert.Equal(1, Stock(Item.IronAxe));
        Assert.False(Worker("Ana").HasItemInSlot(ItemSlot.RightHand));
    }

    [Fact]
    public void AnExplorerSailsFromTheShipyardAndItsCityTradesGems()
    {
        Continue(s =>
        {
            s.isUIOptionUnlocked[(int)BottomUIState.Workers] = true;
            s.isBuilt[(int)Building.Shipyard] = true;
            SetStock(s, Item.WoodenShip, 1);
            SetStock(s, Resource.Gems, 20);
            s.workerSaveData.Add(Villager("Ana", Job.Idler, Traits.Brave));
        });
        OpenVillager(Job.Idler, "Ana");
        // Exploerer is the job's name as the scene has it; taking the job uses the one WoodenShip.
        Play.Run("click WorkerMenu/Job", "click Jobs/Exploerer");
        Assert.Equal(0, Stock(Item.WoodenShip));

        List<string> messages = Watch(15f);
        Assert.Contains(Message(MessageNames.ExplorerLeftOnExpedition), messages);
        // The ship is shown and, with its only explorer away, the Exploerer button is hidden.
        Assert.True(Shown("Ship(Clone)"));
        Assert.False(Shown("WorkerTypes/Exploerer"));
        // The save lists the explorer's return day, 2 here.
        Assert.Equal(new List<int> { 2 }, Play.Save.dayExplorerReturnsList);
        Assert.False(Shown("TabBar/Trade"));

        // Lookup holds the hidden Trade tab so the watch below can stop the frame it is activated.
        GameObject trade = Lookup("TabBar/Trade");
        // 150 s of 60 s days reaches day 2, when the explorer comes back with exactly one
        // discovered city.
        Watch(150f, () => trade.activeInHierarchy);
        Assert.Equal(2, Play.Save.gameDays);
        CityData city = Assert.Single(Play.Save.discoveredCities);
        Assert.Contains(Message(MessageNames.ExplorerDiscoveredTradeRoute), Watch(10f));

        Play.Run("click TabBar/Trade");
        Assert.StartsWith(city.cityName, Play.Text("Trade/Rows/City/Text"));
        // The row names the city first and shows the sellQuantity of gems it asks; the click takes
        // those gems from the 20 and adds buyQuantity of the city's buy resource.
        Assert.Contains(city.sellQuantity + " " + Loc.GetLocalizedResourceName(Resource.Gems), Play.Text("Trade/Rows/City/Text"));
        int offered = Stock(city.buy);
        Play.Run("click Trade/Rows/City");
        Assert.Equal(20 - city.sellQuantity, Stock(Resource.Gems));
        Assert.Equal(offered + city.buyQuantity, Stock(city.buy));
    }

    [Fact]
    public void AStrangerComesOnItsDayTalksAndLeavesUnfedAtDusk()
    {
        // gameDays 2 is a day the stranger comes on; the 120 s day leaves 40 s of watching for the
        // arrival.
        Continue(s => { s.gameDays = 2; }, 120f);
        GameObject talk = Lookup("Tasks/TalkToStranger");
        List<string> messages = Watch(40f, () => talk.activeInHierarchy);
        Assert.Contains(Message(MessageNames.CartNPCArrival), messages);

        Play.Run("click Tasks/TalkToStranger");
        messages = Watch(10f);
        Assert.Contains(Message(MessageNames.CartNPCDialogue), messages);
        Assert.True(Shown("Tasks/GiveFood"));

        // Watches up to 61 s into the cycle, just past the dusk of the 120 s day, whatever time
        // the talk took: at 20 s in it watches 41 s.
        messages = Watch(61f - DayNightController.GetInstance().currentCycleTime);
        Assert.Contains(Message(MessageNames.NPCGoesBackHungry), messages);
        Assert.False(Shown("Tasks/TalkToStranger"));
        Assert.False(Shown("Tasks/GiveFood"));
        // 25 s later the stranger's object is gone, and strangersHelped stays 0 since no food was
        // given.
        Play.Run("wait 25");
        Assert.False(Shown("Villager(Clone)"));
        Assert.Equal(0, Play.Save.strangersHelped);
    }

    [Fact]
    public void HungerRisesAtDuskThievesStealAndFleeAndScholarsTurn()
    {
        Continue(s =>
        {
            s.isBuilt[(int)Building.Bonfire] = true;
            s.isUIOptionUnlocked[(int)BottomUIState.Workers] = true;
            SetStock(s, Resource.Wood, 30);
            // The scholars come first: at the dusk check the madman is listed before the thieves, so the guard, who
            // takes on the last list given, goes for a thief.
            s.workerSaveData.Add(Villager("Wise", Job.StudyingTexts, Traits.Wise));
            s.workerSaveData.Add(Villager("Mad", Job.StudyingTexts, Traits.Brave));
            // Six woodcutters start at HasNotEatenInDays; one more step makes some Starving, and a
            // starving villager can turn thief.
            for (int i = 1; i <= 6; i++) s.workerSaveData.Add(Villager("T" + i, Job.Woodcutter, Traits.Brave, Hunger.HasNotEatenInDays));
            s.workerSaveData.Add(Villager("Guard", Job.Guard, Traits.Brave, Hunger.WellFed, Item.WoodenSpear));
        });
        // Food comes in after the night the save ends, at which the sleepers have had their meal.
        SetStock(Play.Save, Resource.Food, 3);
        // Taken by the T prefix, T1 to T6, as no other name here starts with T.
        List<AI> hungry = Workers.FindAll(a => a.mName.StartsWith("T"));
        // Everyone but the guard sleeps: two scholars and six woodcutters.
        List<AI> sleepers = Workers.FindAll(a => a.myType != Job.Guard);
        AI guard = Worker("Guard");
        Play.Run("wait 29");
        Assert.All(hungry, a => Assert.Equal(Hunger.HasNotEatenInDays, a.mHungerState));
        // Steps sums the hunger values; here each woodcutter counts 2 and the WellFed scholars 0,
        // so 2 × 6 = 12.
        Assert.Equal(2 * hungry.Count, Steps(sleepers));

        // Dusk: each sleeper's hunger rises a step; in the shelter they eat the 3 food, one a step.
        Play.Run("wait 6");
        Assert.Equal(0, Stock(Resource.Food));
        // Each of the 8 sleepers rises a step and the 3 meals take 3 off: 12 + 8 − 3 = 17.
        Assert.Equal(2 * hungry.Count + sleepers.Count - 3, Steps(sleepers));
        Assert.Contains(hungry, a => a.mHungerState == Hunger.Starving);

        // Messages come one after another, so this runs until the last of them has been shown.
        AI thief = null;
        // Set inside the stop check, which runs every frame, so an attack lasting only some frames
        // is still seen.
        bool guardAttacked = false;
        var messages = new List<string>();
        string[] awaited = { Message(MessageNames.VillagerStoleResources), Message(MessageNames.WorkerBecomesAlchemist), Message(MessageNames.WorkerBecomesInsane) };
        Watch(120f, () =>
        {
            // The first woodcutter whose job has turned to Thief; once found it stays set.
            if (thief == null) thief = hungry.Find(a => a.myType == Job.Thief);
            if (thief != null && guard.currentState == CharacterState.Attack && guard.target == thief.gameObject) guardAttacked = true;
            // The watch ends once all three awaited messages were seen and the thief is off the
            // thieves list, or after 120 s.
            return Array.TrueForAll(awaited, messages.Contains) && thief != null && !WorkerManager.GetInstance().thievesList.Contains(thief);
        }, messages);
        Assert.Contains(Message(MessageNames.VillagersSleptHungry), messages);
        Assert.NotNull(thief);
        // At least one, as more than one starving villager may turn thief.
        Assert.True(Play.Save.numberOfTheives >= 1);
        Assert.Contains(Message(MessageNames.VillagerStoleResources), messages);
        Assert.True(guardAttacked);
        Assert.DoesNotContain(thief, WorkerManager.GetInstance().thievesList);
        Assert.DoesNotContain(thief, Workers);

        Assert.Contains(Message(MessageNames.WorkerBecomesAlchemist), messages);
        Assert.Contains(Message(MessageNames.WorkerBecomesInsane), messages);
        // One scholar becomes an alchemist and the other insane, so no StudyingTexts button is
        // left.
        Assert.Equal(1, Play.Save.numberOfInsaneWorkers);
        Play.Run("click TabBar/Workers");
        Assert.Equal("( 1 )", Play.Text("WorkerTypes/Alchemist/Number"));
        Assert.False(Shown("WorkerTypes/StudyingTexts"));
    }

    // The roll comes an eighth of a day after dusk: villagers killed just before it, while they fall, stay dead, and
    // the scholar is not driven mad.
    [Fact]
    public void VillagersKilledAsTheDuskRollsComeStayDead()
    {
        Continue(s =>
        {
            for (int i = 1; i <= 6; i++) s.workerSaveData.Add(Villager("T" + i, Job.Woodcutter, Traits.Brave, Hunger.HasNotEatenInDays));
            s.workerSaveData.Add(Villager("Mad", Job.StudyingTexts, Traits.Brave));
        });
        List<AI> villagers = new List<AI>(Workers);
        // An eighth of the 60 s day is 7.5 s, so at 37 s the roll after dusk is under a second
        // away.
        Play.Run("wait 37");
        // 1000 damage kills every villager just before the roll, while they are still falling.
        foreach (AI a in villagers) a.TakeDamage(1000);

        Play.Run("wait 3");
        Assert.Empty(Workers);
        Assert.All(villagers, a => Assert.Equal(CharacterState.Dead, a.currentState));
        Assert.Equal(0, Play.Save.numberOfTheives);
        Assert.Equal(0, Play.Save.numberOfInsaneWorkers);
    }

    // A thief who finds the store empty leaves empty-handed rather than trying for ever.
    [Fact]
    public void AThiefFindingTheStoreEmptyRunsOffEmptyHanded()
    {
        Continue(s =>
        {
            // Six starving idlers and no stock of anything, so the store is empty when one turns
            // thief.
            for (int i = 1; i <= 6; i++) s.workerSaveData.Add(Villager("T" + i, Job.Idler, Traits.Brave, Hunger.HasNotEatenInDays));
        });
        List<AI> hungry = new List<AI>(Workers);
        // 40 s passes dusk and the roll, so a thief has turned by now.
        Play.Run("wait 40");
        AI thief = hungry.Find(a => a.myType == Job.Thief);
        Assert.NotNull(thief);

        // Within 15 s the thief is off the thieves list and no theft message was shown.
        List<string> messages = Watch(15f);
        Assert.DoesNotContain(thief, WorkerManager.GetInstance().thievesList);
        Assert.DoesNotContain(Message(MessageNames.VillagerStoleResources), messages);
    }

    // A guard saved exhausted keeps the night's watch; at the dawn it is sent to sleep, still exhausted.
    [Fact]
    public void AnExhaustedGuardIsSentToSleepAtTheNextPhase()
    {
        Continue(s =>
        {
            s.isUIOptionUnlocked[(int)BottomUIState.Workers] = true;
            WorkerData guard = Villager("Guard", Job.Guard, Traits.Brave, Hunger.WellFed, Item.WoodenSpear);
            // Exhausted energy is saved on the guard's own entry, which Villager leaves unset.
            guard.mEnergy = Energy.Exhausted;
            s.workerSaveData.Add(guard);
        });
        // Checked right after the first frame: the guard is asleep with energy still Exhausted and
        // the tired-villager message shown.
        Assert.Equal(Energy.Exhausted, Worker("Guard").mEnergyLevel);
        Assert.Equal(CharacterState.Sleep, Worker("Guard").currentState);
        Assert.Equal(Message(MessageNames.TiredVillagerWentToSleep), Play.Text("Messages/MessageText"));
        Play.Run("click TabBar/Workers", "click WorkerTypes/Guard");
        Assert.Equal(Loc.GetLocalizedEnergyName(Energy.Exhausted), Play.Text("WorkersList/Rows/Worker/Energy"));
    }

    /// <summary>
    /// Adds each villager's Hunger as its int value, so the total moves one for each step any of
    /// them gets hungrier or eats back.
    /// </summary>
    static int Steps(List<AI> villagers)
    {
        int steps = 0;
        foreach (AI a in villagers) steps += (int)a.mHungerState;
        return steps;
    }

    [Fact]
    public void ScoutsHuntBringLootAndTheirTempleStoryOpensTheDungeon()
    {
        Continue(s =>
        {
            SetStock(s, Resource.Food, 20);
            // Three scouts, each with a hunting bow and steel armor, and 20 food in stock.
            for (int i = 1; i <= 3; i++) s.workerSaveData.Add(Villager("S" + i, Job.Scout, Traits.Brave, Hunger.WellFed, Item.HuntingBow, Item.SteelArmor));
        });
        GameObject dungeon = Lookup("Tasks/EnterDungeon");
        // Up to 240 s, four 60 s days, until the EnterDungeon task is activated.
        List<string> messages = Watch(240f, () => dungeon.activeInHierarchy);
        Assert.True(Shown("Tasks/EnterDungeon"));
        messages.AddRange(Watch(10f));
        Assert.Contains(Message(MessageNames.HuntersReturnWithStoriesOfTemple), messages);
        // Loot can be gems, meteor shards or skin, so only their sum must be positive.
        Assert.True(Stock(Resource.Gems) + Stock(Resource.MeteorShards) + Stock(Resource.Skin) > 0);
        int scouts = WorkerManager.GetInstance().GetNumberOfWorkersOfJobType(Job.Scout) + WorkerManager.GetInstance().GetNumberOfHuntersOnHunt();
        // Each of the three scouts is still a scout, out on a hunt, or counted in workersDied.
        Assert.Equal(3, scouts + Play.Save.workersDied);
    }

    [Fact]
    public void AssigningAJobTakesItsItemOrResourceAndReturnsItemsTheJobCannotHold()
    {
        Continue(s =>
        {
            s.isBuilt[(int)Building.Bonfire] = true;
            s.isUIOptionUnlocked[(int)BottomUIState.Workers] = true;
            s.isBuilt[(int)Building.Forge] = true;
            SetStock(s, Item.WoodenSpear, 1);
            SetStock(s, Item.SteelSword, 1);
            SetStock(s, Resource.AncientText, 2);
            // Mo holds a pickaxe, a torch and a cart, none of which the guard's job keeps.
            s.workerSaveData.Add(Villager("Mo", Job.IronMiner, Traits.Brave, Hunger.WellFed, Item.Pickaxe, Item.Torch, Item.Cart));
            s.workerSaveData.Add(Villager("Li", Job.Idler, Traits.Wise));
        });
        OpenVillager(Job.IronMiner, "Mo");
        Play.Run("click WorkerMenu/Job");
        // Guard is open to Mo while a spear is in stock.
        Assert.True(Play.Find("Jobs/Guard").GetComponent<Button>().interactable);
        Play.Run("click Jobs/Guard");
        AI mo = Worker("Mo");
        Assert.Equal(Job.Guard, mo.myType);
        Assert.Equal(0, Stock(Item.WoodenSpear));
        Assert.True(mo.HasItemInSlot(Item.WoodenSpear, ItemSlot.RightHand));
        // The pickaxe, torch and cart go back to stock, one each, leaving LeftHand and CarryItem
        // empty.
        Assert.Equal(1, Stock(Item.Pickaxe));
        Assert.Equal(1, Stock(Item.Torch));
        Assert.Equal(1, Stock(Item.Cart));
        Assert.False(mo.HasItemInSlot(ItemSlot.LeftHand));
        Assert.False(mo.HasItemInSlot(ItemSlot.CarryItem));

        Play.Run("click WorkerTypes/Idler", "click WorkersList/Rows/Worker", "click WorkerMenu/Job");
        // Closed for Li, as the only spear is now in Mo's hand.
        Assert.False(Play.Find("Jobs/Guard").GetComponent<Button>().interactable);
        Play.Run("click Jobs/StudyingTexts");
        Assert.Equal(Job.StudyingTexts, Worker("Li").myType);
        // StudyingTexts takes one AncientText: 2 → 1.
        Assert.Equal(1, Stock(Resource.AncientText));

        // The warrior's sword takes the spear's hand, and the spear goes back to the stock.
        Play.Run("click WorkerTypes/Guard", "click WorkersList/Rows/Worker", "click WorkerMenu/Job", "click Jobs/Warrior");
        Assert.Equal(Job.Warrior, mo.myType);
        Assert.True(mo.HasItemInSlot(Item.SteelSword, ItemSlot.RightHand));
        Assert.Equal(0, Stock(Item.SteelSword));
        Assert.Equal(1, Stock(Item.WoodenSpear));
    }

    [Fact]
    public void ATradeWithTooFewGemsChangesNothing()
    {
        Continue(s =>
        {
            s.isUIOptionUnlocked[(int)BottomUIState.Trade] = true;
            // The city asks 5 gems for 10 food; the stock holds only 4.
            s.discoveredCities.Add(new CityData { cityName = "Qudar", buy = Resource.Food, buyQuantity = 10, sell = Resource.Gems, sellQuantity = 5 });
            SetStock(s, Resource.Gems, 4);
        });
        Play.Run("click TabBar/Trade", "click Trade/Rows/City");
        // With too few gems the row button is not interactable, so the click above did nothing.
        Assert.False(Play.Find("Trade/Rows/City").GetComponent<Button>().interactable);
        // Calling MakeTrade for city 0 directly also leaves gems at 4 and food at 0.
        TradeManager.GetInstance().MakeTrade(0);
        Assert.Equal(4, Stock(Resource.Gems));
        Assert.Equal(0, Stock(Resource.Food));
    }

    [Fact]
    public void AFedStrangerGivesItsItemAndCountsAsHelped()
    {
        // On day 8 the stranger who comes trades food for a hunting bow; 7 food is enough for it.
        Continue(s => { s.gameDays = 8; SetStock(s, Resource.Food, 7); }, 120f);
        GameObject talk = Lookup("Tasks/TalkToStranger"), give = Lookup("Tasks/GiveFood");
        Watch(40f, () => talk.activeInHierarchy);
        Play.Run("click Tasks/TalkToStranger");
        Watch(10f, () => give.activeInHierarchy);
        Play.Run("click Tasks/GiveFood");
        // Giving food costs 5 of the 7, leaving 2.
        Assert.Equal(2, Stock(Resource.Food));
        Assert.Equal(1, Stock(Item.HuntingBow));
        Assert.Equal(1, Play.Save.strangersHelped);
        Assert.False(Shown("Tasks/GiveFood"));
        Assert.Contains(Message(MessageNames.BowNPCReward), Watch(10f));
    }

    [Fact]
    public void AStarvingVillagerCanTurnThiefAndIsCountedInTheSave()
    {
        Continue(s =>
        {
            SetStock(s, Resource.Wood, 10);
            for (int i = 1; i <= 6; i++) s.workerSaveData.Add(Villager("T" + i, Job.Woodcutter, Traits.Brave, Hunger.HasNotEatenInDays));
        });
        List<AI> hungry = new List<AI>(Workers);
        // 40 s passes dusk and the roll; numberOfTheives matches the villagers who turned thief.
        Play.Run("wait 40");
        List<AI> thieves = hungry.FindAll(a => a.myType == Job.Thief);
        Assert.NotEmpty(thieves);
        Assert.Equal(thieves.Count, Play.Save.numberOfTheives);

        // 25 s more, and the slot written to PlayerPrefs holds the same thief count and none of
        // the thieves among its workers.
        Play.Run("wait 25");
        // Parsed from the PlayerPrefs string, so this checks what was written rather than the save
        // in memory.
        SaveData stored = JsonUtility.FromJson<SaveData>(PlayerPrefs.GetString("Slot1"));
        Assert.Equal(thieves.Count, stored.numberOfTheives);
        Assert.Equal(hungry.Count - thieves.Count, stored.workerSaveData.Count);
        Assert.DoesNotContain(stored.workerSaveData, w => thieves.Exists(t => t.mName == w.mName));
    }
}
