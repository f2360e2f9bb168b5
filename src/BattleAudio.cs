/*
 * Picks the starting battle music and sequences announcement sounds into the fight theme through
 * the WorldMusic singleton. Start reads the current transition value and either jumps straight to
 * 55 or holds a bridging value for two seconds and then sets 55. Each announcement plays its
 * one-shot at this object's position and, after a delay, calls WorldMusic.BattleStart, which holds
 * 125 for two more seconds before applying the value given here. Victory and defeat are passed on
 * unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FMODUnity;

public class BattleAudio : MonoBehaviour
{
    [EventRef]
    public string wolfAnnouncement;
    [EventRef]
    public string chupacabraAnnouncement;
    [EventRef]
    public string spiderAnnouncement;

	void Start()
	{
        // The checks run in order, and the exact values match only when they were assigned
        // verbatim, for example through SetTransitionValue. A value of 60 falls through to the
        // final else and gets 55 at once.
        if( (WorldMusic.GetInstance().transitionValueUpdate >= 0f && WorldMusic.GetInstance().transitionValueUpdate <= 5f) || (WorldMusic.GetInstance().transitionValueUpdate == 175f) || (WorldMusic.GetInstance().transitionValueUpdate == 197f) || (WorldMusic.GetInstance().transitionValueUpdate == 213f) || (WorldMusic.GetInstance().transitionValueUpdate == 253f) || (WorldMusic.GetInstance().transitionValueUpdate == 257f))
        {
            WorldMusic.GetInstance().SetTransitionValue(55.0f);
        }
        else if(WorldMusic.GetInstance().transitionValueUpdate >= 180f && WorldMusic.GetInstance().transitionValueUpdate <= 210f)
        {
            // For example, a current value of 190 becomes 203 now and 55 two seconds later.
            WorldMusic.GetInstance().SetTransitionValue(203.0f);
            StartCoroutine(changeAfterDelay(55.0f, 2.0f));
        }
        else if(WorldMusic.GetInstance().transitionValueUpdate >= 130f && WorldMusic.GetInstance().transitionValueUpdate <= 170f)
        {
            WorldMusic.GetInstance().SetTransitionValue(199.0f);
            StartCoroutine(changeAfterDelay(55.0f, 2.0f));
        }
        else if(WorldMusic.GetInstance().transitionValueUpdate >= 220f && WorldMusic.GetInstance().transitionValueUpdate <= 230f)
        {
            WorldMusic.GetInstance().SetTransitionValue(247.0f);
            StartCoroutine(changeAfterDelay(55.0f, 2.0f));
        }
        else if(WorldMusic.GetInstance().transitionValueUpdate >= 230f && WorldMusic.GetInstance().transitionValueUpdate <= 245.0f)
        {
            WorldMusic.GetInstance().SetTransitionValue(264.0f);
            StartCoroutine(changeAfterDelay(55.0f, 2.0f));
        }
        else
        {
            WorldMusic.GetInstance().SetTransitionValue(55.0f);
        }
	}

    IEnumerator changeAfterDelay(float value, float delay)
    {
        yield return new WaitForSeconds(delay);
        WorldMusic.GetInstance().SetTransitionValue(value);
    }

    IEnumerator startAfterDelay(float value, float delay)
    {
        yield return new WaitForSeconds(delay);
        // Called from the announcement methods below. The delays add up, so the wolf announcement
        // reaches 140 seven seconds after the call: 5 seconds here, then 2 seconds inside
        // BattleStart.
        WorldMusic.GetInstance().BattleStart(value);
    }

    public void PlayTribeAnnouncement()
    {
        // This path plays no one-shot of its own and waits twice as long as the creature
        // announcements.
        StartCoroutine(startAfterDelay(140f, 10f));    
    }

    public void PlayWolfAnnouncement()
    {
        RuntimeManager.PlayOneShot(wolfAnnouncement, transform.position);
        StartCoroutine(startAfterDelay(140f, 5f));    
    }

    public void PlayChupacabraAnnouncement()
    {
        RuntimeManager.PlayOneShot(chupacabraAnnouncement, transform.position);
        StartCoroutine(startAfterDelay(150f, 5f));
    }

    public void PlaySpiderAnnouncementSound()
    {
        RuntimeManager.PlayOneShot(spiderAnnouncement, transform.position);
        StartCoroutine(startAfterDelay(160f, 5f));
    }

    public void BattleVictory()
    {
        WorldMusic.GetInstance().BattleVictory();
    }

    public void BattleDefeat()
    {
        WorldMusic.GetInstance().BattleDefeat();
    }
}
