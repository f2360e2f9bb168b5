/// <summary>
/// The kinds of monster that EnemyManager sends at night.
/// </summary>
public enum EnemyType
{
    Wolf,
    Chupacabra,
    Tribe,
    Spider
}
