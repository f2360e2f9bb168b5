/*
 * Holds the configuration and progress of every building and runs construction from paying
 * resources through to completion. BuildingsData is indexed by the integer value of a Building, so
 * every method reads costs, area, prerequisite and worker count from the entry at that index.
 * Construction is split into steps: HaveEnoughResourcesToBuild checks stock, PrepareBuilding pays,
 * StartBuilding hands the duration to the matching scene object and the build UI, and
 * BuildComplete records and announces the result. Other components reach the instance through the
 * static GetInstance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BuildingsManager : MonoBehaviour
{
    /// <summary>
    /// One slot per name in the Building enum, so each (int)type has an entry; this holds only
    /// while the enum's values run from zero without gaps.
    /// </summary>
    public Buildings[] BuildingsData = new Buildings[System.Enum.GetNames(typeof(Building)).Length];

    // Singleton
    private static BuildingsManager mInstance = null;

    // events
    public static event action OnBuildingComplete;
    /**************************************** INITIALIZATION ****************************************/
    void Awake()
    {
        // The instance that ran Awake last is the one returned; before any Awake has run,
        // GetInstance returns null.
        mInstance = this;
    }

    public static BuildingsManager GetInstance()
    {
        return mInstance;
    }

    void Start()
    {
    }


    /**************************************** HELPER FUNCTIONS ****************************************/

    public BuildingClick GetBuilding(Building type)
    {
        // Scans every BuildingClick in the loaded scene on each call and returns the first whose
        // assignedBuilding matches. With no match it logs and returns null, so callers must handle
        // null.
        BuildingClick[] buildingClickers = FindObjectsOfType<BuildingClick>();
        for (int i = 0; i < buildingClickers.Length; i++)
        {
            if (buildingClickers[i].assignedBuilding == type)
            {
                return buildingClickers[i];
            }
        }
        Debug.Log("cannot find building");
        return null;
    }

    // Make sure we don't end up accidentally resizing the array and losing data (because of the way Unity stores it)
    void OnValidate()
    {
        // Unity calls this in the editor when inspector values change. Array.Resize keeps existing
        // entries up to the new length, dropping extra entries or padding with default values, so
        // there is again one slot per enum name.
        if (BuildingsData.Length != System.Enum.GetNames(typeof(Building)).Length)
        {
            Debug.LogWarning("Don't resize the array size!");
            Array.Resize(ref BuildingsData, System.Enum.GetNames(typeof(Building)).Length);
        }
    }

    /**************************************** CONSTRUCTION ****************************************/
    // returns true when successfully started building, false otherwise
    public bool PrepareBuilding(Building type, Transform tr)
    {
        // remove the resources needed to build
        bool result = (ResourceManager.GetInstance().RemoveResource(BuildingsData[(int)type].buildingResource1, BuildingsData[(int)type].quantity1, tr) == BuildingsData[(int)type].quantity1) &&
         (ResourceManager.GetInstance().RemoveResource(BuildingsData[(int)type].buildingResource2, BuildingsData[(int)type].quantity2, tr) == BuildingsData[(int)type].quantity2) &&
         (ResourceManager.GetInstance().RemoveResource(BuildingsData[(int)type].buildingResource3, BuildingsData[(int)type].quantity3, tr) == BuildingsData[(int)type].quantity3);
        // True only when each RemoveResource call returns exactly the requested quantity. The &&
        // chain stops at the first call that does not; for example, with costs of 10 wood and 5
        // stone, a return of 8 for wood yields false and stone is never requested.
        return result;
    }
    /// <summary>
    /// Unlike GetBuilding, this logs an error instead of returning null when nothing matches, and
    /// in that case neither a scene object nor the build UI is started.
    /// </summary>
    public void StartBuilding(Building type, float duration)
    {
        BuildingClick[] buildingClickers = FindObjectsOfType<BuildingClick>();
        for (int i = 0; i < buildingClickers.Length; i++)
        {
            if (buildingClickers[i].assignedBuilding == type)
            {
                // Only the first matching BuildingClick is started. The build UI gets the same
                // type and duration, and the method then returns.
                buildingClickers[i].StartBuilding(duration);
                BuildUI.GetInstance().StartBuilding(type, duration);
                return;
            }
        }

        Debug.LogError("cannot find building");
    }
    /// <summary>
    /// Side effects run in a fixed order: save slot flag, analytics event, worker notification,
    /// per-type message and unlocks, music, and last the static event. Because isBuilt is set
    /// first, anything that reads the save slot during the later steps already sees the building as
    /// built.
    /// </summary>
    public void BuildComplete(Building type)
    {
        // Add to analaytics
        SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isBuilt[(int)type] = true;

        string eventName = "BuildingConstructed";

        // The event carries the building's enum name and the day count read from the current save
        // slot.
        Dictionary<string, object> analyticsParams = new Dictionary<string, object>();
        analyticsParams.Add("buildingName", type.ToString());
        analyticsParams.Add("dayNumber", SaveLoadUtility.GetInstance().GetCurrentSaveSlot().gameDays);

        UnityEngine.Analytics.Analytics.CustomEvent(eventName, analyticsParams);

        WorkerManager.GetInstance().OnBuildingBuit(type);
        // Each case shows a message. Some also make a task available, passing false as the second
        // argument, and the wooden bridge also unlocks the cave area. Types that reach default add
        // nothing here.
        switch (type)
        {
            case Building.Bonfire:
                MessagesUI.GetInstance().ShowMessage(MessageNames.BonfireBuilt);
                break;
            case Building.Farm:
                MessagesUI.GetInstance().ShowMessage(MessageNames.FarmBuilt);
                TasksUI.GetInstance().MakeTaskAvailable(TasksUI.Tasks.WorkInFarm, false);
                break;
            case Building.IronMine:
                MessagesUI.GetInstance().ShowMessage(MessageNames.IronMineBuilt);
                TasksUI.GetInstance().MakeTaskAvailable(TasksUI.Tasks.WorkInIronMine, false);
                break;
            case Building.Workshop:
                MessagesUI.GetInstance().ShowMessage(MessageNames.CarpernterBuilt);
                break;
            case Building.Pasture:
                MessagesUI.GetInstance().ShowMessage(MessageNames.PastureBuilt);
                break;
            case Building.Tannery:
                MessagesUI.GetInstance().ShowMessage(MessageNames.TanneryBuilt);
                break;
            case Building.Forge:
                MessagesUI.GetInstance().ShowMessage(MessageNames.ForgeBuilt);
                break;
            case Building.WoodenBridge:
                MessagesUI.GetInstance().ShowMessage(MessageNames.BridgeBuilt);
                GameAreas.GetInstance().UnlockArea(GameArea.Cave);
                break;
            case Building.CoalMine:
                MessagesUI.GetInstance().ShowMessage(MessageNames.CoalMineBuilt);
                break;
            case Building.Steelworks:
                MessagesUI.GetInstance().ShowMessage(MessageNames.SteelworksBuilt);
                break;
            // The three hut types fall through to one shared message.
            case Building.HutByTheTemple:
            case Building.HutByTheWoods:
            case Building.HutByTheRiver:
                MessagesUI.GetInstance().ShowMessage(MessageNames.HutBuilt);
                break;
            case Building.Shipyard:
                MessagesUI.GetInstance().ShowMessage(MessageNames.ShipyardBuilt);
                break;
            case Building.AlchemistsCauldron:
                MessagesUI.GetInstance().ShowMessage(MessageNames.CauldronBuilt);
                break;
            case Building.SolarForge:
                MessagesUI.GetInstance().ShowMessage(MessageNames.SolarForgeBuilt);
                TasksUI.GetInstance().MakeTaskAvailable(TasksUI.Tasks.ImproveTitanArmor, false);
                TasksUI.GetInstance().MakeTaskAvailable(TasksUI.Tasks.ImproveTitanSword, false);
                break;
            case Building.RestoreTemple:
                MessagesUI.GetInstance().ShowMessage(MessageNames.TempleRestored);
                TasksUI.GetInstance().MakeTaskAvailable(TasksUI.Tasks.ReleaseTheTitan, false);
                break;
            default:
                break;
        }
        WorldMusic.GetInstance().OnBuildingComplete(type);

        // The null check skips the call when no listener is subscribed. Listeners run after every
        // other completion effect above.
        if (OnBuildingComplete != null)
        {
            OnBuildingComplete();
        }
    }



    /**************************************** CHECKING RESOURCES ****************************************/
    public bool IsConstructionUnlocked(Building type)
    {
        // Returns false on the first failed check: already built, area still locked, or a required
        // building not yet built. A building that has been built is therefore never reported as
        // unlocked again.
        if (SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isBuilt[(int)type])
        {
            return false; // already built
        }

        // See if area is unlocked
        if (!GameAreas.GetInstance().GetIsUnlocked(BuildingsData[(int)type].buildingArea))
        {
            return false;
        }

        // See if other building is built
        if (BuildingsData[(int)type].isAnotherBuildingARequirement)
        {
            // The prerequisite is read only when isAnotherBuildingARequirement is set, and
            // requiredBuilding is then used as an index into the same isBuilt array.
            if (!SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isBuilt[(int)BuildingsData[(int)type].requiredBuilding])
            {
                return false;
            }
        }
        // Reached only for an unbuilt building in an unlocked area whose required building, if
        // any, is built.
        return true;
    }

    /**************************************** RESIDENTS MANAGEMENT ****************************************/
    public void AddWorker(Building type)
    {
        // Each call changes the count on the BuildingsData entry by one. RemoveWorker undoes it,
        // and GetNumberOfWorkers reads the same field.
        BuildingsData[(int)type].numberOfCurrentWorkers++;
    }
    public void RemoveWorker(Building type)
    {
        BuildingsData[(int)type].numberOfCurrentWorkers--;
    }
    public int GetNumberOfWorkers(Building type)
    {
        return BuildingsData[(int)type].numberOfCurrentWorkers;
    }
    public bool HaveEnoughResourcesToBuild(Building type)
    {
        // numberOfResourcesRequired chooses how many of the three cost slots are compared with
        // current stock. For example, with 2 the third slot is ignored even if quantity3 is set.
        if (BuildingsData[(int)type].numberOfResourcesRequired == 1)
        {
            if (ResourceManager.GetInstance().GetResourceQuantity(BuildingsData[(int)type].buildingResource1) >= BuildingsData[(int)type].quantity1)
            {
                return true;
            }
            return false;
        }
        else if (BuildingsData[(int)type].numberOfResourcesRequired == 2)
        {
            if ((ResourceManager.GetInstance().GetResourceQuantity(BuildingsData[(int)type].buildingResource1) >= BuildingsData[(int)type].quantity1) &&
             (ResourceManager.GetInstance().GetResourceQuantity(BuildingsData[(int)type].buildingResource2) >= BuildingsData[(int)type].quantity2))
            {
                return true;
            }
            return false;
        }
        else if (BuildingsData[(int)type].numberOfResourcesRequired == 3)
        {
            if ((ResourceManager.GetInstance().GetResourceQuantity(BuildingsData[(int)type].buildingResource1) >= BuildingsData[(int)type].quantity1) &&
             (ResourceManager.GetInstance().GetResourceQuantity(BuildingsData[(int)type].buildingResource2) >= BuildingsData[(int)type].quantity2) &&
             (ResourceManager.GetInstance().GetResourceQuantity(BuildingsData[(int)type].buildingResource3) >= BuildingsData[(int)type].quantity3))
            {
                return true;
            }
            return false;
        }
        // Any other count, such as zero, falls through to true without checking stock.
        return true;

    }

}
