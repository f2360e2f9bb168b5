/// <summary>
/// The settlement's resources. Values index the save's resourceQuantity and
/// hasResourceBeenDiscovered and ResourceManager's icons; DailyBonus gives resources by number
/// (0 Wood, 1 Food, 2 Iron, 3 Coal, 8 Herbs, 10 MeteorShards).
/// </summary>
public enum Resource
{
    Wood,
    Food,
    Iron,
    Coal,
    Skin,
    Leather,
    Steel,
    AncientText,
    Herbs,
    Gems,
    MeteorShards,
    SunStone
}
