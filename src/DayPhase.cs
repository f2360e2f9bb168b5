/// <summary>
/// The four phases of a day, in the order they pass. JobData.canWork holds one flag per phase.
/// </summary>
public enum DayPhase
{
    Dawn,
    Day,
    Dusk,
    Night
}
