/// <summary>
/// The areas of the world. Values index the save's capturedAreas; Shelter is the starting area and
/// the others are unlocked in play.
/// </summary>
public enum GameArea
{
    Shelter,
    River,
    Cave,
    Temple
}
