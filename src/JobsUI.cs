using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Job list of the worker menu: shows only the jobs the selected worker may move to. Whether the
/// stock can pay for a job is left to each AssignWorkerButton.
/// </summary>
public class JobsUI : MonoBehaviour
{
    public AssignWorkerButton[] jobButtons;

    /// <summary>
    /// WorkerUI sets the worker before activating this panel.
    /// </summary>
    void OnEnable()
    {
        HudUI.OnBack += Back;

        AI worker = WorkerUI.GetInstance().GetCurrentAI();
        for (int i = 0; i < jobButtons.Length; i++)
        {
            jobButtons[i].gameObject.SetActive(JobManager.GetInstance().CanAssignJob(worker.myType, jobButtons[i].assignJob));
        }
    }

    void OnDisable()
    {
        HudUI.OnBack -= Back;
    }

    void OnDestroy()
    {
        HudUI.OnBack -= Back;
    }

    /// <summary>
    /// Selects the first shown job that can be paid for.
    /// </summary>
    public void SelectFirstButton()
    {
        for (int i = 0; i < jobButtons.Length; i++)
        {
            if (jobButtons[i].gameObject.activeInHierarchy && jobButtons[i].GetComponent<Button>().interactable)
            {
                EventSystem.current.SetSelectedGameObject(jobButtons[i].gameObject);
                return;
            }
        }
    }

    /// <summary>
    /// Returns to the worker's menu without changing the job.
    /// </summary>
    public void Back()
    {
        GameUI.GetInstance().PlayMenuButtonSound();
        WorkerUI.GetInstance().ShowWorkerMenu(WorkerUI.GetInstance().GetCurrentAI());
    }
}
