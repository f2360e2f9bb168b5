/// <summary>
/// The areas of the world. Values index the save's capturedAreas; Shelter, value 0, is the starting
/// area and the others are unlocked in play (TempleGate reads capturedAreas[3] as the Temple).
/// </summary>
public enum GameArea
{
    Shelter,
    River,
    Cave,
    Temple
}
