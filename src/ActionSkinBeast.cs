/*
 * Sends the character to a beast, skins it for one second, adds one unit of loot to its inventory
 * and passes the beast to EnemyManager.RecycleActor. CheckConditions defers to
 * EnemyManager.CanSkinBeast, and when OnStart gets no target it takes a beast from
 * RemoveAndGetRandomBeastToSkin instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActionSkinBeast : IAction
{
	private Character mCharacter;
	public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources)
	{
		return EnemyManager.GetInstance().CanSkinBeast();
	}
	public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
	{
		mCharacter = character;
		if (target == null)
			mCharacter.StartCoroutine(execute(EnemyManager.GetInstance().RemoveAndGetRandomBeastToSkin(), items, resources, audio, caller));
		else
			mCharacter.StartCoroutine(execute(target, items, resources, audio, caller));
	}
	public void OnExit()
	{
		mCharacter.StopAllCoroutines();
	}
	IEnumerator execute(GameObject beast, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
	{
		Vector3 targetPosition = new Vector3(beast.transform.position.x, mCharacter.transform.position.y, mCharacter.transform.position.z);


		mCharacter.FlipToLookAtPoint(targetPosition.x);
		if (Vector3.Distance(targetPosition, mCharacter.transform.position) > 0.1f)
		{
			audio.StartWalkSound();
			mCharacter.SetAnimation("Walk");
		}
		while (Vector3.Distance(targetPosition, mCharacter.transform.position) > 0.1f)
		{
			mCharacter.WalkTowards(targetPosition);
			yield return null;
		}
		audio.StopWalkSound();
		float duration = 1f;
		caller.ProcessStarted(CharacterState.SkinBeast, duration);
		mCharacter.SetAnimation("CollectWood");
		// Loot defaults to Skin and is replaced by the EnemyAI's own loot only when the beast has
		// that component, so a beast without it still yields one Skin.
		Resource loot = Resource.Skin;
		if (beast.GetComponent<EnemyAI>() != null)
			loot = beast.GetComponent<EnemyAI>().GetLoot();
		yield return new WaitForSeconds(duration);
		// The loot is granted only after the wait; an OnExit during the wait stops the coroutine
		// before anything is added or the beast is recycled.
		resources.AddResouceToInventory(loot, 1);
		mCharacter.SetAnimation("Idle");
		EnemyManager.GetInstance().RecycleActor(beast);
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
