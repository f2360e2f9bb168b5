/*
 * Walks the character to a tree and gathers wood one unit at a time until the carried load reaches
 * carry capacity. OnStart uses the given target or, when it is null, a random tree, then runs
 * execute as a coroutine on the character. The pace depends on an iron axe in the right hand, and
 * the total time is reported to the controller before the first unit is added. OnExit stops the
 * coroutine, and wood already added stays in the load.
 */
using UnityEngine;
using System.Collections;

public class ActionCollectWood : IAction {
    private Character mCharacter;

    public ActionCollectWood() { }

    public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources) {
        // Passes only while the load is below capacity, so when this check holds, the quantity
        // computed in execute is at least one.
        return resources.GetResourceQuantity() < items.GetCarryCapacity();
    }

    public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller) {
        mCharacter = character;
        //If target is null then we go to a random tree
        if (target == null) {
            mCharacter.StartCoroutine(execute(ResourceManager.GetRandomTree().transform, items, resources, audio, caller));
        }
        else {
            mCharacter.StartCoroutine(execute(target.transform, items, resources, audio, caller));
        }
    }

    public void OnExit() {
        mCharacter.StopAllCoroutines();
    }

    private IEnumerator execute(Transform treeTransform, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller) {
        Vector3 treePosition = new Vector3(treeTransform.position.x, mCharacter.transform.position.y, mCharacter.transform.position.z);
        mCharacter.FlipToLookAtPoint(treeTransform.position.x);

        if(Vector3.Distance(treePosition, mCharacter.transform.position) > 0.1f) {
            audio.StartWalkSound();
            mCharacter.SetAnimation("Walk");
        }

        while (Vector3.Distance(treePosition, mCharacter.transform.position) > 0.1f) {
            mCharacter.WalkTowards(treePosition);
            yield return null;
        }
        audio.StopWalkSound();

        // We change the durtion based on how many wood we have
        bool hasAxe = items.HasItemInSlot(Item.IronAxe, ItemSlot.RightHand);

        float baseTime;
        if (hasAxe) {
            baseTime = .5f;
        }
        else {
            baseTime = 1;
        }
        // Only what the load still has room for, so wood already carried counts. For example,
        // capacity 4 with 1 carried and an axe gives 0.5 times 3, which is 1.5 seconds reported to
        // the controller.
        int quantity = items.GetCarryCapacity() - resources.GetResourceQuantity();
        float duration = baseTime * quantity;
        caller.ProcessStarted(CharacterState.GatherWood, duration);

        // Each unit is added only after its wait ends, so stopping the action mid-swing loses just
        // the unit in progress; with an axe, three units take three waits of 0.5 seconds.
        for (int i = 0; i < quantity; i++) {
            if (hasAxe)
                mCharacter.SetAnimation("ChopWood");
            else
                mCharacter.SetAnimation("CollectWood");
            audio.PlayAreaAttackSound();
            yield return new WaitForSeconds(baseTime);
            resources.AddResouceToInventory(Resource.Wood, 1);
        }

        mCharacter.SetAnimation("Idle");

        if(caller != null) {
            caller.OnStateExit();
        }
    }

    public void OnTriggerEnter(Collider other) { }

    public void OnDayPhaseChange(DayPhase newPhase) { }
}
