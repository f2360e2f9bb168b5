/*
 * Walks the character to the rightmost x point it reports and then drops its carried resources,
 * reporting the run to the controller as Escape. CheckConditions requires a non-empty load.
 * OnStart starts the coroutine only while the character's GameObject is active, since Unity can't
 * start a coroutine on an inactive object.
 */
using UnityEngine;
using System.Collections;

public class ActionEscape : IAction {
    private Character mCharacter;

    public ActionEscape() { }

    public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources) {
        return resources.GetResourceQuantity() > 0;
    }

    public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller) {
        mCharacter = character;
        if (mCharacter.gameObject.activeSelf) {
            mCharacter.StartCoroutine(execute(mCharacter.GetRightMostXPoint(), items, resources, caller));
        }
    }

    public void OnExit() {
        mCharacter.StopAllCoroutines();
    }

    private IEnumerator execute(float x, CharacterItems items, CharacterResources resources, AIInterface caller) {
        mCharacter.SetAnimation("Walk");
        mCharacter.FlipToLookAtPoint(x);
        Vector3 exitPosition = new Vector3(x, mCharacter.transform.position.y, mCharacter.transform.position.z);

        caller.ProcessStarted(CharacterState.Escape, 1);

        // The walk ends within one unit of that point. The load is removed only after arrival, so
        // stopping the action on the way keeps it.
        while (Vector3.Distance(exitPosition, mCharacter.transform.position) > 1f) {
            mCharacter.WalkTowards(exitPosition);
            yield return null;
        }
        mCharacter.SetAnimation("Idle");
        resources.RemoveResouces();


        caller.ProcessEnded(CharacterState.Escape);
        if (caller != null) {
            caller.OnStateExit();
        }
    }

    public void OnTriggerEnter(Collider other) { }

    public void OnDayPhaseChange(DayPhase newPhase) { }
}
