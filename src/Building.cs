/// <summary>
/// The settlement's buildings. Values index the save's isBuilt and BuildingsManager.BuildingsData.
/// The Campsite is built on every new save and is the main shelter.
/// The names after it are other names for the same buildings.
/// </summary>
public enum Building
{
    Bonfire = 0,
    Farm = 1,
    IronMine = 2,
    Workshop = 3,
    Pasture = 4,
    Tannery = 5,
    Forge = 6,
    WoodenBridge = 7,
    CoalMine = 8,
    Steelworks = 9,
    AlchemistsCauldron = 10,
    Shipyard = 11,
    HutByTheWoods = 12,
    SolarForge = 13,
    HutByTheRiver = 14,
    HutByTheTemple = 15,
    RestoreTemple = 16,
    Campsite = 17,

    Shelter = Campsite,
    BasicHut = HutByTheWoods,
    Cabin = HutByTheWoods,
    AdvancedHut = HutByTheRiver,
    LuxuryHut = HutByTheTemple
}
