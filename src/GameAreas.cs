using UnityEngine;

/// <summary>
/// The areas of the world, each with a location (where the camera stops for it) and a place in the
/// left-to-right order (SpatialIndices). Which areas are unlocked is kept in the current save's
/// capturedAreas, so the settlement spans the unlocked areas.
/// </summary>
public class GameAreas : MonoBehaviour
{
    private static GameAreas mInstance;

    public static event action OnAreaUnlock;

    /// <summary>
    /// Both arrays are indexed by (int)GameArea: one location and one spatial index per area.
    /// </summary>
    public Transform[] areaLocations = new Transform[System.Enum.GetNames(typeof(GameArea)).Length];
    public SpatialIndices[] areaSpatialIndices = new SpatialIndices[System.Enum.GetNames(typeof(GameArea)).Length];

    /// <summary>
    /// How far an area reaches either side of its location. The extents of the unlocked areas are
    /// the outermost locations widened by this.
    /// </summary>
    public float areaHalfWidth;

    /// <summary>
    /// The save's capturedAreas of the game this scene plays, kept so the bounds still read after a
    /// lost hardcore game has erased its slot.
    /// </summary>
    private bool[] mCapturedAreas;

    void Awake()
    {
        mInstance = this;
        mCapturedAreas = SaveLoadUtility.GetInstance().GetCurrentSaveSlot().capturedAreas;
    }

    public static GameAreas GetInstance()
    {
        return mInstance;
    }

    public Transform GetAreaLocation(GameArea area)
    {
        return areaLocations[(int)area];
    }

    public bool GetIsUnlocked(GameArea area)
    {
        return mCapturedAreas[(int)area];
    }

    /// <summary>
    /// Records the area in the save and tells the listeners (cameras, build tab) that the bounds
    /// changed.
    /// </summary>
    public void UnlockArea(GameArea area)
    {
        Debug.Log("area unlocked: " + area);
        mCapturedAreas[(int)area] = true;
        if (OnAreaUnlock != null)
        {
            OnAreaUnlock();
        }
    }

    /// <summary>
    /// The unlocked area with the lowest spatial index. The starting area is always unlocked.
    /// </summary>
    public GameArea GetLeftMostArea()
    {
        GameArea leftMost = GameArea.Shelter;
        for (int i = 0; i < areaSpatialIndices.Length; i++)
        {
            if (GetIsUnlocked((GameArea)i) && areaSpatialIndices[i] < areaSpatialIndices[(int)leftMost])
            {
                leftMost = (GameArea)i;
            }
        }
        return leftMost;
    }

    /// <summary>
    /// The unlocked area with the highest spatial index.
    /// </summary>
    public GameArea GetRightMostArea()
    {
        GameArea rightMost = GameArea.Shelter;
        for (int i = 0; i < areaSpatialIndices.Length; i++)
        {
            if (GetIsUnlocked((GameArea)i) && areaSpatialIndices[i] > areaSpatialIndices[(int)rightMost])
            {
                rightMost = (GameArea)i;
            }
        }
        return rightMost;
    }

    public float GetAreaLeftExtent()
    {
        return GetAreaLocation(GetLeftMostArea()).position.x - areaHalfWidth;
    }

    public float GetAreaRightExtent()
    {
        return GetAreaLocation(GetRightMostArea()).position.x + areaHalfWidth;
    }

    /// <summary>
    /// Callers step an index by one either side, so the index asked for may belong to no area;
    /// HasAreaWithSpatialIndex tells.
    /// </summary>
    public GameArea GetAreaWithSpatialIndex(SpatialIndices index)
    {
        return (GameArea)System.Array.IndexOf(areaSpatialIndices, index);
    }

    public bool HasAreaWithSpatialIndex(SpatialIndices index)
    {
        return System.Array.IndexOf(areaSpatialIndices, index) >= 0;
    }
}
