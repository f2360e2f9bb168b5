/// <summary>
/// The tabs of the bottom HUD. Values index HudUI's tab arrays and the save's isUIOptionUnlocked
/// (HudUI fills TabTexts[0..4] in this order); Tasks, value 0, is unlocked on a new save.
/// </summary>
public enum BottomUIState
{
    Tasks,
    Build,
    Crafting,
    Workers,
    Trade
}
