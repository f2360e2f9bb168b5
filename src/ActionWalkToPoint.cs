/*
 * Walks the character to the target's x position at its own height and depth, stopping within 0.3
 * units, then reports the GotoPoint process ended and exits the state. OnStart flattens the target
 * into a Vector3 before the coroutine starts, so later movement of the target object does not
 * change the destination.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActionWalkToPoint : IAction
{
	private Character mCharacter;
	public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources)
	{
		return true;
	}
	public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
	{
		mCharacter = character;
		character.FlipToLookAtPoint(target.transform.position.x);
		Vector3 position = new Vector3(target.transform.position.x, mCharacter.transform.position.y, mCharacter.transform.position.z);
		mCharacter.StartCoroutine(execute(position, items, resources, audio, caller));
	}
	public void OnExit()
	{
		mCharacter.StopAllCoroutines();
	}
	IEnumerator execute(Vector3 targetPos, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
	{
		targetPos.x = Random.Range(targetPos.x - .2f, targetPos.x + .2f); //make the characters not bump into each other too much
		// Facing is set again because the jitter can shift the point by up to 0.2 units, which can
		// put it on the other side when the character is already close.
		mCharacter.FlipToLookAtPoint(targetPos.x);
		if (Vector3.Distance(targetPos, mCharacter.transform.position) > 0.3f)
		{
			audio.StartWalkSound();
			mCharacter.SetAnimation("Walk");
		}
		while (Vector3.Distance(targetPos, mCharacter.transform.position) > 0.3f)
		{
			mCharacter.WalkTowards(targetPos);
			yield return null;
		}
		audio.StopWalkSound();
		mCharacter.SetAnimation("Idle");
		caller.ProcessEnded(CharacterState.GotoPoint);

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
