/*
 * Walks the character to the building that GameController marks as current and runs a two-second
 * construction on it. The building type is read inside execute, so the target given to OnStart is
 * not used. BuildingsManager is called in a fixed order: PrepareBuilding before the walk,
 * StartBuilding with the duration as the wait begins, and BuildComplete after it. ProcessEnded and
 * then OnStateExit are sent to the controller after BuildComplete.
 */
using UnityEngine;
using System.Collections;

public class ActionConstructBuilding : IAction {
    private Character mCharacter;

    public ActionConstructBuilding() { }

    public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources) {
        return true;
	}

	public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller) {
		mCharacter = character;
        mCharacter.StartCoroutine(execute(null, items, resources, audio, caller));
    }

    public void OnExit() {
        mCharacter.StopAllCoroutines();
    }

    private IEnumerator execute(Transform targetTransform, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller) {
        Building type = GameController.GetInstance().GetCurrentBuilding();
        mCharacter.FlipToLookAtPoint(BuildingsManager.GetInstance().GetBuilding(type).transform.position.x);
        Vector3 buildingPosition = new Vector3(BuildingsManager.GetInstance().GetBuilding(type).transform.position.x, mCharacter.transform.position.y, mCharacter.transform.position.z);
        // The walk target was captured just before this call, so the character heads for the
        // building's x as it stood at that moment.
        BuildingsManager.GetInstance().PrepareBuilding(type, mCharacter.transform);
        mCharacter.FlipToLookAtPoint(buildingPosition.x);

        if (Vector3.Distance(buildingPosition, mCharacter.transform.position) > 1f) {
            mCharacter.SetAnimation("Walk");
            audio.StartWalkSound();
        }            

        while (Vector3.Distance(buildingPosition, mCharacter.transform.position) > 1f) {
            mCharacter.WalkTowards(buildingPosition);
            yield return null;
        }
        float duration = 2;

        audio.StopWalkSound();
        mCharacter.SetAnimation("Build");
        caller.ProcessStarted(CharacterState.ConstructBuilding, duration);
        BuildingsManager.GetInstance().StartBuilding(type, duration);
        Debug.Log("started building");
        // If the action is stopped during this wait, BuildComplete and ProcessEnded are never
        // reached.
        yield return new WaitForSeconds(duration);

        BuildingsManager.GetInstance().BuildComplete(type);

        caller.ProcessEnded(CharacterState.ConstructBuilding);

        mCharacter.SetAnimation("Idle");

        Debug.Log("exiting build state");
        if (caller != null) {
            caller.OnStateExit();
        }
    }

    public void OnTriggerEnter(Collider other) { }

    public void OnDayPhaseChange(DayPhase newPhase) { }
}
