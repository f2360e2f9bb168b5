/*
 * Runs the character to its rightmost x point, then fills its load with one randomly chosen
 * resource and stays in the state until stopped. The coroutine never reaches OnStateExit. After
 * the loot is added it loops on one-second waits, so only OnExit, which stops every coroutine on
 * the character, ends it.
 */
using UnityEngine;
using System.Collections;

public class ActionRaid : IAction {
    private Character mCharacter;

    public ActionRaid() { }

    public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources) {
        return true;
    }

    public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller) {
        mCharacter = character;
        mCharacter.StartCoroutine(raid(mCharacter.GetRightMostXPoint(), items, resources, audio, caller));
    }

    private IEnumerator raid(float x, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller) {
        mCharacter.FlipToLookAtPoint(x);
        Vector3 raidPosition = new Vector3(x, mCharacter.transform.position.y, mCharacter.transform.position.z);

        if (Vector3.Distance(raidPosition, mCharacter.transform.position) > 1) {
            audio.StartWalkSound();
            mCharacter.SetAnimation("Walk");
        }

        while (Vector3.Distance(raidPosition, mCharacter.transform.position) > 1) {
            // RunTowards is used here in place of WalkTowards, while the walk sound and Walk
            // animation still start above.
            mCharacter.RunTowards(raidPosition);
            yield return null;
        }
        audio.StopWalkSound();

        caller.ProcessStarted(CharacterState.Raid, 1);
        mCharacter.SetAnimation("Idle");

        // The roll spans 0 to 100: above 70 gives gems, above 50 up to 70 gives meteor shards, and
        // the rest gives skin, about 30, 20 and 50 percent; a roll of 60 yields meteor shards at
        // full carry capacity.
        float randomValue = Random.Range(0f, 100f);
        if(randomValue > 70) {
            resources.AddResouceToInventory(Resource.Gems, items.GetCarryCapacity());
        }
        else if(randomValue > 50) {
            resources.AddResouceToInventory(Resource.MeteorShards, items.GetCarryCapacity());
        }
        else {
            resources.AddResouceToInventory(Resource.Skin, items.GetCarryCapacity());
        }

        while (true) {
            yield return new WaitForSeconds(1);
        }
        
    }

    public void OnExit() {
        mCharacter.StopAllCoroutines();
    }

    public void OnTriggerEnter(Collider other) { }

    public void OnDayPhaseChange(DayPhase newPhase) { }
}
