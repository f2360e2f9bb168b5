/*
 * Runs one character as a state machine. The actions array holds one IAction per CharacterState,
 * and ChangeState exits the running action before starting the next. Each finished action calls
 * back OnStateExit, which picks the next state from the current state, the job and any carried
 * resources. Static events for day phases, thieves, insane workers and enemies are subscribed
 * while the object is enabled, and they can cut into any running state. Hunger and energy shift at
 * each day phase, and at dusk timed checks may turn the character into a thief, an alchemist or an
 * insane worker. OnSpawn or InitFromLoadedData must run first, because they set myManager, which
 * most later calls use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AI : MonoBehaviour, AIInterface
{
    //set once
    public string mName;

    //The amount the character has been starved. His hunger meter if you will
    public Hunger mHungerState;
    /// <summary>
    /// Goes up one step for each day phase spent awake and down one for each phase spent asleep. It
    /// is capped at Exhausted, and reaching Exhausted forces the character to sleep.
    /// </summary>
    public Energy mEnergyLevel;
    /// <summary>
    /// Job. It decides the default action, which events the character reacts to, and whether the
    /// current day phase is working time.
    /// </summary>
    public Job myType;
    /// <summary>
    /// Cleared at each dusk and set by eat, so food is drawn at most once a night even if sleep
    /// ends several times.
    /// </summary>
    private bool hasAttemptedToEatTonight;

    public Character mCharacter;
    public CharacterResources mCharacterResources;
    public CharacterItems mCharacterItems;
    public CharacterAudio mAudio;
    public CharacterOutfits mOutfits;
    public Traits characterTrait = Traits.Hardworking;
    public bool CanBeKnockedBack = true;

	/// <summary>
	/// True when JobManager says the job cannot work in the current phase. It is recomputed on
	/// phase change, job change and load, and OnIdle acts on it.
	/// </summary>
	private bool mIsSleepTime;
	/// <summary>
	/// Once set by the TakeDamage branch of OnStateExit, it makes later hits send the character
	/// running. It stays set until an enemy-list update clears it.
	/// </summary>
	public bool mIsScared;
    /// <summary>
    /// Result from the previous frame, so Update reports only the frames where the settlement edge
    /// is crossed.
    /// </summary>
    private bool mIsInSettlement;
    private ICharacterManager myManager;
    public CharacterState currentState;

    /// <summary>
    /// Shared target used by CanAttack, CanHeal and GetAllTargets. ChangeState's own target
    /// parameter hides this field, so passing a GameObject there does not update it.
    /// </summary>
    public GameObject target;

    /// <summary>
    /// Sized by the number of CharacterState names so that each state's integer value indexes its
    /// action. This needs the enum values to run from zero without gaps.
    /// </summary>
    public IAction[] actions = new IAction[System.Enum.GetNames(typeof(CharacterState)).Length];

    public GameObject selectionIndicator;

    // Use this for initialization
    void Awake()
    {
		
        // Each character builds its own action instances, so per-action fields such as the stored
        // Character are never shared between characters.
        actions[(int)CharacterState.CraftObject] = new ActionCraftObject();
        actions[(int)CharacterState.Collect_Wood] = new ActionCollectWood();
        actions[(int)CharacterState.ConstructBuilding] = new ActionConstructBuilding();
        actions[(int)CharacterState.DepositResources] = new ActionDepositResources();
        actions[(int)CharacterState.Escape] = new ActionEscape();
        actions[(int)CharacterState.Attack] = new ActionAttack();
        actions[(int)CharacterState.Walk] = new ActionWalkToPoint();
        actions[(int)CharacterState.Guard] = new ActionPatrol();
        actions[(int)CharacterState.Idle] = new ActionIdle();
        actions[(int)CharacterState.SayHello] = new ActionSayHello();
        actions[(int)CharacterState.Sleep] = new ActionSleep();
        actions[(int)CharacterState.Steal] = new ActionSteal();
        actions[(int)CharacterState.Talking] = new ActionTalk();
        actions[(int)CharacterState.Work] = new ActionWorkInFarm();
        actions[(int)CharacterState.Wakeup] = new ActionWakeUp();
        actions[(int)CharacterState.TakeDamage] = new ActionTakeHit();
        actions[(int)CharacterState.Dead] = new ActionDeath();
        actions[(int)CharacterState.Raid] = new ActionRaid();
        actions[(int)CharacterState.Work_MineIron] = new ActionWorkInIronMine();
        actions[(int)CharacterState.Work_MineCoal] = new ActionWorkInCoalMine();
        actions[(int)CharacterState.Celebrate] = new ActionCelebrate();
        actions[(int)CharacterState.Work_Pasture] = new ActionWorkInPasture();
        actions[(int)CharacterState.Work_TanHide] = new ActionWorkInTannery();
        actions[(int)CharacterState.Work_Smelt] = new ActionWorkInSmelter();
        actions[(int)CharacterState.Explore] = new ActionGotoExplore();
        // Exploration runs the raid behaviour in a separate instance. OnStateExit ends both Raid
        // and Exploration without choosing a follow-up state.
        actions[(int)CharacterState.Exploration] = new ActionRaid();
        actions[(int)CharacterState.CollectTreasure] = new ActionCollectTreasure();
        actions[(int)CharacterState.SearchCollapsable] = new ActionSearchPile();
        actions[(int)CharacterState.AreaAttack] = new ActionAreaAttack();
        actions[(int)CharacterState.ScaredRun] = new ActionScared();
        actions[(int)CharacterState.Heal] = new ActionHeal();
        actions[(int)CharacterState.Revive] = new ActionRevive();
        actions[(int)CharacterState.ReadAncientScript] = new ActionReadScript();
        actions[(int)CharacterState.OpenTempleGate] = new ActionOpenTempleGate();
        actions[(int)CharacterState.ProduceSunStone] = new ActionProduceSunStone();
    }

    /// <summary>
    /// Armor is subtracted and the result clamped at zero. Damage 7 against armor 3 removes 4
    /// health, and damage 2 against armor 5 removes nothing. A zero-damage hit still plays the hit
    /// sound and still knocks the character back.
    /// </summary>
    public void TakeDamage(int damage)
    {
        if (IsAlive())
        {
            mAudio.PlayHitSound();
            int armor = mCharacter.GetBaseArmor();
            int damageToTake = Mathf.Max(damage - armor, 0);

            mCharacter.ReduceHealth(damageToTake);
            Debug.Log("Take damage. AI health " + mCharacter.GetHealth());

            // Health at or below zero ends in Dead. Otherwise, a knock-back is applied only if
            // CanBeKnockedBack is set; with it off the current action keeps running.
            if (mCharacter.GetHealth() <= 0)
            {
                ChangeState(CharacterState.Dead, null);
            }
            else
            {
                if (CanBeKnockedBack)
                {
                    ChangeState(CharacterState.TakeDamage, null);
                }
            }
        }
    }

    /// <summary>
    /// Only the state is checked, not health, so a character is alive until ChangeState has entered
    /// Dead.
    /// </summary>
    public bool IsAlive()
    {
        return currentState != CharacterState.Dead;
    }

    /// <summary>
    /// Prepares a fresh random character as a Wanderer with the given hunger, then starts SayHello.
    /// </summary>
    public void OnSpawn(ICharacterManager manager, Hunger status, bool isInDungeon, float leftMaxX, float rightMaxX)
    {
        mName = NameGenerator.CreateNewName();
        mIsSleepTime = false;
        mIsScared = false;
        myManager = manager;
        mOutfits.Randomize();
        mCharacter.ResetHealth();
        mCharacter.SetLeftMostXPoint(leftMaxX);
        mCharacter.SetRightMostXPoint(rightMaxX);
        mCharacterItems.ClearAll();
        mCharacterResources.RemoveResouces();

        myType = Job.Wanderer;
        mHungerState = status;
        mEnergyLevel = Energy.WellRested;
        // Integer Random.Range excludes its upper bound, so this picks a value from 0 to count-1
        // and gives each trait an equal chance.
        characterTrait = (Traits)Random.Range(0, System.Enum.GetNames(typeof(Traits)).Length);
        mCharacter.SetStats(characterTrait);
        currentState = CharacterState.SayHello;

        // The action is started directly rather than through ChangeState, so no OnExit runs for
        // whatever state was stored before.
        actions[(int)currentState].OnStart(target, mCharacter, mCharacterItems, mCharacterResources, mAudio, this);
        ShowSelection(false);
    }
    /// <summary>
    /// Restores a saved character. The outfit, items, job, hunger, energy and trait come from data,
    /// health is reset and carried resources are cleared.
    /// </summary>
    public void InitFromLoadedData(WorkerData data, ICharacterManager manager, float leftMaxX, float rightMaxX, bool isInDungeon = false)
    {
        mName = data.mName;
        myManager = manager;
        mOutfits.SetOutfits(data.mHatIndex, data.mBodyIndex, data.mShoulderIndex);
        mCharacter.ResetHealth();
        mCharacter.SetLeftMostXPoint(leftMaxX);
        mCharacter.SetRightMostXPoint(rightMaxX);
        mCharacterItems.hasSlotItems = data.hasSlotItems;
        mCharacterItems.slotItems = data.slotItems;
        mCharacterItems.ItemVisiblityCheck();
        mCharacterResources.RemoveResouces();

        myType = data.mJob;
        mHungerState = data.mHunger;
        mEnergyLevel = data.mEnergy;
        characterTrait = data.mTrait;
        mCharacter.SetStats(characterTrait);

        mIsScared = false;

        // In a dungeon the character starts Idle with no sleep time, whatever the job or day
        // phase.
        if (isInDungeon)
        {
            currentState = CharacterState.Idle;
            mIsSleepTime = false;
        }
        else
        {
            mIsSleepTime = !JobManager.GetInstance().CanWorkNow(myType, DayNightController.GetInstance().GetCurrentDayPhase());

            if (!mIsSleepTime)
            {
                currentState = JobManager.GetInstance().GetDefaultAction(myType);
                // Guards patrol around the player, so the player becomes their target.
                if (currentState == CharacterState.Guard)
                    target = myManager.GetPlayer();
            }
            else
            {
                if (myType == Job.Thief)        //job is theif so he will try to escape after stealing
                    currentState = CharacterState.Escape;
                else if (myType == Job.Wanderer)     //normal job so he will go sleep
                    currentState = CharacterState.Idle;
                else
                {
                    currentState = CharacterState.Sleep;
                }
            }
        }

        actions[(int)currentState].OnStart(target, mCharacter, mCharacterItems, mCharacterResources, mAudio, this);
        ShowSelection(false);

    }

    /// <summary>
    /// Actions report the start of a timed task through here. For example, ActionAttack passes its
    /// attack duration plus recovery, and the manager is told which character started it.
    /// </summary>
    public void ProcessStarted(CharacterState state, float processDuration)
    {
        myManager.TaskStarted(state, processDuration, this);
    }
    public void ProcessEnded(CharacterState state)
    {
        myManager.TaskFinished(state, this);
    }

    /// <summary>
    /// The list holds exactly one entry, the current target, which may be null. ActionAreaAttack
    /// damages each entry.
    /// </summary>
    public List<GameObject> GetAllTargets()
    {
        List<GameObject> result = new List<GameObject>();
        result.Add(target);
        return result;
    }

    /// <summary>
    /// The events are static. Subscribing here and removing the handlers in OnDisable keeps
    /// disabled characters from reacting to them.
    /// </summary>
    private void OnEnable()
    {
        DayNightController.OnDayPhaseChange += OnDayPhaseChange;
        WorkerManager.OnThievesListUpdate += OnThievesListUpdate;
        WorkerManager.OnInsaneListUpdate += OnInsaneListUpdate;
        EnemyManager.OnEnemiesListUpdate += OnEnemyListUpdate;
    }

    private void OnDisable()
    {
        DayNightController.OnDayPhaseChange -= OnDayPhaseChange;
        WorkerManager.OnThievesListUpdate -= OnThievesListUpdate;
        WorkerManager.OnInsaneListUpdate -= OnInsaneListUpdate;
        EnemyManager.OnEnemiesListUpdate -= OnEnemyListUpdate;
    }

    private void OnDestroy()
    {
        DayNightController.OnDayPhaseChange -= OnDayPhaseChange;
        WorkerManager.OnThievesListUpdate -= OnThievesListUpdate;
        WorkerManager.OnInsaneListUpdate -= OnInsaneListUpdate;
        EnemyManager.OnEnemiesListUpdate -= OnEnemyListUpdate;
        // Stops the running action, whose OnExit halts the coroutines on the Character.
        actions[(int)currentState].OnExit();
    }

    /// <summary>
    /// The settlement spans the unlocked areas. Crossing its edge is told to WorkerManager, which
    /// hands over a returning scout's news and drops a thief who got away.
    /// </summary>
    void Update()
    {
        // With no GameAreas instance the character counts as outside, so if it was inside, one
        // exit is reported.
        bool isInSettlement = GameAreas.GetInstance() != null && transform.position.x >= GameAreas.GetInstance().GetAreaLeftExtent() && transform.position.x <= GameAreas.GetInstance().GetAreaRightExtent();
        if (isInSettlement && !mIsInSettlement)
            WorkerManager.GetInstance().OnWorkerEnterSettlement(this);
        else if (!isInSettlement && mIsInSettlement)
            WorkerManager.GetInstance().OnWorkerExitSettlement(this);
        mIsInSettlement = isInSettlement;
    }

    /// <summary>
    /// Explorers, wanderers and escaping characters skip everything here, including energy and
    /// hunger.
    /// </summary>
    public void OnDayPhaseChange(DayPhase newPhase)
    {
        if (!IsAlive())
            return;
        if (myType == Job.Exploerer)
            return;
        if (myType == Job.Wanderer)
            return;
        if (currentState == CharacterState.Escape)
            return;

        // Sleeping lowers energy by one step down to WellRested. Reading ancient script leaves
        // energy unchanged, and any other state raises it.
        if(currentState == CharacterState.Sleep)
        {
            if(mEnergyLevel != Energy.WellRested)
                mEnergyLevel = (Energy)((int)mEnergyLevel - 1);
        }
        else if(currentState != CharacterState.ReadAncientScript)
        {
            // Exhausted is the top, so a villager kept awake while exhausted is sent to sleep again.
            mEnergyLevel = (Energy)Mathf.Min((int)mEnergyLevel + 1, (int)Energy.Exhausted);

            if (mEnergyLevel == Energy.Exhausted)
            {
                ChangeState(CharacterState.Sleep, null);
                myManager.ShowMessage(MessageNames.TiredVillagerWentToSleep);
            }
        }

        if(newPhase == DayPhase.Dusk)
        {
            // Raises hunger by one step each dusk. eat later takes food off this level when sleep
            // ends.
            if(myType != Job.Exploerer)
                mHungerState = (Hunger)((int)mHungerState + 1);

            hasAttemptedToEatTonight = false;
            // StartCoroutine cannot run on an inactive GameObject, so inactive characters skip the
            // checks. Hardworking characters are never checked for theft.
            if (characterTrait != Traits.Hardworking && gameObject.activeSelf)
                StartCoroutine(turnIntoThiefCheck());

            if (myType == Job.StudyingTexts && gameObject.activeSelf)
                StartCoroutine(turnIntoAlchemistCheck());
        }

        // Sleep time is recomputed for the new phase, and OnIdle then applies it, possibly cutting
        // into the current action. An Exhausted character in a working phase stays asleep, because
        // OnIdle only wakes characters who are not exhausted.
        mIsSleepTime = !JobManager.GetInstance().CanWorkNow(myType, DayNightController.GetInstance().GetCurrentDayPhase());
        OnIdle();
    }

    /// <summary>
    /// Waits an eighth of a day cycle after dusk. A Wise scholar then becomes an Alchemist; any
    /// other becomes Insane and attacks the player.
    /// </summary>
    IEnumerator turnIntoAlchemistCheck()
    {
        yield return new WaitForSeconds(DayNightController.GetInstance().dayCycleLength / 8f);
        // A scholar killed meanwhile stays dead.
        if (!IsAlive())
            yield break;

        if (characterTrait == Traits.Wise)
        {
            MessagesUI.GetInstance().ShowMessage(MessageNames.WorkerBecomesAlchemist);
            TakeOnJob(Job.Alchemist);
            OnIdle();
        }
        else
        {
            MessagesUI.GetInstance().ShowMessage(MessageNames.WorkerBecomesInsane);
            SaveLoadUtility.GetInstance().GetCurrentSaveSlot().numberOfInsaneWorkers++;
            TakeOnJob(Job.Insane);
            ChangeState(CharacterState.Attack, GameController.GetInstance().GetPlayer());
        }
    }

    /// <summary>
    /// Waits an eighth of a day cycle after dusk, then rolls against hunger to decide whether the
    /// character turns thief.
    /// </summary>
    IEnumerator turnIntoThiefCheck()
    {
        yield return new WaitForSeconds(DayNightController.GetInstance().dayCycleLength / 8f);
        // A villager killed meanwhile stays dead, and a thief is not turned again.
        if (!IsAlive() || myType == Job.Thief)
            yield break;

        //the probablity of a character becoming a theif depends on the hunger
        float random = 0;
        switch (mHungerState)
        {
            case Hunger.WellFed:
                break;
            case Hunger.LittleHungry:
                random = UnityEngine.Random.Range(0f, 50f);
                break;
            case Hunger.HasNotEatenInDays:
                random = UnityEngine.Random.Range(0f, 75f);
                break;
            case Hunger.Starving:
                random = UnityEngine.Random.Range(0f, 100f);
                break;
            case Hunger.Dead:
                break;
        }
        // A LittleHungry roll tops out at 50, so it does not pass. HasNotEatenInDays passes about
        // one time in three (above 50 out of 0 to 75), Starving about half the time, and WellFed
        // or Dead never pass.
        if (random > 50f)
        {
            Debug.Log("a hungry worker turned into a thief");
            SaveLoadUtility.GetInstance().GetCurrentSaveSlot().numberOfTheives++;
            // A new thief starts at half health, then goes straight to stealing.
            mCharacter.SetHalfHealth();
            TakeOnJob(Job.Thief);
            ChangeState(CharacterState.Steal, null);
        }
    }

    /// <summary>
    /// In sleep time, thieves escape, wanderers are left as they are and everyone else sleeps. In
    /// working time, a character wakes unless Exhausted.
    /// </summary>
    public void OnIdle()
    {
        if (!IsAlive())
            return;

        if (mIsSleepTime)
        {
            if (myType == Job.Thief)
                ChangeState(CharacterState.Escape, null);
            else if (myType != Job.Wanderer)
                ChangeState(CharacterState.Sleep, null);
        }
        else
        {
            if(mEnergyLevel != Energy.Exhausted)
                ChangeState(CharacterState.Wakeup, null);
        }
    }

    /// <summary>
    /// The old action's OnExit runs before the new OnStart, so its coroutines are stopped first.
    /// Re-entering the same state, such as Attack to Attack, exits and restarts the same action
    /// instance.
    /// </summary>
    private void ChangeState(CharacterState newState, GameObject target)
    {
        Debug.Log("ai change state to " + newState);
        actions[(int)currentState].OnExit();
        currentState = newState;
        actions[(int)currentState].OnStart(target, mCharacter, mCharacterItems, mCharacterResources, mAudio, this);
    }

    /// <summary>
    /// Actions call this when they finish. Each case chooses the next state, so every action end
    /// leads either to a new state, to removal through the manager, or to nothing for the cases
    /// that only break.
    /// </summary>
    public void OnStateExit() //only called when the state is exitted normally, not throughh forced exit like when he dies
    {
        switch (currentState)
        {
            case CharacterState.Dead:
                Debug.Log("AI killed");
                if (myType == Job.Insane)
                    myManager.ShowMessage(MessageNames.MadWorkerKilledByVillagers);
                else if (myType == Job.Thief)
                {
                    myManager.ShowMessage(MessageNames.ThiefKilledByVillagers);

                    // A killed thief gives back what he carried, and only a positive quantity is
                    // added to the resources.
                    Resource resource = mCharacterResources.GetResourceType();
                    int quantity = mCharacterResources.GetResourceQuantity();

                    if(quantity > 0)
                        ResourceManager.GetInstance().AddResource(resource, quantity, transform);
                }
                else
                    myManager.ShowMessage(MessageNames.VillagersKilledNyMonsters);

                myManager.OnActorDeath(gameObject);
                break;
            case CharacterState.Exploration:
                break;
            case CharacterState.Raid:
                break;
            case CharacterState.Talking:
                break;
            case CharacterState.ScaredRun:
                break;
            case CharacterState.SayHello:
                break;
            case CharacterState.Steal:
                // A thief who found the store empty runs off with nothing to tell of.
                if (mCharacterResources.GetResourceQuantity() > 0)
                    myManager.ShowMessage(MessageNames.VillagerStoleResources);
                ChangeState(CharacterState.Escape, null);
                break;
            // Waking from sleep is when the character eats.
            case CharacterState.Sleep:
                eat();
                break;
            // An insane worker keeps attacking the player. Others keep attacking while CanAttack
            // holds, and otherwise drop the target and fall back according to their job.
            case CharacterState.Attack:
            {
                    if (myType == Job.Insane)
                    {
                        target = myManager.GetPlayer();
                        ChangeState(CharacterState.Attack, target);
                    }
                    else if (CanAttack())
                        ChangeState(CharacterState.Attack, target);
                    else
                    {
                        target = null;

                        if (myType == Job.Thief)
                            ChangeState(CharacterState.Escape, null);
                        else if (myType == Job.Guard)
                            ChangeState(CharacterState.Guard, myManager.GetPlayer());   //go back to village
                        else
                            OnIdle();
                    }
                    break;
            }
            
            // CanHeal picks a new target as a side effect. When nobody needs healing, the
            // manager's actions are reset and the character goes idle.
            case CharacterState.Heal:
            {
                    if (CanHeal())
                        ChangeState(CharacterState.Heal, target);
                    else
                    {
                        target = null;
                        myManager.ResetActions();
                        OnIdle();
                    }
                    break;
            }
            // Alchemists and wanderers always flee from the player. Others fight on unless scared.
            // With max health 10, health 4 is below 5, so a character that is not Brave flees when
            // the roll of 0 to 99 is 81 or more, a 19 in 100 chance, and stays scared afterwards.
            case CharacterState.TakeDamage:
            {                                                                   //current has not died
                    if (myType == Job.Alchemist || myType == Job.Wanderer)  //alchemists are afraid of everything
                        ChangeState(CharacterState.ScaredRun, myManager.GetPlayer());
                    else if (CanAttack())
                    {
                        if (mIsScared)
                            ChangeState(CharacterState.ScaredRun, target);
                        else if (mCharacter.GetHealth() < mCharacter.GetMaxHealth() / 2 && characterTrait != Traits.Brave)  //character is brave then go back to attacking
                        {
                            if(Random.Range(0, 100) > 80)
                            {
                                ChangeState(CharacterState.ScaredRun, target);
                                mIsScared = true;
                            }
                            else
                                ChangeState(CharacterState.Attack, target);
                        }
                        else
                            ChangeState(CharacterState.Attack, target);
                    }
                    else
                    {
                        target = null;
                        OnIdle();
                    }
                    break;
            }
            
            case CharacterState.Escape:
                OnSafeEscape();
                break;
            // Any other finished action comes here. Carried resources are deposited, or taken away
            // by a thief; with nothing carried, the job's default action starts, and a guard is
            // given the player as target.
            default:
                if (mCharacterResources.GetResourceQuantity() > 0)
                {
                    if (myType == Job.Thief)  //thief tried to go back after finished stealing. Not safe. He should run!
                        ChangeState(CharacterState.Escape, null);
                    else
                        ChangeState(CharacterState.DepositResources, null);
                }
                else
                {
                    //default action for current job
                    CharacterState state = JobManager.GetInstance().GetDefaultAction(myType);
                    if (state == CharacterState.Guard)
                        ChangeState(state, myManager.GetPlayer());
                    else
                        ChangeState(state, null);
                }
                break;

        }
    }

    /// <summary>
    /// Takes food equal to the numeric hunger level and lowers hunger by the amount the call
    /// returns. If hunger is 2 and the call returns 1, hunger ends at 1. Explorers return before
    /// the nightly flag is set.
    /// </summary>
    void eat()
    {
        if (hasAttemptedToEatTonight)
            return;

        if (myType == Job.Exploerer)
            return;

        if (mHungerState != Hunger.WellFed)
        {
            int quantity = ResourceManager.GetInstance().RemoveResource(Resource.Food, (int)mHungerState, transform);
            mHungerState = (Hunger)((int)mHungerState - quantity);
        }

        switch (mHungerState)
        {
            case Hunger.WellFed:
                // Only a fully fed character is healed overnight.
                mCharacter.ResetHealth();
                break;

            case Hunger.LittleHungry:
                myManager.ShowMessage(MessageNames.VillagersSleptHungry);
                break;

            case Hunger.HasNotEatenInDays:
                myManager.ShowMessage(MessageNames.VillagersSleptHungry);
                break;

            case Hunger.Starving:
                myManager.ShowMessage(MessageNames.VillagersSleptHungry);
                break;

            // Starving to death removes the character through the manager.
            case Hunger.Dead:
                myManager.OnActorDeath(gameObject);
                myManager.ShowMessage(MessageNames.VillagersDiedOfHunger);
                break;
        }
        hasAttemptedToEatTonight = true;
    }

    /// <summary>
    /// A successful escape removes the character the same way a death does.
    /// </summary>
    void OnSafeEscape()
    {
        Debug.Log("escaped successfully");
        myManager.OnActorDeath(gameObject);
    }

    /// <summary>
    /// Sleeping, escaping and dead characters ignore this. A null list drops the target and sends
    /// an attacking or scared character of any job to guard. An empty list sends Attack, Guard or
    /// ScaredRun to Celebrate. A non-empty list makes only guards and warriors attack the first
    /// enemy.
    /// </summary>
    public void OnEnemyListUpdate(List<GameObject> enemies)
    {
        Debug.Log("enemy list updated");
        if (currentState == CharacterState.Dead || currentState == CharacterState.Sleep || currentState == CharacterState.Escape)
            return;

        if(enemies == null)
        {
            Debug.Log("enemies is null");
            target = null;
            mIsScared = false;
            if(currentState == CharacterState.Attack || currentState == CharacterState.ScaredRun)
                ChangeState(CharacterState.Guard, myManager.GetPlayer());
            return;
        }
        if (enemies.Count < 1)
        {
            Debug.Log("0 enemies. Current state = " + currentState);
            target = null;
            mIsScared = false;
            if (currentState == CharacterState.Attack || currentState == CharacterState.Guard || currentState == CharacterState.ScaredRun)
            {
                Debug.Log("changing state to celebrate");
                ChangeState(CharacterState.Celebrate, null);
            }
            return;
        }

		if(myType != Job.Guard && myType != Job.Warrior) 
			return;
		
        target = enemies[0];
        Debug.Log("attacking");
        ChangeState(CharacterState.Attack, target);
    }

    /// <summary>
    /// Only guards react. Unlike the enemy handler this one does not skip sleeping guards, so a
    /// non-empty list sends any living guard after the first thief. A null or empty list returns an
    /// attacking guard to patrol.
    /// </summary>
    void OnThievesListUpdate(List<AI> thieves)
    {
        if (currentState == CharacterState.Dead)
            return;

        if (myType != Job.Guard)
            return;

        if (thieves == null)
        {
            target = null;
            if (currentState == CharacterState.Attack)
                ChangeState(CharacterState.Guard, myManager.GetPlayer());
            return;
        }
        if (thieves.Count < 1)
        {
            target = null;
            if (currentState == CharacterState.Attack)
                ChangeState(CharacterState.Guard, myManager.GetPlayer());
            return;
        }

        target = thieves[0].gameObject;
        ChangeState(CharacterState.Attack, target);
    }
    /// <summary>
    /// Same rules as the thief handler, applied to the insane workers list.
    /// </summary>
    void OnInsaneListUpdate(List<AI> insane)
    {
        if (currentState == CharacterState.Dead)
            return;

        if (myType != Job.Guard)
            return;

        if (insane == null)
        {
            target = null;
            if (currentState == CharacterState.Attack)
                ChangeState(CharacterState.Guard, myManager.GetPlayer());
            return;
        }

        if (insane.Count < 1)
        {
            target = null;
            if (currentState == CharacterState.Attack)
                ChangeState(CharacterState.Guard, myManager.GetPlayer());
            return;
        }

        target = insane[0].gameObject;
        ChangeState(CharacterState.Attack, target);
    }

    #region Item section
    public void TakeItem(Item type)
    {
        mCharacterItems.AddItem(type);
    }
    /// <summary>
    /// Takes the item off the character and adds one of it to the shared ItemsManager inventory.
    /// </summary>
    public void TransferItemToInventory(Item type, ItemSlot slot)
    {
        mCharacterItems.RemoveItem(type, slot);
        ItemsManager.GetInstance().AddItem(type, 1);
    }
    public bool HasItemInSlot(ItemSlot slot)
    {
        // The slot's integer value indexes the item arrays.
        return mCharacterItems.hasSlotItems[(int)slot];
    }
    public Item GetItemInSlot(ItemSlot slot)
    {
        return mCharacterItems.slotItems[(int)slot];
    }
    public bool HasItemInSlot(Item type, ItemSlot slot)
    {
        return mCharacterItems.HasItemInSlot(type, slot);
    }
    #endregion

    #region Modifier section
    /// <summary>
    /// Starts a raid with no target.
    /// </summary>
    public void GoOnHunt()
    {
        ChangeState(CharacterState.Raid, null);
    }

    /// <summary>
    /// Changes the job, returns to the inventory any armor, carried or hand item the new job cannot
    /// accept, and recomputes sleep time. The current state is left as it is, so callers follow
    /// with OnIdle or ChangeState, as the dusk checks do.
    /// </summary>
    public void TakeOnJob(Job type)
    {
        myType = type;
        Debug.Log("changing job to " + type);

        //Put all items that character cannot accept back into inventory
        if (!mCharacterItems.isSlotEmpty(ItemSlot.Armor) && !JobManager.GetInstance().CanAcceptItem(type, mCharacterItems.slotItems[(int)ItemSlot.Armor], ItemSlot.Armor))
        {
            TransferItemToInventory(mCharacterItems.slotItems[(int)ItemSlot.Armor], ItemSlot.Armor);
        }
        if (!mCharacterItems.isSlotEmpty(ItemSlot.CarryItem) && !JobManager.GetInstance().CanAcceptItem(type, mCharacterItems.slotItems[(int)ItemSlot.CarryItem], ItemSlot.CarryItem))
        {
            TransferItemToInventory(mCharacterItems.slotItems[(int)ItemSlot.CarryItem], ItemSlot.CarryItem);
        }
        if (!mCharacterItems.isSlotEmpty(ItemSlot.LeftHand) && !JobManager.GetInstance().CanAcceptItem(type, mCharacterItems.slotItems[(int)ItemSlot.LeftHand], ItemSlot.LeftHand))
        {
            TransferItemToInventory(mCharacterItems.slotItems[(int)ItemSlot.LeftHand], ItemSlot.LeftHand);
        }
        if (!mCharacterItems.isSlotEmpty(ItemSlot.RightHand) && !JobManager.GetInstance().CanAcceptItem(type, mCharacterItems.slotItems[(int)ItemSlot.RightHand], ItemSlot.RightHand))
        {
            TransferItemToInventory(mCharacterItems.slotItems[(int)ItemSlot.RightHand], ItemSlot.RightHand);
        }

        mAudio.PlayChangeJobSound();
        WorkerManager.GetInstance().OnChangeJob(this, myType);
        mIsSleepTime = !JobManager.GetInstance().CanWorkNow(myType, DayNightController.GetInstance().GetCurrentDayPhase());
    }

    #endregion

    /// <summary>
    /// True only for an active target that has an AIInterface and is alive.
    /// </summary>
    private bool CanAttack()
    {
        if (target == null)
            return false;

        if (target.activeSelf == false)
            return false;

        AIInterface ai = target.GetComponent<AIInterface>();
        if (ai == null)
            return false;

        return ai.IsAlive();
    }

    /// <summary>
    /// The player comes first. After that, the first other living, active worker below max health
    /// who is not insane, a thief or being revived is chosen. The choice is written into target.
    /// </summary>
    public bool CanHeal()
    {
        GameObject player = myManager.GetPlayer();

        PlayerStateManager playerState = player.GetComponent<PlayerStateManager>();

        if (playerState.playerCharacter.GetHealth() < playerState.playerCharacter.GetMaxHealth() && playerState.currentState != CharacterState.Revive)
        {
            target = playerState.gameObject;
            return true;
        }

        List<AI> friendlyCharacters = myManager.GetAllWorkers();

        if (friendlyCharacters == null)
            return false;

        if (friendlyCharacters.Count < 1)
            return false;

        foreach (AI friendly in friendlyCharacters)
        {
            if (friendly == this)
                continue;
            if (!friendly.IsAlive())
                continue;
            if (!friendly.gameObject.activeSelf)
                continue;
            if (friendly.myType == Job.Insane || friendly.myType == Job.Thief)
                continue;
            if (friendly.mCharacter.GetHealth() < friendly.mCharacter.GetMaxHealth() && friendly.currentState != CharacterState.Revive)
            {
                target = friendly.gameObject;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Adds damage, range and defense into one number. Base damage 5 plus weapon 3, range 1.5,
    /// armor 2 and block 1 give 12.5.
    /// </summary>
    public float GetPower()
    {
        int weaponDamage = mCharacter.GetBaseDamage() + mCharacterItems.GetWeaponDamage();
        float weaponRange = mCharacterItems.GetWeaponRange();
        int armor = mCharacter.GetBaseArmor();
        int block = mCharacterItems.GetDamageBlock();

        int totalDefense = armor + block;
        return weaponDamage + weaponRange + totalDefense;
    }

    public void ShowSelection(bool value)
    {
        selectionIndicator.SetActive(value);
    }

    public void SetLeftAndRightMaxX(float leftX, float rightX)
    {
        mCharacter.SetLeftMostXPoint(leftX);
        mCharacter.SetRightMostXPoint(rightX);
    }

    /// <summary>
    /// Dead characters ignore commands, and alchemists refuse Revive. A null GameObject keeps the
    /// current target.
    /// </summary>
    public void RecieveCommand(CharacterState action, GameObject go)
    {
        if (!IsAlive())
            return;
        if (action == CharacterState.Revive && myType == Job.Alchemist)
            return;

        if (go == null)
            ChangeState(action, target);
        else
            ChangeState(action, go);
    }

    public int GetHealth()
    {
        return mCharacter.GetHealth();
    }
    public int GetMaxHealth()
    {
        return mCharacter.GetMaxHealth();
    }
    public void ResetHealth()
    {
        mCharacter.ResetHealth();
    }
    public void AddHealth(int i)
    {
        mCharacter.AddHealth(i);
    }
}
