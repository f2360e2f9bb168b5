/*
 * Walks the character to the Steelworks building and hides it. It turns shared Iron and Coal into
 * Steel in the character's inventory, one unit per 15-second step, up to its carry capacity.
 * Unlike the other work actions, it keeps the building and caller in fields, so OnExit can report
 * the end to the caller and lower the building's worker count. Each step polls every frame until
 * at least one Iron and one Coal exist in the shared stock.
 */
using System.Collections;
using UnityEngine;

public class ActionWorkInSmelter : IAction
{
    private Character mCharacter;
    /// <summary>
    /// Fetched in OnStart and used both by the coroutine and by OnExit.
    /// </summary>
    private BuildingClick mBuilding;
    private AIInterface mCaller;

    public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources)
    {
        return true;
    }
    public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
    {
        mCharacter = character;
        mBuilding = BuildingsManager.GetInstance().GetBuilding(Building.Steelworks);
        mCaller = caller;
        mCharacter.StartCoroutine(execute(items, resources, audio, caller));
    }
    public void OnExit()
    {
        mCaller.ProcessEnded(CharacterState.WorkInSmelter);
        mBuilding.StopUsingBuilding();
        mCharacter.StopAllCoroutines();
        mCharacter.Show();
    }

    private IEnumerator execute(CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
    {
        mCharacter.SetAnimation("Walk");
        audio.StartWalkSound();
        mCharacter.FlipToLookAtPoint(mBuilding.transform.position.x);
        Vector3 buildingPosition = new Vector3(mBuilding.transform.position.x, mCharacter.transform.position.y, mCharacter.transform.position.z);
        while (Vector3.Distance(buildingPosition, mCharacter.transform.position) > 0.1f)
        {
            mCharacter.WalkTowards(buildingPosition);
            yield return null;
        }
        audio.StopWalkSound();
        mCharacter.SetAnimation("Idle");

        int quantity = items.GetCarryCapacity();

        mCharacter.Hide();

        float baseTime = 15.0f;
        // Capacity 2 reports 30 seconds; time spent waiting for Iron or Coal is not included.
        caller.ProcessStarted(CharacterState.WorkInSmelter, baseTime * quantity);

        // Raises the building's worker count and plays its indicator. The matching decrement is in
        // OnExit, which the shown PlayerStateManager reaches through OnStateExit and ChangeState.
        mBuilding.StartUsingBuilding();

        for (int i = 0; i < quantity; i++)
        {
            while (ResourceManager.GetInstance().GetResourceQuantity(Resource.Iron) < 1 ||
                ResourceManager.GetInstance().GetResourceQuantity(Resource.Coal) < 1)
            {
                yield return null;
            }
            ResourceManager.GetInstance().RemoveResource(Resource.Iron, 1, mCharacter.transform);
            ResourceManager.GetInstance().RemoveResource(Resource.Coal, 1, mCharacter.transform);
            // Steel is added before the 15-second wait, so an exit during the wait keeps the unit
            // just made.
            resources.AddResouceToInventory(Resource.Steel, 1);

            yield return new WaitForSeconds(baseTime);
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
