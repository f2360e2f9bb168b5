/*
 * Walks the character to within one unit of the target, then reports a one-second Talking process
 * to the caller, waits, ends it and exits the state. No walk sound is played; only the animation
 * changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActionTalk : IAction
{
	private Character mCharacter;
	public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources)
	{
		return true;
	}
	public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
	{
		mCharacter = character;
		mCharacter.StartCoroutine(execute(target.transform, items, resources, caller));
	}
	public void OnExit()
	{
		mCharacter.StopAllCoroutines();
	}
	IEnumerator execute(Transform targetTransform, CharacterItems items, CharacterResources resources, AIInterface caller)
	{
		mCharacter.FlipToLookAtPoint(targetTransform.position.x);
		// The target's full position is used, not a flattened one, so a gap in y or z also keeps
		// the character walking; starting within 1 unit skips the Walk animation.
		if (Vector3.Distance(targetTransform.position, mCharacter.transform.position) > 1f)
		{
			mCharacter.SetAnimation("Walk");
		}
		while (Vector3.Distance(targetTransform.position, mCharacter.transform.position) > 1f)
		{
			mCharacter.WalkTowards(targetTransform.position);
			yield return null;
		}
		mCharacter.SetAnimation("Idle");
		caller.ProcessStarted(CharacterState.Talking, 1f);
		yield return new WaitForSeconds(1f);
		caller.ProcessEnded(CharacterState.Talking);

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
