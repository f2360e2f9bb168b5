/*
 * Runs a two-leg trip. The character walks to the shelter that ResourceManager returns for its
 * position and moves Skin from the shared stock into its own inventory. It then walks to the
 * tannery, hides, and adds one Leather every 15 seconds per skin taken. The amount taken is the
 * smaller of the stored skins and the carry capacity. The stock is polled every 2 seconds with no
 * timeout, so the character waits at the shelter until at least one skin exists.
 */
using System.Collections;
using UnityEngine;
public class ActionWorkInTannery : IAction
{
    private Character mCharacter;
    
    public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources)
    {
        return true;
    }
    public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
    {
        mCharacter = character;
        mCharacter.StartCoroutine(execute(BuildingsManager.GetInstance().GetBuilding(Building.Tannery).transform, items, resources, audio, caller));
    }
    public void OnExit()
    {
        mCharacter.StopAllCoroutines();
        mCharacter.Show();
    }

    private IEnumerator execute(Transform tanneryTransform, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
    {

        // Read before the walk; later caps how many skins are taken.
        int capacity = items.GetCarryCapacity();
        Transform shelterTransform = ResourceManager.GetInstance().GetShelter(mCharacter.transform).transform;
        Vector3 buildingPosition = new Vector3(shelterTransform.position.x, mCharacter.transform.position.y, mCharacter.transform.position.z);
        mCharacter.FlipToLookAtPoint(buildingPosition.x);
        // Walk animation and sound start only when farther than 0.5, yet the loop below still
        // closes any gap above 0.1, and the sound is stopped either way.
        if (Vector3.Distance(buildingPosition, mCharacter.transform.position) > 0.5f)
        {
            audio.StartWalkSound();
            mCharacter.SetAnimation("Walk");
        }

        while (Vector3.Distance(buildingPosition, mCharacter.transform.position) > 0.1f)
        {
            mCharacter.WalkTowards(buildingPosition);
            yield return null;
        }
        audio.StopWalkSound();
        mCharacter.SetAnimation("Idle");

        while (ResourceManager.GetInstance().GetResourceQuantity(Resource.Skin) <= 0)
        {
            yield return new WaitForSeconds(2);
        }

        int hasQuantity = ResourceManager.GetInstance().GetResourceQuantity(Resource.Skin);

        // With 7 skins stored and capacity 3, hasQuantity becomes 3; with 2 stored it stays 2.
        if (hasQuantity > capacity)
        {
            hasQuantity = capacity;
        }

        // Skins leave the shared stock for the character's inventory before the second walk
        // begins.
        ResourceManager.GetInstance().RemoveResource(Resource.Skin, hasQuantity, mCharacter.transform);
        resources.AddResouceToInventory(Resource.Skin, hasQuantity);
        buildingPosition = new Vector3(tanneryTransform.position.x, mCharacter.transform.position.y, mCharacter.transform.position.z);
        mCharacter.FlipToLookAtPoint(buildingPosition.x);
        if (Vector3.Distance(buildingPosition, mCharacter.transform.position) > 0.5f)
        {
            audio.StartWalkSound();
            mCharacter.SetAnimation("Walk");
        }

        while (Vector3.Distance(buildingPosition, mCharacter.transform.position) > 0.1f)
        {
            mCharacter.WalkTowards(buildingPosition);
            yield return null;
        }
        audio.StopWalkSound();
        mCharacter.SetAnimation("Idle");

        mCharacter.Hide();

        float baseTime = 15.0f;
        // Three skins report 45 seconds; Leather is added after each 15-second wait, so an exit
        // keeps the units already completed.
        caller.ProcessStarted(CharacterState.WorkInTannery, baseTime * hasQuantity);
        for (int i = 0; i < hasQuantity; i++)
        {
            yield return new WaitForSeconds(baseTime);
            resources.AddResouceToInventory(Resource.Leather,1);
        }

        mCharacter.Show();
        if (caller != null)
        {
            caller.OnStateExit();
        }
    }

    public void OnTriggerEnter(Collider other)
    {

    }

    public void OnDayPhaseChange(DayPhase newPhase)
    {
    }
}
