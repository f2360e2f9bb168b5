// The settlement's game data, as the world scene's Inspector would hold it: building costs, item recipes, the jobs,
// the places of things along the x axis and the timings. Plain small numbers that agree with the comments in src,
// chosen so that every building can be built, every item crafted and every job assigned in play.
using UnityEngine;

public static class WorldData
{
    // Timings. A day of 240 s: four phases of 60 s (DayNightController's own default).
    public const float DayCycleLength = 240f;
    public const float MessageDuration = 4f;

    // Places along x (the world scrolls sideways; y and z stay 0). Areas left to right, each reaching AreaHalfWidth
    // either side of its location.
    public static readonly float[] AreaX = { 0f, 10f, 20f, 30f };   // by GameArea: Shelter, River, Cave, Temple
    public const float AreaHalfWidth = 5f;
    public static readonly float[] TreeX = { -3f, -4f, -4.5f };
    public const float PlayerX = 0.5f;
    public const float LeftEdgeX = -6f;        // the west end: actors roam between here and the spawn point
    public const float RightEdgeX = 36f;
    public const float SpawnX = 36f;           // villagers, strangers and monsters come from the east
    public const float TempleGateX = 25f;
    public const float ShipX = 10f, ShipDestinationX = 60f;

    // A building's first declared name (Building has aliases: Shelter is Campsite, the huts have three names each).
    public static string NameOf(Building b)
    {
        foreach (System.Reflection.FieldInfo f in typeof(Building).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
            if ((int)f.GetValue(null) == (int)b) return f.Name;
        return b.ToString();
    }

    // Where each building stands, by (int)Building (Campsite is the main shelter).
    public static float BuildingX(Building b)
    {
        switch (b)
        {
            case Building.Bonfire: return -1f;
            case Building.Farm: return 3f;
            case Building.IronMine: return -2f;
            case Building.Workshop: return 2f;
            case Building.Pasture: return 4f;
            case Building.Tannery: return -1f;
            case Building.Forge: return 2.5f;
            case Building.WoodenBridge: return 14f;
            case Building.CoalMine: return 20f;
            case Building.Steelworks: return 18f;
            case Building.AlchemistsCauldron: return -1.5f;
            case Building.Shipyard: return 10f;
            case Building.HutByTheWoods: return -4f;
            case Building.SolarForge: return 28f;
            case Building.HutByTheRiver: return 8f;
            case Building.HutByTheTemple: return 32f;
            case Building.RestoreTemple: return 30f;
            default: return 0f;   // Campsite
        }
    }

    static Buildings B(GameArea area, Building? required, Resource r1, int q1, Resource r2 = Resource.Wood, int q2 = 0, Resource r3 = Resource.Wood, int q3 = 0)
    {
        // Unused pairs keep quantity 0, since PrepareBuilding takes all three pairs.
        return new Buildings
        {
            numberOfResourcesRequired = q3 > 0 ? 3 : q2 > 0 ? 2 : 1,
            buildingResource1 = r1, quantity1 = q1,
            buildingResource2 = r2, quantity2 = q2,
            buildingResource3 = r3, quantity3 = q3,
            isAnotherBuildingARequirement = required.HasValue,
            requiredBuilding = required ?? Building.Bonfire,
            buildingArea = area,
        };
    }

    // BuildingsManager.BuildingsData: sized by the enum's names (aliases included), as the field is.
    public static Buildings[] BuildingTable()
    {
        var data = new Buildings[System.Enum.GetNames(typeof(Building)).Length];
        for (int i = 0; i < data.Length; i++) data[i] = new Buildings();
        data[(int)Building.Bonfire] = B(GameArea.Shelter, null, Resource.Wood, 3);
        data[(int)Building.Farm] = B(GameArea.Shelter, Building.Bonfire, Resource.Wood, 10);
        data[(int)Building.IronMine] = B(GameArea.Shelter, Building.Bonfire, Resource.Wood, 15);
        data[(int)Building.Workshop] = B(GameArea.Shelter, Building.Bonfire, Resource.Wood, 10, Resource.Iron, 5);
        data[(int)Building.Pasture] = B(GameArea.Shelter, Building.Farm, Resource.Wood, 10, Resource.Food, 5);
        data[(int)Building.Tannery] = B(GameArea.Shelter, Building.Pasture, Resource.Wood, 10, Resource.Skin, 5);
        data[(int)Building.Forge] = B(GameArea.Shelter, Building.Workshop, Resource.Wood, 10, Resource.Iron, 10);
        data[(int)Building.WoodenBridge] = B(GameArea.River, Building.Workshop, Resource.Wood, 20, Resource.Iron, 5);
        data[(int)Building.CoalMine] = B(GameArea.Cave, Building.IronMine, Resource.Wood, 15, Resource.Iron, 5);
        data[(int)Building.Steelworks] = B(GameArea.Cave, Building.Forge, Resource.Wood, 10, Resource.Iron, 10, Resource.Coal, 10);
        data[(int)Building.AlchemistsCauldron] = B(GameArea.Shelter, Building.Steelworks, Resource.Iron, 10, Resource.Steel, 5);
        data[(int)Building.Shipyard] = B(GameArea.River, Building.Workshop, Resource.Wood, 30, Resource.Iron, 5);
        data[(int)Building.HutByTheWoods] = B(GameArea.Shelter, Building.Bonfire, Resource.Wood, 20, Resource.Food, 5);
        data[(int)Building.SolarForge] = B(GameArea.Temple, Building.Forge, Resource.Steel, 10, Resource.MeteorShards, 10, Resource.Iron, 5);
        data[(int)Building.HutByTheRiver] = B(GameArea.River, Building.HutByTheWoods, Resource.Wood, 25, Resource.Iron, 10);
        data[(int)Building.HutByTheTemple] = B(GameArea.Temple, Building.HutByTheRiver, Resource.Wood, 25, Resource.Steel, 10);
        data[(int)Building.RestoreTemple] = B(GameArea.Temple, Building.SolarForge, Resource.Wood, 20, Resource.Steel, 10, Resource.SunStone, 5);
        // Campsite: the main shelter every new game starts with; it is never offered.
        data[(int)Building.Campsite] = new Buildings { buildingArea = GameArea.Shelter };
        return data;
    }

    static Items I(Building required, float seconds, ItemType type, ItemSlot slot, int effectiveness, Resource r1, int q1, Resource r2 = Resource.Wood, int q2 = 0, ItemType? secondary = null)
    {
        return new Items
        {
            numberOfResourcesRequired = q2 > 0 ? 2 : 1,
            craftingResource1 = r1, quantity1 = q1,
            craftingResource2 = r2, quantity2 = q2,
            craftingResource3 = Resource.Wood, quantity3 = 0,
            requiredBuilding = required,
            craftBaseDuration = seconds,
            myType = type,
            hasSecondaryType = secondary.HasValue,
            mySecondaryType = secondary ?? type,
            effectiveness = effectiveness,
            slotTaken = slot,
            iconSprite = new Sprite(),
        };
    }

    // ItemsManager.ItemsData, by (int)Item. Effectiveness: weapon damage, armor/shield block, carry bonus.
    public static Items[] ItemTable()
    {
        var data = new Items[System.Enum.GetNames(typeof(Item)).Length];
        data[(int)Item.Torch] = I(Building.Bonfire, 3f, ItemType.Light, ItemSlot.LeftHand, 1, Resource.Wood, 2);
        data[(int)Item.Cart] = I(Building.Workshop, 5f, ItemType.Transport, ItemSlot.CarryItem, 2, Resource.Wood, 10);
        data[(int)Item.WoodenSpear] = I(Building.Workshop, 4f, ItemType.Weapon, ItemSlot.RightHand, 5, Resource.Wood, 5);
        data[(int)Item.HuntingBow] = I(Building.Workshop, 5f, ItemType.Weapon, ItemSlot.RightHand, 4, Resource.Wood, 8, Resource.Leather, 2);
        data[(int)Item.IronAxe] = I(Building.Forge, 5f, ItemType.Tool, ItemSlot.RightHand, 3, Resource.Wood, 3, Resource.Iron, 5, ItemType.Weapon);
        data[(int)Item.Shield] = I(Building.Workshop, 5f, ItemType.Shield, ItemSlot.LeftHand, 3, Resource.Wood, 8, Resource.Iron, 2);
        data[(int)Item.Sickle] = I(Building.Forge, 4f, ItemType.Tool, ItemSlot.RightHand, 1, Resource.Wood, 2, Resource.Iron, 3);
        data[(int)Item.Pickaxe] = I(Building.Forge, 4f, ItemType.Tool, ItemSlot.RightHand, 2, Resource.Wood, 2, Resource.Iron, 5);
        data[(int)Item.LeatherArmor] = I(Building.Tannery, 5f, ItemType.Armor, ItemSlot.Armor, 2, Resource.Leather, 5);
        data[(int)Item.IronArmor] = I(Building.Forge, 6f, ItemType.Armor, ItemSlot.Armor, 4, Resource.Iron, 10, Resource.Leather, 2);
        data[(int)Item.SteelSword] = I(Building.Steelworks, 6f, ItemType.Weapon, ItemSlot.RightHand, 10, Resource.Steel, 5, Resource.Wood, 2);
        data[(int)Item.SteelArmor] = I(Building.Steelworks, 6f, ItemType.Armor, ItemSlot.Armor, 6, Resource.Steel, 8, Resource.Leather, 2);
        data[(int)Item.WoodenShip] = I(Building.Shipyard, 10f, ItemType.Transport, ItemSlot.CarryItem, 0, Resource.Wood, 30, Resource.Iron, 5);
        data[(int)Item.FlamingSword] = I(Building.SolarForge, 8f, ItemType.Weapon, ItemSlot.RightHand, 15, Resource.Steel, 5, Resource.SunStone, 5);
        return data;
    }

    static JobData J(Job upgradeFrom, Building required, CharacterState action, bool dawn, bool day, bool dusk, bool night)
    {
        return new JobData
        {
            upgradeFrom = upgradeFrom,
            requiredBuilding = required,
            defaultAction = action,
            requiresItem = JobRequirement.None,
            canWork = new[] { dawn, day, dusk, night },
        };
    }

    static JobData NeedsItem(this JobData j, Item item) { j.requiresItem = JobRequirement.Item; j.requiredItem = item; return j; }
    static JobData NeedsResource(this JobData j, Resource r) { j.requiresItem = JobRequirement.Resource; j.requiredResource = r; return j; }
    static JobData Right(this JobData j, ItemType t) { j.hasRightHandItem = true; j.rightHandItem = t; return j; }
    static JobData Left(this JobData j, ItemType t) { j.hasLeftHandItem = true; j.leftHandItem = t; return j; }
    static JobData Carry(this JobData j) { j.hasCarryItem = true; j.carryItem = ItemType.Transport; return j; }
    static JobData Armor(this JobData j) { j.hasArmorItem = true; j.armorItem = ItemType.Armor; return j; }

    // JobManager.mJobData, by (int)Job. Day workers work Dawn and Day and sleep Dusk and Night (energy rises one
    // step per working phase and falls one per sleeping phase, so it stays below Exhausted); guards and warriors keep
    // the night; an explorer works in every phase and leaves by Explore. A job whose upgradeFrom is itself is never
    // offered (Idler, Wanderer, Thief, Insane); the others come from any job, or from the job they upgrade.
    public static JobData[] JobTable()
    {
        var data = new JobData[System.Enum.GetNames(typeof(Job)).Length];
        data[(int)Job.Idler] = J(Job.Idler, Building.Campsite, CharacterState.Idle, true, true, false, false);
        data[(int)Job.Woodcutter] = J(Job.Idler, Building.Campsite, CharacterState.Collect_Wood, true, true, false, false).Right(ItemType.Tool).Carry();
        data[(int)Job.Farmer] = J(Job.Idler, Building.Farm, CharacterState.Work, true, true, false, false).Right(ItemType.Tool).Carry();
        data[(int)Job.IronMiner] = J(Job.Idler, Building.IronMine, CharacterState.Work_MineIron, true, true, false, false).Right(ItemType.Tool).Left(ItemType.Light).Carry();
        data[(int)Job.CoalMiner] = J(Job.Idler, Building.CoalMine, CharacterState.Work_MineCoal, true, true, false, false).Right(ItemType.Tool).Left(ItemType.Light).Carry();
        data[(int)Job.Shepherd] = J(Job.Idler, Building.Pasture, CharacterState.Work_Pasture, true, true, false, false).Carry();
        data[(int)Job.Tanner] = J(Job.Idler, Building.Tannery, CharacterState.Work_TanHide, true, true, false, false).Carry();
        data[(int)Job.Smelter] = J(Job.Idler, Building.Steelworks, CharacterState.Work_Smelt, true, true, false, false).Carry();
        data[(int)Job.Crafter] = J(Job.Idler, Building.Workshop, CharacterState.Idle, true, true, false, false);
        data[(int)Job.Guard] = J(Job.Idler, Building.Bonfire, CharacterState.Guard, false, false, true, true).NeedsItem(Item.WoodenSpear).Right(ItemType.Weapon).Left(ItemType.Shield).Armor();
        data[(int)Job.Warrior] = J(Job.Guard, Building.Forge, CharacterState.Guard, false, false, true, true).NeedsItem(Item.SteelSword).Right(ItemType.Weapon).Left(ItemType.Shield).Armor();
        data[(int)Job.Scout] = J(Job.Idler, Building.Bonfire, CharacterState.Raid, true, true, false, false).NeedsItem(Item.HuntingBow).Right(ItemType.Weapon).Armor().Carry();
        data[(int)Job.Exploerer] = J(Job.Idler, Building.Shipyard, CharacterState.Explore, true, true, true, true).NeedsItem(Item.WoodenShip).Carry();
        data[(int)Job.StudyingTexts] = J(Job.Idler, Building.Campsite, CharacterState.Idle, true, true, false, false).NeedsResource(Resource.AncientText).Left(ItemType.Light);
        data[(int)Job.Alchemist] = J(Job.StudyingTexts, Building.AlchemistsCauldron, CharacterState.ProduceSunStone, true, true, false, false).Carry();
        data[(int)Job.Wanderer] = J(Job.Wanderer, Building.Campsite, CharacterState.Idle, true, true, false, false);
        data[(int)Job.Thief] = J(Job.Thief, Building.Campsite, CharacterState.Steal, false, false, true, true);
        data[(int)Job.Insane] = J(Job.Insane, Building.Campsite, CharacterState.Attack, true, true, true, true);
        return data;
    }

    // One-line texts of the daily rewards (DailyBonus.onNoWatchTheAds), shown on the seven day slots.
    public static readonly string[] DailyRewards =
    {
        "50 Wood, 50 Food, 2 Cart",
        "50 Wood, Food, Iron; Sickle, Iron armor",
        "100 Wood, Food, Iron, Meteor shards; Pickaxe, Steel armor, Wooden ship",
        "150 Wood, Food, Iron, Coal, Meteor shards; 2 Shield, 2 Steel sword",
        "200 Wood, Food, Iron, Coal, Herbs, Meteor shards",
        "250 Wood, Food, Iron, Coal, Herbs, Meteor shards; Flaming sword",
        "300 Wood, Food, Iron, Coal, Herbs, Meteor shards; 2 Iron axe",
    };
}
