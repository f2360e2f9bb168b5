/*
 * Walks the character to the current building from GameController and then switches the bottom HUD
 * to its crafting state, with no timed work of its own. OnStart passes the shelter's transform
 * into execute, but execute does not use that parameter and looks up GetCurrentBuilding instead.
 * No walk sound is started, and OnStateExit follows as soon as the crafting UI is shown.
 */
using UnityEngine;
using System.Collections;

public class ActionCraftObject : IAction {
    private Character mCharacter;

    public ActionCraftObject() { }

    public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources) {
        return true;
	}

	public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller) {
        mCharacter = character;
        mCharacter.StartCoroutine(execute(BuildingsManager.GetInstance().GetBuilding(Building.Shelter).transform, items, resources, audio, caller));
    }

    public void OnExit() {
        mCharacter.StopAllCoroutines();
    }

    private IEnumerator execute(Transform targetTransform, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller) {
        Building type = GameController.GetInstance().GetCurrentBuilding();
        Vector3 craftPosition = new Vector3(BuildingsManager.GetInstance().GetBuilding(type).transform.position.x, mCharacter.transform.position.y, mCharacter.transform.position.z);
        mCharacter.FlipToLookAtPoint(craftPosition.x);

        // if player is not within 1 meter of the crafting table we go to it
        if (Vector3.Distance(craftPosition, mCharacter.transform.position) > 1f) {
            mCharacter.SetAnimation("Walk");
            while (Vector3.Distance(craftPosition, mCharacter.transform.position) > 1f) {
                mCharacter.WalkTowards(craftPosition);
                yield return null;
            }
        }

        mCharacter.SetAnimation("Idle");

        // The crafting panel opens only after arrival, so stopping the action during the walk
        // leaves the HUD unchanged.
        HudUI.GetInstance().ChangeBottomUIState(BottomUIState.Crafting); 

        if (caller != null) {
            caller.OnStateExit();
        }
    }

    public void OnTriggerEnter(Collider other) { }

    public void OnDayPhaseChange(DayPhase newPhase) { }
}
