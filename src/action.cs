/// <summary>
/// A notification with no arguments: the type of the managers' static update events
/// (BuildingsManager, HudUI, ItemsManager, ResourceManager, TradeManager).
/// </summary>
public delegate void action();
