// The dungeon scene: the player (with the warriors and alchemists of the save) goes through the rooms; the loot is listed at
// the end and taken back to the settlement.
// Objects to click: the room buttons Attack, MoveToNextArea, Finish, Retreat, OpenTreasure, SearchPile, IgnorePile, Heal,
// Examine (only those of the room show); PauseButton; on the pause ResumeButton and QuitButton; on the game over
// RestartButton and QuitButton; on the loot list ReturnButton. Texts: the buttons' labels, Highlight (the current room's
// point), SurvivedText and NoReload (game over), LootTitle with the loot rows (LootRow/Name, LootRow/Quantity).
using UnityEngine;
using UnityEngine.UI;

public static class DungeonScene
{
    public static void Build()
    {
        Lasting.EnsureCreated();
        Lasting.EnsureSlot();

        GameObject inventory = global::Build.Obj("DungeonInventory", null, false);
        inventory.AddComponent<DungeonInventory>();
        // The items' data, as in the settlement: the weapons and armor of the villagers and tribesmen are read from it.
        GameObject items = global::Build.Obj("ItemsManager", null, false);
        items.AddComponent<ItemsManager>().ItemsData = WorldData.ItemTable();
        // The jobs' data: a villager done with a fight or a heal goes back to its job's default action.
        items.AddComponent<JobManager>().mJobData = WorldData.JobTable();

        // The HUD with its four screens, each with its pad/keyboard input (DungeonHud reads it with GetComponent);
        // DungeonHud shows one at a time.
        GameObject canvas = global::Build.Obj("DungeonHud", null, false);
        DungeonHud hud = canvas.AddComponent<DungeonHud>();
        hud.buttonClick = canvas.AddComponent<DungeonButtonClickSound>();
        hud.buttonClick.buttonClick = "event:/UI/DungeonClick";
        // The dungeon's own music value (MainMenuMusic maps 180-210 to the menu's 213).
        canvas.AddComponent<PlaySoundTrack>().sceneValueForTransition = 185f;

        hud.hud = global::Build.Obj("Hud", canvas.transform);
        hud.pointsParent = global::Build.Obj("Points", hud.hud.transform).transform;
        hud.pointPrototype = global::Build.Add<DungeonPointUI>("Point", hud.pointsParent);
        hud.pointPrototype.line = global::Build.Obj("Line", hud.pointPrototype.transform);
        hud.pointPrototype.line.AddComponent<Image>();
        hud.pointPrototype.highlight = global::Build.Label("Highlight", hud.pointPrototype.transform, "*").gameObject;
        Transform tasks = global::Build.Obj("Tasks", hud.hud.transform).transform;
        string[] labels = { "ATTACK", "NEXT ROOM", "FINISH", "RETREAT", "OPEN", "SEARCH", "IGNORE", "HEAL", "EXAMINE" };
        for (int i = 0; i < hud.taskButtons.Length; i++)
        {
            Button b = global::Build.Button(((DungeonHud.DungeonTasks)i).ToString(), tasks, null, labels[i]);
            DungeonButton db = b.gameObject.AddComponent<DungeonButton>();
            db.myButton = b;
            db.progressBar = global::Build.Add<Slider>("ProgressBar", b.transform);
            db.selection = global::Build.Obj("Selection", b.transform, false);
            b.onClick.AddListener(db.OnClick);
            hud.taskButtons[i] = db;
        }
        global::Build.Button("PauseButton", hud.hud.transform, hud.ShowPause, "PAUSE");
        global::Build.PadInput(hud.hud).startEvent.AddListener(hud.ShowPause);

        hud.pause = global::Build.Obj("Pause", canvas.transform, false);
        global::Build.Label("PauseTitle", hud.pause.transform, "PAUSE");
        global::Build.Button("ResumeButton", hud.pause.transform, hud.ShowHud, "RESUME");
        global::Build.Button("QuitButton", hud.pause.transform, hud.OnQuit, "QUIT");
        ControllerButtonInput pauseInput = global::Build.PadInput(hud.pause);
        pauseInput.aEvent.AddListener(hud.ShowHud);
        pauseInput.bEvent.AddListener(hud.ShowHud);
        pauseInput.startEvent.AddListener(hud.ShowHud);

        hud.gameOver = global::Build.Obj("GameOver", canvas.transform, false);
        global::Build.Label("GameOverTitle", hud.gameOver.transform, "GAME OVER");
        hud.gameOver.AddComponent<ShowSurvivedForDays>().days = global::Build.Label("SurvivedText", hud.gameOver.transform);
        ShowHardcoreUI hardcore = hud.gameOver.AddComponent<ShowHardcoreUI>();
        hardcore.reloadButton = global::Build.Button("RestartButton", hud.gameOver.transform, hud.Restart, "RESTART").gameObject;
        hardcore.noReload = global::Build.Label("NoReload", hud.gameOver.transform, "HARDCORE: NO RESTART").gameObject;
        global::Build.Button("QuitButton", hud.gameOver.transform, hud.OnQuit, "QUIT");
        global::Build.PadInput(hud.gameOver).bEvent.AddListener(hud.OnQuit);

        hud.dungeonOver = global::Build.Obj("DungeonOver", canvas.transform, false);
        global::Build.Label("LootTitle", hud.dungeonOver.transform, "LOOT");
        hud.lootParent = global::Build.Obj("Loot", hud.dungeonOver.transform).transform;
        hud.rqPrototype = global::Build.Add<ResourceQuantity>("LootRow", hud.lootParent);
        hud.rqPrototype.nameText = global::Build.Label("Name", hud.rqPrototype.transform);
        hud.rqPrototype.quantityText = global::Build.Label("Quantity", hud.rqPrototype.transform);
        global::Build.Button("ReturnButton", hud.dungeonOver.transform, hud.OnReturnToSettlemetButtonClicked, "RETURN TO SETTLEMENT");
        global::Build.PadInput(hud.dungeonOver).aEvent.AddListener(hud.OnReturnToSettlemetButtonClicked);

        hud.screenDark = global::Build.Add<Image>("ScreenDark", canvas.transform);
        hud.screenDark.color = new Color(0f, 0f, 0f, 0f);

        // The prefabs: the villager taken along, the monsters, the snake of a pile.
        Transform holder = Templates.Holder();
        GameObject snake = global::Build.Obj("Snake", holder);
        BoxCollider bite = snake.AddComponent<BoxCollider>();
        bite.isTrigger = true;
        bite.size = new Vector3(0.8f, 0.4f, 1f);
        snake.AddComponent<Renderer>();
        snake.AddComponent<Snake>();

        // The rooms' ground: party on the left, monsters and the room's object on the right.
        GameObject room = global::Build.Obj("Dungeon", null, false);
        DungeonManager manager = room.AddComponent<DungeonManager>();
        manager.characterPrefab = Templates.Villager(holder).gameObject;
        manager.enemyPrefabs = new[] { Templates.Wolf(holder).gameObject, Templates.Chupacabra(holder).gameObject, Templates.TribalWarrior(holder).gameObject };
        manager.snakePrefab = snake;
        manager.leftEdge = global::Build.Place("LeftEdge", room.transform, -10f);
        manager.rightEdge = global::Build.Place("RightEdge", room.transform, 10f);
        manager.partySpawnPoint = global::Build.Place("PartySpawnPoint", room.transform, 0f);
        manager.enemySpawnPoint = global::Build.Place("EnemySpawnPoint", room.transform, 5f);
        manager.treasure = Thing("Treasure", room.transform, 5f);
        manager.pile = Thing("Pile", room.transform, 5f);
        manager.stoneScript = Thing("StoneScript", room.transform, 5f);
        manager.mPlayer = Templates.Player(room.transform);
        manager.numberOfRooms = 4;
        manager.maxEnemiesPerRoom = 2;
        manager.maxLootQuantity = 5;
        manager.treasureResources = new[] { Resource.Gems, Resource.MeteorShards, Resource.Iron, Resource.Steel };
        manager.treasureItems = new[] { Item.Shield, Item.IronArmor, Item.SteelSword, Item.HuntingBow };
        manager.pileResources = new[] { Resource.Wood, Resource.Coal, Resource.Herbs, Resource.Skin };
        manager.snakeChance = 20f;

        items.SetActive(true);
        inventory.SetActive(true);
        canvas.SetActive(true);
        room.SetActive(true);
    }

    static GameObject Thing(string name, Transform parent, float x)
    {
        GameObject go = global::Build.Place(name, parent, x).gameObject;
        go.AddComponent<Renderer>();
        return go;
    }
}
