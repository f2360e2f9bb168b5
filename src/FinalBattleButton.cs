/*
 * Drives one final-battle task button: a click disables the button and reports its assigned task
 * to FinalBattleController, and Activate fills the progress bar linearly over a given duration.
 * Activate records the start time and duration so that OnEnable can rebuild the fill at the right
 * point if the object was hidden while the bar was running. OnDisable and OnDestroy stop the
 * running fill. Deactivate hides the bar and sets whether the button can be clicked again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class FinalBattleButton : MonoBehaviour, ISelectHandler, IDeselectHandler {
    //Unique class for the Final Battle Button behaviour.
    //This is an action button for a Worker to do specific task, such as
    //changing a recipe or doing specific actions, not only gathering.
    public FinalBattleController.FinalBattleActions assignedTask;
    public Slider progressBar;
    public Button myButton;
    private bool isActivated;
    public GameObject selection;
    private float mDuration;
    private float mStartTime;

    void OnEnable() {
        if (selection != null) {
            selection.SetActive(false);
        }
        myButton = GetComponent<Button>();
        if (isActivated) {
            // Resumes from elapsed time, e.g. Activate(10) at time 100 and re-enabled at 104 gives
            // elapsed 4, bar value 0.4, and a 6-second tween to full.
            float timeElapsed = Time.time - mStartTime;
            float endTime = mStartTime + mDuration;
            float timeRemaining = mDuration - timeElapsed;
            Debug.Log("timeElapsed: " + timeElapsed + " mStartTime: " + mStartTime + " endTime: " + endTime + " timeRemaining: " + timeRemaining);
            // isActivated stays true after the fill ends until Deactivate runs, so a late
            // re-enable lands here and only hides the bar.
            if (timeElapsed < mDuration) {
                progressBar.gameObject.SetActive (true);
                progressBar.value = timeElapsed / mDuration;
                progressBar.DOValue (1f, timeRemaining).SetEase (Ease.Linear).OnComplete (
                    () => {
                        progressBar.gameObject.SetActive (false);
                    }
                );
            } else {
                progressBar.gameObject.SetActive (false);
            }
        } else {
            progressBar.gameObject.SetActive (false);
        }
    }

    void OnDisable() {
        if (isActivated) {
            // OnEnable builds a new tween from the stored times, so the old one is killed here to
            // keep two tweens off the same slider.
            progressBar.DOKill ();
        }
    }

    void OnDestroy() {
        if (isActivated) {
            progressBar.DOKill ();
        }
    }

    public void ShowEnabled(bool value) {
        myButton.interactable = value;
    }

    public void Activate(float duration) {
        mStartTime = Time.time;
        mDuration = duration;
        progressBar.gameObject.SetActive (true);
        progressBar.value = 0;
        progressBar.DOValue (1f, mDuration).SetEase (Ease.Linear).OnComplete (
            () => {
                progressBar.gameObject.SetActive (false);
            }
        );
        isActivated = true;
    }

    public void Deactivate(bool interactive) {
        progressBar.gameObject.SetActive (false);
        isActivated = false;
        // Deactivate can run before OnEnable has assigned myButton, so it fetches the Button
        // itself.
        if (myButton == null) {
            myButton = GetComponent<Button> ();
        }
        myButton.interactable = interactive;
    }

    public bool GetIsInteractable() {
        return myButton.interactable;
    }

    public void OnClick() {
        // The button stays disabled until Deactivate or ShowEnabled sets it interactable again.
        myButton.interactable = false;
        FinalBattleController.GetInstance ().OnTaskButtonClicked (assignedTask);
    }

    #region ISelectHandler implementation

    public void OnSelect (BaseEventData eventData) {
    }

    #endregion

    #region IDeselectHandler implementation

    /// <summary>
    /// OnSelect does nothing, so the highlight is only ever turned off here.
    /// </summary>
    public void OnDeselect (BaseEventData data) {
        if (selection != null) {
            selection.SetActive(false);
        }
    }

    #endregion
}
