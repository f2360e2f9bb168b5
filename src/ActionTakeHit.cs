/*
 * Plays the Hit animation for as long as the character's damage recovery time, then returns to
 * Idle and exits the state, with no movement and no process reported to the caller.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActionTakeHit : IAction
{
	private Character mCharacter;
	public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources)
	{
		return true;
	}
	public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
	{
		mCharacter = character;
		mCharacter.StartCoroutine(takeHit(items, audio, caller));
	}
	IEnumerator takeHit(CharacterItems items, CharacterAudio audio, AIInterface caller)
	{
		// Read once at the start, so a change in recovery time during the hit takes effect only on
		// the next hit.
		float damageRecovery = mCharacter.GetDamageRecovery();
		mCharacter.SetAnimation("Hit");
		yield return new WaitForSeconds(damageRecovery);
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
