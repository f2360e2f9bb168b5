/// <summary>
/// A villager's trait, drawn at random when it arrives.
/// </summary>
public enum Traits
{
    Hardworking,
    Brave,
    Wise
}
