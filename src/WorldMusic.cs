/*
 * Owns the single looping FMOD soundtrack and exposes it as one number, transitionValueUpdate,
 * which Update copies into the Transition_1 parameter every frame. Other scripts reach it through
 * GetInstance. They either set the number outright with SetTransitionValue, which cancels a
 * running fade, or start a DOTween fade with FadeTransitionValue. Day phases, building and item
 * milestones, and the dramatic cues use isDay to choose a day or night target. The battle calls
 * chain delayed coroutines that step the value through several points before returning it to
 * transitionValueBeforeBattle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FMODUnity;
using FMOD.Studio;
using DG.Tweening;

public class WorldMusic : MonoBehaviour
{
    [EventRef]
    public string soundtrack;
    EventInstance soundtrackEvent;
    ParameterInstance transition;
    ParameterInstance cutoffParam;

    bool isDay = false;

    public float transitionValueUpdate = 0.0f;
    /// <summary>
    /// In this class it is assigned only by earlyNightTransition, as 5 or 50.
    /// </summary>
    public float transitionValueBeforeBattle = 0.0f;
    public float morningValue = 0.0f;

    Sequence mySequence;

    static WorldMusic mInstance = null;

    void Awake()
    {
        // The instance and the playing event exist from Awake, so other scene scripts can call
        // SetTransitionValue in their Start.
        mInstance = this;
        soundtrackEvent = RuntimeManager.CreateInstance(soundtrack);
        soundtrackEvent.getParameter("Transition_1", out transition);
        soundtrackEvent.getParameter("Cutoff_Filter", out cutoffParam);
        soundtrackEvent.start(); 
    }

    public static WorldMusic GetInstance()
    {
        return mInstance;
    }

    void OnEnable()
    {
        DayNightController.OnDayPhaseChange += OnDayPhaseChange;
    }

    void OnDisable()
    {
        DayNightController.OnDayPhaseChange -= OnDayPhaseChange;
    }

    void Update()
    {     
        // Because the field is written to FMOD every frame, tweens and coroutines only need to
        // change the field.
        transition.setValue(transitionValueUpdate); 
    }  

    void OnDestroy()
    {
        soundtrackEvent.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
        soundtrackEvent.release();
    }

    public void OnDayPhaseChange(DayPhase newPhase)
    {
        if(newPhase == DayPhase.Dawn)
        {
            isDay = true;
            Debug.Log("transitionValueUpdate = " + transitionValueUpdate);
        }
        else if(newPhase == DayPhase.Day)
        {
            isDay = true;
            // Only Day schedules the switch to the night value; Night just clears isDay.
            StartCoroutine(earlyNightTransition());
        }
        else if(newPhase == DayPhase.Dusk)
        {
            isDay = false;
        }  
        else if(newPhase == DayPhase.Night)
        {
            isDay = false;
        }   
    }

    IEnumerator earlyDayTransition(float delay)
    {
        yield return new WaitForSeconds(delay);
        // The fade lasts for the rest of the current cycle: with a 240-second cycle at time 200,
        // it runs for 40 seconds.
        float remainingTime = DayNightController.GetInstance().dayCycleLength - DayNightController.GetInstance().currentCycleTime;
        isDay = true;
        // Half the time the value jumps to 115, and otherwise it fades to 55 or 65 with a quarter
        // chance each.
        if(UnityEngine.Random.Range(0.0f, 1.0f) >= 0.5f)
        {
            if(UnityEngine.Random.Range(0.0f, 1.0f) >= 0.5f)
            {
                FadeTransitionValue(55f, remainingTime);
            }
            else
            {
                FadeTransitionValue(65f, remainingTime);
            }
        }
        else
        {
            transitionValueUpdate = 115.0f;
        }
    }

    IEnumerator earlyNightTransition()
    {
        float eighthOfDay = DayNightController.GetInstance().dayCycleLength / 4f * 0.5f;
        yield return new WaitForSeconds(eighthOfDay);
        isDay = false;
        // The exact comparison matches the 115 set by earlyDayTransition or by a direct
        // SetTransitionValue(115), but not a value a fade passes through.
        if(transitionValueUpdate == 115.0f)
        {
            transitionValueUpdate = 5.0f;
            transitionValueBeforeBattle = 5f;
        }
        else
        {
            // The fade to the night value takes the same eighth of a cycle that was just waited.
            FadeTransitionValue(50.0f, eighthOfDay);
            transitionValueBeforeBattle = 50f;
        }
    }

    public void OnBuildingComplete(Building building)
    {
        if(building == Building.Cabin || building == Building.Shipyard)
        {
            if(isDay)
            {
                FadeTransitionValue(75.0f, 2.0f);
            }
            else
            {
                FadeTransitionValue(40.0f, 2.0f);
            }
        } 
        else if (building == Building.WoodenBridge || building == Building.RestoreTemple)
        {
            if(isDay)
            {
                FadeTransitionValue(75.0f, 2.0f);
            }
            else
            {
                FadeTransitionValue(40.0f, 2.0f);
            }
        }
    }

    public void OnItemDiscovered(Item item)
    {
        if(item == Item.Cart || item == Item.WoodenShip || item == Item.Shield || item == Item.IronAxe)
        {
            if(isDay)
            {
                FadeTransitionValue(75.0f, 2.0f);
            }
            else
            {
                FadeTransitionValue(40.0f, 2.0f);
            }
        }
    }

    public void DramaticMusic()
    {
        if(isDay)
        {
            FadeTransitionValue(95.0f, 2.0f);
        }
        else
        {
            FadeTransitionValue(30.0f, 2.0f);
        }
    }

    public void MoreDramticMusic()
    {
         if(isDay)
        {
            FadeTransitionValue(105.0f, 2.0f);
        }
        else
        {
            FadeTransitionValue(20.0f, 2.0f);
        }
    }

    public void BattleStart(float value)
    {
        // It holds 125 for two seconds before switching to the value for the particular fight.
        transitionValueUpdate = 125f;
        StartCoroutine(changeAfterDelay(value, 2.0f));
    }

    IEnumerator changeAfterDelay(float value, float delay)
    {
        yield return new WaitForSeconds(delay);
        transitionValueUpdate = value;
    }

    public void BattleVictory()
    {
        // The sequence is 163 now, 303 after 1 second, and the pre-battle value after 5 seconds.
        // At 6 seconds earlyDayTransition waits 6 more seconds and then chooses a day value.
        transitionValueUpdate = 163.0f;
        StartCoroutine(changeAfterDelay(303.0f, 1f));
        // transitionValueBeforeBattle is read now, when the coroutine is created, not when it
        // fires.
        StartCoroutine(changeAfterDelay(transitionValueBeforeBattle, 5f));
        StartCoroutine(earlyDayTransition(6f));
    }

    public void BattleDefeat()
    {
        // Defeat holds 167 until another call changes the value.
        transitionValueUpdate = 167.0f;
    }

    public void CutoffOn()
    {
		cutoffParam.setValue(0.6f);
    }

    public void CutoffOff()
    {
		cutoffParam.setValue(0);
    }

    public void SetTransitionValue(float value)
    {
        if(mySequence != null)
        {
            // Killing the fade first stops the tween from overwriting the value set here on its
            // next update.
            mySequence.Kill();
        }
        transitionValueUpdate = value;
    }

    public void FadeTransitionValue(float value, float duration)
    {
        if(mySequence != null)
        {
            mySequence.Kill();
        }
        // Each fade starts from the current value through the getter, and any previous fade is
        // killed so that two tweens never write the field at once.
        mySequence = DOTween.Sequence(); 
        mySequence.
        Append(DOTween.To(()=> transitionValueUpdate, x=> transitionValueUpdate = x, value, duration));
    }
}
