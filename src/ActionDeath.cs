/*
 * Plays the death animation, waits one second and then hands control back through OnStateExit.
 * CheckConditions always passes. OnExit stops the wait, so a state change within that second skips
 * the exit call.
 */
using UnityEngine;
using System.Collections;

public class ActionDeath : IAction {
    private Character mCharacter;

    public ActionDeath() { }

    public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources) {
        return true;
    }

    public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller) {
        mCharacter = character;
        mCharacter.StartCoroutine(die(caller));
    }

    private IEnumerator die(AIInterface caller) {
        Debug.Log("settinge death animation");
        mCharacter.SetAnimation("Die");
        Debug.Log("waiting to die");
        // The one-second wait is fixed and is not reported to the controller through
        // ProcessStarted.
        yield return new WaitForSeconds(1);
        Debug.Log("dead");
        if (caller != null) {
            caller.OnStateExit();
        }
    }

    public void OnExit() {
        Debug.Log("death action exit");
        mCharacter.StopAllCoroutines();
    }

    public void OnTriggerEnter(Collider other) { }

    public void OnDayPhaseChange(DayPhase newPhase) { }
}
