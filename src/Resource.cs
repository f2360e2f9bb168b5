/// <summary>
/// The settlement's resources. Values index the save's resourceQuantity and
/// hasResourceBeenDiscovered and ResourceManager's icons.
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
