/*
 * Walks the character to a target with an AIInterface and restores the target's health one point
 * at a time. OnStart runs only for an active character and a non-null target. Execute first sends
 * the target a Revive command with this character as its source. It then walks, reports the
 * expected duration and adds health up to the maximum, finishing with ResetHealth and OnIdle on
 * the target.
 */
using UnityEngine;
using System.Collections;

public class ActionHeal : IAction {
    private Character mCharacter;

    public ActionHeal() { }

    public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources) {
        return true;
    }

    public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller) {
        mCharacter = character;
        if (mCharacter.gameObject.activeSelf && target != null) {
            mCharacter.StartCoroutine(execute(target, items, audio, caller));
        }
    }

    private IEnumerator execute(GameObject target, CharacterItems items, CharacterAudio audio, AIInterface caller) {
        AIInterface targetAI = target.GetComponent<AIInterface>();
        if (targetAI != null) {
            targetAI.RecieveCommand(CharacterState.Revive, mCharacter.gameObject);
        }
        
        mCharacter.FlipToLookAtPoint(target.transform.position.x);

        float range = .2f;

        // The duration is 0.1 seconds per missing point, taken before the walk; a target at 7 of
        // 10 health gives 3 times 0.1, so 0.3 seconds is reported.
        int healthToAdd = targetAI.GetMaxHealth() - targetAI.GetHealth();
        float baseTime = .1f;
        float duration = healthToAdd * baseTime;

        if (Vector3.Distance(target.transform.position, mCharacter.transform.position) > range) {
            audio.StartWalkSound();
            mCharacter.SetAnimation("Walk");
        }

        // The 0.2 stop range is measured in full 3D against the target's live position each frame.
        while (Vector3.Distance(target.transform.position, mCharacter.transform.position) > range) {
            mCharacter.WalkTowards(target.transform.position);
            yield return null;
        }
        audio.StopWalkSound();

        caller.ProcessStarted(CharacterState.Heal, duration);
        mCharacter.SetAnimation("Idle");

        if (targetAI != null) {
            while (targetAI.GetHealth() < targetAI.GetMaxHealth()) {
                targetAI.AddHealth(1);
                yield return new WaitForSeconds(baseTime);
            }
            targetAI.ResetHealth();
            targetAI.OnIdle();
        }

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
