/*
 * Shows one job as a worker-assignment choice. Each time it is enabled, it sets the localized
 * title and makes the button clickable only when JobManager reports an item for the job. A click
 * forwards the job to WorkerUI.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AssignWorkerButton : MonoBehaviour , ISelectHandler,IDeselectHandler
{
    public Job assignJob;
    public GameObject selection;
    public Text title;
    public Text requirement;

    private void OnEnable()
    {

        title.text = LocalizationController.GetInstance().GetLocalizedJobName(assignJob);
        // The same flag sets both the button's interactability and the requirement text colour, so
        // the two always agree.
        var hasItem = JobManager.GetInstance().HasItemToAssignJob(assignJob);
        GetComponent<Button>().interactable = hasItem;
        if (hasItem)
        {
            requirement.color = Color.white;
        } else
        {
            requirement.color = new Color32(139, 30, 30, 255);
        }
        selection.SetActive(false);

    }
	
    public void OnClick()
    {
        GameUI.GetInstance().PlayMenuButtonSound();
        Debug.Log("assign worker button clicked " + assignJob);
        WorkerUI.GetInstance().OnAssignJob(assignJob);

    }

    public void OnSelect(BaseEventData eventData)
    {
    }

    public void OnDeselect(BaseEventData data)
    {
        selection.SetActive(false);
    }
}
