/*
 * Inspector-editable rules for one job: what it upgrades from, the building and item or resource
 * it needs, and its default action. It also records which equipment slots it uses with which item
 * types, and the day phases it can work in.
 */
using UnityEngine;

[System.Serializable]
public class JobData {

	public Job upgradeFrom;

	public Building requiredBuilding;
	public CharacterState defaultAction;

    public JobRequirement requiresItem;
    
	public Item requiredItem;
	public Resource requiredResource;

    public bool hasRightHandItem;
    public ItemType rightHandItem;

    public bool hasLeftHandItem;
    public ItemType leftHandItem;

    public bool hasCarryItem;
    public ItemType carryItem;

    public bool hasArmorItem;
    public ItemType armorItem;
    

    public bool[] canWork = new bool[System.Enum.GetNames(typeof(DayPhase)).Length];
}
