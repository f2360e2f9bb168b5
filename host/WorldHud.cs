// The world scene's screen: GameUI with the HUD (tab bar, the five tabs, the pause button, the camera arrows), the
// messages line, the saving sign, the pause, quit-confirm and game-over panels and the daily bonus. Built under one
// inactive root; WorldScene activates it after the managers. Object names are listed at the top of WorldScene.cs.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every method here builds its part of the screen in code. It creates the objects, adds the
/// components, fills their fields and adds their listeners, and hands the result back up, so Create
/// can store each part on GameUI.
/// </summary>
public static class WorldHud
{
    // An image object for the fields that hold a GameObject (selection marks, highlights).
    static GameObject Picture(string name, Transform parent)
    {
        // Callers keep the GameObject rather than the Image because the fields they fill
        // (selection, highlight, equipped) are GameObject fields; the Image only gives the object
        // something to draw.
        return Build.Add<Image>(name, parent).gameObject;
    }

    public static GameUI Create(GameObject cameraWithBlur, InputManager inputManager)
    {
        // Every later section is parented under this root's transform, so the whole screen hangs
        // from the one GameObject that Create returns through its GameUI component.
        GameObject root = Build.Obj("GameUI", null, false);
        GameUI ui = root.AddComponent<GameUI>();
        // The blurring camera and the InputManager come from the caller rather than being looked
        // up, so both must exist before Create is called.
        ui.cameraWithBlur = cameraWithBlur;
        ui.inputManager = inputManager;
        // The three click sounds are stored as event path strings on GameUI; nothing in this file
        // plays them.
        ui.tabClick = "event:/UI/Tab";
        ui.buttonClick = "event:/UI/Click";
        ui.menuButtonClick = "event:/UI/MenuClick";

        MessagesUI messages = Build.Add<MessagesUI>("Messages", root.transform);
        // The message label is a child of the Messages object, so the MessagesUI component and the
        // text it writes stay together.
        messages.messageText = Build.Label("MessageText", messages.transform);
        messages.messageDuration = WorldData.MessageDuration;

        SavingDisplay saving = Build.Add<SavingDisplay>("Saving", root.transform);
        // The Image for savingText is added to the Saving object itself, so SavingDisplay's field
        // points at an image on its own GameObject.
        saving.savingText = saving.gameObject.AddComponent<Image>();

        // Hud must run before hudInput is read: the GetComponent call finds the
        // ControllerButtonInput that Build.PadInput put on the HUD object inside Hud.
        ui.hud = Hud(root.transform, ui);
        ui.hudInput = ui.hud.GetComponent<ControllerButtonInput>();
        // Each panel method returns its pad input through an out parameter written straight into
        // GameUI's field, so a panel and its input are set in a single call.
        ui.pauseMenu = PauseMenu(root.transform, ui, out ui.pauseInput);
        ui.quitConfirm = QuitConfirm(root.transform, ui, out ui.quitInput);
        ui.gameOver = GameOver(root.transform, ui, out ui.gameOverInput);
        // DailyBonus is the only panel with no pad input, so nothing else is stored for it.
        ui.dailyBonus = DailyBonus(root.transform);
        return ui;
    }

    // ---- HUD ----

    static GameObject Hud(Transform root, GameUI ui)
    {
        GameObject hud = Build.Obj("HUD", root);
        // The HUD's pad input is created first, but its events are wired at the end of Hud, once
        // HudUI and the tab toggle exist to receive them.
        ControllerButtonInput input = Build.PadInput(hud);
        // The on-screen pause button and the start button, wired below, both call ui.Pause.
        Build.Button("PauseButton", hud.transform, ui.Pause, "Pause");
        // Each arrow is an Image carrying a text child named Arrow; no listener is added to either
        // arrow here.
        Build.Label("Arrow", Build.Add<Image>("LeftArrow", hud.transform).transform, "<");
        Build.Label("Arrow", Build.Add<Image>("RightArrow", hud.transform).transform, ">");

        // The tab bar: one button per BottomUIState, each with its label, selected mark and notification dot.
        GameObject bar = Build.Obj("TabBar", hud.transform);
        bar.AddComponent<RectTransform>();
        CustomToggle toggle = bar.AddComponent<CustomToggle>();
        // The toggle's three arrays run in parallel by BottomUIState index, and the tab objects in
        // HudUI.UIStates follow the same index order. Index i must name the same tab in every one
        // of them.
        int tabs = Enum.GetNames(typeof(BottomUIState)).Length;
        toggle.options = new GameObject[tabs];
        toggle.selectedImage = new GameObject[tabs];
        toggle.notifications = new GameObject[tabs];
        toggle.changeValueEvent = new ToggleEvent();
        var tabTexts = new Text[tabs];
        for (int i = 0; i < tabs; i++)
        {
            // Each pass copies i into its own local, so each lambda keeps its own index. Capturing
            // i directly would make every tab call OnChangeSelection with the loop's final value,
            // which equals tabs.
            int index = i;
            // The tab button is named after its BottomUIState value. With i = 0, for example, the
            // name is ((BottomUIState)0).ToString().
            Button tab = Build.Button(((BottomUIState)i).ToString(), bar.transform, () => toggle.OnChangeSelection(index));
            tabTexts[i] = Build.Label("Text", tab.transform);
            toggle.options[i] = tab.gameObject;
            toggle.selectedImage[i] = Picture("Selected", tab.transform);
            // The notification dot is a "*" label; the toggle keeps its GameObject so it can show
            // or hide the dot.
            toggle.notifications[i] = Build.Label("Dot", tab.transform, "*").gameObject;
        }

        // The tabs (each stays active; its Show/Hide switches its content), then HudUI, so the tabs are awake when
        // HudUI's OnEnable shows the first one.
        GameObject tasks = TasksTab(hud.transform);
        GameObject build = BuildTab(hud.transform);
        GameObject crafting = CraftingTab(hud.transform);
        GameObject workers = WorkersTab(hud.transform);
        GameObject trade = TradeTab(hud.transform);

        HudUI hudUI = Build.Add<HudUI>("HudUI", hud.transform);
        // The order tasks, build, crafting, workers, trade must match BottomUIState's order,
        // because HudUI looks up a tab's content by the selected index.
        hudUI.UIStates = new[] { tasks, build, crafting, workers, trade };
        hudUI.TabTexts = tabTexts;
        // Clone gives HudUI its own array. Replacing a slot in one array leaves the other
        // unchanged, although both still hold the same tab GameObjects.
        hudUI.BottomMenuOptions = (GameObject[])toggle.options.Clone();
        hudUI.BottomMenu = toggle;
        hudUI.layoutGroup = bar.transform;
        // The listener is added only after hudUI exists, so a change in the toggle's selection
        // flows to HudUI.BottomToggleValueChange.
        toggle.changeValueEvent.AddListener(hudUI.BottomToggleValueChange);

        // Pad mapping: start pauses, B goes back, X acts, and the left and right bumpers step the
        // tab toggle backward and forward.
        input.startEvent.AddListener(ui.Pause);
        input.bEvent.AddListener(hudUI.BackEvent);
        input.xEvent.AddListener(hudUI.ActionEvent);
        input.lbEvent.AddListener(toggle.SelectPrevious);
        input.rbEvent.AddListener(toggle.SelectNext);
        return hud;
    }

    static GameObject TasksTab(Transform hud)
    {
        GameObject tab = Build.Obj("TasksUI", hud);
        TasksUI tasks = tab.AddComponent<TasksUI>();
        tasks.contentParent = Build.Obj("Tasks", tab.transform);
        // There is one button per TasksUI.Tasks name, stored at index (int)task, so the lookups by
        // enum index further down find the right button.
        int count = Enum.GetNames(typeof(TasksUI.Tasks)).Length;
        tasks.TaskButtons = new TaskButton[count];
        for (int i = 0; i < count; i++)
        {
            TasksUI.Tasks task = (TasksUI.Tasks)i;
            GameObject go = Build.Obj(task.ToString(), tasks.contentParent.transform);
            Button b = go.AddComponent<Button>();
            Build.Label("Text", go.transform, TaskLabel(task));
            TaskButton button = go.AddComponent<TaskButton>();
            button.myButton = b;
            button.progressBar = Build.Add<Slider>("Progress", go.transform);
            button.selection = Picture("Selection", go.transform);
            // The click listener is added after the TaskButton is created and given myButton, so a
            // click reaches TaskButton.OnClick.
            b.onClick.AddListener(button.OnClick);
            tasks.TaskButtons[i] = button;
        }
        // The two level labels become children of the ImproveTitanArmor and ImproveTitanSword
        // buttons, found by enum index. This relies on the loop above having filled those slots.
        tasks.titanArmorLevel = Build.Label("Level", tasks.TaskButtons[(int)TasksUI.Tasks.ImproveTitanArmor].transform);
        tasks.titanSwordLevel = Build.Label("Level", tasks.TaskButtons[(int)TasksUI.Tasks.ImproveTitanSword].transform);
        return tab;
    }

    // The label a task's button carries (no localized table holds the task names).
    static string TaskLabel(TasksUI.Tasks task)
    {
        // The default branch catches every task without a case, so a new Tasks value added without
        // its own case would also read "Enter the dungeon".
        switch (task)
        {
            case TasksUI.Tasks.CollectWood: return "Collect wood";
            case TasksUI.Tasks.WorkInFarm: return "Work in the farm";
            case TasksUI.Tasks.WorkInIronMine: return "Mine iron";
            case TasksUI.Tasks.ImproveTitanArmor: return "Titan armor";
            case TasksUI.Tasks.ImproveTitanSword: return "Titan sword";
            case TasksUI.Tasks.ReleaseTheTitan: return "Release the titan";
            case TasksUI.Tasks.Attack: return "Attack";
            case TasksUI.Tasks.TalkToStranger: return "Talk to the stranger";
            case TasksUI.Tasks.GiveFood: return "Give food";
            case TasksUI.Tasks.WorkInCoalMine: return "Mine coal";
            case TasksUI.Tasks.WorkInPasture: return "Work in the pasture";
            case TasksUI.Tasks.WorkInTannery: return "Tan hides";
            case TasksUI.Tasks.WorkInSmelter: return "Smelt steel";
            case TasksUI.Tasks.ProduceSunStone: return "Make sun stone";
            case TasksUI.Tasks.SkinBeast: return "Skin a beast";
            case TasksUI.Tasks.ClearPath: return "Clear the path";
            case TasksUI.Tasks.OpenTempleGate: return "Open the temple gate";
            default: return "Enter the dungeon";
        }
    }

    static GameObject BuildTab(Transform hud)
    {
        GameObject tab = Build.Obj("BuildUI", hud);
        BuildUI build = tab.AddComponent<BuildUI>();
        build.contentParent = Build.Obj("Build", tab.transform);
        // The array is sized by every Building name, aliases included, but only values below
        // Campsite get a button. The slots from (int)Campsite up stay null.
        build.BuildButtons = new BuildButton[Enum.GetNames(typeof(Building)).Length];
        // Every buildable value is assumed to lie between 0 and Campsite; WorldData.BuildingX
        // treats Campsite as the default.
        for (Building b = 0; b < Building.Campsite; b++)   // the shelter (Campsite) is never built
        {
            // NameOf returns the first declared name. ToString on a value with several aliased
            // names may return any of them, so NameOf keeps the object name fixed.
            GameObject go = Build.Obj(WorldData.NameOf(b), build.contentParent.transform);
            go.AddComponent<Button>();
            BuildButton button = go.AddComponent<BuildButton>();
            button.assignedBuilding = b;
            button.buildText = Build.Label("Name", go.transform);
            button.resourcesText = Build.Label("Cost", go.transform);
            button.icon1 = Build.Add<Image>("Icon1", go.transform);
            button.icon2 = Build.Add<Image>("Icon2", go.transform);
            button.icon3 = Build.Add<Image>("Icon3", go.transform);
            button.progressBar = Build.Add<Slider>("Progress", go.transform);
            button.selection = Picture("Selection", go.transform);
            // The Button added above is fetched back here, because only the component, not a local
            // variable, was kept for it.
            go.GetComponent<Button>().onClick.AddListener(button.OnClick);
            // The button is stored at (int)b, so BuildButtons is indexed by the building's value.
            build.BuildButtons[(int)b] = button;
        }
        return tab;
    }

    static GameObject CraftingTab(Transform hud)
    {
        GameObject tab = Build.Obj("ItemUI", hud);
        ItemUI items = tab.AddComponent<ItemUI>();
        items.contentParent = Build.Obj("Crafting", tab.transform);
        // Each index from 0 to Length − 1 is cast to Item, so the loop assumes Item values run
        // from 0 upward without gaps. ItemButtons[(int)item] is that item's button.
        items.ItemButtons = new ItemButton[Enum.GetNames(typeof(Item)).Length];
        for (int i = 0; i < items.ItemButtons.Length; i++)
        {
            GameObject go = Build.Obj(((Item)i).ToString(), items.contentParent.transform);
            Button b = go.AddComponent<Button>();
            ItemButton button = go.AddComponent<ItemButton>();
            button.myButton = b;
            button.titleText = Build.Label("Name", go.transform);
            button.resourcesText = Build.Label("Cost", go.transform);
            button.icon1 = Build.Add<Image>("Icon1", go.transform);
            button.icon2 = Build.Add<Image>("Icon2", go.transform);
            button.icon3 = Build.Add<Image>("Icon3", go.transform);
            button.progressBar = Build.Add<Slider>("Progress", go.transform);
            button.selection = Picture("Selection", go.transform);
            b.onClick.AddListener(button.OnClick);
            items.ItemButtons[i] = button;
        }
        return tab;
    }

    // The Workers tab: WorkerUI with its five panels, all inactive until WorkerUI shows one.
    static GameObject WorkersTab(Transform hud)
    {
        GameObject tab = Build.Obj("WorkerUI", hud);
        WorkerUI workerUI = tab.AddComponent<WorkerUI>();

        // Worker types: one button per job, with its name and head count.
        GameObject types = Build.Obj("WorkerTypes", tab.transform, false);
        WorkerTypesUI typesUI = types.AddComponent<WorkerTypesUI>();
        // There is one type button per Job name, including the four jobs that the Jobs panel below
        // leaves out.
        typesUI.JobButtons = new WorkerTypeButton[Enum.GetNames(typeof(Job)).Length];
        for (int i = 0; i < typesUI.JobButtons.Length; i++)
        {
            GameObject go = Build.Obj(((Job)i).ToString(), types.transform);
            Button b = go.AddComponent<Button>();
            WorkerTypeButton button = go.AddComponent<WorkerTypeButton>();
            button.assignedJob = (Job)i;
            button.title = Build.Label("Title", go.transform);
            button.number = Build.Label("Number", go.transform);
            button.selection = Picture("Selection", go.transform);
            b.onClick.AddListener(button.OnClick);
            typesUI.JobButtons[i] = button;
        }

        // The list of one job's workers: the row prototype is pool entry 0, more rows are cloned beside it.
        GameObject list = Build.Obj("WorkersList", tab.transform, false);
        WorkerListUI listUI = list.AddComponent<WorkerListUI>();
        // The rows sit under a separate Rows object, so rows cloned from the prototype line up as
        // its siblings and the Back button stays outside them.
        listUI.buttonParent = Build.Obj("Rows", list.transform).transform;
        listUI.buttonPrototype = WorkerRow(listUI.buttonParent);
        Build.Button("Back", list.transform, listUI.Back, "Back");

        // One worker: name, job button and the four item slots.
        GameObject menu = Build.Obj("WorkerMenu", tab.transform, false);
        WorkerDataDisplay display = menu.AddComponent<WorkerDataDisplay>();
        display.displayText = Build.Label("Name", menu.transform);
        Button jobButton = Build.Button("Job", menu.transform, display.ClickAssignWorkButton);
        display.workButtonText = Build.Label("Text", jobButton.transform);
        // The slot buttons are indexed by (int)ItemSlot, one per slot name.
        display.slotButtons = new ItemSlotButton[Enum.GetNames(typeof(ItemSlot)).Length];
        for (int i = 0; i < display.slotButtons.Length; i++)
        {
            GameObject go = Build.Obj(((ItemSlot)i).ToString(), menu.transform);
            Button b = go.AddComponent<Button>();
            ItemSlotButton slot = go.AddComponent<ItemSlotButton>();
            slot.assignedSlot = (ItemSlot)i;
            // mDisplay gives each slot button a reference to the WorkerDataDisplay that owns it.
            slot.mDisplay = display;
            slot.titleText = Build.Label("Title", go.transform);
            slot.icon = Build.Add<Image>("Icon", go.transform);
            slot.selection = Picture("Selection", go.transform);
            b.onClick.AddListener(slot.OnClick);
            display.slotButtons[i] = slot;
        }
        Build.Button("Back", menu.transform, display.Back, "Back");

        // The items the worker may take into the chosen slot, one button per Item.
        GameObject upgrades = Build.Obj("UpgradeItems", tab.transform, false);
        UpgradeItemUI upgradeUI = upgrades.AddComponent<UpgradeItemUI>();
        upgradeUI.characterName = Build.Label("CharacterName", upgrades.transform);
        upgradeUI.slot = Build.Label("Slot", upgrades.transform);
        // The Unequip button is stored as a GameObject so that UpgradeItemUI can show or hide it.
        upgradeUI.unequipButton = Build.Button("Unequip", upgrades.transform, upgradeUI.UnequipItem, "Unequip").gameObject;
        GameObject itemsParent = Build.Obj("Items", upgrades.transform);
        // There is one upgrade button per Item, in Item order. Their titles and icons are left
        // empty for UpgradeItemUI to fill.
        upgradeUI.UpgradeItemButtons = new UpgradeItemButton[Enum.GetNames(typeof(Item)).Length];
        for (int i = 0; i < upgradeUI.UpgradeItemButtons.Length; i++)
        {
            GameObject go = Build.Obj(((Item)i).ToString(), itemsParent.transform);
            Button b = go.AddComponent<Button>();
            UpgradeItemButton button = go.AddComponent<UpgradeItemButton>();
            button.titleText = Build.Label("Title", go.transform);
            button.icon = Build.Add<Image>("Icon", go.transform);
            button.equipped = Picture("Equipped", go.transform);
            b.onClick.AddListener(button.OnClick);
            upgradeUI.UpgradeItemButtons[i] = button;
        }
        Build.Button("Back", upgrades.transform, upgradeUI.Back, "Back");

        // The jobs the worker may move to: one AssignWorkerButton per job that can be offered.
        GameObject jobs = Build.Obj("Jobs", tab.transform, false);
        JobsUI jobsUI = jobs.AddComponent<JobsUI>();
        Text worker = Build.Label("Worker", jobs.transform);
        // WorkerNameAndJobDisplay sits on the same object as the Text it writes, so it writes into
        // its own label.
        worker.gameObject.AddComponent<WorkerNameAndJobDisplay>().output = worker;
        // JobTable builds a new array on each call. Here it is read only to write each button's
        // requirement line.
        JobData[] jobData = WorldData.JobTable();
        var jobButtons = new System.Collections.Generic.List<AssignWorkerButton>();
        foreach (Job job in Enum.GetValues(typeof(Job)))
        {
            // These four are exactly the jobs whose upgradeFrom is themselves in
            // WorldData.JobTable. If that table changes, this list must change with it.
            if (job == Job.Idler || job == Job.Wanderer || job == Job.Thief || job == Job.Insane) continue;
            GameObject go = Build.Obj(job.ToString(), jobs.transform);
            Button b = go.AddComponent<Button>();
            AssignWorkerButton button = go.AddComponent<AssignWorkerButton>();
            button.assignJob = job;
            button.title = Build.Label("Title", go.transform);
            // The requirement text is computed once, at build time. For Guard it gives "1 "
            // followed by the localized name of WoodenSpear.
            button.requirement = Build.Label("Requirement", go.transform, Requirement(jobData[(int)job]));
            button.selection = Picture("Selection", go.transform);
            b.onClick.AddListener(button.OnClick);
            jobButtons.Add(button);
        }
        // The array holds one button per job that was not skipped, so its length is the number of
        // Job values minus four, in Job order.
        jobsUI.jobButtons = jobButtons.ToArray();
        Build.Button("Back", jobs.transform, jobsUI.Back, "Back");

        workerUI.workerTypesList = types;
        workerUI.workersList = list;
        workerUI.workerMenu = menu;
        workerUI.upgradeItems = upgrades;
        workerUI.jobsList = jobs;
        return tab;
    }

    // The cost line of a job's button, from the job data the scene holds.
    static string Requirement(JobData data)
    {
        // An item requirement is checked first, then a resource; anything else gets an empty line.
        // StudyingTexts, for example, gives "1 " plus the localized AncientText.
        // LocalizationController's instance must already exist when the HUD is built.
        if (data.requiresItem == JobRequirement.Item) return "1 " + LocalizationController.GetInstance().GetLocalizedItemName(data.requiredItem);
        if (data.requiresItem == JobRequirement.Resource) return "1 " + LocalizationController.GetInstance().GetLocalizedResourceName(data.requiredResource);
        return string.Empty;
    }

    static WorkerButton WorkerRow(Transform parent)
    {
        // This row is parented under Rows and stored as WorkerListUI's prototype. Every field the
        // list fills per worker is created here.
        GameObject go = Build.Obj("Worker", parent);
        Button b = go.AddComponent<Button>();
        WorkerButton row = go.AddComponent<WorkerButton>();
        row.myButton = b;
        row.myName = Build.Label("Name", go.transform);
        row.myTrait = Build.Label("Trait", go.transform);
        row.myHungerStatus = Build.Label("Hunger", go.transform);
        row.myEnergyLevel = Build.Label("Energy", go.transform);
        row.highlight = Picture("Highlight", go.transform);
        row.selection = Picture("Selection", go.transform);
        row.rightHandIcon = Build.Add<Image>("RightHand", go.transform);
        row.leftHandIcon = Build.Add<Image>("LeftHand", go.transform);
        row.carryIcon = Build.Add<Image>("Carry", go.transform);
        row.armorIcon = Build.Add<Image>("Armor", go.transform);
        b.onClick.AddListener(row.OnClick);
        return row;
    }

    static GameObject TradeTab(Transform hud)
    {
        GameObject tab = Build.Obj("TradeListUI", hud);
        TradeListUI trade = tab.AddComponent<TradeListUI>();
        trade.contentParent = Build.Obj("Trade", tab.transform);
        trade.rowParent = Build.Obj("Rows", trade.contentParent.transform).transform;
        // The trade row prototype is a Button with no action and an empty label, placed under
        // Rows.
        trade.rowPrototype = Build.Button("City", trade.rowParent, null, "");
        return tab;
    }

    // ---- Panels ----

    static GameObject PauseMenu(Transform root, GameUI ui, out ControllerButtonInput input)
    {
        // The pause panel starts inactive, like the other panels made with false.
        GameObject pause = Build.Obj("PauseMenu", root, false);
        input = Build.PadInput(pause);
        Build.Label("Title", pause.transform, "PAUSED");
        ShowGameDays days = Build.Add<ShowGameDays>("Day", pause.transform);
        // The day Text is added to the Day object itself, alongside ShowGameDays.
        days.days = days.gameObject.AddComponent<Text>();
        Build.Button("Resume", pause.transform, ui.Resume, "Resume");
        Build.Button("Quit", pause.transform, ui.OnQuit, "Quit");
        // The pad repeats the on-screen buttons: start or B resumes, and Y asks to quit.
        input.startEvent.AddListener(ui.Resume);
        input.bEvent.AddListener(ui.Resume);
        input.yEvent.AddListener(ui.OnQuit);
        return pause;
    }

    static GameObject QuitConfirm(Transform root, GameUI ui, out ControllerButtonInput input)
    {
        GameObject quit = Build.Obj("QuitConfirm", root, false);
        input = Build.PadInput(quit);
        Build.Label("Question", quit.transform, "Quit to the main menu?");
        Build.Button("QuitYes", quit.transform, ui.OnQuitYes, "Yes");
        Build.Button("QuitNo", quit.transform, ui.OnQuitNo, "No");
        // A confirms the quit and B cancels it, matching QuitYes and QuitNo.
        input.aEvent.AddListener(ui.OnQuitYes);
        input.bEvent.AddListener(ui.OnQuitNo);
        return quit;
    }

    static GameObject GameOver(Transform root, GameUI ui, out ControllerButtonInput input)
    {
        GameObject over = Build.Obj("GameOver", root, false);
        input = Build.PadInput(over);
        Build.Label("Title", over.transform, "GAME OVER");
        ShowSurvivedForDays survived = Build.Add<ShowSurvivedForDays>("SurvivedFor", over.transform);
        survived.days = survived.gameObject.AddComponent<Text>();
        // ShowHardcoreUI sits on the panel and holds both the Restart button and the NoReload
        // label, so it can choose which of the two to show.
        ShowHardcoreUI hardcore = over.AddComponent<ShowHardcoreUI>();
        hardcore.reloadButton = Build.Button("Restart", over.transform, ui.Restart, "Restart").gameObject;
        hardcore.noReload = Build.Label("NoReload", over.transform, "Hardcore: this settlement is lost").gameObject;
        // Main menu uses OnQuitYes, the same handler as confirming a quit; the B button below does
        // the same.
        Build.Button("QuitToMenu", over.transform, ui.OnQuitYes, "Main menu");
        input.aEvent.AddListener(ui.Restart);
        input.bEvent.AddListener(ui.OnQuitYes);
        return over;
    }

    // DailyBonus: seven day slots (AwardPre, each a Button → onGetAward(i) with its Got, NumberText, Image and
    // HighLights children), the close button and the Tip overlay (Tip/Tip/TipText, BtnConfirm, BtnYes, BtnNo).
    static GameObject DailyBonus(Transform root)
    {
        GameObject panel = Build.Obj("DailyBonus", root, false);
        DailyBonus bonus = panel.AddComponent<DailyBonus>();
        // The seven slots match the seven entries of WorldData.DailyRewards, which the label loop
        // reads by the same index.
        bonus.AwardPre = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            // The index is copied so each slot's lambda keeps its own value; the third slot, for
            // example, calls onGetAward(2).
            int index = i;
            Button day = Build.Button("Day" + (i + 1), panel.transform, () => bonus.onGetAward(index));
            // The Got and HighLights images start disabled.
            Build.Add<Image>("Got", day.transform).enabled = false;
            // With i = 0 the label reads "Day 1: 50 Wood, 50 Food, 2 Cart".
            Build.Label("NumberText", day.transform, "Day " + (i + 1) + ": " + WorldData.DailyRewards[i]);
            Build.Add<Image>("Image", day.transform);
            Build.Add<Image>("HighLights", day.transform).enabled = false;
            bonus.AwardPre[i] = day.gameObject;
        }
        Build.Button("Close", panel.transform, bonus.onReturn, "Close");
        // The outer Tip starts inactive, and its child is also named Tip, giving the
        // Tip/Tip/TipText path.
        GameObject tip = Build.Obj("Tip", panel.transform, false);
        GameObject box = Build.Obj("Tip", tip.transform);
        Build.Label("TipText", box.transform);
        // BtnConfirm hides the outer Tip object. BtnYes and BtnNo get no action here.
        Build.Button("BtnConfirm", box.transform, () => tip.SetActive(false), "OK");
        Build.Button("BtnYes", box.transform, null, "Yes");
        Build.Button("BtnNo", box.transform, null, "No");
        bonus.Tip = tip;
        return panel;
    }
}
