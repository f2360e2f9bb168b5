/*
 * Plays this character's one-shot FMOD sound events at its current position. The event paths are
 * chosen in the inspector through EventRef fields. Some method names differ from their field
 * names: PlayHelloSound uses attractAttention, PlayAreaAttackSound uses attack2Sound, and
 * PlayChangeJobSound uses jobChange.
 */
using UnityEngine;
using FMODUnity;

public class CharacterAudio : MonoBehaviour
{
    [EventRef]
    public string hit;
    [EventRef]
    public string attack;
    [EventRef]
    public string attack2Sound;
    [EventRef]
    public string cheer;
    [EventRef]
    public string attractAttention;
    [EventRef]
    public string loot;
    [EventRef]
    public string jobChange;

    public void StartWalkSound()
    {
    }

    public void StopWalkSound()
    {
    }

    public void PlayHitSound()
    {
        // PlayOneShot uses the position at the moment of the call, so the sound does not follow
        // the character afterwards.
        RuntimeManager.PlayOneShot(hit, transform.position);
    }

    public void PlayAttackSound()
    {
        RuntimeManager.PlayOneShot(attack, transform.position);
    }

    public void PlayAreaAttackSound()
    {
        RuntimeManager.PlayOneShot(attack2Sound, transform.position);
    }

    public void PlayLootSound()
    {
        RuntimeManager.PlayOneShot(loot, transform.position);
    }

    public void PlayHelloSound()
    {
        RuntimeManager.PlayOneShot(attractAttention, transform.position);
    }

    public void PlayCheerSound()
    {
        RuntimeManager.PlayOneShot(cheer, transform.position);
    }

    public void PlayChangeJobSound()
    {
        RuntimeManager.PlayOneShot(jobChange, transform.position);
    }
}
