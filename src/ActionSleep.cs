/*
 * Takes the character to the shelter chosen for its position, deposits whatever it carries, marks
 * the building in use and hides the character, then calls OnStateExit at once. OnExit undoes the
 * sleep: it stops using the building, reports the Sleep process ended, stops coroutines and shows
 * the character again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActionSleep : IAction
{
	private Character mCharacter;
	private AIInterface mCaller;
	/// <summary>
	/// Kept from OnStart so OnExit can release the same shelter; OnExit relies on OnStart having
	/// run first, since it uses this field and mCaller directly.
	/// </summary>
	private BuildingClick mBuilding;
	public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources)
	{
		return true;
	}
	public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
	{
		mCharacter = character;
		mCaller = caller;
		mBuilding = ResourceManager.GetInstance().GetShelter(mCharacter.transform);
		if (mCharacter.gameObject.activeSelf)
			mCharacter.StartCoroutine(execute(mBuilding.transform, items, resources, audio, caller));
	}
	public void OnExit()
	{
		mBuilding.StopUsingBuilding();
		mCaller.ProcessEnded(CharacterState.Sleep);
		mCharacter.StopAllCoroutines();
		mCharacter.Show();
	}
	IEnumerator execute(Transform targetTransform, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
	{
		audio.StartWalkSound();
		mCharacter.SetAnimation("Walk");

		Vector3 buildingPosition = new Vector3(targetTransform.position.x, mCharacter.transform.position.y, mCharacter.transform.position.z);
		mCharacter.FlipToLookAtPoint(buildingPosition.x);
		while (Vector3.Distance(buildingPosition, mCharacter.transform.position) > 1f)
		{
			mCharacter.WalkTowards(buildingPosition);
			yield return null;
		}
		float duration = 1f;
		caller.ProcessStarted(CharacterState.Sleep, duration);
		mBuilding.StartUsingBuilding();
		audio.StopWalkSound();
		mCharacter.SetAnimation("Idle");
		// The carried type and quantity go to the resource manager at the character's position,
		// and only then is the inventory emptied, so the load is moved rather than copied.
		ResourceManager.GetInstance().AddResource(resources.GetResourceType(), resources.GetResourceQuantity(), mCharacter.transform);
		resources.RemoveResouces();
		mCharacter.Hide();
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
