/*
 * Drives a character through a read action as a coroutine: it turns toward the target's x
 * position, walks there frame by frame, then reports a ten-second ReadAncientScript process to the
 * caller, waits it out and exits the state. OnExit stops all coroutines started on the character,
 * so an interrupted read never reaches the OnStateExit call.
 */
using System.Collections;
using UnityEngine;
public class ActionReadScript : IAction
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
		// Only x comes from the target; y and z are the character's own, so the distance check
		// measures the horizontal gap alone.
		Vector3 targetPosition = new Vector3(target.transform.position.x, mCharacter.transform.position.y, mCharacter.transform.position.z);

		mCharacter.FlipToLookAtPoint(targetPosition.x);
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
		float duration = 10f;
		caller.ProcessStarted(CharacterState.ReadAncientScript, duration);
		mCharacter.SetAnimation("Idle");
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
