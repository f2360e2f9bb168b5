/*
 * Walks the character to the CoalMine building, hides it while it works, and fills its inventory
 * one unit at a time up to its carry capacity before showing it again and exiting the state. The
 * whole trip yields either coal or meteor shards, decided once by a single roll.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActionWorkInCoalMine : IAction
{
	private Character mCharacter;
	public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources)
	{
		return true;
	}
	public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
	{
		mCharacter = character;
		mCharacter.StartCoroutine(execute(BuildingsManager.GetInstance().GetBuilding(Building.CoalMine).transform, items, resources, audio, caller));
	}
	public void OnExit()
	{
		mCharacter.StopAllCoroutines();
		mCharacter.Show();
	}
	IEnumerator execute(Transform targetTransform, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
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
		bool hasPickaxe = items.HasItemInSlot(Item.Pickaxe, ItemSlot.RightHand);
		float baseTime;
		if (hasPickaxe)
			baseTime = 5f;
		else
			baseTime = 10f;
		// The caller gets the total time up front, e.g. a carry capacity of 4 with a pickaxe in
		// the right hand gives 5 × 4 = 20 seconds, or 40 without one; a capacity of 0 gives 0 and
		// mines nothing.
		float duration = baseTime * quantity;
		caller.ProcessStarted(CharacterState.WorkInCoalMine, duration);

		// A roll above 95 in the range 1 to 100 gives about a one-in-twenty chance that every unit
		// mined on this trip is meteor shards.
		bool foundMeteorShards = (Random.Range(1f, 100f) > 95f);
		for (int i = 0; i < quantity; i++)
		{
			yield return new WaitForSeconds(baseTime);
			if (foundMeteorShards)
				resources.AddResouceToInventory(Resource.MeteorShards, 1);
			else
				resources.AddResouceToInventory(Resource.Coal, 1);
		}
		mCharacter.Show();
		if (foundMeteorShards)
		{
			MessagesUI.GetInstance().ShowMessage(MessageNames.FoundMeteroShardsInCoalMine);
		}
		if (caller != null)
			caller.OnStateExit();
	}
	public void OnTriggerEnter(Collider other)
	{

	}
	public void OnDayPhaseChange(DayPhase newPhase)
	{

	}
}
