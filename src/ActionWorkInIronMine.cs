/*
 * Walks the character to the iron mine, hides it and adds one unit per cycle to its inventory, up
 * to its carry capacity. A single random roll per trip decides whether every unit is Gems or every
 * unit is Iron. When gems were found, a message is shown after the last unit. OnStart runs the
 * coroutine on the character; OnExit stops all of the character's coroutines and shows it, and
 * units already added stay in the inventory.
 */
using System.Collections;
using UnityEngine;
public class ActionWorkInIronMine : IAction
{
    private Character mCharacter;
    
    public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources)
    {
        return true;
    }
    public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
    {
        mCharacter = character;
        mCharacter.StartCoroutine(execute(BuildingsManager.GetInstance().GetBuilding(Building.IronMine).transform, items, resources, audio, caller));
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
        // Only x comes from the mine, so arrival is judged on the horizontal gap alone.
        Vector3 iroMinePosition = new Vector3(targetTransform.position.x, mCharacter.transform.position.y, mCharacter.transform.position.z);
        while (Vector3.Distance(iroMinePosition, mCharacter.transform.position) > 0.1f)
        {
            mCharacter.WalkTowards(iroMinePosition);
            yield return null;
        }
        audio.StopWalkSound();
        mCharacter.SetAnimation("Idle");

        mCharacter.Hide();
        int quantity = items.GetCarryCapacity();
        bool hasPickaxe = items.HasItemInSlot(Item.Pickaxe, ItemSlot.RightHand);
        float baseTime;
        if (hasPickaxe)
        {
            baseTime = 5.0f;
        }
        else
        {
            baseTime = 10.0f;
        }

        // A pickaxe in the right hand halves the time per unit: capacity 4 reports 20 seconds with
        // it and 40 without.
        float duration = baseTime * quantity;
        caller.ProcessStarted(CharacterState.WorkInIronMine, duration);
        // Random.Range with float bounds returns a value from 1 to 100, so only rolls above 95,
        // about one trip in twenty, yield gems.
        bool foundGems = Random.Range(1f, 100f) > 95f;
        for (int i = 0; i < quantity; i++)
        {
            yield return new WaitForSeconds(baseTime);
            if (foundGems)
            {
                resources.AddResouceToInventory(Resource.Gems, 1);
            }
            else
            {
                resources.AddResouceToInventory(Resource.Iron, 1);
            }
            
        }
        mCharacter.Show();
        if (foundGems)
        {
            // Shown only when the whole trip completes; if the job is exited earlier, no message
            // appears.
            MessagesUI.GetInstance().ShowMessage(MessageNames.FoundGemsInIronMine);
        }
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
