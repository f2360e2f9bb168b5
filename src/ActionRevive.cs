/*
 * Puts the character into its Idle animation and then holds it there indefinitely: the coroutine
 * loops forever on one-second waits and never calls the caller, so the action ends only when
 * OnExit stops all coroutines on the character.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActionRevive : IAction
{
	private Character mCharacter;
	public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources)
	{
		return true;
	}
	public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
	{
		mCharacter = character;
		mCharacter.StartCoroutine(execute(items, resources, audio, caller));
	}
	public void OnExit()
	{
		mCharacter.StopAllCoroutines();
	}
	IEnumerator execute(CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
	{
		mCharacter.SetAnimation("Idle");
		while (true)
		{
			yield return new WaitForSeconds(1f);
		}
	}
	public void OnTriggerEnter(Collider other)
	{

	}
	public void OnDayPhaseChange(DayPhase newPhase)
	{

	}
}
