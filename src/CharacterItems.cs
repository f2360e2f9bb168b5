using System;
using UnityEngine;

/// <summary>
/// The items an actor holds, one per ItemSlot. hasSlotItems and slotItems are indexed by
/// (int)ItemSlot; the save takes them by reference. The item in the RightHand slot is the weapon.
/// </summary>
public class CharacterItems : MonoBehaviour
{
    public bool[] hasSlotItems = new bool[Enum.GetNames(typeof(ItemSlot)).Length];
    public Item[] slotItems = new Item[Enum.GetNames(typeof(ItemSlot)).Length];

    /// <summary>
    /// Units carried with no carry item; the carry item's effectiveness is added to it.
    /// </summary>
    public int carryCapacity = 1;
    /// <summary>
    /// Reach beyond both bodies' half-widths: bare hands or a melee weapon, and the bow.
    /// </summary>
    public float meleeRange = 0.5f;
    public float bowRange = 5f;
    /// <summary>
    /// Indexed by (int)Item: the object that shows the item while it is held. Left empty, nothing
    /// is shown.
    /// </summary>
    public GameObject[] itemVisuals = new GameObject[0];

    /// <summary>
    /// The item goes into the slot ItemsManager gives it; an item already there goes back to the
    /// stock.
    /// </summary>
    public void AddItem(Item type)
    {
        int slot = (int)ItemsManager.GetInstance().GetSlot(type);
        if (hasSlotItems[slot])
            ItemsManager.GetInstance().AddItem(slotItems[slot], 1);
        hasSlotItems[slot] = true;
        slotItems[slot] = type;
        ItemVisiblityCheck();
    }

    public void RemoveItem(Item type, ItemSlot slot)
    {
        if (HasItemInSlot(type, slot))
        {
            hasSlotItems[(int)slot] = false;
            ItemVisiblityCheck();
        }
    }

    /// <summary>
    /// New arrays, so a respawned actor shares nothing with a save entry of its former life.
    /// </summary>
    public void ClearAll()
    {
        hasSlotItems = new bool[Enum.GetNames(typeof(ItemSlot)).Length];
        slotItems = new Item[Enum.GetNames(typeof(ItemSlot)).Length];
        ItemVisiblityCheck();
    }

    public bool isSlotEmpty(ItemSlot slot)
    {
        return !hasSlotItems[(int)slot];
    }

    public bool HasItemInSlot(Item type, ItemSlot slot)
    {
        return hasSlotItems[(int)slot] && slotItems[(int)slot] == type;
    }

    /// <summary>
    /// Shows the visual of every item held and hides the rest.
    /// </summary>
    public void ItemVisiblityCheck()
    {
        for (int i = 0; i < itemVisuals.Length; i++)
        {
            itemVisuals[i].SetActive(HasItemInSlot((Item)i, ItemsManager.GetInstance().GetSlot((Item)i)));
        }
    }

    /// <summary>
    /// Never below 1: with 0, a worker already at its workplace would finish at once and start
    /// again within the same frame, without end.
    /// </summary>
    public int GetCarryCapacity()
    {
        int capacity = carryCapacity;
        if (hasSlotItems[(int)ItemSlot.CarryItem])
            capacity += ItemsManager.GetInstance().GetEffectiveness(slotItems[(int)ItemSlot.CarryItem]);
        return Mathf.Max(capacity, 1);
    }

    public bool GetHasWeapon()
    {
        return hasSlotItems[(int)ItemSlot.RightHand];
    }

    public Item GetWeapon()
    {
        return slotItems[(int)ItemSlot.RightHand];
    }

    public int GetWeaponDamage()
    {
        if (!GetHasWeapon())
            return 0;
        return ItemsManager.GetInstance().GetEffectiveness(GetWeapon());
    }

    public float GetWeaponRange()
    {
        if (GetHasWeapon() && GetWeapon() == Item.HuntingBow)
            return bowRange;
        return meleeRange;
    }

    /// <summary>
    /// The effectiveness of every held armor and shield.
    /// </summary>
    public int GetDamageBlock()
    {
        int block = 0;
        for (int i = 0; i < hasSlotItems.Length; i++)
        {
            if (hasSlotItems[i] && (ItemsManager.GetInstance().IsOfType(slotItems[i], ItemType.Armor) || ItemsManager.GetInstance().IsOfType(slotItems[i], ItemType.Shield)))
                block += ItemsManager.GetInstance().GetEffectiveness(slotItems[i]);
        }
        return block;
    }
}
