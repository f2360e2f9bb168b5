/*
 * Runs a single melee or ranged attack as a coroutine on the Character. It walks into weapon
 * range, reports the task's length to the caller, plays an animation chosen by weapon, and waits
 * out the attack duration before damaging the target. After the recovery time it returns to Idle
 * and calls OnStateExit so the caller chooses what follows.
 */
using UnityEngine;
using System.Collections;

public class ActionAttack : IAction
{
    private Character mCharacter;

    public bool CheckConditions(Character character, CharacterItems items, CharacterResources resources)
    {
        return true;
    }

    public void OnStart(GameObject target, Character character, CharacterItems items, CharacterResources resources, CharacterAudio audio, AIInterface caller)
    {
        mCharacter = character;
        // With a null target or an inactive character no coroutine starts and OnStateExit is never
        // called, so the state stays Attack until something else changes it.
        if (mCharacter.gameObject.activeSelf && target != null)
            mCharacter.StartCoroutine(attackTarget(target, items, audio, caller));
    }

    IEnumerator attackTarget(GameObject target, CharacterItems items, CharacterAudio audio, AIInterface caller)
    {
        mCharacter.FlipToLookAtPoint(target.transform.position.x);

        int damage = mCharacter.GetBaseDamage() + items.GetWeaponDamage();
        float range = items.GetWeaponRange();
        float attackDuration = mCharacter.GetAttackDuration();
        float attackRecovery = mCharacter.GetAttackRecovery();
        float targetX = target.GetComponent<BoxCollider>().bounds.extents.x;
        float myX = mCharacter.GetMyExtantsX();

        // Adds both colliders' half-widths so that range is measured edge to edge rather than
        // centre to centre.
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
        caller.ProcessStarted(CharacterState.Attack, attackDuration + attackRecovery);
        if(mCharacter.currentHealth < 0)
        {
            Debug.Log("health < 0");
        }

        // Each weapon maps to an animation. Weapons not listed, and having no weapon, use the
        // plain Attack animation.
        if (items.GetHasWeapon())
        {
            switch(items.GetWeapon())
            {
                case Item.WoodenSpear: mCharacter.SetAnimation("SpearAttack"); break;
                case Item.FlamingSword: mCharacter.SetAnimation("SpearAttack"); break;
                case Item.IronAxe: mCharacter.SetAnimation("SwordAttack"); break;
                case Item.SteelSword: mCharacter.SetAnimation("SwordAttack"); break;
                case Item.Sickle: mCharacter.SetAnimation("SwordAttack"); break;
                case Item.Pickaxe: mCharacter.SetAnimation("SwordAttack"); break;
                case Item.HuntingBow: mCharacter.SetAnimation("RangedAttack"); break;
                default: mCharacter.SetAnimation("Attack"); break;
            }
        }
        else
            mCharacter.SetAnimation("Attack");

        audio.PlayAttackSound();

        // Distance is not checked again after the wind-up, so the hit lands even if the target
        // moved away during the wait.
        yield return new WaitForSeconds(attackDuration);

        AIInterface myEnemy = target.GetComponent<AIInterface>();
        if(myEnemy != null)
        {
            myEnemy.TakeDamage(damage);
        }

        yield return new WaitForSeconds(attackRecovery);
        mCharacter.SetAnimation("Idle");

        if (caller != null)
            caller.OnStateExit();
    }

    /// <summary>
    /// Stops every coroutine on the Character, including this attack.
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
