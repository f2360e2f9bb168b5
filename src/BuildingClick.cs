/*
 * Component on a building that restores its built state from the current save slot at Start and
 * enables its collider once construction finishes. It plays its indicator particles while at least
 * one worker uses it. Work actions call StartUsingBuilding and StopUsingBuilding around a job, and
 * the counter between them decides when the indicator stops.
 */
using UnityEngine;

public class BuildingClick : MonoBehaviour
{
    public Building assignedBuilding;
    [FMODUnity.EventRef]
    public string construction;
    public ParticleSystem indicator;
    public Animator mAnimator;
    public Collider mCollider;
    public GameObject mAudio;

    /// <summary>
    /// Stays meaningful only when each StopUsingBuilding follows a StartUsingBuilding; the
    /// indicator is stopped only when this is exactly zero.
    /// </summary>
    private int numberOfWorkersUsingThisBuilding = 0;
   
    private void Awake()
    {
        if (mAudio != null)
        {
            mAudio.SetActive(false);
        }
    }

    private void Start()
    {
        // The save slot's isBuilt array is indexed by the Building enum value.
        bool isBuilt = SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isBuilt[(int)assignedBuilding];
        SetBuiltStatus(isBuilt);
    }

    public void StartBuilding(float duration)
    {
        mAnimator.SetTrigger("Build");
        // The collider, and with it clicking, is enabled only after the build duration elapses.
        StartCoroutine(waitForBuildingToFinish(duration));
    }
    private System.Collections.IEnumerator waitForBuildingToFinish(float duration)
    {
        yield return new WaitForSeconds(duration);
        mCollider.enabled = true;
    }
    public void OnClick()
    {
        Debug.Log("activated building " + assignedBuilding);
    }
    public void PlayConstructionSound()
    {
        FMODUnity.RuntimeManager.PlayOneShot(construction,transform.position);
    }
    public void SetBuiltStatus(bool isBuilt)
    {
        if (isBuilt)
        {
            mAnimator.SetTrigger("Built");
            mCollider.enabled = true;
            // Re-applying the built state keeps the indicator in step with the current worker
            // count.
            if (numberOfWorkersUsingThisBuilding == 0)
            {
                if (indicator != null)
                {
                    indicator.Stop();
                }
            }
            else
            {
                if (indicator != null)
                {
                    indicator.Play();
                }
            }
        }
        else
        {
            mCollider.enabled = false;
            if (indicator != null)
            {
                indicator.Stop();
            }
        }
    }
    public void StartUsingBuilding()
    {
        numberOfWorkersUsingThisBuilding++;
        if (indicator != null)
        {
            indicator.Play();
        }
    }
    public void StopUsingBuilding()
    {
        numberOfWorkersUsingThisBuilding--;
        if (numberOfWorkersUsingThisBuilding == 0 && indicator != null)
        {
            indicator.Stop();
        }
    }

}
