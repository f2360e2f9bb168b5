/*
 * Moves the character to the shelter returned for its position, then repeatedly picks a random
 * Resource value and removes up to its carry capacity of that type from the resource manager into
 * its own inventory. Each attempt waits a frame first, so a long run of empty picks spreads over
 * frames instead of blocking one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Walks to the shelter and takes a random resource type until at least one unit is obtained, or
/// leaves empty-handed when the shelter holds nothing.
/// </summary>
public class ActionSteal : IAction
{
	private Character mCharacter;
	public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources)
	{
		return true;
	}
	public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
	{
		mCharacter = character;
		mCharacter.StartCoroutine(execute(ResourceManager.GetInstance().GetShelter(mCharacter.transform).transform, items, resources, audio, caller));
	}
	public void OnExit()
	{
		mCharacter.StopAllCoroutines();
	}
	IEnumerator execute(Transform targetTransform, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
	{
		mCharacter.SetAnimation("Walk");
		audio.StartWalkSound();
		mCharacter.FlipToLookAtPoint(targetTransform.position.x);
		Vector3 buildingPosition = new Vector3(targetTransform.position.x, mCharacter.transform.position.y, mCharacter.transform.position.z);
		while (Vector3.Distance(buildingPosition, mCharacter.transform.position) > 1f)
		{
			mCharacter.WalkTowards(buildingPosition);
			yield return null;
		}
		audio.StopWalkSound();
		mCharacter.SetAnimation("Idle");
		// The loop repeats while the character still holds nothing and the current save slot's
		// resourceQuantity array has some entry above zero; an array with no positive entry ends
		// it after one attempt.
		do
		{
			yield return null;
			// The index runs from 0 up to the count of enum names, exclusive, so it maps onto
			// Resource values only when they are numbered 0, 1, 2 and so on without gaps; with
			// five names, a roll of 3 becomes (Resource)3.
			Resource stolenResourceType = (Resource)UnityEngine.Random.Range(0, System.Enum.GetNames(typeof(Resource)).Length);
			Debug.Log("trying to steal " + stolenResourceType);
			int stolenResourceQuantity = ResourceManager.GetInstance().RemoveResource(stolenResourceType, items.GetCarryCapacity(), mCharacter.transform);
			resources.AddResouceToInventory(stolenResourceType, stolenResourceQuantity);
		} while (resources.GetResourceQuantity() < 1 && System.Array.Exists(SaveLoadUtility.GetInstance().GetCurrentSaveSlot().resourceQuantity, q => q > 0));
		Debug.Log("successfully stole " + resources.GetResourceQuantity() + " " + resources.GetResourceType());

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
