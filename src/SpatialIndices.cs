/// <summary>
/// The places of the areas from left to right, one per GameArea (GameAreas); the neighbours of a
/// place are the values one either side.
/// </summary>
public enum SpatialIndices
{
    First,
    Second,
    Third,
    Fourth
}
