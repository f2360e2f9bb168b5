/*
 * Walks the character to the RestoreTemple building, plays the Build animation during a two-second
 * ImproveTitanArmor process reported to the caller, then ends that process and exits the state.
 * The target passed to OnStart is ignored in favour of the building from BuildingsManager, and
 * OnExit stops coroutines and shows the character.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActionUpgradeTitanArmor : IAction
{
	private Character mCharacter;
	public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources)
	{
		return true;
	}
	public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
	{
		mCharacter = character;
		mCharacter.StartCoroutine(execute(BuildingsManager.GetInstance().GetBuilding(Building.RestoreTemple).transform, items, resources, audio, caller));
	}
	public void OnExit()
	{
		mCharacter.StopAllCoroutines();
		mCharacter.Show();
	}
	IEnumerator execute(Transform templeTransform, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
	{
		// Only the temple's x is used; y and z are copied from the character, so with the 0.1
		// tolerance the walk ends within a tenth of a unit horizontally.
		Vector3 buildingPosition = new Vector3(templeTransform.position.x, mCharacter.transform.position.y, mCharacter.transform.position.z);

		mCharacter.FlipToLookAtPoint(buildingPosition.x);
		if (Vector3.Distance(buildingPosition, mCharacter.transform.position) > 0.1f)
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
		mCharacter.SetAnimation("Build");

		caller.ProcessStarted(CharacterState.ImproveTitanArmor, 2f);
		yield return new WaitForSeconds(2f);
		caller.ProcessEnded(CharacterState.ImproveTitanArmor);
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
