/*
 * Carries the character's load to a shelter that ResourceManager picks from the character's
 * position and moves the whole load into the shared store. CheckConditions requires a non-empty
 * load. The transfer and RemoveResouces run together after arrival, so stopping the action during
 * the walk leaves the load with the character.
 */
using System.Collections;
using UnityEngine;

public class ActionDepositResources : IAction {
    private Character mCharacter;

    public ActionDepositResources() { }

    public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources) {
        return resources.GetResourceQuantity() > 0;
    }

    public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller) {
        mCharacter = character;
        mCharacter.StartCoroutine(execute(ResourceManager.GetInstance().GetShelter(mCharacter.transform).transform, items, resources, audio, caller));
    }

    public void OnExit() {
        mCharacter.StopAllCoroutines();
    }

    private IEnumerator execute(Transform targetTransform, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller) {
        // If we have a cart then we hide all resources visibly
        if (items.HasItemInSlot(Item.Cart, ItemSlot.CarryItem)) {
            resources.HideAll();
        }
        mCharacter.FlipToLookAtPoint(targetTransform.position.x);
        Vector3 buildingPosition = new Vector3(targetTransform.position.x, mCharacter.transform.position.y, mCharacter.transform.position.z);

        if (Vector3.Distance(buildingPosition, mCharacter.transform.position) > .5f) {
            audio.StartWalkSound();
            mCharacter.SetAnimation("Walk");
        }

        while (Vector3.Distance(buildingPosition, mCharacter.transform.position) > .5f) {
            mCharacter.WalkTowards(buildingPosition);
            yield return null;
        }
        mCharacter.SetAnimation("Idle");
        audio.StopWalkSound();
        audio.PlayLootSound();
        // The type and quantity are read from the load before RemoveResouces runs, so the store
        // receives what was carried on arrival.
        ResourceManager.GetInstance().AddResource(resources.GetResourceType(), resources.GetResourceQuantity(), mCharacter.transform);
        resources.RemoveResouces();

        if(caller != null) {
            caller.OnStateExit();
        }
    }

    public void OnDayPhaseChange(DayPhase newPhase) { }
}
