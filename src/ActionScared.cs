/*
 * Makes a scared character run back and forth at random until the action is exited: each round
 * picks a point within 7 units of where the run began, clamped to the character's left-most and
 * right-most x limits, runs there, then idles for a tenth of a second. The coroutine starts only
 * if the character's GameObject is active, and it never calls OnStateExit itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActionScared : IAction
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
			mCharacter.StartCoroutine(scaredRun(audio, caller));
	}
	IEnumerator scaredRun(CharacterAudio audio, AIInterface caller)
	{
		float runMaxLeftX = mCharacter.transform.position.x - 7f;
		float runMaxRightX = mCharacter.transform.position.x + 7f;

		while (true)
		{
			// The clamp narrows the range for every later round, e.g. starting at x=3 with a left
			// limit of 0 turns -4 into 0.
			if (runMaxLeftX < mCharacter.GetLeftMostXPoint())
				runMaxLeftX = mCharacter.GetLeftMostXPoint();
			if (runMaxRightX > mCharacter.GetRightMostXPoint())
				runMaxRightX = mCharacter.GetRightMostXPoint();

			Vector3 runTo = new Vector3(Random.Range(runMaxLeftX, runMaxRightX), mCharacter.transform.position.y, mCharacter.transform.position.z);

			mCharacter.FlipToLookAtPoint(runTo.x);
			if (Vector3.Distance(runTo, mCharacter.transform.position) > 0.5f)
			{
				audio.StartWalkSound();
				mCharacter.SetAnimation("ScaredRun");
				while (Vector3.Distance(runTo, mCharacter.transform.position) > 0.5f)
				{
					mCharacter.RunTowards(runTo);
					yield return null;
				}
			}
			audio.StopWalkSound();
			mCharacter.SetAnimation("Idle");
			yield return new WaitForSeconds(.1f);
		}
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
