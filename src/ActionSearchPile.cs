/*
 * Walks the character to the target's x position, then plays the CollectWood animation during a
 * one-second SearchPile process reported to the caller, returns to Idle and exits the state. No
 * resource is added by this code; the search only takes time. OnExit stops all coroutines on the
 * character, so an interrupted search skips the exit call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActionSearchPile : IAction
{
	private Character mCharacter;
	public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources)
	{
		return true;
	}
	public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
	{
		mCharacter = character;
		mCharacter.StartCoroutine(execute(target, audio, caller));
	}
	IEnumerator execute(GameObject target, CharacterAudio audio, AIInterface caller)
	{
		Vector3 targetPosition = new Vector3(target.transform.position.x, mCharacter.transform.position.y, mCharacter.transform.position.z);

		mCharacter.FlipToLookAtPoint(targetPosition.x);
		// The walk sound and animation start only when farther than 0.5 units away; a character
		// already at the pile goes straight to searching.
		if (Vector3.Distance(targetPosition, mCharacter.transform.position) > 0.5f)
		{
			audio.StartWalkSound();
			mCharacter.SetAnimation("Walk");
		}
		while (Vector3.Distance(targetPosition, mCharacter.transform.position) > 0.5f)
		{
			mCharacter.WalkTowards(targetPosition);
			yield return null;
		}
		audio.StopWalkSound();
		float duration = 1f;
		caller.ProcessStarted(CharacterState.SearchPile, duration);
		mCharacter.SetAnimation("CollectWood");
		yield return new WaitForSeconds(duration);

		mCharacter.SetAnimation("Idle");

		if (caller != null)
			caller.OnStateExit();
	}
	public void OnExit()
	{
		mCharacter.StopAllCoroutines();
	}
	public void OnTriggerEnter(Collider other)
	{

	}
	public void OnDayPhaseChange(DayPhase newPhase)
	{

	}
}
