/*
 * One button per job on the job types screen. Set binds a job and its localized title, SetNumber
 * shows the worker count, and a click opens the workers list for that job.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class WorkerTypeButton : MonoBehaviour, ISelectHandler, IDeselectHandler
{
    public GameObject selection;

    public Job assignedJob;

    public Text title;

    public Text number;

    void OnEnable()
    {
        selection.SetActive(false);
    }

    public void Set(Job type)
    {
        assignedJob=type;

        title.text=LocalizationController.GetInstance().GetLocalizedJobName(type);
    }

    public void SetNumber(int num)
    {
        // For example, 3 becomes "( 3 )".
        number.text="( "+num+" )";
    }

    public void OnClick()
    {
        GameUI.GetInstance().PlayMenuButtonSound();
        // The job bound by Set chooses which workers the list will show.
        WorkerUI.GetInstance().ShowWorkersList(assignedJob);
    }
    
    public void OnSelect(BaseEventData eventData)
    {
    }

    public void OnDeselect(BaseEventData data)
    {
        // OnSelect does nothing, so the selection marker is only ever hidden here.
        selection.SetActive(false);
    }
}
