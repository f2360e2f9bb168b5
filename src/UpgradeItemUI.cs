/*
 * Lists the items a worker can place in the slot chosen in WorkerUI, using one button for each
 * Item enum value. When enabled, it subscribes to resource, building and item updates and to the
 * HUD back and action events, then draws the list for WorkerUI's current worker. Each of those
 * updates runs UpdateCraftUI again. UpdateCraftUI reads the slot and the worker from WorkerUI and
 * fills in the header texts. It shows an item's button only when the job accepts the item, the
 * item is unlocked or discovered, and the item belongs to the current slot. Back returns to the
 * worker menu, and the action event unequips the slot through WorkerUI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeItemUI : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so GetInstance returns null until this object has awakened, and the last copy
    /// to awaken replaces any earlier one.
    /// </summary>
    private static UpgradeItemUI mInstance = null;

    /// <summary>
    /// Set only by ShowForWorker; UpdateCraftUI reads its name and job type, so ShowForWorker must
    /// run before the first refresh.
    /// </summary>
    private AI current;

    public Text characterName;

    public Text slot;

    public GameObject unequipButton;

    /// <summary>
    /// Indexed by (int)Item, so entry i is the button for Item value i and the length follows the
    /// enum's member count.
    /// </summary>
    public UpgradeItemButton[] UpgradeItemButtons = new UpgradeItemButton[Enum.GetNames(typeof(Item)).Length];

    private ScrollRect scrollRect;

    void Awake()
    {
        mInstance = this;
        scrollRect = GetComponentInChildren<ScrollRect>();
    }

    public static UpgradeItemUI GetInstance()
    {
        return mInstance;
    }

    void Start()
    {

    }

    void OnValidate()
    {
        // In the editor, Array.Resize cuts off extra entries or pads with null so that index i
        // keeps matching Item i.
        if(UpgradeItemButtons.Length!=Enum.GetNames(typeof(Item)).Length)
        {
            Debug.LogWarning("Don't resize the array size!");
            Array.Resize<UpgradeItemButton>(ref UpgradeItemButtons, Enum.GetNames(typeof(Item)).Length);
        }
    }

    void OnEnable()
    {
        // Every subscription made here is removed in both OnDisable and OnDestroy, so a hidden
        // panel does not refresh.
        ResourceManager.OnUpdateResource+=UpdateCraftUI;
        BuildingsManager.OnBuildingComplete+=UpdateCraftUI;
        ItemsManager.OnItemsUpdate+=UpdateCraftUI;
        HudUI.OnBack+=Back;
        HudUI.OnAction+=UnequipItem;
        // Draws at once from WorkerUI's selection, so the list is current the moment the panel
        // appears.
        ShowForWorker(WorkerUI.GetInstance().GetCurrentAI());
    }

    IEnumerator delay()
    {
        // WaitForSeconds counts scaled time, so the selection call waits while Time.timeScale is
        // 0.
        yield return new WaitForSeconds(0.1f);
        SelectFirstButton();
    }

    void OnDisable()
    {
        ResourceManager.OnUpdateResource-=UpdateCraftUI;
        BuildingsManager.OnBuildingComplete-=UpdateCraftUI;
        ItemsManager.OnItemsUpdate-=UpdateCraftUI;
        HudUI.OnBack-=Back;
        HudUI.OnAction-=UnequipItem;
    }

    void OnDestroy()
    {
        ResourceManager.OnUpdateResource-=UpdateCraftUI;
        BuildingsManager.OnBuildingComplete-=UpdateCraftUI;
        ItemsManager.OnItemsUpdate-=UpdateCraftUI;

        HudUI.OnBack-=Back;
        HudUI.OnAction-=UnequipItem;
    }

    public void ShowForWorker(AI worker)
    {
        current = worker;

        UpdateCraftUI();
    }

    void UpdateCraftUI()
    {
        ItemSlot currentSlot = WorkerUI.GetInstance().GetCurrentSlot();

        // The unequip button is shown only when the worker already holds something in this slot.
        unequipButton.SetActive(WorkerUI.GetInstance().GetCurrentAI().HasItemInSlot(currentSlot));

        Debug.Log("update upgrade item ui for job "+current.mName+" slots "+currentSlot);

        characterName.text=current.mName;

        // A slot value that matches none of the four cases leaves the previous label text in
        // place.
        switch(currentSlot)
        {
            case ItemSlot.Armor:
                slot.text=LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.Armor);
                break;
            case ItemSlot.CarryItem:
                slot.text=LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.CarryItem);
                break;
            case ItemSlot.LeftHand:
                slot.text=LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.LeftHand);
                break;
            case ItemSlot.RightHand:
                slot.text=LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.RightHand);
                break;
        }

        // The loop index is cast to Item, so the order of ItemsData must follow the Item enum, and
        // its length must fit UpgradeItemButtons and hasItemBeenDiscovered.
        for(int i=0;i<ItemsManager.GetInstance().ItemsData.Length;i++)
        {
            bool isItemUnlocked=ItemsManager.GetInstance().IsUnlocked((Item)i);
            bool hasItemBeenDiscovered=SaveLoadUtility.GetInstance().GetCurrentSaveSlot().hasItemBeenDiscovered[i];
            int itemQuantity=ItemsManager.GetInstance().GetQuantity((Item)i);
            bool isEqiupped= current.HasItemInSlot((Item)i, currentSlot);
            ItemSlot itemSlot=ItemsManager.GetInstance().GetSlot((Item)i);

            // The job check uses the item's own slot, not the slot being edited; the slot
            // comparison comes later.
            bool canJobAcceptItem=JobManager.GetInstance().CanAcceptItem(current.myType, (Item)i, itemSlot);

            if(canJobAcceptItem)
            {
                // Example: a LeftHand item that is discovered but still locked and that the job
                // accepts is shown when editing LeftHand, even with quantity 0. When editing any
                // other slot it falls through and is hidden.
                if(isItemUnlocked||hasItemBeenDiscovered)
                {
                    if(itemSlot==currentSlot)
                    {
                        if(!UpgradeItemButtons[i].gameObject.activeSelf)
                        {
                            UpgradeItemButtons[i].gameObject.SetActive(true);
                        }
                        // The continue skips the hide below; every other path through the checks
                        // ends with the button turned off.
                        UpgradeItemButtons[i].ShowEnabled(itemQuantity, isEqiupped);

                        // we found an item
                        continue;
                    } 
                }
            }

            UpgradeItemButtons[i].gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// Hides one item's button by its enum index, and the next UpdateCraftUI may show it again.
    /// </summary>
    public void TurnOffButton(Item type)
    {
        UpgradeItemButtons[(int)type].gameObject.SetActive(false);
    }

    /// <summary>
    /// Back is the handler for HudUI.OnBack and returns to the current worker's menu.
    /// </summary>
    public void Back()
    {
       WorkerUI.GetInstance().ShowWorkerMenu(current);
    }

    /// <summary>
    /// Hooked to HudUI.OnAction, which acts on whichever slot WorkerUI currently holds.
    /// </summary>
    public void UnequipItem()
    {
       WorkerUI.GetInstance().OnUnequipCurrentSlot();
    }

    public void SelectFirstButton()
    {
    }

    public void ChangeSelection(int numberOfChilder, int selectionIndex)
    {
        
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
