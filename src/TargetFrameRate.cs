/*
 * Keeps the 30 and 60 frame rate toggles mutually exclusive and stores the choice in
 * VideoController's isSixtyOn flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetFrameRate : MonoBehaviour
{

    public Toggle sixty;
    public Toggle thirty;
    [FMODUnity.EventRef]
    public string buttonClick;
    // Use this for initialization
    void Start()
    {
        // Start goes through the handlers, so the toggles match the stored setting and the click
        // sound plays once.
        if (VideoController.GetInstance().isSixtyOn)
        {
            ToggleSixty(true);
        }
        else
        {
            ToggleThirty(true);
        }
    }

    public void ToggleThirty(bool isON)
    {
        FMODUnity.RuntimeManager.PlayOneShot(buttonClick, this.transform.position);
        thirty.isOn = isON;
        sixty.isOn = !isON;
        VideoController.GetInstance().isSixtyOn = !isON;
    }

    public void ToggleSixty(bool isON)
    {
        FMODUnity.RuntimeManager.PlayOneShot(buttonClick, this.transform.position);
        thirty.isOn = !isON;
        sixty.isOn = isON;
        VideoController.GetInstance().isSixtyOn = isON;
    }
}
