/*
 * Shows the worker menu: the worker's name, a button showing the job, and one button for each
 * ItemSlot. OnEnable takes the current worker from WorkerUI, hooks the HUD back and action events,
 * and calls Show. Show sets each slot button from the job's requirements, the worker's equipment
 * and the inventory. A slot click goes to ShowUpgradeItems, which hands the slot to WorkerUI. Back
 * returns to the list for the worker's job, and the action event opens the job list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WorkerDataDisplay : MonoBehaviour
{
    public Text displayText;

    public Text workButtonText;

    /// <summary>
    /// Read once in OnEnable, so it stays the same until the panel is enabled again.
    /// </summary>
    private AI mAssigned;

    /** array of slot buttons**/
    public ItemSlotButton[] slotButtons = new ItemSlotButton[Enum.GetNames(typeof(ItemSlot)).Length];

    void OnEnable()
    {
        mAssigned=WorkerUI.GetInstance().GetCurrentAI();
        
        // The matching unsubscribes are in OnDisable and OnDestroy, so only an active menu reacts
        // to HUD input.
        HudUI.OnBack+=Back;
        HudUI.OnAction+=ClickAssignWorkButton;

        Show();
    }

    IEnumerator delay()
    {
        // Waits 0.1 seconds of scaled time, so it stays paused while Time.timeScale is 0.
        yield return new WaitForSeconds(0.1f);
        SelectFirstButton();
    }

    public void SelectFirstButton()
    {
    }

    void OnDisable()
    {
        HudUI.OnBack-=Back;
        HudUI.OnAction-=ClickAssignWorkButton;
    }

    void OnDestroy()
    {
        HudUI.OnBack-=Back;
        HudUI.OnAction-=ClickAssignWorkButton;
    }
    /// <summary>
    /// assert length of child array
    /// </summary>
    void OnValidate()
    {
        // Array.Resize cuts off extra entries or pads with null, so index i keeps matching
        // ItemSlot i.
        if(slotButtons.Length!=Enum.GetNames(typeof(ItemSlot)).Length)
        {
            Debug.LogWarning("Don't resize the array size!");
            Array.Resize<ItemSlotButton>(ref slotButtons, Enum.GetNames(typeof(ItemSlot)).Length);
        }
    }

    private void Show()
    {
        displayText.text=mAssigned.mName;

        workButtonText.text=LocalizationController.GetInstance().GetLocalizedJobName(mAssigned.myType);

        bool isItemRequired=JobManager.GetInstance().GetJobRequirement(mAssigned.myType)==JobRequirement.Item;
        // The required item and its slot are looked up even for jobs that need no item, but they
        // are only used when isItemRequired is true.
        Item requiredItem=JobManager.GetInstance().GetRequiredItem(mAssigned.myType);

        ItemSlot requiredItemSlot=ItemsManager.GetInstance().GetSlot(requiredItem);

        for(int i=0;i<slotButtons.Length;i++)
        {
            // The job's required item wins over the worker's equipment in that slot. For example,
            // if it belongs to RightHand, that button shows it with false even when the worker
            // holds something else there.
            if(isItemRequired && requiredItemSlot==(ItemSlot)i)
            {
                slotButtons[i].ShowEnabled(requiredItem, false);
            }
            else
            {
                // Slots the job cannot use are shown empty with false.
                bool canJobUseSlot=JobManager.GetInstance().CanAcceptItemInSlot(mAssigned.myType, (ItemSlot)i);

                if(canJobUseSlot)
                {
                    ItemType type=JobManager.GetInstance().GetSlotItemType(mAssigned.myType,(ItemSlot)i);
                    
                    bool isWorkerEquipped=mAssigned.HasItemInSlot((ItemSlot)i);
                    Item workerItem=mAssigned.GetItemInSlot((ItemSlot)i);

                    // Whether the inventory holds any item of the slot's item type; this is passed
                    // to ShowEmpty when the slot is empty.
                    bool isItemInBag=ItemsManager.GetInstance().HaveItemsOfType(type);
                    
                    if(isWorkerEquipped)
                    {
                        // An equipped item is shown with true, which differs from the
                        // required-item case above.
                        slotButtons[i].ShowEnabled(workerItem, true);
                    }
                    else
                    {
                        // check for alternative items
                        slotButtons[i].ShowEmpty(isItemInBag);
                    }
                }
                else
                {
                    // if job is not for any item, then deactivate
                    slotButtons[i].ShowEmpty(false);
                }
            }
        }
    }


    /** clicking on item icons opens the upgrade items menu. Array index determines what slot to open **/
    public void ShowUpgradeItems(ItemSlot slot)
    {
        Debug.Log("show upgrade items for slot "+slot);
        // WorkerUI stores the slot before it enables the upgrade panel, which reads it in
        // OnEnable.
        WorkerUI.GetInstance().ShowUpgrades(slot);
    }

    /** assigns the same worker to a job. opens the joblist menu **/
    public void ClickAssignWorkButton()
    {
        GameUI.GetInstance().PlayMenuButtonSound();
        // Opens the job list for this same worker.
        WorkerUI.GetInstance().ShowJobList(mAssigned);
    }

    public void Back()
    {
       GameUI.GetInstance().PlayMenuButtonSound();
       // Returns to the list filtered by this worker's current job.
       WorkerUI.GetInstance().ShowWorkersList(mAssigned.myType);
    }
}
