/// <summary>
/// A villager's hunger, rising one step at each dusk and falling one step per food eaten; Dead
/// starves the villager.
/// </summary>
public enum Hunger
{
    WellFed,
    LittleHungry,
    HasNotEatenInDays,
    Starving,
    Dead
}
