/*
 * Walks the character to the building returned for RestoreTemple, hides it there, reports a
 * one-second RaiseTitan process to the caller, then ends that process and exits the state. The
 * target passed to OnStart is ignored, since the destination always comes from the buildings
 * manager. OnExit both stops the coroutine and shows the character, so an interruption while
 * hidden still leaves it visible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActionReleaseTitan : IAction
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
		Vector3 buildingPosition = new Vector3(templeTransform.position.x, mCharacter.transform.position.y, mCharacter.transform.position.z);

		mCharacter.FlipToLookAtPoint(buildingPosition.x);
		// With a 0.1 tolerance the walk ends almost on the temple's x; if the character already
		// starts that close, no walk sound or Walk animation is started.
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
		mCharacter.SetAnimation("Idle");
		mCharacter.Hide();

		caller.ProcessStarted(CharacterState.RaiseTitan, 1f);
		yield return new WaitForSeconds(1f);
		caller.ProcessEnded(CharacterState.RaiseTitan);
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
