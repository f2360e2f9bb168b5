using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/** singleton **/

/** generates the list of citizens by job type **/
public class WorkerListUI : MonoBehaviour
{
    private static WorkerListUI mInstance;

    /** reference to prefab shown in the list **/
    public WorkerButton buttonPrototype;

    /** holds existing UI gameobjects **/
    public List<WorkerButton> buttonPool;

    /** where the objects reside on the parent tree node **/
    public Transform buttonParent;

    private ScrollRect scrollRect;
    
    /// <summary>
    /// The prototype itself is pool entry 0, so the first worker reuses it instead of a new
    /// instance.
    /// </summary>
    void Awake()
    {
        // initial pool has an initial prototype
        buttonPool=new List<WorkerButton>();
        buttonPool.Add(buttonPrototype);
        mInstance=this;
        scrollRect=GetComponentInChildren<ScrollRect>();
    }

    public static WorkerListUI GetInstance()
    {
        return mInstance;
    }

    void OnEnable()
    {
        HudUI.OnBack+=Back;
        WorkerManager.OnWorkerListUpdate+=UpdateUIList;

        UpdateUIList();
        StartCoroutine(dealy());
    }

    IEnumerator dealy()
    {
        yield return new WaitForSeconds(0.1f);

        SelectFirstButton();
    }

    void OnDisable()
    {
        HudUI.OnBack-=Back;
        WorkerManager.OnWorkerListUpdate-=UpdateUIList;
    }

    void OnDestroy()
    {
        HudUI.OnBack-=Back;
        WorkerManager.OnWorkerListUpdate-=UpdateUIList;
    }

    /** method updates the UI children icons **/    
    public void UpdateUIList()
    {
        // get a list of correct worker types
        List<AI> mAllWorkers=WorkerManager.GetInstance().GetAllWorkers();

        List<AI> mScoutsOnHunt=WorkerManager.GetInstance().GetScoutsOnHuntList();

        // The job was stored by WorkerUI.ShowWorkersList before this panel was activated.
        Job mJobType=WorkerUI.GetInstance().GetCurrentJob();

        // Rule: this count must cover every worker the loop below shows, or
        // buttonPool[activeButtons] runs past the pool.
        int numWorkersOfType=WorkerManager.GetInstance().GetNumberOfWorkersOfJobType(mJobType);

        // if scout job, also count the ones returning from hunt

        if(mJobType==Job.Scout)
        {
            // Scouts out hunting are not in the job count but still get a row, shown disabled.
            numWorkersOfType+=mScoutsOnHunt.Count;
        }

        // didn't have enough buttons? make new ones
        if(buttonPool.Count<numWorkersOfType)
        {
            // The pool only grows; surplus buttons are hidden, not destroyed. Example: 3 pooled
            // buttons and 5 workers create 2 more.
            int numButtonsNeeded=numWorkersOfType-buttonPool.Count;

            // create buttons and add to pool
            for(int i=0;i<numButtonsNeeded;i++)
            {
                WorkerButton obj=Instantiate(buttonPrototype, buttonParent);
                
                buttonPool.Add(obj);
            }
        }

        int activeButtons=0;
        // set buttons to active?
        for(int i=0;i<mAllWorkers.Count;i++)
        {   
            // Rows follow GetAllWorkers order, with hunting scouts appended after.
            if(mAllWorkers[i].myType==mJobType)
            {
                buttonPool[activeButtons].gameObject.SetActive(true);
                buttonPool[activeButtons].Show(mAllWorkers[i], true);
                
                activeButtons++;
            }
        }

        // now add in the scouts that are back on the hunt
        if(mJobType==Job.Scout)
        {
            for(int i=0;i<mScoutsOnHunt.Count;i++)
            {   
                buttonPool[activeButtons].gameObject.SetActive(true);
                buttonPool[activeButtons].Show(mScoutsOnHunt[i], false);

                activeButtons++;
            }
        }
        
        // deactivate the rest
        for(;activeButtons<buttonPool.Count;activeButtons++)
        {   
            buttonPool[activeButtons].gameObject.SetActive(false);
        }
    }
    
    public void Back()
    {
        GameUI.GetInstance().PlayMenuButtonSound();
        WorkerUI.GetInstance().ShowWorkerTypes();
   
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
