/*
 * Runs the job categories screen. JobButtons is indexed by Job, and Awake binds each non-null
 * entry to its job. On enable, and on every worker list update, each button gets its worker count,
 * and jobs with no workers are hidden.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WorkerTypesUI : MonoBehaviour
{
    private static WorkerTypesUI mInstance = null;

    private ScrollRect scrollRect;

    /// <summary>
    /// Entry i belongs to Job i; null entries are skipped everywhere.
    /// </summary>
    public WorkerTypeButton[] JobButtons= new WorkerTypeButton[Enum.GetNames(typeof(Job)).Length];

    void Awake()
    {
        mInstance = this;
        scrollRect=GetComponentInChildren<ScrollRect>();

        for(int i=0;i<JobButtons.Length;i++)
        {
            if(JobButtons[i]!=null)
            {
                // Binding happens once in Awake, so the titles do not follow later language
                // changes unless Set is called again.
                JobButtons[i].Set((Job)i);
            }
        }
    }

    public static WorkerTypesUI GetInstance()
    {
        return mInstance;
    }

    void OnEnable()
    {
        // Counts are drawn before subscribing, so the first frame already shows current numbers.
        UpdateJobButtons();
        WorkerManager.OnWorkerListUpdate+=UpdateJobButtons;

        // The coroutine waits 0.1 seconds of scaled time before calling SelectFirstButton.
        StartCoroutine(dealy());
    }

    IEnumerator dealy()
    {
        yield return new WaitForSeconds(0.1f);

        SelectFirstButton();
    }

    void OnDisable()
    {
        WorkerManager.OnWorkerListUpdate-=UpdateJobButtons;
    }

    void OnDestroy()
    {
        WorkerManager.OnWorkerListUpdate-=UpdateJobButtons;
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

    //assert length of child array
    void OnValidate()
    {
        if(JobButtons.Length!=Enum.GetNames(typeof(Job)).Length)
        {
            Debug.LogWarning("Don't resize the array size!");
            // Array.Resize cuts off extra entries or pads with null.
            Array.Resize<WorkerTypeButton>(ref JobButtons, Enum.GetNames(typeof(Job)).Length);
        }
    }

    private void UpdateJobButtons()
    {
        // The loop bound is the Job count, so JobButtons must be at least that long; OnValidate
        // keeps it so in the editor.
        for(int i=0;i<Enum.GetNames(typeof(Job)).Length;i+=1)
        {
            if(JobButtons[i]!=null)
            {
                int num=WorkerManager.GetInstance().GetNumberOfWorkersOfJobType((Job)i);

                if(i==(int)Job.Scout)
                {
                    // Scouts away on a hunt are counted too. For example, 2 at home and 1 hunting
                    // gives "( 3 )".
                    num+=WorkerManager.GetInstance().GetScoutsOnHuntList().Count;
                }

                // A job with zero workers has its button hidden, though its number is still
                // updated.
                JobButtons[i].gameObject.SetActive(num>0);
                JobButtons[i].SetNumber(num);
            }
        }
    }
}
