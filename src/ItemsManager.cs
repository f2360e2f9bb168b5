/*
 * Holds per-item crafting data, while the player's item counts and discovery flags live in the
 * current save slot. Crafting runs in three steps: PrepareCrafting spends resources, StartCrafting
 * starts the UI timer, and CraftingComplete logs analytics and adds the item. Every change to
 * counts raises OnItemsUpdate so listeners can refresh.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.Analytics;

public class ItemsManager : MonoBehaviour {
	/// <summary>
	/// One entry per Item value, indexed by (int)Item; OnValidate restores this length if the array
	/// is resized in the inspector.
	/// </summary>
	public Items[] ItemsData = new Items[Enum.GetNames(typeof(Item)).Length];

	private static ItemsManager mInstance = null;
    public static event action OnItemsUpdate;

    void Awake() {
        mInstance = this;
    }

    public static ItemsManager GetInstance()
     {
         return mInstance;
     }

	 void Start () {

	 }

	 void OnValidate() {
         if (ItemsData.Length != Enum.GetNames(typeof(Item)).Length) {
             Debug.LogWarning("Don't resize the array size!");
             Array.Resize(ref ItemsData, Enum.GetNames(typeof(Item)).Length);
         }

     }

	/// <summary>
	/// The first time an item type arrives, it is marked discovered in the save and plays discovery
	/// music, and six items also show a crafted message. The iron axe also rechecks whether
	/// clearing the path is allowed. The quantity is added on every call.
	/// </summary>
	public void AddItem(Item type, int quantity) {
		if (!SaveLoadUtility.GetInstance().GetCurrentSaveSlot().hasItemBeenDiscovered[(int)type]) {
			WorldMusic.GetInstance().OnItemDiscovered(type);
			SaveLoadUtility.GetInstance().GetCurrentSaveSlot().hasItemBeenDiscovered[(int)type] = true;

			switch(type) {
				case Item.Torch:
					MessagesUI.GetInstance().ShowMessage(MessageNames.TorchCrafted);
					break;
				case Item.Cart:
					MessagesUI.GetInstance().ShowMessage(MessageNames.CartCrafted);
					break;
				case Item.WoodenSpear:
					MessagesUI.GetInstance().ShowMessage(MessageNames.WoodenSpearCrafted);
					break;
				case Item.HuntingBow:
					MessagesUI.GetInstance().ShowMessage(MessageNames.BowAndArrowCrafted);
					break;
				case Item.IronAxe:
					MessagesUI.GetInstance().ShowMessage(MessageNames.AxeCrafted);
					TasksUI.GetInstance().CheckAllowClearPath();
					break;
				case Item.Shield:
					MessagesUI.GetInstance().ShowMessage(MessageNames.ShieldCrafted);
					break;
			}

		}

		SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)type] += quantity;

		


		if (OnItemsUpdate != null) {
            OnItemsUpdate();
        }
	}

	/// <summary>
	/// Removes only if enough are held. With 3 held, removing 2 leaves 1 and returns true; removing
	/// 5 sets the count to 0 and returns false. Listeners are notified either way.
	/// </summary>
	public bool TryRemoveItem(Item type, int quantity) {
		bool success = false;

		if (SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)type] >= quantity) {
			SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)type] -= quantity;
			success = true;
		} else {
			SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)type] = 0;
			success = false;
		}
		if (OnItemsUpdate != null) {
            OnItemsUpdate();
        }
		return success;
	}

	public int GetQuantity(Item type) {
        return SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[(int)type];
	}

	public bool CanCraftFromBuilding(Item iType, Building bType) {
		if (ItemsData[(int)iType].requiredBuilding == bType) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// An item counts as unlocked once the building that crafts it has been built in the current
	/// save.
	/// </summary>
	public bool IsUnlocked(Item type) {
		if (SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isBuilt[(int)ItemsData[(int)type].requiredBuilding] == false) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// numberOfResourcesRequired sets how many pairs are checked, starting from the first. Any
	/// other count, including 0, is treated as enough.
	/// </summary>
	public bool HaveEnoughResourcesToCraft(Item type) {
		if (ItemsData[(int)type].numberOfResourcesRequired == 1) {
			if (ResourceManager.GetInstance().GetResourceQuantity(ItemsData[(int)type].craftingResource1) >= ItemsData[(int)type].quantity1) {
				return true;
			} else {
				return false;
			}
		} else if (ItemsData[(int)type].numberOfResourcesRequired == 2) {
			if (ResourceManager.GetInstance().GetResourceQuantity(ItemsData[(int)type].craftingResource1) >= ItemsData[(int)type].quantity1 &&
				ResourceManager.GetInstance().GetResourceQuantity(ItemsData[(int)type].craftingResource2) >= ItemsData[(int)type].quantity2) {
					return true;
			} else {
				return false;
			}
		} else if (ItemsData[(int)type].numberOfResourcesRequired == 3) {
			if (ResourceManager.GetInstance().GetResourceQuantity(ItemsData[(int)type].craftingResource1) >= ItemsData[(int)type].quantity1 &&
				ResourceManager.GetInstance().GetResourceQuantity(ItemsData[(int)type].craftingResource2) >= ItemsData[(int)type].quantity2 &&
				ResourceManager.GetInstance().GetResourceQuantity(ItemsData[(int)type].craftingResource3) >= ItemsData[(int)type].quantity3) {
				return true;
			} else {
				return false;
			}
		} else {
			return true;
		}


	}

	/// <summary>
	/// Removes the three resources in order. Because &amp;&amp; short-circuits, a pair that falls
	/// short stops the chain and later pairs are not removed. Returns true only if every removal
	/// returned its full quantity.
	/// </summary>
	public bool PrepareCrafting(Item type, Transform tr) {
		bool success = ((ResourceManager.GetInstance().RemoveResource(ItemsData[(int)type].craftingResource1, ItemsData[(int)type].quantity1, tr) == ItemsData[(int)type].quantity1) &&
			(ResourceManager.GetInstance().RemoveResource(ItemsData[(int)type].craftingResource2, ItemsData[(int)type].quantity2, tr) == ItemsData[(int)type].quantity2) &&
			(ResourceManager.GetInstance().RemoveResource(ItemsData[(int)type].craftingResource3, ItemsData[(int)type].quantity3, tr) == ItemsData[(int)type].quantity3));

			return success;
	}

	public void StartCrafting(Item type) {
		float time = ItemsData[(int)type].craftBaseDuration;
		
		ItemUI.GetInstance().StartCrafting(type, time);
	}
	/// <summary>
	/// Order: record the analytics event with the item name and current day, close the crafting UI,
	/// add one of the item (which may trigger discovery), then tell GameController so the player
	/// finishes crafting.
	/// </summary>
	public void CraftingComplete(Item type) {
		string eventName = "ItemCrafted";

		var data = new Dictionary<string, object>();
		data.Add("ItemName", type.ToString());
		data.Add("dayNumber", SaveLoadUtility.GetInstance().GetCurrentSaveSlot().gameDays);
		Analytics.CustomEvent(eventName, data);

		ItemUI.GetInstance().DoneCrafting(type);
		AddItem(type, 1);
		GameController.GetInstance().OnCraftComplete();
	}

	public int GetEffectiveness(Item type) {
		return ItemsData[(int)type].effectiveness;
	}

	public ItemSlot GetSlot(Item type) {
		return ItemsData[(int)type].slotTaken;
	}

	/// <summary>
	/// Loops over ItemsData indices and uses the same indices on the save's itemQuantity, so that
	/// array must be at least as long as ItemsData.
	/// </summary>
	public bool HaveItemsOfType(ItemType type) {
		for (int i = 0; i < ItemsData.Length; i++) {
            if (SaveLoadUtility.GetInstance().GetCurrentSaveSlot().itemQuantity[i] > 0 && IsOfType((Item)i, type)) {
                return true;
            }
		}
		return false;
	}

	/// <summary>
	/// Matches the primary type, or the secondary type only when hasSecondaryType is set.
	/// </summary>
	public bool IsOfType(Item item, ItemType type) {
		if (ItemsData[(int)item].myType == type || (ItemsData[(int)item].hasSecondaryType && ItemsData[(int)item].mySecondaryType == type)) {
			return true;
		}
		return false;
	}

	public Sprite GetIcon(Item item) {
		return ItemsData[(int)item].iconSprite;
	}
	public bool IsItemDiscovered(Item item) {
		return SaveLoadUtility.GetInstance().GetCurrentSaveSlot().hasItemBeenDiscovered[(int)item];
	}
}
