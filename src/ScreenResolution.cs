/*
 * Drives a video settings panel. Each Toggle method plays the click sound, changes one field on
 * the VideoController instance and redraws the labels. OnEnable also calls UpdateUI, so the labels
 * show VideoController's current values whenever the panel opens. Apply is the one method here
 * that calls ApplySettings.
 */
using System;
using FMODUnity;
using UnityEngine;
using UnityEngine.UI;
public class ScreenResolution : MonoBehaviour
{
    public Text resolutionText;
    public Text fullscreenText;
    public Text fpsText;
    public Text vSyncText;
    public Text antiAliasingText;
    [EventRef]
    public string buttonClick;
    private void OnEnable()
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        // resolutionIndex must lie inside resolutions. The label reads width*height@refresh, for
        // example 1920*1080@60.
        Resolution res = VideoController.GetInstance().resolutions[VideoController.GetInstance().resolutionIndex];
        resolutionText.text = res.width + "*" + res.height + "@" + res.refreshRate;

        // The frame-rate label is fixed text ending in 60 or 30 and is not localized, unlike the
        // fullscreen and vsync labels.
        if (VideoController.GetInstance().isSixtyOn)
        {
            fpsText.text = "帧: 60";
        }
        else
        {
            fpsText.text = "帧: 30";
        }
        if (VideoController.GetInstance().isFullScreen)
        {
            fullscreenText.text = LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.FULLSCREEN) + " : " +
                                  LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.ON);
        }
        else
        {
            fullscreenText.text = LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.FULLSCREEN) + " : " +
                                  LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.OFF);
        }

        if (VideoController.GetInstance().vSync)
        {
            vSyncText.text = LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.V_SYNC) + " : " +
                             LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.ON);
        }
        else
        {
            vSyncText.text = LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.V_SYNC) + " : " +
                             LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.OFF);
        }

        // Anti-aliasing labels are fixed English text; a value without a case keeps the previous
        // text.
        switch (VideoController.GetInstance().antiAliasing)
        {
            case AntiAliasingOptions.NONE:
                antiAliasingText.text = "ANTI-ALIASING : NONE";
                break;
            case AntiAliasingOptions.x2:
                antiAliasingText.text = "ANTI-ALIASING * 2";
                break;
            case AntiAliasingOptions.x4:
                antiAliasingText.text = "ANTI-ALIASING * 4";
                break;
            case AntiAliasingOptions.x8:
                antiAliasingText.text = "ANTI-ALIASING * 8";
                break;
        }
    }

    public void ToggleResolution()
    {
        RuntimeManager.PlayOneShot(buttonClick, transform.position);

        //if there's still room to go up in resolution option array, go up
        if (VideoController.GetInstance().resolutionIndex < VideoController.GetInstance().resolutions.Length - 1)
        {
            VideoController.GetInstance().resolutionIndex++;
        }
        else
        {
            //otherwise reset to 0
            VideoController.GetInstance().resolutionIndex = 0;
        }
        UpdateUI();
    }

    public void ToggleFPS()
    {
        RuntimeManager.PlayOneShot(buttonClick, transform.position);

        VideoController.GetInstance().isSixtyOn = !VideoController.GetInstance().isSixtyOn;
        UpdateUI();
    }

    public void ToggleFullscreen()
    {
        RuntimeManager.PlayOneShot(buttonClick, transform.position);

        VideoController.GetInstance().isFullScreen = !VideoController.GetInstance().isFullScreen;
        UpdateUI();
    }

    public void ToggleVSync()
    {
        RuntimeManager.PlayOneShot(buttonClick, transform.position);

        VideoController.GetInstance().vSync = !VideoController.GetInstance().vSync;
        UpdateUI();
    }

    public void ToggleAntiAliasing()
    {
        RuntimeManager.PlayOneShot(buttonClick, transform.position);

        // Steps through the enum by its int value and wraps to NONE after the last name, which
        // requires the values to run from 0 to count - 1.
        if ((int)VideoController.GetInstance().antiAliasing < Enum.GetNames(typeof(AntiAliasingOptions)).Length - 1)
        {
            VideoController.GetInstance().antiAliasing++;
        }
        else
        {
            VideoController.GetInstance().antiAliasing = AntiAliasingOptions.NONE;
        }
        UpdateUI();
    }

    /// <summary>
    /// The toggles only change VideoController fields; this call hands them to ApplySettings.
    /// </summary>
    public void Apply()
    {
        VideoController.GetInstance().ApplySettings();
    }
}
