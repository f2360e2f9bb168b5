/*
 * Sets the temple gate's position from saved progress and opens it on request. Start snaps the
 * gate to downY or upY from the captured flag in the current save slot. Open animates it down and
 * unlocks the area only when the tween ends. GetInstance returns whichever gate ran Awake last.
 */
using UnityEngine;
using DG.Tweening;
using FMODUnity;

/// <summary>
/// Temple entrance gate: lowered when the Temple area is captured, otherwise raised until Open is
/// called.
/// </summary>
public class TempleGate : MonoBehaviour
{
    public Transform gateTransform;
    public GameObject hideIfUnlocked;

    static TempleGate mInstance = null;

    public float upY;
    public float downY;

    [EventRef]
    public string openGateSound;

    void Awake()
    {
        mInstance = this;    
    }

    public static TempleGate GetInstance()
    {
        return mInstance;
    }
    
    void Start()
    {
        // capturedAreas is indexed by the GameArea value, so it needs an entry at the Temple
        // index.
        bool templeUnlocked = SaveLoadUtility.GetInstance().GetCurrentSaveSlot().capturedAreas[(int)GameArea.Temple];

        if(templeUnlocked)
        {
            gateTransform.localPosition = new Vector3(gateTransform.localPosition.x, downY, gateTransform.localPosition.z);
            hideIfUnlocked.SetActive(false);
        }
        else
        {
            gateTransform.localPosition = new Vector3(gateTransform.localPosition.x, upY, gateTransform.localPosition.z);
            hideIfUnlocked.SetActive(true);
        }
    }

    public Transform GetTempleGatePosition()
    {
        return gateTransform;
    }

    public void Open(float duration)
    {
		// The achievement and the sound fire at once, before the gate has moved. Hiding the
		// object, showing the message and calling UnlockArea wait for the tween's OnComplete.
		GameCenter.GetInstance().PostAchievement("Temple", 100.0, 1);
        RuntimeManager.PlayOneShot(openGateSound, gateTransform.position);
        gateTransform.DOLocalMoveY(downY, duration).OnComplete(()=>
        {
            hideIfUnlocked.SetActive(false);
            MessagesUI.GetInstance().ShowMessage(MessageNames.TempleAreaUnlocked);
            GameAreas.GetInstance().UnlockArea(GameArea.Temple);
        });
    }
}
