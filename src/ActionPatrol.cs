/*
 * Keeps the character wandering around a target object until the action is stopped. Each pass
 * picks a random x within four units either side of the target. That range is clamped to the
 * character's own x limits and, when a GameAreas instance exists, to the current area's extents.
 * The character walks there if it is more than 0.5 away, then idles for two seconds. The loop
 * never ends by itself and never calls OnStateExit, so only OnExit ends it.
 */
using UnityEngine;
using System.Collections;

public class ActionPatrol : IAction {
    private Character mCharacter;

    public ActionPatrol() { }

    public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources) {
        return true;
    }

    public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller) {
        mCharacter = character;
        if (mCharacter.gameObject.activeSelf && target != null) {
            mCharacter.StartCoroutine(standAndGuard(target, audio, caller));
        }

    }

    private IEnumerator standAndGuard(GameObject target, CharacterAudio audio, AIInterface caller) {
        while (true) {
            // The range is recomputed each pass from the target's current x; for example, a target
            // at x 10 with a left limit of 8 gives a range of 8 to 14.
            float patrolMaxLeftX = target.transform.position.x - 4;
            float patrolMaxRightX = target.transform.position.x+ 4;

            // We limit the patrol so the character is always in bounds
            if (patrolMaxLeftX < mCharacter.GetLeftMostXPoint())
                patrolMaxLeftX = mCharacter.GetLeftMostXPoint();
            if (GameAreas.GetInstance() != null && patrolMaxLeftX < GameAreas.GetInstance().GetAreaLeftExtent())
                patrolMaxLeftX = GameAreas.GetInstance().GetAreaLeftExtent();

            if (patrolMaxRightX > mCharacter.GetRightMostXPoint())
                patrolMaxRightX = mCharacter.GetRightMostXPoint();
            if (GameAreas.GetInstance() != null && patrolMaxRightX > GameAreas.GetInstance().GetAreaRightExtent())
                patrolMaxRightX = GameAreas.GetInstance().GetAreaRightExtent();

            //We randomize between the passed target range and the extent for the bounds
            Vector3 patrolTo = new Vector3(Random.Range(patrolMaxLeftX, patrolMaxRightX), mCharacter.transform.position.y, mCharacter.transform.position.z);
            mCharacter.FlipToLookAtPoint(patrolTo.x);

            if (Vector3.Distance(patrolTo, mCharacter.transform.position) > .5f) {
                audio.StartWalkSound();
                mCharacter.SetAnimation("Walk");
                //We walk towards our destination after turning around
                while (Vector3.Distance(patrolTo, mCharacter.transform.position) > .5f) {
                    mCharacter.WalkTowards(patrolTo);
                    yield return null;
                }
            }
            audio.StopWalkSound();

            mCharacter.SetAnimation("Idle");

            yield return new WaitForSeconds(2);
        }
    }

    public void OnExit() {
        mCharacter.StopAllCoroutines();
    }

    public void OnTriggerEnter(Collider other) { }

    public void OnDayPhaseChange(DayPhase newPhase) { }
}
