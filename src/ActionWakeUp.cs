/*
 * Brings a hidden character back after a random delay between 0.1 and 1 second, showing it in the
 * Idle animation and exiting the state. The coroutine starts only when the GameObject is active;
 * OnExit also shows the character, so an interrupted wake-up still leaves it visible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActionWakeUp : IAction
{
	private Character mCharacter;
	public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources)
	{
		return true;
	}
	public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
	{
		mCharacter = character;
		if (mCharacter.gameObject.activeSelf)
			mCharacter.StartCoroutine(execute(null, items, resources, caller));
	}
	public void OnExit()
	{
		mCharacter.StopAllCoroutines();
		mCharacter.Show();
	}
	IEnumerator execute(Transform targetTransform, CharacterItems items, CharacterResources resources, AIInterface caller)
	{
		float dealy = Random.Range(.1f, 1f);
		yield return new WaitForSeconds(dealy);
		mCharacter.Show();
		mCharacter.SetAnimation("Idle");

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
