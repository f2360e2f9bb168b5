/// <summary>
/// A villager's tiredness, one step per value: WellRested is the lowest, each awake phase raises it
/// by one and each sleeping phase lowers it by one (AI.OnDayPhaseChange); Exhausted forces sleep.
/// Zero is the floor, which is WellRested.
/// </summary>
public enum Energy
{
    WellRested,
    Rested,
    Tired,
    Exhausted,

    Zero = WellRested
}
