/*
 * Answers job questions from a per-job table indexed by the Job enum, combined with save, item and
 * resource state. CanAssignJob decides whether a worker may move from one job to another, and
 * HasItemToAssignJob whether the needed item or resource is in stock. The slot methods decide
 * whether an item fits a job's equipment.
 */
using UnityEngine;
using System;

public class JobManager : MonoBehaviour {
    private static JobManager mInstance = null;
	public JobData[] mJobData = new JobData[Enum.GetNames(typeof(Job)).Length];
	
    void OnValidate() {
         if (mJobData.Length != Enum.GetNames(typeof(Job)).Length) {
             Debug.LogWarning("Don't resize the array size!");
             Array.Resize(ref mJobData, Enum.GetNames(typeof(Job)).Length);
         }

     }

    void Awake() {
        mInstance = this;
    }

    public static JobManager GetInstance() {
		 return mInstance;
	 }

	/// <summary>
	/// Checks run in order, and any of these refuses: the same job, a building not yet built, or a
	/// resource job without resource access. A job is then allowed if it upgrades from the current
	/// non-idle job, or if it upgrades from Idler, which allows it from any current job. For
	/// example, current job P and a new job with upgradeFrom P pass the first test; a new job with
	/// upgradeFrom Idler passes the second from any job.
	/// </summary>
	public bool CanAssignJob(Job currentJob, Job newJob) {
		if (currentJob == newJob) {
			return false;
		}
		if (SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isBuilt[(int)mJobData[(int)newJob].requiredBuilding] == false) {
			return false;
		}
		
		if (mJobData[(int)newJob].requiresItem == JobRequirement.Resource && ResourceManager.GetInstance().GetResourceAccess(mJobData[(int)newJob].requiredResource) == false) {
			return false;
		}

		if ((mJobData[(int)newJob].upgradeFrom == currentJob && currentJob != Job.Idler) || (mJobData[(int)newJob].upgradeFrom == Job.Idler && newJob != Job.Idler)) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Item jobs need at least one of the item, and resource jobs at least one unit of the
	/// resource; any other requirement kind always passes. Nothing is taken from stock here.
	/// </summary>
	public bool HasItemToAssignJob(Job type) {
		if (mJobData[(int)type].requiresItem == JobRequirement.Item) {
			if (ItemsManager.GetInstance().GetQuantity(mJobData[(int)type].requiredItem) >= 1) {
				return true;
			} else {
				return false;
			}
		} else if (mJobData[(int)type].requiresItem == JobRequirement.Resource) {
			if (ResourceManager.GetInstance().GetResourceQuantity(mJobData[(int)type].requiredResource) >= 1) {
				return true;
			} else {
				return false;
			}
		} else {
			return true;
		}
	}

	public JobRequirement GetJobRequirement(Job type) {
		return mJobData[(int)type].requiresItem;
	}

	public Item GetRequiredItem(Job type) {
		return mJobData[(int)type].requiredItem;
	}

	 public Resource GetRequiredResource(Job type) {
		 return mJobData[(int)type].requiredResource;
	 }

	/// <summary>
	/// Reads the job's canWork flag at the phase's integer index.
	/// </summary>
	public bool CanWorkNow(Job type, DayPhase phase) {
        return mJobData[(int)type].canWork[(int)phase];
    }

    public CharacterState GetDefaultAction(Job type) {
        return mJobData[(int)type].defaultAction;
    }

    /// <summary>
    /// An unknown slot is logged and returns false.
    /// </summary>
    public bool CanAcceptItemInSlot(Job type, ItemSlot slot) {

        switch (slot) {
            case ItemSlot.RightHand:
                return mJobData[(int)type].hasRightHandItem;

            case ItemSlot.LeftHand:
                return mJobData[(int)type].hasLeftHandItem;

            case ItemSlot.CarryItem:
                return mJobData[(int)type].hasCarryItem;

            case ItemSlot.Armor:
                return mJobData[(int)type].hasArmorItem;

            default:
                Debug.Log("unknown item slot");
                break;
        }

        return false;
    }

    public ItemType GetSlotItemType(Job type, ItemSlot slot) {

        switch (slot) {
            case ItemSlot.RightHand:
                return mJobData[(int)type].rightHandItem;

            case ItemSlot.LeftHand:
                return mJobData[(int)type].leftHandItem;

            case ItemSlot.CarryItem:
                return mJobData[(int)type].carryItem;

            case ItemSlot.Armor:
                return mJobData[(int)type].armorItem;

            default:
                Debug.Log("unknown item slot");
                break;
        }

        return ItemType.Armor;// just some wrong return. this wont execute
    }

	/// <summary>
	/// An item fits when the job uses that slot and the item's primary or secondary type equals the
	/// slot's item type.
	/// </summary>
	public bool CanAcceptItem(Job job, Item item, ItemSlot slot) {
		if (CanAcceptItemInSlot(job, slot) && ItemsManager.GetInstance().IsOfType(item, GetSlotItemType(job, slot))) {
			return true;
		} else {
			return false;
		}
	}
}
