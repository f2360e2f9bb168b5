/*
 * Runs an area attack as a coroutine on the Character: it walks into weapon range of the target,
 * reports the timed task, plays the attack, then applies damage. After a fixed 2.5 second wind-up,
 * every entry from caller.GetAllTargets that has an AIInterface takes half the normal hit. After
 * 0.5 seconds of recovery it calls OnStateExit so the caller picks the next state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ActionAreaAttack : IAction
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
            mCharacter.StartCoroutine(attackTarget(target, items, audio, caller));
    }

    IEnumerator attackTarget(GameObject target, CharacterItems items, CharacterAudio audio, AIInterface caller)
    {
        mCharacter.FlipToLookAtPoint(target.transform.position.x);

        // Integer division halves the damage, rounding down. Base 4 plus weapon 3 gives 3.
        int damage = (mCharacter.GetBaseDamage() + items.GetWeaponDamage())/2; 
        float range = items.GetWeaponRange();
        float attackDuration = 2.5f;
        float attackRecovery = 0.5f;
        float targetX = target.GetComponent<BoxCollider>().bounds.extents.x;
        float myX = mCharacter.GetMyExtantsX();

        // Collider extents are half-widths, so centre distance is compared against weapon range
        // plus both half-widths. Range 1 with extents 0.5 and 0.4 gives 1.9.
        range += myX + targetX;

        if (Vector3.Distance(target.transform.position, mCharacter.transform.position) > range)
        {
            audio.StartWalkSound();
            mCharacter.SetAnimation("Walk");
        }
        while (Vector3.Distance(target.transform.position, mCharacter.transform.position) > range)
        {
            mCharacter.RunTowards(target.transform.position);
            yield return null;
        }

        audio.StopWalkSound();
        caller.ProcessStarted(CharacterState.AreaAttack, attackDuration + attackRecovery);

        mCharacter.SetAnimation("AreaAttack");
        audio.PlayAreaAttackSound();

        yield return new WaitForSeconds(attackDuration);

        List<GameObject> enemies = caller.GetAllTargets();
        foreach(GameObject go in enemies)
        {
            AIInterface enemy = go.GetComponent<AIInterface>();
            if (enemy != null)
            {
                enemy.TakeDamage(damage);
            }
        }

        yield return new WaitForSeconds(attackRecovery);
        mCharacter.SetAnimation("Idle");

        if (caller != null)
            caller.OnStateExit();
    }

    /// <summary>
    /// StopAllCoroutines on the Character ends this attack and any other coroutine running on that
    /// component.
    /// </summary>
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
