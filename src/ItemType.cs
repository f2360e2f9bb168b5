/// <summary>
/// The kind of an item (Items.myType and mySecondaryType), which decides what each job's slots
/// accept (JobData).
/// </summary>
public enum ItemType
{
    Weapon,
    Tool,
    Shield,
    Light,
    Transport,
    Armor
}
