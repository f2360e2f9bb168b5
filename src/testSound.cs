/*
 * Plays an FMOD event for the lifetime of this object and writes the public value into its
 * "Weather" parameter every frame, so edits made in the inspector are heard.
 */
using UnityEngine;

public class testSound : MonoBehaviour {

    [FMODUnity.EventRef]
    public string rolling;
    FMOD.Studio.EventInstance rollingEv;
    FMOD.Studio.ParameterInstance rollingSpeedParam;
    public int value;
	// Use this for initialization
	void Start () {
        rollingEv = FMODUnity.RuntimeManager.CreateInstance(rolling);
        rollingEv.getParameter("Weather", out rollingSpeedParam);
        rollingSpeedParam.setValue(value);
        rollingEv.start();
    }
	
    void Update()
    {
        rollingSpeedParam.setValue(value);
    }

    void OnDestroy()
    {
        // The sound is stopped with a fade-out before the instance is released.
        rollingEv.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
        rollingEv.release();
    }

}
