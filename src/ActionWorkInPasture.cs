/*
 * Walks the character to the pasture and hides it. It takes Food from the shared ResourceManager
 * stock equal to its carry capacity, and after one long wait adds the same number of Skin to the
 * character's inventory. The food check polls every frame with no timeout, so the character stays
 * hidden at the pasture until enough food exists. OnExit stops the character's coroutines and
 * shows it.
 */
using System.Collections;
using UnityEngine;
public class ActionWorkInPasture : IAction
{
    private Character mCharacter;
    
    public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources)
    {
        return true;
    }
    public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
    {
        mCharacter = character;
        mCharacter.StartCoroutine(execute(BuildingsManager.GetInstance().GetBuilding(Building.Pasture).transform, items, resources, audio, caller));
    }
    public void OnExit()
    {
        mCharacter.StopAllCoroutines();
        mCharacter.Show();
    }

    private IEnumerator execute(Transform targetTransform, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
    {
        mCharacter.SetAnimation("Walk");
        audio.StartWalkSound();
        mCharacter.FlipToLookAtPoint(targetTransform.position.x);
        Vector3 buildingPosition = new Vector3(targetTransform.position.x, mCharacter.transform.position.y, mCharacter.transform.position.z);
        while (Vector3.Distance(buildingPosition, mCharacter.transform.position) > 0.1f)
        {
            mCharacter.WalkTowards(buildingPosition);
            yield return null;
        }
        audio.StopWalkSound();
        mCharacter.SetAnimation("Idle");

        mCharacter.Hide();
        int quantity = items.GetCarryCapacity();
        // Needs the full capacity at once: with capacity 3 and 2 food stored it keeps waiting and
        // does not take a partial amount.
        while (ResourceManager.GetInstance().GetResourceQuantity(Resource.Food) < quantity)
        {
            yield return null;
        }
        ResourceManager.GetInstance().RemoveResource(Resource.Food,quantity, mCharacter.transform);

        // Ten seconds per unit in a single wait, so capacity 3 gives 30 seconds and all Skin
        // arrives together at the end; the reported duration excludes time spent waiting for food.
        float duration = 10.0f * quantity;
        caller.ProcessStarted(CharacterState.WorkInPasture, duration);
        yield return new WaitForSeconds(duration);

        resources.AddResouceToInventory(Resource.Skin, quantity);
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
