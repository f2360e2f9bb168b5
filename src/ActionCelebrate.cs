/*
 * Plays a short celebration: the character idles for 1 to 2 seconds, then cheers with a sound for
 * 3 to 5 seconds, and finally calls OnStateExit so the caller chooses the next state.
 */
using UnityEngine;
using System.Collections;

public class ActionCelebrate : IAction
{
    private Character mCharacter;

    public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources)
    {
        return true;
    }

    public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
    {
        mCharacter = character;
        // Unlike the attack actions, the coroutine starts without checking whether the object is
        // active.
        mCharacter.StartCoroutine(execute(audio, caller));
    }

    public void OnExit()
    {
        mCharacter.StopAllCoroutines();
    }

    IEnumerator execute(CharacterAudio audio, AIInterface caller)
    {
        mCharacter.SetAnimation("Idle");

        float randomValue = Random.Range(1f, 2f);
        yield return new WaitForSeconds(randomValue);

        mCharacter.SetAnimation("Cheer");
        audio.PlayCheerSound();
        randomValue = Random.Range(3f, 5f);
        yield return new WaitForSeconds(randomValue);

        if (caller != null)
            caller.OnStateExit();
    }

    public void OnTriggerEnter(Collider other)
    {

    }

    public void OnDayPhaseChange(DayPhase newPhase)
    {

    }
}
