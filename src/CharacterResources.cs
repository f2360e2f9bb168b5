using UnityEngine;

/// <summary>
/// The load an actor carries: one resource type and its quantity, until it is deposited.
/// </summary>
public class CharacterResources : MonoBehaviour
{
    /// <summary>
    /// Indexed by (int)Resource: the object that shows the load while that resource is carried.
    /// Left empty, nothing is shown.
    /// </summary>
    public GameObject[] resourceVisuals = new GameObject[0];

    private Resource mResourceType;
    private int mQuantity;

    /// <summary>
    /// Adding another type replaces the load instead of mixing it, so skins worked in the tannery
    /// come back as leather only.
    /// </summary>
    public void AddResouceToInventory(Resource type, int quantity)
    {
        if (type != mResourceType)
        {
            mResourceType = type;
            mQuantity = 0;
        }
        mQuantity += quantity;

        for (int i = 0; i < resourceVisuals.Length; i++)
            resourceVisuals[i].SetActive(mQuantity > 0 && i == (int)mResourceType);
    }

    public void RemoveResouces()
    {
        mQuantity = 0;
        HideAll();
    }

    public Resource GetResourceType()
    {
        return mResourceType;
    }

    public int GetResourceQuantity()
    {
        return mQuantity;
    }

    /// <summary>
    /// Hides the load but keeps it; a cart carries it out of sight.
    /// </summary>
    public void HideAll()
    {
        for (int i = 0; i < resourceVisuals.Length; i++)
            resourceVisuals[i].SetActive(false);
    }
}
