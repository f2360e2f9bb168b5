/// <summary>
/// Where a character holds an item. Values index CharacterItems' slot arrays and
/// WorkerDataDisplay's slot buttons.
/// </summary>
public enum ItemSlot
{
    RightHand,
    LeftHand,
    CarryItem,
    Armor
}
