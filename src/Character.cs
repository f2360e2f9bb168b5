using UnityEngine;

/// <summary>
/// The body of an actor (player, villager or monster). Every action runs its coroutine on it and
/// stops it with StopAllCoroutines; it also keeps the health, the combat stats, the x bounds the
/// actor may roam in, and moves, turns, animates and hides the actor.
/// </summary>
public class Character : MonoBehaviour
{
    /// <summary>
    /// Combat stats that SetStats copies for one trait.
    /// </summary>
    [System.Serializable]
    public class TraitStats
    {
        public int damage;
        public int armor;
        public float attackDuration;
        public float attackRecovery;
        public float damageRecovery;
    }

    public int maxHealth = 100;
    public int currentHealth;

    // Monsters and the player keep the values set here; villagers get them from their trait.
    public int baseDamage = 10;
    public int baseArmor = 0;
    public float attackDuration = 0.5f;
    public float attackRecovery = 0.5f;
    public float damageRecovery = 0.5f;

    /// <summary>
    /// Indexed by (int)Traits, one entry per trait.
    /// </summary>
    public TraitStats[] traitStats;

    // Units per second.
    public float walkSpeed = 1.5f;
    public float runSpeed = 3f;

    public Animator mAnimator;
    /// <summary>
    /// Everything Hide and Show switch off and on.
    /// </summary>
    public Renderer[] renderers = new Renderer[0];

    private float mLeftMostX;
    private float mRightMostX;

    #region Health
    public int GetHealth()
    {
        return currentHealth;
    }

    public int GetMaxHealth()
    {
        return maxHealth;
    }

    public void ResetHealth()
    {
        currentHealth = maxHealth;
    }

    public void SetHalfHealth()
    {
        currentHealth = maxHealth / 2;
    }

    /// <summary>
    /// Health may drop below zero; the callers treat anything at or under zero as dead.
    /// </summary>
    public void ReduceHealth(int damage)
    {
        currentHealth -= damage;
    }

    public void AddHealth(int i)
    {
        currentHealth += i;
    }
    #endregion

    #region Stats
    public void SetStats(Traits trait)
    {
        TraitStats stats = traitStats[(int)trait];
        baseDamage = stats.damage;
        baseArmor = stats.armor;
        attackDuration = stats.attackDuration;
        attackRecovery = stats.attackRecovery;
        damageRecovery = stats.damageRecovery;
    }

    public int GetBaseDamage()
    {
        return baseDamage;
    }

    public int GetBaseArmor()
    {
        return baseArmor;
    }

    public float GetAttackDuration()
    {
        return attackDuration;
    }

    public float GetAttackRecovery()
    {
        return attackRecovery;
    }

    public float GetDamageRecovery()
    {
        return damageRecovery;
    }
    #endregion

    #region Bounds
    public void SetLeftMostXPoint(float x)
    {
        mLeftMostX = x;
    }

    public void SetRightMostXPoint(float x)
    {
        mRightMostX = x;
    }

    public float GetLeftMostXPoint()
    {
        return mLeftMostX;
    }

    public float GetRightMostXPoint()
    {
        return mRightMostX;
    }

    /// <summary>
    /// Half the width of this actor's BoxCollider; attackers add it to their reach.
    /// </summary>
    public float GetMyExtantsX()
    {
        return GetComponent<BoxCollider>().bounds.extents.x;
    }
    #endregion

    #region Movement
    /// <summary>
    /// One frame's step towards the target; callers repeat it each frame until they arrive.
    /// </summary>
    public void WalkTowards(Vector3 target)
    {
        MoveTowards(target, walkSpeed);
    }

    public void RunTowards(Vector3 target)
    {
        MoveTowards(target, runSpeed);
    }

    /// <summary>
    /// A step longer than the distance left lands on the target instead of passing it.
    /// </summary>
    private void MoveTowards(Vector3 target, float speed)
    {
        float step = speed * Time.deltaTime;
        float distance = Vector3.Distance(transform.position, target);
        if (distance <= step)
            transform.position = target;
        else
            transform.position = Vector3.Lerp(transform.position, target, step / distance);
    }

    /// <summary>
    /// The actor faces right unflipped. A point straight above or below keeps the current facing.
    /// </summary>
    public void FlipToLookAtPoint(float x)
    {
        if (x < transform.position.x)
            ForceFlip(true);
        else if (x > transform.position.x)
            ForceFlip(false);
    }

    /// <summary>
    /// True mirrors the actor to face left, false turns it back to face right.
    /// </summary>
    public void ForceFlip(bool faceLeft)
    {
        Vector3 scale = transform.localScale;
        if (faceLeft)
            scale.x = -Mathf.Abs(scale.x);
        else
            scale.x = Mathf.Abs(scale.x);
        transform.localScale = scale;
    }
    #endregion

    public void SetAnimation(string name)
    {
        mAnimator.SetTrigger(name);
    }

    /// <summary>
    /// Only the renderers are switched off; the object stays active, so the action that hid the
    /// actor (working inside a building, sleeping) keeps running.
    /// </summary>
    public void Hide()
    {
        for (int i = 0; i < renderers.Length; i++)
            renderers[i].enabled = false;
    }

    public void Show()
    {
        for (int i = 0; i < renderers.Length; i++)
            renderers[i].enabled = true;
    }
}
