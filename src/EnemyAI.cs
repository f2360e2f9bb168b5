using System.Collections.Generic;
using UnityEngine;

//monster AI
public class EnemyAI : MonoBehaviour, AIInterface {
	CharacterResources mResources;      //monster resources
	CharacterItems mItems;              //items character holds
	CharacterAudio mAudio;              //enemy sound effects

	private Character mCharacter;		//character object
    private ICharacterManager myManager;//enemy controller to manage AI
    public Vector3 spawnPos;			//position in world where character was instantiated
	public List<GameObject> mTargets;	//list of targets to bite/kill
	public CharacterState currentState;	//current character state
	public Resource commonLoot;			//common drop
	public Resource rareLoot;			//rare drop

	public bool CanUseAreaAttack;		//can monster use area attack
	private bool hasUsedAreaAttack;		//has monster already used area attack
	private bool mIsInSettlement;		//is monster within the settlement (the unlocked areas)

	public EnemyType myType; 			//monster type (wolf/chupacabra/etc)
	public GameObject eye;				//glowing eye effect

	//states actions
	public IAction[] actions = new IAction[System.Enum.GetNames(typeof(CharacterState)).Length];


	public bool CanBeKnockedBack = true;
	//when enabled, register for day/night start events
	void OnEnable()
	{
		// The handler is added on enable and removed on disable, so a pooled creature that has
		// been switched off never reacts to dawn.
		DayNightController.OnDayPhaseChange += OnDayPhaseChange;
	}

	//when disabled, unregister for day/night start events
	void OnDisable()
	{
		DayNightController.OnDayPhaseChange -= OnDayPhaseChange;
	}

	//when destroyed, finish executing current action and surrender event registration
	void OnDestroy()
	{
		DayNightController.OnDayPhaseChange -= OnDayPhaseChange;
		// Runs the exit of whatever state was active, so an action that was running gets its
		// cleanup before the object goes away.
		actions[(int)currentState].OnExit();
	}

	//starts executing new day/dawn actions as day and night change
	public void OnDayPhaseChange(DayPhase newPhase)
	{
		// A dead creature stays dead through dawn. Its body is collected by the manager instead of
		// running Escape.
		if (!IsAlive())   //do not execute events of monster is dead
		{
			return;
		}
		
		//if new day, execute escape action
		if (newPhase == DayPhase.Dawn)
		{
			// Dawn forces every living creature into Escape from any state. When Escape finishes,
			// OnStateExit hands the creature back to the pool.
			ChangeState(CharacterState.Escape, null);	//change state
		}
	}

	//when instantiated
	void Awake()
	{
		mCharacter = GetComponent<Character>();	//get character
		mResources = GetComponent<CharacterResources>();	//get resourecs
		mItems = GetComponent<CharacterItems>();	//get items held
		mAudio = GetComponent<CharacterAudio>();	//sound effects

		//instantiate actions
		actions[(int)CharacterState.CraftObject] = new ActionCraftObject();
        actions[(int)CharacterState.CollectWood] = new ActionCollectWood();
        actions[(int)CharacterState.ConstructBuilding] = new ActionConstructBuilding();
        actions[(int)CharacterState.DepositResources] = new ActionDepositResources();
        actions[(int)CharacterState.Escape] = new ActionEscape();
        actions[(int)CharacterState.Attack] = new ActionAttack();
        actions[(int)CharacterState.GotoPoint] = new ActionWalkToPoint();
        actions[(int)CharacterState.Patrol] = new ActionPatrol();
        actions[(int)CharacterState.Idle] = new ActionIdle();
        actions[(int)CharacterState.SayHello] = new ActionSayHello();
        actions[(int)CharacterState.Sleep] = new ActionSleep();
        actions[(int)CharacterState.Steal] = new ActionSteal();
        actions[(int)CharacterState.Talk] = new ActionTalk();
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
        // This slot is overwritten on the next line, so the Explore state runs ActionGotoExplore.
        actions[(int)CharacterState.Explore] = new ActionWorkInSmelter();
        actions[(int)CharacterState.Explore] = new ActionGotoExplore();
        actions[(int)CharacterState.CollectTreasure] = new ActionCollectTreasure();
        actions[(int)CharacterState.SearchPile] = new ActionSearchPile();
        actions[(int)CharacterState.AreaAttack] = new ActionAreaAttack();
        actions[(int)CharacterState.Scared] = new ActionScared();
        actions[(int)CharacterState.Heal] = new ActionHeal();
        actions[(int)CharacterState.Revive] = new ActionRevive();
        actions[(int)CharacterState.ReadScript] = new ActionReadScript();
        actions[(int)CharacterState.TriggerTempleGate] = new ActionOpenTempleGate();
        actions[(int)CharacterState.WorkInMine] = new ActionProduceSunStone();
    }

	//when character is spawned
	//gets called after character was disabled and some time has passed, so all events, properties and data must get reset
	public void OnSpawn(ICharacterManager manager, Hunger status, bool isInDungeon, float leftMaxX, float rightMaxX)
	{
		//enable eye effect
		if(eye!=null)
		{
			eye.SetActive(true);
		}

		//reset properties
		mTargets = new List<GameObject>();
        myManager = manager;
        spawnPos = transform.position;
        mCharacter.SetLeftMostXPoint(leftMaxX);
        mCharacter.SetRightMostXPoint(rightMaxX);
        mCharacter.ResetHealth();
		hasUsedAreaAttack = false;

        //reset resources and items
        mItems.ClearAll();
        mResources.RemoveResouces();

        //if character is a tribesman, set its items based on game day
        if (myType == EnemyType.Tribe)
		{
			int gameDays = SaveLoadUtility.GetInstance().GetCurrentSaveSlot().gameDays;
			// The checks run from the highest threshold down, so only the first matching tier
			// gives gear. For example, day 32 gives a steel sword and steel armor, day 20 or less
			// gives only a wooden spear.
			if(gameDays>35)
			{
				mItems.AddItem(Item.FlamingSword);
				mItems.AddItem(Item.SteelArmor);
			}
			else if (gameDays > 30)
			{
				mItems.AddItem(Item.SteelSword);
				mItems.AddItem(Item.SteelArmor);
			}
			else if (gameDays > 25)
			{
				mItems.AddItem(Item.Sickle);
				mItems.AddItem(Item.IronArmor);
			}
			else if (gameDays > 20)
			{
				mItems.AddItem(Item.IronAxe);
				mItems.AddItem(Item.IronArmor);
			}
			else
			{
				mItems.AddItem(Item.WoodenSpear);
			}
		}
		
		//set its initial state
		if (isInDungeon)
		{
			mCharacter.ForceFlip(true);
			currentState = CharacterState.Idle;
			actions[(int)currentState].OnStart(null, mCharacter, mItems, mResources, mAudio, this);
		}
		else
		{
			currentState = CharacterState.GotoPoint;
			// This expects a bonfire building to exist whenever a creature spawns outside a
			// dungeon.
			GameObject bonfire = BuildingsManager.GetInstance().GetBuilding(Building.Bonfire).gameObject;
			actions[(int)currentState].OnStart(bonfire, mCharacter, mItems, mResources, mAudio, this);
		}
       
	}

	//when enemy is taking damage
	public void TakeDamage(int damage)
	{
		if (!IsAlive())     //enemy is dead, do nothing
        {
			return;
		}

		//if enemy is doing area attack, enemy is inmmortal while executing this state
		if(currentState == CharacterState.AreaAttack)
		{
			return;
		}

		mAudio.PlayHitSound();  //play hit sound

		//reduce health based on character armor
		int armor = mCharacter.GetBaseArmor();
		int d = Mathf.Max(damage - armor, 0);
		mCharacter.ReduceHealth(d);
		if (mCharacter.GetHealth() <= 0)    //enemy died
		{
			ChangeState(CharacterState.Dead, null);
		}
		else
		{
			// When knockback is off, or the creature is escaping, a hit that doesn't kill leaves the
			// current state running.
			if (CanBeKnockedBack && currentState != CharacterState.Escape)
			{
				ChangeState(CharacterState.TakeDamage, null);
			}
		}        
	}

	//looks like it is not in use
	//process started from ActionCraft/ActionwoodCollect/ActionRaid/ActionWorkInFarm
	public void ProcessStarted(CharacterState state, float processDuration)
	{
		myManager.TaskStarted(state, processDuration, null);
	}

	//looks like it is not in use
	//process ended from ActionCraft/ActionwoodCollect/ActionRaid/ActionWorkInFarm
	public void ProcessEnded(CharacterState state)
	{
    }

	//get list of targets monster will attack
	public List<GameObject> GetAllTargets()
	{
		return mTargets;
	}

	//get if monster is alive
	public bool IsAlive()
	{
		return (currentState != CharacterState.Dead);
	}

	//change enemy state to another state
	void ChangeState(CharacterState newState, GameObject target)
	{
		Debug.Log("change state to " + newState);

        actions[(int)currentState].OnExit();
        currentState = newState;
        actions[(int)currentState].OnStart(target, mCharacter, mItems, mResources, mAudio, this);
	}
	
	//when action state ended, enemy must check what state to go next
	public void OnStateExit()
	{
		Debug.Log("enemy state exit");

		//switch by current state exit state
		switch (currentState)
		{
			case CharacterState.Dead:

				Debug.Log("monster killed");

				//disable eye glow fx
				if (eye != null)
				{
					eye.SetActive(false);
				}

				//enemy died, update stats based on monster type
				switch (myType)
				{
				case EnemyType.Wolf:
					SaveLoadUtility.GetInstance ().GetCurrentSaveSlot ().wolvesKilled ++;
					myManager.ShowMessage (MessageNames.MonsterKilledByVillagers);
					break;
				case EnemyType.Chupacabra:
					SaveLoadUtility.GetInstance ().GetCurrentSaveSlot ().chupacabraKilled ++;
					myManager.ShowMessage (MessageNames.MonsterKilledByVillagers);
					break;
				case EnemyType.Spider:
					SaveLoadUtility.GetInstance ().GetCurrentSaveSlot ().spidersKilled ++;
					myManager.ShowMessage (MessageNames.MonsterKilledByVillagers);
					GameCenter.GetInstance().PostAchievement("Fighter", 100.0, 1);//post achievement
                    break;
				case EnemyType.Tribe:
					SaveLoadUtility.GetInstance ().GetCurrentSaveSlot ().tribalsKilled ++;
					myManager.ShowMessage (MessageNames.ATribesmanFromTheWestWasKilled);					
					break;
				}

				//inform manager enemy died
				myManager.OnActorDeath(this.gameObject);
				break;

				//enemy went to point (outside bonfire so it can see player)
				case CharacterState.GotoPoint:
					//change state to guard and go to player
					ChangeState(CharacterState.Guard, myManager.GetPlayer());
				break;

				//monster attacked or taken damage, if can attack/target is alive, attack, else get back to player
			case CharacterState.AreaAttack:
			case CharacterState.Attack:
				if (CanAttack())
				{
					//low health, monster can do area attack, so change state to area attack
					if (mCharacter.GetHealth() < mCharacter.GetMaxHealth() / 2 && CanUseAreaAttack && !hasUsedAreaAttack)
					{
						hasUsedAreaAttack = true;	//monster has used area attack
						ChangeState(CharacterState.AreaAttack, mTargets[0]);
					}
					else
					{
						//keep attacking
						ChangeState(CharacterState.Attack, mTargets[0]);
					}

				}
				else
				{
					ChangeState(CharacterState.Guard, myManager.GetPlayer());
				}
				break;

			case CharacterState.TakeDamage:
			if (CanAttack())
			{
				ChangeState(CharacterState.Attack, mTargets[0]);
			}
			else
			{
				ChangeState(CharacterState.Guard, myManager.GetPlayer());
			}
			break;

			//monster stayed alive until dawn
			case CharacterState.Escape:
					// Escape only ends once the creature has finished its retreat. After that it
					// goes back to the pool without counting as a kill.
					OnSafeEscape();
					break;
		}
	}

	//when enemy execute escape state until dawn
	void OnSafeEscape()
	{
		Debug.Log("escaped successfully");
		EnemyManager.GetInstance().RecycleActor(this.gameObject);
	}

	//when entering a trigger
	void OnTriggerEnter(Collider other)
	{
		//do not intercept while is escaping or is dead
		if (currentState == CharacterState.Escape || currentState == CharacterState.Dead)
			return;
		
		Debug.Log ("trigger eneterd object name: " + other.gameObject.name + ", tag: " + other.tag);

		//check if object entering trigger is a character (enemy or player)
		AI ai = other.GetComponent<AI>();
		PlayerStateManager player = other.GetComponent<PlayerStateManager>();
		if (ai != null || player!=null)
		{
			//if character entered monster trigger, add character to monster target list
			mTargets.Add(other.gameObject);

			//attack character
			Debug.Log ("monster is attacking character");
			ChangeState(CharacterState.Attack, other.gameObject);
		}
	}

	//when exiting a trigger
	void OnTriggerExit(Collider other)
	{
		//character exited trigger, remove it from monster targets list
		if(mTargets.Contains(other.gameObject))
			mTargets.Remove(other.gameObject);
	}

	//crossing the edge of the settlement (the span of the unlocked areas) is told to the manager
	void Update()
	{
		bool isInSettlement = GameAreas.GetInstance() != null && transform.position.x >= GameAreas.GetInstance().GetAreaLeftExtent() && transform.position.x <= GameAreas.GetInstance().GetAreaRightExtent();
		if (isInSettlement && !mIsInSettlement)
			EnemyManager.GetInstance().OnEnemyEnteredSettlement(gameObject);
		else if (!isInSettlement && mIsInSettlement)
			EnemyManager.GetInstance().OnEnemyExitSettlement(gameObject);
		mIsInSettlement = isInSettlement;
	}

	//check if monster can attack
	bool CanAttack()
	{
		//no target list
		if (mTargets == null)
			return false;

		//target list empty
		if (mTargets.Count < 1)
			return false;

		//remove destroyed targets from list
		for (int i = mTargets.Count - 1; i >= 0; i--)
		{
			//remove destroyed target from list
			if (!mTargets[i].activeSelf)
				mTargets.RemoveAt(i);
		}

		//all targets were removed
		if (mTargets.Count < 1)
			return false;

		//no targets with health left
		if (!mTargets[0].activeSelf)
			return false;

		//get ai interface from target #0
		AIInterface ei = mTargets[0].GetComponent<AIInterface>();

		//not capable of fighting
		if (ei == null)
			return false;

		//check if target is alive
		return ei.IsAlive();
	}

	//when enemy died, get modify player res and loot it
	public Resource GetLoot()
	{
		mAudio.PlayLootSound();

		//randomize value with rareloot having 40% chance
		int r = UnityEngine.Random.Range(0, 100);
		// Values 0 to 40 give rare loot and 41 to 99 give common loot, so the rare chance is 41
		// out of 100.
		if (r > 40)
			return commonLoot;
		else
			return rareLoot;
	}

	//looks like is not being use
	public void RecieveCommand(CharacterState action, GameObject go)
	{
		if (!IsAlive())
			return;

		ChangeState(action, go);
	}

	//get character health
	public int GetHealth()
	{
		return mCharacter.GetHealth();
	}

	//get character max health
	public int GetMaxHealth()
	{
        return mCharacter.GetMaxHealth();
	}

	//reset character health
	public void ResetHealth()
	{
        mCharacter.ResetHealth();
	}

	//add health to character
	public void AddHealth(int i)
	{
        mCharacter.AddHealth(i);
	}

	//Action Idle uses it to change characters target to player
	public void OnIdle()
	{
	}
}
