/*
 * Walks the character to the target object and plays a one-second opening animation, reported to
 * the controller as OpenSack, before handing control back through OnStateExit. CheckConditions
 * always passes. The target given to OnStart must not be null, since execute reads its position at
 * once.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class ActionCollectTreasure : IAction {

    private Character mCharacter;

    public ActionCollectTreasure() { }

    public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources) {
        return true;
    }

    public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller) {
        mCharacter = character;
        mCharacter.StartCoroutine(execute(target, audio, caller));
    }

    private IEnumerator execute(GameObject target, CharacterAudio audio, AIInterface caller) {
        Vector3 targetPosition = new Vector3(target.transform.position.x, mCharacter.transform.position.y, mCharacter.transform.position.z);
        mCharacter.FlipToLookAtPoint(targetPosition.x);

        // The stop radius here is 0.5, wider than the 0.1 used for trees; the walk sound and
        // animation start only outside it, so a target already in reach goes straight to opening.
        if (Vector3.Distance(targetPosition, mCharacter.transform.position) > .5f) {
            audio.StartWalkSound();
            mCharacter.SetAnimation("Walk");
        }

        while (Vector3.Distance(targetPosition, mCharacter.transform.position) > .5f) {
            mCharacter.WalkTowards(targetPosition);
            yield return null;
        }
        audio.StopWalkSound();

        float duration = 1;
        caller.ProcessStarted(CharacterState.OpenSack, duration);
        mCharacter.SetAnimation("CollectWood");
        yield return new WaitForSeconds(duration);

        mCharacter.SetAnimation("Idle");

        if (caller != null) {
            caller.OnStateExit();
        }
    }

    public void OnExit() {
        mCharacter.StopAllCoroutines();
    }

    public void OnTriggerEnter(Collider other) { }

    public void OnDayPhaseChange(DayPhase newPhase) { }
}
