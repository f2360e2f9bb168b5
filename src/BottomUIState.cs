/// <summary>
/// The tabs of the bottom HUD. Values index HudUI's tab arrays and the save's isUIOptionUnlocked;
/// Tasks is unlocked on a new save.
/// </summary>
public enum BottomUIState
{
    Tasks,
    Build,
    Crafting,
    Workers,
    Trade
}
