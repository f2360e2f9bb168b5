// The world scene: the settlement. Started directly with no save loaded, it makes a new normal game in slot 1,
// as MainMenu's new-game button would.
//
// Objects the player clicks (`click NAME`; a path A/B where names repeat):
//   TabBar/Tasks, TabBar/Build, TabBar/Crafting, TabBar/Workers, TabBar/Trade   the five tabs (shown once unlocked)
//   Tasks/<task>        a task: CollectWood, WorkInFarm, WorkInIronMine, ImproveTitanArmor, ImproveTitanSword,
//                       ReleaseTheTitan, Attack, TalkToStranger, GiveFood, WorkInCoalMine, WorkInPasture,
//                       WorkInTannery, WorkInSmelter, ProduceSunStone, SkinBeast, ClearPath, OpenTempleGate, EnterDungeon
//   Build/<building>    Bonfire, Farm, IronMine, Workshop, Pasture, Tannery, Forge, WoodenBridge, CoalMine, Steelworks,
//                       AlchemistsCauldron, Shipyard, HutByTheWoods, SolarForge, HutByTheRiver, HutByTheTemple,
//                       RestoreTemple
//   Crafting/<item>     Torch, Cart, WoodenSpear, HuntingBow, IronAxe, Shield, Sickle, Pickaxe, LeatherArmor,
//                       IronArmor, SteelSword, SteelArmor, WoodenShip, FlamingSword
//   WorkerTypes/<job>   a job's villagers (Idler, Woodcutter, ... Insane) → WorkersList/Rows/Worker (a villager; more
//                       rows are Worker(Clone)), WorkersList/Back
//   WorkerMenu/Job      the villager's job list; WorkerMenu/RightHand, LeftHand, CarryItem, Armor: a slot's items;
//                       WorkerMenu/Back
//   Jobs/<job>          assign that job (Woodcutter ... Alchemist); Jobs/Back
//   UpgradeItems/Items/<item>   equip that item; UpgradeItems/Unequip; UpgradeItems/Back
//   Trade/Rows/City     a city's trade (more rows: City(Clone))
//   PauseButton; PauseMenu: Resume, Quit; QuitConfirm: QuitYes, QuitNo; GameOver: Restart, QuitToMenu
//   DailyBonus: Day1..Day7 (claim a day), Close; its prompt: BtnYes, BtnNo, BtnConfirm
// Keys (`key NAME`): PauseWindows (pause; resume in the pause menu), Cancel (back in the Workers tab; resume in the
// pause menu; no in the quit prompt; main menu on game over), Submit (yes in the quit prompt; restart on game over),
// LeftTab/RightTab (previous/next tab), Escape (closes the daily bonus).
// Texts shown: Messages/MessageText (event messages), TabBar/<tab>/Text and Dot (notification), a task's Text (and
// the titan tasks' Level), a building's or item's Name and Cost (a Progress bar runs while it is made), PauseMenu/Day,
// GameOver/SurvivedFor, the floating "+N Wood" texts (FloatingText(Clone)); Saving is the saving sign (an image).
using UnityEngine;
using UnityEngine.EventSystems;

public static class WorldScene
{
    public static void Build()
    {
        Lasting.EnsureCreated();
        Lasting.EnsureSlot();

        GameObject eventSystem = global::Build.Obj("EventSystem", null, false);
        eventSystem.AddComponent<EventSystem>();

        // Prefabs.
        Transform holder = Templates.Holder();
        GameObject villager = Templates.Villager(holder).gameObject;
        GameObject bones = Templates.Prop("Bones", holder);
        FloatingText floatingText = Templates.FloatingText(holder);

        // The land: area markers, trees, buildings, the temple gate, the edges and spawn points.
        GameObject world = global::Build.Obj("World", null, false);
        Transform[] areas = new Transform[WorldData.AreaX.Length];
        for (int i = 0; i < areas.Length; i++)
            areas[i] = global::Build.Place(((GameArea)i).ToString(), world.transform, WorldData.AreaX[i]);
        GameObject forest = global::Build.Obj("Forest", world.transform);
        for (int i = 0; i < WorldData.TreeX.Length; i++)
        {
            Transform tree = global::Build.Place("Tree" + (i + 1), forest.transform, WorldData.TreeX[i]);
            tree.gameObject.tag = "Tree";
            tree.gameObject.AddComponent<Renderer>();
        }
        GameObject buildings = global::Build.Obj("Buildings", world.transform);
        BuildingClick shelter = null;
        for (Building b = 0; b <= Building.Campsite; b++)
        {
            BuildingClick click = BuildingAt(b, buildings.transform);
            if (b == Building.Campsite) shelter = click;
        }
        TempleGate gate = global::Build.Place("TempleGate", world.transform, WorldData.TempleGateX).gameObject.AddComponent<TempleGate>();
        gate.gateTransform = global::Build.Obj("Gate", gate.transform).transform;
        gate.hideIfUnlocked = global::Build.Obj("Rocks", gate.transform);
        gate.upY = 0f;
        gate.downY = -3f;
        gate.openGateSound = "event:/Build/TempleGate";
        Transform leftEdge = global::Build.Place("LeftEdge", world.transform, WorldData.LeftEdgeX);
        Transform rightEdge = global::Build.Place("RightEdge", world.transform, WorldData.RightEdgeX);
        Transform spawnPoint = global::Build.Place("SpawnPoint", world.transform, WorldData.SpawnX);
        Transform shipSpawn = global::Build.Place("ShipSpawnPoint", world.transform, WorldData.ShipX);
        Transform shipDestination = global::Build.Place("ShipDestination", world.transform, WorldData.ShipDestinationX);
        GameObject pirateShip = Templates.Prop("PirateShip", world.transform);
        GameObject titanEye = global::Build.Place("TitanEyeGlow", world.transform, WorldData.AreaX[(int)GameArea.Temple]).gameObject;

        PlayerStateManager player = Templates.Player(null);
        player.transform.position = new Vector3(WorldData.PlayerX, 0f, 0f);

        // The camera (with the pause blur) and its two movers; InputManager picks one.
        GameObject camera = global::Build.Obj("Main Camera", null, false);
        camera.transform.position = new Vector3(WorldData.AreaX[(int)GameArea.Shelter], 0f, -10f);
        camera.AddComponent<Camera>();
        camera.AddComponent<UnityStandardAssets.ImageEffects.BlurOptimized>();
        DragCamera drag = camera.AddComponent<DragCamera>();
        MoveCamera move = camera.AddComponent<MoveCamera>();
        move.currentIndex = SpatialIndices.First;

        // The managers.
        GameObject managers = global::Build.Obj("Managers", null, false);
        Transform m = managers.transform;
        GameController game = global::Build.Add<GameController>("GameController", m);
        game.mPlayer = player;
        game.leftEdge = leftEdge;
        game.rightEdge = rightEdge;
        game.titanEyeGlow = titanEye;

        DayNightController day = global::Build.Add<DayNightController>("DayNightController", m);
        day.dayCycleLength = WorldData.DayCycleLength;

        GameAreas gameAreas = global::Build.Add<GameAreas>("GameAreas", m);
        gameAreas.areaLocations = areas;
        gameAreas.areaSpatialIndices = new[] { SpatialIndices.First, SpatialIndices.Second, SpatialIndices.Third, SpatialIndices.Fourth };
        gameAreas.areaHalfWidth = WorldData.AreaHalfWidth;

        FloatingTextManager floating = global::Build.Add<FloatingTextManager>("FloatingTextManager", m);
        floating.ftPrefab = floatingText;
        ResourceManager resources = global::Build.Add<ResourceManager>("ResourceManager", m);
        resources.shelterPos = shelter;
        resources.floatingText = floating;
        for (int i = 0; i < resources.Sprite.Length; i++) resources.Sprite[i] = new Sprite();
        global::Build.Add<BuildingsManager>("BuildingsManager", m).BuildingsData = WorldData.BuildingTable();
        global::Build.Add<ItemsManager>("ItemsManager", m).ItemsData = WorldData.ItemTable();
        global::Build.Add<JobManager>("JobManager", m).mJobData = WorldData.JobTable();
        global::Build.Add<TradeManager>("TradeManager", m);
        global::Build.Add<GameCenter>("GameCenter", m);

        WorkerManager workers = global::Build.Add<WorkerManager>("WorkerManager", m);
        workers.characterPrefab = villager;
        workers.bonesPrefab = bones;
        workers.startSpawning = DayPhase.Dawn;
        workers.stopSpawning = DayPhase.Dusk;
        workers.spawnPoint = spawnPoint;
        workers.leftEdge = leftEdge;
        workers.shipPrefab = Templates.Prop("Ship", holder);
        workers.shipSpawnPoint = shipSpawn;
        workers.shipDestinationPoint = shipDestination;
        workers.explorerLeavingOnShipSound = "event:/Human/ShipLeaves";

        BattleAudio battle = global::Build.Add<BattleAudio>("BattleAudio", m);
        battle.wolfAnnouncement = "event:/Monster/WolfHowl";
        battle.chupacabraAnnouncement = "event:/Monster/ChupacabraCall";
        battle.spiderAnnouncement = "event:/Monster/SpiderHiss";
        EnemyManager enemies = global::Build.Add<EnemyManager>("EnemyManager", m);
        enemies.mBattleAudio = battle;
        enemies.bonesPrefab = bones;
        enemies.startSpawning = DayPhase.Night;
        enemies.stopSpawning = DayPhase.Dawn;
        enemies.spawnPoint = spawnPoint;
        enemies.leftEdge = leftEdge;
        enemies.wolf = Templates.Wolf(holder).gameObject;
        enemies.chupacabra = Templates.Chupacabra(holder).gameObject;
        enemies.tribalWarrior = Templates.TribalWarrior(holder).gameObject;
        enemies.spider = Templates.Spider(holder).gameObject;
        enemies.shipObject = pirateShip;

        NPCManager strangers = global::Build.Add<NPCManager>("NPCManager", m);
        strangers.spawnPoint = spawnPoint;
        strangers.leftEdge = leftEdge;
        strangers.characterPrefab = villager;
        strangers.takeFood = "event:/Human/StrangerEats";
        strangers.leaveWithoutFood = "event:/Human/StrangerLeaves";

        global::Build.Add<DayNightAudio>("DayNightAudio", m).ambience = "event:/Ambience/DayNight";
        InputManager input = global::Build.Add<InputManager>("InputManager", m);
        input.swipeMovement = drag;
        input.controllerMovement = move;

        // The screen.
        GameUI ui = WorldHud.Create(camera, input);
        drag.leftButton = move.leftButton = ui.hud.transform.Find("LeftArrow").gameObject;
        drag.rightButton = move.rightButton = ui.hud.transform.Find("RightArrow").gameObject;

        // Unity's order: the event system and the land (trees must be active for ResourceManager's Awake), the
        // managers, the player, the camera, then the screen, whose tabs read the managers as they show.
        eventSystem.SetActive(true);
        world.SetActive(true);
        managers.SetActive(true);
        player.gameObject.SetActive(true);
        camera.SetActive(true);
        ui.gameObject.SetActive(true);
    }

    // A building: BuildingClick with its Animator ("Build"/"Built"), its collider (on once built), the work
    // indicator and the sound object.
    static BuildingClick BuildingAt(Building b, Transform parent)
    {
        GameObject go = global::Build.Place(WorldData.NameOf(b), parent, WorldData.BuildingX(b)).gameObject;
        go.AddComponent<Renderer>();
        BuildingClick click = go.AddComponent<BuildingClick>();
        click.assignedBuilding = b;
        click.construction = "event:/Build/Construction";
        click.mAnimator = go.AddComponent<Animator>();
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(2f, 2f, 1f);
        click.mCollider = box;
        click.indicator = global::Build.Add<ParticleSystem>("Indicator", go.transform);
        click.mAudio = global::Build.Obj("Audio", go.transform);
        return click;
    }
}
