/*
 * Crossfades one looping FMOD ambience event between day, night, rain and snow layers.
 * DayNightController phase events flip isDay: at once at dawn and dusk, and after an eighth of the
 * cycle at night and day. Update then moves dayValue and nightValue toward their targets by a
 * fixed step each frame and writes all four values into the event. Rain and snow levels arrive
 * through the two setters and pass straight to their parameters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FMODUnity;
using FMOD.Studio;

public class DayNightAudio : MonoBehaviour
{
	[EventRef]
	public string ambience;
    /// <summary>
    /// One instance lives for this object's lifetime and is stopped with a fade and released in
    /// OnDestroy.
    /// </summary>
    EventInstance ambienceEvent;

    ParameterInstance dayParam;
    ParameterInstance nightParam;
    ParameterInstance rainParam;
    ParameterInstance snowParam;

    public float dayValue = 0.5f;
    public float nightValue = 0.0f;
    public float rainValue = 0.0f;
    public float snowValue = 0.0f;

    private bool isDay = true;

	void OnEnable()
	{
		// Subscribing on enable and removing on disable keeps a disabled component from reacting
		// to phase changes.
		DayNightController.OnDayPhaseChange += OnDayPhaseChange;
	}

	void OnDisable()
	{
		DayNightController.OnDayPhaseChange -= OnDayPhaseChange;
	}

    void OnDestroy()
    {
        // Removing a handler that is not subscribed does nothing in C#, so this second removal
        // after OnDisable does no harm.
        DayNightController.OnDayPhaseChange -= OnDayPhaseChange;
        ambienceEvent.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
        ambienceEvent.release();
    }

    void Start()
    {
        // The parameters are looked up by name once here, and Update reuses the handles every
        // frame.
        ambienceEvent = RuntimeManager.CreateInstance(ambience);
        ambienceEvent.getParameter("Day", out dayParam);
        ambienceEvent.getParameter("Night", out nightParam);
        ambienceEvent.getParameter("Snowstrom", out snowParam);
        ambienceEvent.getParameter("Rain", out rainParam);
        ambienceEvent.start();
    }

    void Update()
    {
        if(rainValue > 0.0f || snowValue > 0.0f)
        {
            // The stronger weather wins. For example, rain 0.3 and snow 0.6 give 0.6,
            // leaving 0.4 for the day or night layer.
            float weatherValue = rainValue > snowValue ? rainValue : snowValue;
            // Whatever the weather does not take goes to the active day or night layer, capped at
            // 1 - weather.
            float remainingVolume = (weatherValue * -1.0f) + 1.0f;
            if(isDay)
            {
                if(nightValue > 0.0f)
                    nightValue -= 0.001f;
                // The step is per frame, not per second, so going from 0 to 1 takes 1000 frames,
                // about 17 seconds at 60 fps. Once the value reaches its target it moves back and
                // forth by 0.001 around it.
                if(dayValue < remainingVolume)
                    dayValue += 0.001f;
                else
                    dayValue -= 0.001f;
            }
            else
            {
                if(nightValue < remainingVolume)
                    nightValue += 0.001f;
                else
                    nightValue -= 0.001f;
                
                if(dayValue > 0.0f)
                    dayValue -= 0.001f;
            }
        } 
        else
        {
            // With clear weather the active layer climbs to 1 and the other falls toward 0.
            if(isDay)
            {
                if(nightValue > 0.0f)
                    nightValue -= 0.001f;
                if(dayValue < 1.0f)
                    dayValue += 0.001f;
            }
            else
            {
                if(nightValue < 1.0f)
                    nightValue += 0.001f;
                if(dayValue > 0.0f)
                    dayValue -= 0.001f;
            }
        } 

        dayParam.setValue(dayValue); 
        nightParam.setValue(nightValue);
        rainParam.setValue(rainValue); 
        snowParam.setValue(snowValue);
    }

	public void OnDayPhaseChange(DayPhase newPhase)
    {
        // Dawn and Dusk switch at once, while Night and Day schedule the opposite switch an eighth
        // of a cycle later.
        if(newPhase == DayPhase.Dawn)
        {
            isDay = true;
        }
        else if(newPhase == DayPhase.Dusk)
        {
            isDay = false;
        }
        else if(newPhase == DayPhase.Night)
        {
            StartCoroutine(earlyDayTransition());
        }
        else if(newPhase == DayPhase.Day)
        {
            StartCoroutine(earlyNightTransition());
        } 
    }

    IEnumerator earlyDayTransition()
    {
        // dayCycleLength / 4 * 0.5 is an eighth of the cycle; a 240-second cycle waits 30 seconds.
        yield return new WaitForSeconds(DayNightController.GetInstance().dayCycleLength / 4f * 0.5f);
        isDay = true;
    }

    IEnumerator earlyNightTransition()
    {
        yield return new WaitForSeconds(DayNightController.GetInstance().dayCycleLength / 4f * 0.5f);
        isDay = false;
    }

    public void SetRainVolumeNormalized(float normalizedValue)
    {
        rainValue = normalizedValue;
    }

    public void SetSnowVolumeNormalized(float normalizedValue)
    {
        snowValue = normalizedValue;
    }

}
