/*
 * Puts the character into a still state: the walk sound stops and the Idle animation plays at
 * once, with no coroutine of its own. OnExit still stops every coroutine on the character.
 */
using UnityEngine;

public class ActionIdle : IAction {
    private Character mCharacter;

    public ActionIdle() { }

    public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources) {
        return true;
    }

    public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller) {
        mCharacter = character;
        audio.StopWalkSound();
        mCharacter.SetAnimation("Idle");
    }

    public void OnExit() {
        mCharacter.StopAllCoroutines();
    }

    public void OnTriggerEnter(Collider other) { }

    public void OnDayPhaseChange(DayPhase newPhase) { }
}
