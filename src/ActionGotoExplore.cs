/*
 * Walks the character to the shipyard building and, on arrival, reports an Exploration process of
 * length one to the controller before returning through OnStateExit. Here the full 3D position of
 * the shipyard is used, so a difference in height or depth also counts toward the distance.
 */
using UnityEngine;
using System.Collections;

public class ActionGotoExplore : IAction {
    private Character mCharacter;

    public ActionGotoExplore() { }

    public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources) {
        return true;
    }

    public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller) {
        mCharacter = character;
        mCharacter.StartCoroutine(execute(BuildingsManager.GetInstance().GetBuilding(Building.Shipyard).transform, items, resources, audio, caller));
    }

    private IEnumerator execute(Transform target, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller) {
        mCharacter.FlipToLookAtPoint(target.transform.position.x);

        if (Vector3.Distance(target.transform.position, mCharacter.transform.position) > 1) {
            audio.StartWalkSound();
            mCharacter.SetAnimation("Walk");
        }

        // The target position is read again every frame, so the walk follows the shipyard if it
        // moves; the loop stops within one unit of it.
        while (Vector3.Distance(target.transform.position, mCharacter.transform.position) > 1) {
            mCharacter.WalkTowards(target.transform.position);
            yield return null;
        }
        audio.StopWalkSound();

        caller.ProcessStarted(CharacterState.Exploration, 1);
        mCharacter.SetAnimation("Idle");

        if(caller != null) {
            caller.OnStateExit();
        }
    }

    public void OnExit() {
        mCharacter.StopAllCoroutines();
    }

    public void OnTriggerEnter(Collider other) { }

    public void OnDayPhaseChange(DayPhase newPhase) { }
}
