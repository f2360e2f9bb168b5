/*
 * Walks the character to the temple gate position and opens the gate over two seconds, reporting
 * that time to the controller as OpenTempleGate. CheckConditions passes only while
 * EnemyManager.CanSkinBeast is true.
 */
using UnityEngine;
using System.Collections;

public class ActionOpenTempleGate : IAction {
    private Character mCharacter;

    public ActionOpenTempleGate() { }

    public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources) {
        return EnemyManager.GetInstance().CanSkinBeast();
    }

    public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller) {
        mCharacter = character;
        mCharacter.StartCoroutine(execute(TempleGate.GetInstance().GetTempleGatePosition(), items, resources, audio, caller));
    }

    public void OnExit() {
        mCharacter.StopAllCoroutines();
    }

    private IEnumerator execute(Transform location, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller) {
        // Only the gate's x is used, so the walk is horizontal and ends within 0.1 of that x.
        Vector3 targetPosition = new Vector3(location.position.x, mCharacter.transform.position.y, mCharacter.transform.position.z);
        mCharacter.FlipToLookAtPoint(targetPosition.x);

        if (Vector3.Distance(targetPosition, mCharacter.transform.position) > 0.1f) {
            audio.StartWalkSound();
            mCharacter.SetAnimation("Walk");
        }

        while (Vector3.Distance(targetPosition, mCharacter.transform.position) > 0.1f) {
            mCharacter.WalkTowards(targetPosition);
            yield return null;
        }
        audio.StopWalkSound();

        float duration = 2;
        caller.ProcessStarted(CharacterState.OpenTempleGate, duration);
        mCharacter.SetAnimation("Idle");
        // TempleGate.Open is given the same two seconds that the coroutine then waits, and the
        // character holds the Idle animation for that time.
        TempleGate.GetInstance().Open(duration);
        yield return new WaitForSeconds(duration);
        mCharacter.SetAnimation("Idle");

        if (caller != null) {
            caller.OnStateExit();
        }
    }

    public void OnTriggerEnter(Collider other) { }

    public void OnDayPhaseChange(DayPhase newPhase) { }
}
