/*
 * Walks the character to the alchemist's cauldron and turns iron and meteor shards from the shared
 * store into sun stones in the character's own load, one per 15-second step, up to carry capacity.
 * OnStart checks the save slot's built flags before looking up the cauldron. Besides stopping the
 * coroutines, OnExit also calls Show on the character.
 */
using UnityEngine;
using System.Collections;

public class ActionProduceSunStone : IAction {
    private Character mCharacter;

    public ActionProduceSunStone() { }

    public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources) {
        return true;
    }

    public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller) {
        mCharacter = character;
        // If the cauldron is not built, the action does nothing and never reports an exit.
        if (!SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isBuilt[(int)Building.AlchemistsCauldron]) {
            return; // We don't have the alchemist cauldron built
        }
        Transform alchemyPotTransfrom = BuildingsManager.GetInstance().GetBuilding(Building.AlchemistsCauldron).transform;
        if(alchemyPotTransfrom != null) {
            mCharacter.StartCoroutine(execute(alchemyPotTransfrom, items, resources, audio, caller));
        }
    }

    public void OnExit() {
        mCharacter.StopAllCoroutines();
        mCharacter.Show();
    }

    private IEnumerator execute(Transform targetTransform, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller) {
        mCharacter.SetAnimation("Walk");
        audio.StartWalkSound();
        mCharacter.FlipToLookAtPoint(targetTransform.position.x);
        Vector3 buildingPosition = new Vector3(targetTransform.position.x, mCharacter.transform.position.y, mCharacter.transform.position.z);
        while (Vector3.Distance(buildingPosition, mCharacter.transform.position) > .1f) {
            mCharacter.WalkTowards(buildingPosition);
            yield return null;
        }
        audio.StopWalkSound();
        mCharacter.SetAnimation("Idle");
        // The quantity does not subtract stones already carried, while wood gathering subtracts
        // the current load.
        int quantity = items.GetCarryCapacity();

        float baseTime = 15;
        // The reported total assumes no waiting for materials; a capacity of 3 gives 15 times 3,
        // 45 seconds, even though the loop below may pause longer.
        caller.ProcessStarted(CharacterState.WorkInCauldron, baseTime * quantity);

        for (int i = 0; i < quantity; i++) {
            // Each step checks every frame until the shared store holds at least one iron and one
            // meteor shard. It then takes one of each and adds one sun stone before the 15-second
            // wait, so the stone is credited even if the action is stopped during that wait.
            while(ResourceManager.GetInstance().GetResourceQuantity(Resource.Iron) < 1 || ResourceManager.GetInstance().GetResourceQuantity(Resource.MeteorShards) < 1) {
                yield return null;
            }
            ResourceManager.GetInstance().RemoveResource(Resource.Iron, 1, mCharacter.transform);
            ResourceManager.GetInstance().RemoveResource(Resource.MeteorShards, 1, mCharacter.transform);
            resources.AddResouceToInventory(Resource.SunStone, 1);
            mCharacter.SetAnimation("UseCauldron");
            yield return new WaitForSeconds(baseTime);
        }

        if (caller != null) {
            caller.OnStateExit();
        }
    }

    public void OnTriggerEnter(Collider other) { }

    public void OnDayPhaseChange(DayPhase newPhase) { }
}
