/*
 * Keeps resource counts in the current save slot and reports each change with floating text and
 * the OnUpdateResource event. It also holds one icon per Resource value, caches every object
 * tagged Tree for random picks, and finds the shelter nearest an actor. The singleton and the tree
 * cache are set in Awake, so GetInstance and GetRandomTree work only after it has run.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResourceManager : MonoBehaviour
{
    public static event action OnUpdateResource;
    public BuildingClick shelterPos;
    static GameObject[] forest = null;
    static ResourceManager mInstance;
    public FloatingTextManager floatingText;
    /// <summary>
    /// GetIcon indexes this array by the enum's int value, and OnValidate puts its length back if
    /// it is changed in the inspector.
    /// </summary>
    public Sprite[] Sprite = new Sprite[System.Enum.GetNames(typeof(Resource)).Length];

    // Use this for initialization
    void Awake()
    {
        forest = GameObject.FindGameObjectsWithTag("Tree");
        mInstance = this;
    }
    private void OnValidate()
    {
        if (Sprite.Length != System.Enum.GetNames(typeof(Resource)).Length)
        {
            Debug.LogWarning("Don't resize the array size!");
            System.Array.Resize(ref Sprite, System.Enum.GetNames(typeof(Resource)).Length);
        }
    }
    public static ResourceManager GetInstance()
    {
        return mInstance;
    }

    public static GameObject GetRandomTree()
    {
        return forest[Random.Range(0, forest.Length)];
    }

    public BuildingClick GetShelter(Transform actor)
    {
        List<BuildingClick> shelters = new List<BuildingClick>();
        shelters.Add(shelterPos);
        // The starting shelter is always a candidate; each hut is added only once the save slot
        // marks it as built.
        if (SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isBuilt[(int)Building.HutByTheWoods])
        {
            shelters.Add(BuildingsManager.GetInstance().GetBuilding(Building.HutByTheWoods));
        }
        if (SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isBuilt[(int)Building.HutByTheRiver])
        {
            shelters.Add(BuildingsManager.GetInstance().GetBuilding(Building.HutByTheRiver));
        }
        if (SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isBuilt[(int)Building.HutByTheTemple])
        {
            shelters.Add(BuildingsManager.GetInstance().GetBuilding(Building.HutByTheTemple));
        }
        List<float> distances = new List<float>();
        foreach (var shelter in shelters)
        {
            distances.Add(Vector3.Distance(actor.position, shelter.transform.position));
        }
        int pos = 0;
        // Strict < keeps the earlier entry on a tie, so shelterPos beats an equally distant hut;
        // distances 4, 4 and 7 give index 0.
        for (int i = 0; i < distances.Count; i++)
        {
            if (distances[i] < distances[pos])
            {
                pos = i;
            }
        }
        return shelters[pos]; 

    }
    public void AddResource(Resource resourceType, int quantity, Transform positionAtAdded)
    {
        // Any addition, even of zero, marks the resource as discovered, which GetResourceAccess
        // then reports.
        SaveLoadUtility.GetInstance().GetCurrentSaveSlot().hasResourceBeenDiscovered[(int)resourceType] = true;
        SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)resourceType] += quantity;
        floatingText.ShowNewFloatingText(LocalizationController.GetInstance().GetLocalizedResourceName(resourceType), "+", quantity, positionAtAdded);
        // The null check skips raising the event when no listener is subscribed.
        if (OnUpdateResource != null)
        {
            OnUpdateResource();
        }
    }

    public int RemoveResource(Resource resourceType, int qunatity, Transform positionAtAdded)
    {
        int lost;
        // The count never goes below zero: with 3 stored and 5 asked for, 3 are removed, the
        // floating text shows -3, and 3 is returned.
        if (SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)resourceType] >= qunatity)
        {
            lost = qunatity;
            SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)resourceType] -= qunatity;
        }
        else
        {
            lost = SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)resourceType];
            SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)resourceType] = 0;
        }
        floatingText.ShowNewFloatingText(LocalizationController.GetInstance().GetLocalizedResourceName(resourceType), "-", lost, positionAtAdded);
        if (OnUpdateResource != null)
        {
            OnUpdateResource();
        }
        return lost;
    }

    public Sprite GetIcon(Resource i)
    {
        return Sprite[(int)i];
    }

    public int GetResourceQuantity(Resource type)
    {
        return SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity[(int)type];
    }
    public bool GetResourceAccess(Resource type)
    {
        return SaveLoadUtility.GetInstance().GetCurrentSaveSlot().hasResourceBeenDiscovered[(int)type];
    }
}
