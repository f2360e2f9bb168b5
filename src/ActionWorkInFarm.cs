/*
 * Sends the character to the farm building, hides it while it works, and adds one Food to its own
 * inventory per cycle, with as many cycles as its carry capacity. OnStart runs the job as a
 * coroutine on the character. OnExit stops every coroutine on that character and shows it again,
 * so an interrupted job leaves it visible. The caller is told the expected duration once the walk
 * ends, and OnStateExit is called after the last unit is added.
 */
using System.Collections;
using UnityEngine;
public class ActionWorkInFarm : IAction
{
    private Character mCharacter;
    
    public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources)
    {
        return true;
    }
    public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
    {
        mCharacter = character;
        mCharacter.StartCoroutine(execute(BuildingsManager.GetInstance().GetBuilding(Building.Farm).transform, items, resources, audio, caller));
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
        // Only x comes from the farm; y and z are the character's own, so the walk loop below ends
        // once the horizontal gap is within 0.1.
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
        bool hasSickle = items.HasItemInSlot(Item.Sickle, ItemSlot.RightHand);
        float baseTime;
        if (hasSickle)
        {
            baseTime = 4.0f;
        }
        else
        {
            baseTime = 7.0f;
        }

        // With a sickle in the right hand and capacity 3, duration is 4 * 3 = 12 seconds; without
        // one it is 7 * 3 = 21.
        float duration = baseTime * quantity;
        caller.ProcessStarted(CharacterState.WorkInFarm, duration);
        for (int i = 0; i < quantity; i++)
        {
            yield return new WaitForSeconds(baseTime);
            resources.AddResouceToInventory(Resource.Food, 1);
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
