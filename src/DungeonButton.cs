/*
 * Drives one dungeon action button. Set stores the DungeonHud task it stands for, and a click
 * disables the button and reports that task. Activate shows a linear DOTween progress bar and
 * saves its timing, so OnEnable can resume the bar at the elapsed fraction after a disable.
 * Deactivate hides the bar, clears that timing flag and sets interactability.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class DungeonButton : MonoBehaviour, ISelectHandler, IDeselectHandler
{
    private DungeonHud.DungeonTasks assignedTask;
    public Slider progressBar;
    public Button myButton;
    public GameObject selection;

    bool isActivated = false;
    private float mDuration;
    private float mStartTime;

    private void OnEnable()
    {

        selection.SetActive(false);
        // Cached here; Deactivate fetches it itself if it runs before the first OnEnable.
        myButton = GetComponent<Button>();

        if (isActivated)
        {
            // Example: a 4 s task started at 100 s and re-enabled at 103 s resumes at 0.75 and
            // runs 1 s more.
            var timeElapsed = Time.time - mStartTime;
            var endTime = mStartTime + mDuration;
            var timeRemaining = mDuration - timeElapsed;
            Debug.Log("timeElapsed: " + timeElapsed + " mStartTime: " + mStartTime + " endTime: " + endTime + " timeRemaining: " + timeRemaining);
            if (timeElapsed < mDuration)
            {
                progressBar.gameObject.SetActive(true);
                progressBar.value = timeElapsed / mDuration;

                progressBar.DOValue(1, timeRemaining).SetEase(Ease.Linear).OnComplete(() =>
                {
                    progressBar.gameObject.SetActive(false);

                });

            }
            else
            {
                progressBar.gameObject.SetActive(false);

            }

        }
        else
        {
            progressBar.gameObject.SetActive(false);
        }
    }

    private void OnDisable()
    {

        if (isActivated)
        {
            progressBar.DOKill();
        }
    }

    private void OnDestroy()
    {
        if (isActivated)
        {
            progressBar.DOKill();
        }
    }

    public void Set(DungeonHud.DungeonTasks argTask)
    {
        assignedTask = argTask;
    }

    public void ShowEnabled(bool value)
    {
        myButton.interactable = value;
    }

    public void Activate(float duration)
    {
        mStartTime = Time.time;
        mDuration = duration;
        progressBar.gameObject.SetActive(true);
        progressBar.value = 0f;
        progressBar.DOValue(1, mDuration).SetEase(Ease.Linear).OnComplete(() =>
        {
            progressBar.gameObject.SetActive(false);
        });
        isActivated = true;
    }

    public void Deactivate(bool interactive)
    {
        progressBar.gameObject.SetActive(false);
        // Once this is cleared, OnEnable no longer resumes the bar.
        isActivated = false;

        if (myButton == null)
        {
            myButton = GetComponent<Button>();
        }

        myButton.interactable = interactive;
    }

    public bool GetIsInteractable()
    {
        return myButton.interactable;
    }

    public void OnClick()
    {
        // Disabled before reporting, so the same task can't be sent twice. DungeonHud turns
        // buttons back on through ResetButtons or its Show...UI methods.
        myButton.interactable = false;
        DungeonHud.GetInstance().OnTaskButtonClicked(assignedTask);
    }

    public void OnSelect(BaseEventData eventData)
    {
    }

    public void OnDeselect(BaseEventData data)
    {
        selection.SetActive(false);


    }
}
