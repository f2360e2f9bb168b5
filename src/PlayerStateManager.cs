/*
 * Player state machine that keeps one IAction per CharacterState in an array indexed by the enum
 * value, fills it in Awake and starts Idle in Start. Every later transition goes through
 * ChangeState, which exits the running action before starting the next. Actions report back
 * through ProcessStarted, ProcessEnded and OnStateExit, which this class forwards to the
 * ICharacterManager given in OnSpawn while picking the next state. Enemy, thief and insane list
 * events each make the first listed object the target and tell the manager whether an attack is
 * possible, leaving Attack when it is not.
 */
using System.Collections.Generic;
using UnityEngine;
using CharacterStateMachine;

public class PlayerStateManager : MonoBehaviour, AIInterface
{
    public Character playerCharacter;
    public CharacterItems playerItems;
    public CharacterResources playerResources;
    public CharacterAudio mAudio;
    /// <summary>
    /// Set by commands and list events and cleared by some exits; RecieveCommand hands it to the
    /// started action.
    /// </summary>
    public GameObject mTarget;
    public CharacterState currentState;
    /// <summary>
    /// Indexing by (int)state relies on CharacterState values running from 0 without gaps; states
    /// not assigned in Awake hold null.
    /// </summary>
    public IAction[] actions = new IAction[System.Enum.GetNames(typeof(CharacterState)).Length];
    public PlayerTakesDamageIndicator damageIndicator;
    /// <summary>
    /// Set only in OnSpawn; every method that calls it needs OnSpawn to have run.
    /// </summary>
    private ICharacterManager myManager;

    private void OnEnable()
    {
        // Subscribing here and unsubscribing in both OnDisable and OnDestroy is harmless, since
        // removing a handler that is not attached does nothing.
        EnemyManager.OnEnemiesListUpdate += OnEnemyListUpdate;
        WorkerManager.OnThievesListUpdate += OnThievesListUpdate;
        WorkerManager.OnInsaneListUpdate += OnInsaneListUpdate;
    }
    private void OnDisable()
    {
        EnemyManager.OnEnemiesListUpdate -= OnEnemyListUpdate;
        WorkerManager.OnThievesListUpdate -= OnThievesListUpdate;
        WorkerManager.OnInsaneListUpdate -= OnInsaneListUpdate;
    }
    
    private void OnDestroy()
    {
        EnemyManager.OnEnemiesListUpdate -= OnEnemyListUpdate;
        WorkerManager.OnThievesListUpdate -= OnThievesListUpdate;
        WorkerManager.OnInsaneListUpdate -= OnInsaneListUpdate;

        // Exiting the running action stops its coroutines on the character and shows it.
        actions[(int)currentState].OnExit();
    }

    private void Awake()
    {
        actions[(int)CharacterState.CraftObject] = new ActionCraftObject();
        actions[(int)CharacterState.CollectWood] = new ActionCollectWood();
        actions[(int)CharacterState.ConstructBuilding] = new ActionConstructBuilding();
        actions[(int)CharacterState.DepositResources] = new ActionDepositResources();
        actions[(int)CharacterState.Escape] = new ActionEscape();
        actions[(int)CharacterState.Attack] = new ActionAttack();
        actions[(int)CharacterState.GoToLocation] = new ActionWalkToPoint();
        actions[(int)CharacterState.Patrol] = new ActionPatrol();
        actions[(int)CharacterState.Idle] = new ActionIdle();
        actions[(int)CharacterState.SayHello] = new ActionSayHello();
        actions[(int)CharacterState.Sleep] = new ActionSleep();
        actions[(int)CharacterState.Steal] = new ActionSteal();
        actions[(int)CharacterState.Talking] = new ActionTalk();
        actions[(int)CharacterState.WorkInFarm] = new ActionWorkInFarm();
        actions[(int)CharacterState.WakeUp] = new ActionWakeUp();
        actions[(int)CharacterState.TakeDamage] = new ActionTakeHit();
        actions[(int)CharacterState.Dead] = new ActionDeath();
        actions[(int)CharacterState.Raid] = new ActionRaid();
        actions[(int)CharacterState.WorkInIronMine] = new ActionWorkInIronMine();
        actions[(int)CharacterState.WorkInCoalMine] = new ActionWorkInCoalMine();
        actions[(int)CharacterState.Celebrate] = new ActionCelebrate();
        actions[(int)CharacterState.WorkInPasture] = new ActionWorkInPasture();
        actions[(int)CharacterState.WorkInTannery] = new ActionWorkInTannery();
        actions[(int)CharacterState.SkinBeast] = new ActionSkinBeast();
        actions[(int)CharacterState.WorkInSmelter] = new ActionWorkInSmelter();
        actions[(int)CharacterState.ClearPath] = new ActionClearPath();
        actions[(int)CharacterState.Explore] = new ActionGotoExplore();
        actions[(int)CharacterState.CollectTreasure] = new ActionCollectTreasure();
        actions[(int)CharacterState.SearchPile] = new ActionSearchPile();
        actions[(int)CharacterState.AreaAttack] = new ActionAreaAttack();
        actions[(int)CharacterState.Scared] = new ActionScared();
        actions[(int)CharacterState.Heal] = new ActionHeal();
        actions[(int)CharacterState.Revive] = new ActionRevive();
        actions[(int)CharacterState.ReadScript] = new ActionReadScript();
        actions[(int)CharacterState.OpenTempleGate] = new ActionOpenTempleGate();
        actions[(int)CharacterState.ProduceSunStone] = new ActionProduceSunStone();
        actions[(int)CharacterState.UpgradeTitanArmor] = new ActionUpgradeTitanArmor();
        actions[(int)CharacterState.UpgradeTitanSword] = new ActionUpgradeTitanSword();
        actions[(int)CharacterState.ReleaseTitan] = new ActionReleaseTitan();

    }

    private void Start()
    {
        currentState = CharacterState.Idle;
        // Calls OnStart directly rather than ChangeState: there is no previous action to exit, and
        // ChangeState to Idle would call myManager.ResetActions, which is only set by OnSpawn.
        actions[(int)currentState].OnStart(null, playerCharacter, playerItems, playerResources, mAudio, this);
    }

    /// <summary>
    /// Only the bounds and the manager are used; the hunger status and dungeon flag are not read
    /// here.
    /// </summary>
    public void OnSpawn(ICharacterManager manager, Hunger status, bool isInDungeon, float leftMaxX, float rightMaxX)
    {
        playerCharacter.SetLeftMostXPoint(leftMaxX);
        playerCharacter.SetRightMostXPoint(rightMaxX);
        myManager = manager;
        ResetHealth();
    }

    /// <summary>
    /// Called from OnSpawn so each spawn starts at full health.
    /// </summary>
    public void ResetHealth()
    {
        playerCharacter.ResetHealth();
    }

    /// <summary>
    /// Damage taken while in Dead is ignored. Health at zero or below tells the manager attacks are
    /// off and switches to Dead; otherwise the current action keeps running, since no TakeDamage
    /// state is entered here.
    /// </summary>
    public void TakeDamage(int damage)
    {
        if (!IsAlive())
        {
            return;
        }

        damageIndicator.ShowFlash();
        mAudio.PlayHitSound();
        playerCharacter.ReduceHealth(damage);
        if (playerCharacter.GetHealth() <= 0)
        {
            myManager.CannotAttack();
            ChangeState(CharacterState.Dead, null);
        }
    }

    /// <summary>
    /// The third argument is always null for the player.
    /// </summary>
    public void ProcessStarted(CharacterState state, float time)
    {
        myManager.TaskStarted(state, time, null);
    }

    /// <summary>
    /// Always returns one element, the current target, even when it is null.
    /// </summary>
    public List<GameObject> GetAllTargets()
    {
        List<GameObject> targets = new List<GameObject>();
        targets.Add(mTarget);
        return targets;
    }

    /// <summary>
    /// Talking clears the target; ConstructBuilding switches to Idle before the manager hears that
    /// the task finished.
    /// </summary>
    public void ProcessEnded(CharacterState state)
    {
        if (state == CharacterState.Talking)
        {
            mTarget = null;
        }
        if (state == CharacterState.ConstructBuilding)
        {
            OnIdle();
        }
        myManager.TaskFinished(state, null);

    }

    /// <summary>
    /// Alive means not in the Dead state rather than a health check; TakeDamage switches to Dead
    /// when health runs out.
    /// </summary>
    public bool IsAlive()
    {
        return currentState != CharacterState.Dead;
    }
    /// <summary>
    /// Order matters: the shown actions' OnExit stop every coroutine on the shared Character, so
    /// OnExit must run before OnStart launches the new coroutine, or that coroutine would be
    /// stopped too. Entering Idle also resets the manager's actions.
    /// </summary>
    private void ChangeState(CharacterState newState, GameObject target)
    {
        actions[(int)currentState].OnExit();
        currentState = newState;
        actions[(int)currentState].OnStart(target, playerCharacter, playerItems, playerResources, mAudio, this);
        if (newState == CharacterState.Idle)
        {
            myManager.ResetActions();
        }
    }

    /// <summary>
    /// Called by an action when it finishes, often from inside its own coroutine; the next state
    /// depends on which state just ended.
    /// </summary>
    public void OnStateExit()
    {
        switch (currentState)
        {
            case CharacterState.Dead:
                {
                    Debug.Log("player killed");
                    // Death is reported to the manager and no new state starts, so the player
                    // stays in Dead.
                    myManager.OnActorDeath(gameObject);
                    break;
                }
            case CharacterState.TakeDamage:
                {
                    // Health is checked here as in TakeDamage, so the hit reaction ends in Dead
                    // rather than Idle when health is gone.
                    if (playerCharacter.GetHealth() <= 0)
                    {
                        myManager.CannotAttack();
                        ChangeState(CharacterState.Dead, null);
                    }
                    else
                    {
                        ChangeState(CharacterState.Idle, null);
                    }
                    break;
                }
            case CharacterState.Attack:
                {
                    ChangeState(CharacterState.Idle, null);
                    break;
                }
            case CharacterState.OpenSack:
                {
                    mTarget = null;
                    ChangeState(CharacterState.Idle, null);
                    break;
                }
            case CharacterState.SearchPile:
                {
                    mTarget = null;
                    ChangeState(CharacterState.Idle, null);
                    break;
                }

            default:
                {
                    // Work actions end here: after the farm adds 3 Food to the player's inventory,
                    // the quantity is positive and the player goes to DepositResources; with
                    // nothing carried it returns to Idle.
                    if (playerResources.GetResourceQuantity() > 0)
                    {
                        ChangeState(CharacterState.DepositResources, null);
                    }
                    else
                    {
                        ChangeState(CharacterState.Idle, null);
                    }
                    break;
                }
        }



    }

    /// <summary>
    /// A non-null target is stored even when the command is then ignored. In Dead,
    /// ConstructBuilding, Attack, TakeDamage or SkinBeast the command does nothing. Otherwise the
    /// state switches, even to the same state, which restarts its action.
    /// </summary>
    public void RecieveCommand(CharacterState action, GameObject go)
    {
        Debug.Log("recive command " + action);
        if (go != null)
        {
            mTarget = go;
        }
        switch (currentState)
        {
            case CharacterState.Dead:
                {
                    break;
                }
            case CharacterState.ConstructBuilding:
                {
                    break;
                }
            case CharacterState.Attack:
                {
                    break;
                }
            case CharacterState.TakeDamage:
                {
                    break;
                }
            case CharacterState.SkinBeast:
                {
                    break;
                }
            default:
                {
                    // Passes mTarget, so a null go reuses the previous target.
                    ChangeState(action, mTarget);
                    break;
                }
        }
    }

    public void OnCraftComplete()
    {

    }
    public void StartBuilding()
    {
        // Keeps an ongoing construction from being restarted.
        if (currentState == CharacterState.ConstructBuilding)
        {
            return;
        }
        ChangeState(CharacterState.ConstructBuilding, null);
    }
    public void SetLeftAndRightMaxX(float leftX, float rightX)
    {
        playerCharacter.SetLeftMostXPoint(leftX);
        playerCharacter.SetRightMostXPoint(rightX);
    }

    /// <summary>
    /// A target qualifies only if it exists, is active, and has an AIInterface that reports itself
    /// alive.
    /// </summary>
    private bool CanAttack()
    {
        if (mTarget == null)
        {
            return false;
        }
        if (!mTarget.activeSelf)
        {
            return false;
        }
        AIInterface ai = mTarget.GetComponent<AIInterface>();
        if(ai == null)
        {
            return false;
        }

        return ai.IsAlive();
    }
    /// <summary>
    /// A null list and an empty list are handled alike: the target is cleared and the manager is
    /// told attacks are off. An Attack in progress then ends in DepositResources or Idle, depending
    /// on carried resources.
    /// </summary>
    public void OnEnemyListUpdate(List<GameObject> enemies)
    {
        if (enemies == null)
        {
            mTarget = null;
            myManager.CannotAttack();
            if (currentState == CharacterState.Attack)
            {
                if (playerResources.GetResourceQuantity() > 0)
                {
                    ChangeState(CharacterState.DepositResources, null);
                }
                else
                {
                    ChangeState(CharacterState.Idle, null);
                }
            }
            return;
        }

        if (enemies.Count < 1)
        {
            mTarget = null;
            myManager.CannotAttack();
            if (currentState == CharacterState.Attack)
            {
                if (playerResources.GetResourceQuantity() > 0)
                {
                    ChangeState(CharacterState.DepositResources, null);
                }
                else
                {
                    ChangeState(CharacterState.Idle, null);
                }
            }
            return;
        }

        // Only the first enemy is considered.
        mTarget = enemies[0];
        
        if (CanAttack())
        {
            myManager.CanAttack();
        }
        else
        {
            myManager.CannotAttack();
            if (currentState == CharacterState.Attack)
            {
                if (playerResources.GetResourceQuantity() > 0)
                {
                    ChangeState(CharacterState.DepositResources, null);
                }
                else
                {
                    ChangeState(CharacterState.Idle, null);
                }
            }
        }
    }
    /// <summary>
    /// Same logic as the enemy handler, for the thief list; whichever of the three events fires
    /// last decides mTarget.
    /// </summary>
    private void OnThievesListUpdate(List<AI> thieves)
    {
        if (thieves == null)
        {
            mTarget = null;
            myManager.CannotAttack();
            if (currentState == CharacterState.Attack)
            {
                if (playerResources.GetResourceQuantity() > 0)
                {
                    ChangeState(CharacterState.DepositResources, null);
                }
                else
                {
                    ChangeState(CharacterState.Idle, null);
                }
            }
            return;
        }

        if (thieves.Count < 1)
        {
            mTarget = null;
            myManager.CannotAttack();
            if (currentState == CharacterState.Attack)
            {
                if (playerResources.GetResourceQuantity() > 0)
                {
                    ChangeState(CharacterState.DepositResources, null);
                }
                else
                {
                    ChangeState(CharacterState.Idle, null);
                }
            }
            return;
        }

        // Targets the first thief's GameObject.
        mTarget = thieves[0].gameObject;

        if (CanAttack())
        {
            myManager.CanAttack();
        }
        else
        {
            myManager.CannotAttack();
            if (currentState == CharacterState.Attack)
            {
                if (playerResources.GetResourceQuantity() > 0)
                {
                    ChangeState(CharacterState.DepositResources, null);
                }
                else
                {
                    ChangeState(CharacterState.Idle, null);
                }
            }
        }
    }

    /// <summary>
    /// Same handling again, for the insane list.
    /// </summary>
    private void OnInsaneListUpdate(List<AI> insaneList)
    {
        if (insaneList == null)
        {
            mTarget = null;
            myManager.CannotAttack();
            if (currentState == CharacterState.Attack)
            {
                if (playerResources.GetResourceQuantity() > 0)
                {
                    ChangeState(CharacterState.DepositResources, null);
                }
                else
                {
                    ChangeState(CharacterState.Idle, null);
                }
            }
            return;
        }

        if (insaneList.Count < 1)
        {
            mTarget = null;
            myManager.CannotAttack();
            if (currentState == CharacterState.Attack)
            {
                if (playerResources.GetResourceQuantity() > 0)
                {
                    ChangeState(CharacterState.DepositResources, null);
                }
                else
                {
                    ChangeState(CharacterState.Idle, null);
                }
            }
            return;
        }

        mTarget = insaneList[0].gameObject;

        if (CanAttack())
        {
            myManager.CanAttack();
        }
        else
        {
            myManager.CannotAttack();
            if (currentState == CharacterState.Attack)
            {
                if (playerResources.GetResourceQuantity() > 0)
                {
                    ChangeState(CharacterState.DepositResources, null);
                }
                else
                {
                    ChangeState(CharacterState.Idle, null);
                }
            }
        }
    }

    public int GetHealth()
    {
        return playerCharacter.GetHealth();
    }

    public int GetMaxHealth()
    {
        return playerCharacter.GetMaxHealth();
    }

    public void AddHealth(int i)
    {
        playerCharacter.AddHealth(i);
    }

    /// <summary>
    /// Used by ProcessEnded after construction; ChangeState to Idle also resets the manager's
    /// actions.
    /// </summary>
    public void OnIdle()
    {
        ChangeState(CharacterState.Idle, null);
    }
}
