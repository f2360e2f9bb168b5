/// <summary>
/// The interface labels, rows of the interface localization table.
/// </summary>
public enum InterfaceElements
{
    ACTIONS,
    BUILD,
    CRAFT,
    WORKERS,
    TRADE,
    DAY,
    CONTINUE,
    NormalMode,
    HardcoreMode,
    YourSettlementSurvivedFor,
    SOUND,
    MUSIC,
    ON,
    OFF,
    FULLSCREEN,
    V_SYNC,
    RightHand,
    LeftHand,
    CarryItem,
    Armor
}
