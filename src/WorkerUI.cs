/*
 * Runs the worker menu as a small state machine over five panels. Each Show method turns exactly
 * one panel on and records it in currentState. The class also holds the shared selection that the
 * panels read in OnEnable: the current job, worker and slot. For that reason each Show method
 * stores its data before enabling its panel. It also carries out equipping, unequipping and job
 * assignment, then moves to the next panel.
 */
using UnityEngine;


/** this is the worker menu UI
  * it has items of other UI elements that show up in order
  * singleton
  */
public class WorkerUI : MonoBehaviour, ITabs
{
    /// <summary>
    /// Each state names the panel object that SelectFirstButton forwards to.
    /// </summary>
    public enum workerUIStates{WorkerTypes, WorkersList, WorkerMenu, UpgradeItems, JobsList};

    /** gameobjects to show **/

    public workerUIStates currentState;

    /// <summary>
    /// Assigned in Awake; panels call GetInstance in their OnEnable, so this object must awaken
    /// before they are enabled.
    /// </summary>
    private static WorkerUI mInstance = null;

    public GameObject workerTypesList;

    public GameObject workersList;

    public GameObject workerMenu;

    public GameObject upgradeItems;

    public GameObject jobsList;
    

    /** remember this is when the player is changing items and has the worker selected **/
    private Job mCurrentJob;

    /** keep track of the worker being viewed, useful for active button only **/
    private AI mCurrentSelection;

    /** slot to modify **/
    private ItemSlot currentSlot;

    void Awake()
    {  
        mInstance=this;
    }

    public static WorkerUI GetInstance()
    {
        return mInstance;
    }

    /** decide what sublayer to show by checking the state **/
    public void Show()
    {
        // always show the jobs list 
        ShowWorkerTypes();
    }


    public void SelectFirstButton()
    {
        // Forwards to the component on whichever panel currentState names.
        switch(currentState)
        {
            case workerUIStates.JobsList:
                jobsList.GetComponent<JobsUI>().SelectFirstButton();
                break;
            case workerUIStates.UpgradeItems:
                upgradeItems.GetComponent<UpgradeItemUI>().SelectFirstButton();
                break;
            case workerUIStates.WorkerMenu:
                workerMenu.GetComponent<WorkerDataDisplay>().SelectFirstButton();
                break;
            case workerUIStates.WorkersList:
                workersList.GetComponent<WorkerListUI>().SelectFirstButton();
                break;
            case workerUIStates.WorkerTypes:
                workerTypesList.GetComponent<WorkerTypesUI>().SelectFirstButton();
                break;
        }
    }

    public void Hide()
    {
        // Hide turns every panel off but leaves currentState and the stored selection as they
        // were.
        workerTypesList.SetActive(false);
        workersList.SetActive(false);
        workerMenu.SetActive(false);
        upgradeItems.SetActive(false);
        jobsList.SetActive(false);

        if(mCurrentSelection!=null)
        {
            mCurrentSelection.ShowSelection(false);
        }
    }

    public void ShowWorkerTypes()
    {
        currentState=workerUIStates.WorkerTypes;
        workerTypesList.SetActive(true);
        workersList.SetActive(false);
        workerMenu.SetActive(false);
        upgradeItems.SetActive(false);
        jobsList.SetActive(false);
    }

    public void ShowWorkersList(Job type)
    {
        currentState=workerUIStates.WorkersList;
        // Stored before workersList is enabled, because WorkerListUI reads GetCurrentJob while it
        // enables.
        mCurrentJob=type;
        workerTypesList.SetActive(false);
        workersList.SetActive(true);
        workerMenu.SetActive(false);
        upgradeItems.SetActive(false);
        jobsList.SetActive(false);

        if(mCurrentSelection!=null)
        {
            // Hides the marker on the worker but keeps mCurrentSelection for later.
            mCurrentSelection.ShowSelection(false);
        }
    }

    public void ShowWorkerMenu(AI worker)
    {
        currentState=workerUIStates.WorkerMenu;
        // Stored before workerMenu is enabled, because WorkerDataDisplay reads GetCurrentAI in
        // OnEnable.
        mCurrentSelection=worker;
        workerTypesList.SetActive(false);
        workersList.SetActive(false);
        workerMenu.SetActive(true);
        upgradeItems.SetActive(false);
        jobsList.SetActive(false);

        if(mCurrentSelection!=null)
        {
            mCurrentSelection.ShowSelection(true);
        }
    }

    public void ShowUpgrades(ItemSlot slot)
    {
        currentState=workerUIStates.UpgradeItems;
        // Stored before the upgrade panel is enabled; the worker stays the one chosen earlier.
        currentSlot=slot;

        Debug.Log("currentSlot set to "+currentSlot);
        workerTypesList.SetActive(false);
        workersList.SetActive(false);
        workerMenu.SetActive(false);
        upgradeItems.SetActive(true);
        jobsList.SetActive(false);

        if(mCurrentSelection!=null)
        {
            mCurrentSelection.ShowSelection(true);
        }
    }

    public void ShowJobList(AI worker)
    {
        currentState=workerUIStates.JobsList;
        // Stored before jobsList is enabled so the job list acts on this worker.
        mCurrentSelection=worker;
        workerTypesList.SetActive(false);
        workersList.SetActive(false);
        workerMenu.SetActive(false);
        upgradeItems.SetActive(false);
        jobsList.SetActive(true);

        if(mCurrentSelection!=null)
        {
            mCurrentSelection.ShowSelection(true);
        }
    }

    public void OnUpgradeButton(Item type)
    {
        // Equips the chosen item into the slot being edited.
        ItemSlot currentEquippedSlot=GetCurrentSlot();

        // make sure to refund/recover item if present!
        if(mCurrentSelection.HasItemInSlot(currentEquippedSlot))
        {
            // Example: the worker holds A in RightHand and picks B. A goes back to the inventory,
            // the worker takes B, one B is removed from the inventory, and the worker menu
            // reopens.
            Item currrentItem=mCurrentSelection.GetItemInSlot(currentEquippedSlot);

            // return an item that is being upgraded!
            mCurrentSelection.TransferItemToInventory(currrentItem, currentEquippedSlot);
        }

        mCurrentSelection.TakeItem(type);

        ItemsManager.GetInstance().TryRemoveItem(type, 1);

        // OnIdle is called after every equipment or job change before returning to a menu.
        mCurrentSelection.OnIdle();

        ShowWorkerMenu(mCurrentSelection);
    }

    public void OnUnequipCurrentSlot()
    {
        ItemSlot currentEquippedSlot=GetCurrentSlot();
        // Called from the upgrade panel's action; that panel shows its unequip button only when
        // the slot holds an item.
        Item currrentItem=mCurrentSelection.GetItemInSlot(currentEquippedSlot);

        // return an item that is being upgraded!
        mCurrentSelection.TransferItemToInventory(currrentItem, currentEquippedSlot);

        mCurrentSelection.OnIdle();

        ShowWorkerMenu(mCurrentSelection);
    }

    public void OnAssignJob(Job type)
    {
        // The job is assigned first, and then its cost is paid: one required item taken from the
        // inventory and given to the worker, or one required resource removed.
        mCurrentSelection.TakeOnJob(type);

        // check if job requires item to be taken from world
        if(JobManager.GetInstance().GetJobRequirement(type)==JobRequirement.Item)
        {
            Item item=JobManager.GetInstance().GetRequiredItem(type);

            ItemsManager.GetInstance().TryRemoveItem(item, 1);

            mCurrentSelection.TakeItem(item);
        }
        else if(JobManager.GetInstance().GetJobRequirement(type)==JobRequirement.Resource)
        {
            // deduct resources
            Resource res=JobManager.GetInstance().GetRequiredResource(type);
            // The worker's transform is passed along with the resource and the amount of 1.
            ResourceManager.GetInstance().RemoveResource(res, 1, mCurrentSelection.transform);
        }

        mCurrentSelection.OnIdle();

        // After assigning, the menu goes back to the job types screen, not to the worker menu.
        ShowWorkerTypes();
    }

    public AI GetCurrentAI()
    {
        // Panels read this shared worker in their OnEnable; it is null until a worker has been
        // selected.
        return mCurrentSelection;
    }

    public ItemSlot GetCurrentSlot()
    {
        // Read by the upgrade panel; set only by ShowUpgrades.
        return currentSlot;
    }

    public Job GetCurrentJob()
    {
        // Read by the workers list; set only by ShowWorkersList.
        return mCurrentJob;
    }
}
