/*
 * Displays one building's construction option. ShowEnabled fills in the name, the held/required
 * line and icon for each resource, and the button's interactability. Activate starts a DOTween
 * progress bar for the build time and records its start time and duration. If the button is
 * disabled and re-enabled mid-build, OnEnable uses that timing to resume the bar from the elapsed
 * fraction instead of restarting it. OnDisable and OnDestroy kill the bar's tweens once a build
 * has been started.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class BuildButton : MonoBehaviour,ISelectHandler, IDeselectHandler
{

    public Building assignedBuilding;
    public GameObject selection;
    public Text buildText;
    public Text resourcesText;
    public Image icon1;
    public Image icon2;
    public Image icon3;
    public Slider progressBar;

    /// <summary>
    /// Only Activate sets this, and only to true, so after the first build OnEnable always checks
    /// the stored timing.
    /// </summary>
    bool isActivated = false;
    private float mDuration;
    private float mStartTime;

    
	
    private void OnEnable()
    {

        selection.SetActive(false);
        if (isActivated)
        {
            // Example: a build started at 10 s with a 20 s duration and re-enabled at 15 s gives
            // elapsed 5 and remaining 15. The bar resumes at 0.25 and tweens linearly to 1 over 15
            // s.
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
                // The build time has already passed, so the bar stays hidden.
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


    /// <summary>
    /// qN is the amount required and rqN the amount held. numberOfResources decides how many of the
    /// three pairs are shown, and the unused pairs are ignored. Each shown line reads "name
    /// held/required" and is wrapped in a dark red rich-text colour tag when held is below
    /// required.
    /// </summary>
    public void ShowEnabled(bool value,int numberOfResources,Resource r1,int q1, int rq1, Resource r2, int q2,int rq2, Resource r3, int q3,int rq3)
    {
        GetComponent<Button>().interactable = value;
        
        // Cleared first because every line below is appended; without this, text would pile up
        // across refreshes.
        resourcesText.text = string.Empty;

        icon1.gameObject.SetActive(false);
        icon2.gameObject.SetActive(false);
        icon3.gameObject.SetActive(false);

        if (numberOfResources >= 1)
        {
            if (rq1 < q1)
            {
                resourcesText.text += "<color=#8B1E1EFF>";
            }
            resourcesText.text += LocalizationController.GetInstance().GetLocalizedResourceName(r1) + " " + rq1 +"/"+q1;
            if (rq1 < q1)
            {
                resourcesText.text += "</color>";
            }
            icon1.gameObject.SetActive(true);
            icon1.sprite = ResourceManager.GetInstance().GetIcon(r1);
        }
        if (numberOfResources >= 2)
        {
            if (rq2 < q2)
            {
                resourcesText.text += "<color=#8B1E1EFF>";
            }
            // Lines after the first start with a newline, so each resource gets its own row.
            resourcesText.text += "\n" + LocalizationController.GetInstance().GetLocalizedResourceName(r2) + " " + rq2 +"/"+q2;
            if (rq2 < q2)
            {
                resourcesText.text += "</color>";
            }
            icon2.gameObject.SetActive(true);
            icon2.sprite = ResourceManager.GetInstance().GetIcon(r2);

        }
        if (numberOfResources > 2)
        {
            if (rq3 < q3)
            {
                resourcesText.text += "<color=#8B1E1EFF>";
            }
            resourcesText.text += "\n" + LocalizationController.GetInstance().GetLocalizedResourceName(r3) + " " + rq3 +"/"+q3;
            if (rq3 < q3)
            {
                resourcesText.text += "</color>";
            }
            icon3.gameObject.SetActive(true);
            icon3.sprite = ResourceManager.GetInstance().GetIcon(r3);

        }

        buildText.text = LocalizationController.GetInstance().GetLocalizedBuildingName(assignedBuilding);
    }

    public void Activate(float duration)
    {
        // Uses scaled Time.time, the same clock OnEnable uses to measure elapsed time.
        mStartTime = Time.time;
        mDuration = duration;
        progressBar.gameObject.SetActive(true);
        progressBar.value = 0;
        progressBar.DOValue(1, duration).OnComplete(() =>
        {
            progressBar.gameObject.SetActive(false);

        });
        isActivated = true;
    }

    public void OnClick()
    {
        GameUI.GetInstance().PlayMenuButtonSound();
        // Disabled at once to block repeated clicks. BuildUI's next refresh recomputes whether the
        // button is clickable.
        GetComponent<Button>().interactable = false;
        HudUI.GetInstance().OnBuildButton(assignedBuilding);
    }


    public void OnSelect(BaseEventData eventData)
    {
    }

    public void OnDeselect(BaseEventData data)
    {
        selection.SetActive(false);
    }
}
