/*
 * Plays a Wake then Idle sequence, walks the character toward the Bonfire building, greets with
 * the Hello animation and sound, and reports SayHello as ended before exiting the state. The wake
 * and idle phases use fixed one-second waits; only the stopping distance is random.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActionSayHello : IAction
{
	private Character mCharacter;
	public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources)
	{
		return true;
	}
	public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
	{
		mCharacter = character;
		mCharacter.StartCoroutine(execute(BuildingsManager.GetInstance().GetBuilding(Building.Bonfire).transform, items, resources, audio, caller));
	}
	public void OnExit()
	{
		mCharacter.StopAllCoroutines();
	}
	IEnumerator execute(Transform targetTransform, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
	{
		mCharacter.SetAnimation("Wake");
		yield return new WaitForSeconds(1f);
		mCharacter.SetAnimation("Idle");

		yield return new WaitForSeconds(1f);
		mCharacter.SetAnimation("Walk");

		mCharacter.FlipToLookAtPoint(targetTransform.position.x);
		audio.StartWalkSound();
		// The float overload picks a stopping radius between 1 and 4 units, so characters halt at
		// varying distances; the bonfire's full position is used, so any gap in y or z also counts
		// toward that radius.
		float randomDistanceFromBonfire = UnityEngine.Random.Range(1f, 4);
		while (Vector3.Distance(targetTransform.position, mCharacter.transform.position) > randomDistanceFromBonfire)
		{
			mCharacter.WalkTowards(targetTransform.position);
			yield return null;
		}
		yield return null;

		audio.StopWalkSound();
		mCharacter.SetAnimation("Hello");
		audio.PlayHelloSound();
		caller.ProcessEnded(CharacterState.SayHello);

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
