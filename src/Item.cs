/// <summary>
/// The items that can be crafted and equipped. Values index ItemsManager.ItemsData, the save's
/// itemQuantity and hasItemBeenDiscovered, and UpgradeItemUI's buttons.
/// </summary>
public enum Item
{
    Torch,
    Cart,
    WoodenSpear,
    HuntingBow,
    IronAxe,
    Shield,
    Sickle,
    Pickaxe,
    LeatherArmor,
    IronArmor,
    SteelSword,
    SteelArmor,
    WoodenShip,
    FlamingSword
}
