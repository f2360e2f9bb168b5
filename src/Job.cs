/// <summary>
/// A villager's job. Values index JobManager.mJobData and WorkerTypesUI's buttons. Wanderer is the
/// job of a newcomer, Idler of a villager without work; Thief and Insane are what villagers turn into.
/// </summary>
public enum Job
{
    Idler,
    Woodcutter,
    Farmer,
    IronMiner,
    CoalMiner,
    Shepherd,
    Tanner,
    Smelter,
    Crafter,
    Guard,
    Warrior,
    Scout,
    Exploerer,
    StudyingTexts,
    Alchemist,
    Wanderer,
    Thief,
    Insane
}
