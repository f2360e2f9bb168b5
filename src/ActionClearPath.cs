/*
 * Walks the character to a random tree from ResourceManager, plays a one-second clearing
 * animation, then shows a message and unlocks the river area. OnStart stores the character and
 * runs execute as a coroutine on it. OnExit stops every coroutine on that character, cancelling
 * the walk or the wait wherever it stands. CheckConditions passes only while
 * EnemyManager.CanSkinBeast is true.
 */
using UnityEngine;
using System.Collections;

public class ActionClearPath : IAction {
    private Character mCharacter;

    public ActionClearPath() { }

    public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources) {
        return EnemyManager.GetInstance().CanSkinBeast();
    }

    public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller) {
        mCharacter = character;
        mCharacter.StartCoroutine(execute(ResourceManager.GetRandomTree().transform, items, resources, audio, caller));
    }

    public void OnExit() {
        mCharacter.StopAllCoroutines();
    }

    private IEnumerator execute(Transform location, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller) {
        // Only the tree's x is taken and y and z stay the character's own, so the distance checks
        // below measure the horizontal gap alone.
        Vector3 targetPosition = new Vector3(location.position.x, mCharacter.transform.position.y, mCharacter.transform.position.z);
        mCharacter.FlipToLookAtPoint(targetPosition.x);

        if(Vector3.Distance(targetPosition, mCharacter.transform.position) > 0.1f) {
            audio.StartWalkSound();
            mCharacter.SetAnimation("Walk");
        }

        while (Vector3.Distance(targetPosition, mCharacter.transform.position) > 0.1f) {
            mCharacter.WalkTowards(targetPosition);
            yield return null;
        }
        audio.StopWalkSound();

        float duration = 1;
        // The one-second length is reported before the wait, and the unlock comes only after it,
        // so stopping the action mid-wait leaves the river locked and no message shown.
        caller.ProcessStarted(CharacterState.ClearPath, duration);
        mCharacter.SetAnimation("CollectWood");
        audio.PlayAreaAttackSound();
        yield return new WaitForSeconds(duration);

        MessagesUI.GetInstance().ShowMessage(MessageNames.RiverAreaUnlocked);
        GameAreas.GetInstance().UnlockArea(GameArea.River);
        mCharacter.SetAnimation("Idle");

        if (caller != null) {
            caller.OnStateExit();
        }
    }

    public void OnTriggerEnter(Collider other) { }

    public void OnDayPhaseChange(DayPhase newPhase) { }
}
