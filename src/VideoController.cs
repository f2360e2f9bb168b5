/*
 * Holds the video settings behind a static instance. Awake reads isSixtyOn from PlayerPrefs,
 * defaulting to off. ApplySettings sets the target frame rate to 60 or 30 and saves the flag.
 */
using UnityEngine;

public class VideoController : MonoBehaviour {
    private static VideoController mInstance;
    public int resolutionIndex;
    public AntiAliasingOptions antiAliasing;
    public bool isFullScreen;
    public bool vSync;
    public bool isSixtyOn;
    public Resolution[] resolutions;

    void Awake()
    {
        mInstance = this;

        if (PlayerPrefs.HasKey("isSixtyOn"))
        {
            // Any nonzero stored value means 60.
            isSixtyOn = PlayerPrefs.GetInt("isSixtyOn") == 0 ? false : true;
        }
        else
        {
            isSixtyOn = false;
        }

        ApplySettings();
    }

    public static VideoController GetInstance()
    {
        return mInstance;
    }

    public void ApplySettings()
    {
        if (isSixtyOn)
        {
            Application.targetFrameRate = 60;
            PlayerPrefs.SetInt("isSixtyOn", 1);
        }
        else
        {
            Application.targetFrameRate = 30;
            PlayerPrefs.SetInt("isSixtyOn", 0);
        }
    }
}
