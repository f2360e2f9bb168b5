/*
 * Inspector-editable crafting record for one item: up to three resource and quantity pairs, the
 * building that crafts it, craft time, its item types, effectiveness, equipment slot and icon.
 */
using UnityEngine;

[System.Serializable]
public class Items  {
    public int numberOfResourcesRequired;
    public Resource craftingResource1;
    public int quantity1;
    public Resource craftingResource2;
    public int quantity2;
    public Resource craftingResource3;
    public int quantity3;
    public Building requiredBuilding;

    public float craftBaseDuration;

    public ItemType myType;
    public bool hasSecondaryType;
    public ItemType mySecondaryType;

    public int effectiveness;
    public ItemSlot slotTaken;

    public Sprite iconSprite;
}
