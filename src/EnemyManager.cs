using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// manager handling enemies
public class EnemyManager : MonoBehaviour, ICharacterManager
{
	public BattleAudio mBattleAudio;			//battle sound effects
	public GameObject bonesPrefab;				//bones prefab
    public List<GameObject> attackingEnemies;   //list of actote currently attacking camp
    public List<GameObject> liveActorsList;		//list of living enemies
    public List<GameObject> deadActorsList;		//list of dead enemies
    public Stack<GameObject> recycledWolfStack;	//wolf instance pool
    public Stack<GameObject> recycledChupacabraStack;	//chupacabra instance pool
	public Stack<GameObject> recycledTribeStack;		//tribe instance pool
	public Stack<GameObject> recycledSpiderStack;		//spider instance pool
	public Stack<GameObject> recycledBonesStack;		//bones instance pool
	public List<GameObject> bonesList;					//bones list

	public DayPhase startSpawning;		//time of day to start spawning
	public DayPhase stopSpawning;		//time of day to stop spawning

	private static EnemyManager mInstace;	//singleton pattern
	public Transform spawnPoint;			//spot where enemies spawn
	public GameObject wolf;                 //wolf enemy prefab
    public GameObject chupacabra;			//chupa enemy prefab
	public GameObject tribalWarrior;		//tribe enemy prefab
	public GameObject spider;				//spider prefab
	public Transform leftEdge;				//west edge
    public GameObject shipObject;           //pirate ship
    public Transform shipSpawnPoint = null;			//ship prefab spawn point
    public Transform shipDestinationPoint = null;	//ship prefab destination
    public EnemyType spawnTonight;                  //what type to spawn
	float minSpawnDelay = 1f;              //min delay to start spawning an enemy
	float maxSpawnDelay = 1.5f;             //max delay to start spawning an enemy

	//game events
	public static event GameObjectListUpdate OnEnemiesListUpdate;

	// when enabled, register to day/night change events
	void OnEnable()
	{
		DayNightController.OnDayPhaseChange += OnDayPhaseChange;
	}

	// when disabled, unregister from day/night change events
	void OnDisable()
	{
		DayNightController.OnDayPhaseChange -= OnDayPhaseChange;
	}

	// when destroyed, unregister from day/night change events
	void OnDestroy()
	{
		DayNightController.OnDayPhaseChange -= OnDayPhaseChange;
	}

	//when day changes to day/night
	public void OnDayPhaseChange(DayPhase newPhase)
	{
		//if new phase is dawn, recycle all dead enemies
		if (newPhase == DayPhase.Dawn)
		{
			// Both loops walk backward so that RemoveAt keeps the indices still to be visited
			// valid.
			for (int i = deadActorsList.Count - 1; i >= 0; i--)
			{
				GameObject dead = deadActorsList[i];
				deadActorsList.RemoveAt(i);
				// At dawn every body still lying around goes back to the pool and leaves bones
				// behind.
				RecycleActor(dead);
			}
		}
		//new phase is dusk, remove bones
		else if (newPhase == DayPhase.Dusk)
		{
			// At dusk the bones from the night before are cleared, so they stay visible through
			// the whole day.
			for (int i = bonesList.Count - 1; i >= 0; i--)
			{
				GameObject bones = bonesList[i];
				bones.SetActive(false);
				recycledBonesStack.Push(bones);
				bonesList.RemoveAt(i);
			}
		}

		//start spawning
		if (newPhase == startSpawning)
		{
			Debug.Log("start spawning monsters");
			StartSpawning();
		}
		//stop spawning
		else if (newPhase == stopSpawning)
		{
			Debug.Log("stop spawning monsters");
			StopSpawning();
		}
	}


	void Awake()
	{
		//singleton pattern
		mInstace = this;
		//initialize data
		attackingEnemies = new List<GameObject>();
        liveActorsList = new List<GameObject>();
        deadActorsList = new List<GameObject>();
		bonesList = new List<GameObject>();
        recycledWolfStack = new Stack<GameObject>();
        recycledChupacabraStack = new Stack<GameObject>();
		recycledTribeStack = new Stack<GameObject>();
		recycledSpiderStack = new Stack<GameObject>();
		recycledBonesStack = new Stack<GameObject>();
    }

	//get instance
	public static EnemyManager GetInstance()
	{
		return mInstace;
	}
	// Use this for initialization
	void Start ()
    {
        shipObject.SetActive(false);
    }
	
	//start generating enemies
	void StartSpawning()
	{
		Debug.Log("spawning monsters");
		StartCoroutine(generateMonsters());
	}

	//stop generating enemies
	void StopSpawning()
	{
		// This stops every coroutine on the manager, which includes a wave that is still being
		// spawned.
		StopAllCoroutines();
	}

	//generate enemies
	IEnumerator generateMonsters()
	{	
		int days = SaveLoadUtility.GetInstance().GetCurrentSaveSlot().gameDays; //get gameday
		int numberOfMonstersToSpawn = 1;

		//game day is a multiple of 6, spawnTonight will be spiders, so after day 6, every 6 game days
		//spawn spiders
		if (days % 6 == 0 && days!=0)
		{
			spawnTonight = EnemyType.Spider;
			if(GameAreas.GetInstance().GetIsUnlocked(GameArea.Temple)) //after unlocking temple
			{
				numberOfMonstersToSpawn = 2;	//spawn 2 spiders
			}
			else
			{
				numberOfMonstersToSpawn = 1;	//spawn only 1 spider
			}

			//play sound fx of spiders approaching
			mBattleAudio.PlaySpiderAnnouncementSound();

			//spawn enemies
			for (int i = 0; i < numberOfMonstersToSpawn; i++)
			{
				//check a delay to start spawning enemy
				float randomValue = Random.Range(minSpawnDelay, maxSpawnDelay);
				Debug.Log("attempting to spawn monster in " + randomValue + " seconds");
				// Each creature waits 1 to 1.5 seconds, so a wave comes in one creature at a time
				// rather than all at once.
				yield return new WaitForSeconds(randomValue);

				//settle where enemies will spawn based on day time
				spawn(spawnPoint);
			}
		}
		//spawn wolves and chupacabras
		else
		{
			// The wave size is a random number from 1 to min(days, 15). On day 0 the range is (1,
			// 1), and Random.Range then returns 1.
			int maxMonsters = days;						//dependent on days
			if (maxMonsters > 15)
			{
				maxMonsters = 15;
			}
			int minMonsters = 1;

			//randomize how many monster will appear tonight
			numberOfMonstersToSpawn = Random.Range(minMonsters, maxMonsters+1);	//min included and max excluded

			//settle what type of monster will appear tonight
			if (numberOfMonstersToSpawn > 5)				
			{
				//if 6 or more monsters, spawn chupa monsters
				spawnTonight = EnemyType.Chupacabra;
				// Above 5 the count is divided by 5, so 6 to 9 gives 1 chupacabra and 10 to 15
				// gives 2 or 3.
				numberOfMonstersToSpawn = numberOfMonstersToSpawn / 5;
			}
			else
			{
				//spawn wolves
				spawnTonight = EnemyType.Wolf;
			}

			//play sound fx monsters are coming
			if (spawnTonight == EnemyType.Chupacabra)
			{
				mBattleAudio.PlayChupacabraAnnouncement();
			}
			else
			{
				mBattleAudio.PlayWolfAnnouncement();
			}

			//spawn monsters
			Debug.Log("spawning " + numberOfMonstersToSpawn + " " + spawnTonight);
			for (int i = 0; i < numberOfMonstersToSpawn; i++)
			{
				//settle delay
				float randomValue = Random.Range(minSpawnDelay, maxSpawnDelay);
				Debug.Log("attempting to spawn monster in " + randomValue + " seconds");
				yield return new WaitForSeconds(randomValue);

				//settle where enemies will spawn
				spawn(spawnPoint);
			}
		}

		Debug.Log("stop spawning coroutine");
	}

	//instantiate enemy (or use one alredy instanstiated)
	void spawn(Transform spawnPosition)
	{
		//enemy ai
		AIInterface ai;

		//instantiate enemy based on type settled on start spawning
		switch (spawnTonight)
		{
			case EnemyType.Wolf:
				GameObject enemyGameObject;
				if (recycledWolfStack.Count > 0)
				{
					enemyGameObject = recycledWolfStack.Pop();
					enemyGameObject.SetActive(true);
					enemyGameObject.transform.position = spawnPosition.position;
					ai = enemyGameObject.GetComponent<AIInterface>();
					liveActorsList.Add(enemyGameObject);
				
				}
				else
				{
					enemyGameObject = Instantiate(wolf, spawnPosition.position, Quaternion.identity);
					ai =  enemyGameObject.GetComponent<AIInterface>();
					liveActorsList.Add(enemyGameObject);
				}
				break;

			case EnemyType.Chupacabra:

				if (recycledChupacabraStack.Count > 0)
				{
					enemyGameObject = recycledChupacabraStack.Pop();
					enemyGameObject.SetActive(true);
					enemyGameObject.transform.position = spawnPosition.position;
					ai = enemyGameObject.GetComponent<AIInterface>();
					liveActorsList.Add(enemyGameObject);
				}
				else
				{
					enemyGameObject = Instantiate(chupacabra, spawnPosition.position, Quaternion.identity);
					ai = enemyGameObject.GetComponent<AIInterface>();
					liveActorsList.Add(enemyGameObject);
				}
				break;

			case EnemyType.Tribe:

				if (recycledTribeStack.Count > 0)
				{
					enemyGameObject = recycledTribeStack.Pop();
					enemyGameObject.SetActive(true);
					enemyGameObject.transform.position = spawnPosition.position;
					ai = enemyGameObject.GetComponent<AIInterface>();
					liveActorsList.Add(enemyGameObject);
				}
				else
				{
					enemyGameObject = Instantiate(tribalWarrior, spawnPosition.position, Quaternion.identity);
					ai = enemyGameObject.GetComponent<AIInterface>();
					liveActorsList.Add(enemyGameObject);
				}
				break;

			case EnemyType.Spider:

				if (recycledSpiderStack.Count > 0)
				{
					enemyGameObject = recycledSpiderStack.Pop();
					enemyGameObject.SetActive(true);
					enemyGameObject.transform.position = spawnPosition.position;
					ai = enemyGameObject.GetComponent<AIInterface>();
					liveActorsList.Add(enemyGameObject);
				}
				else
				{
					enemyGameObject = Instantiate(spider, spawnPosition.position, Quaternion.identity);
					ai = enemyGameObject.GetComponent<AIInterface>();
					liveActorsList.Add(enemyGameObject);
				}
				break;

            default:
				ai = null;
				break;
		}

		// validate
		if (ai == null)
		{
			Debug.LogError("no ai interface found on isntantiated object");
			return;
		}

		//initialize enemy properties
		ai.OnSpawn(this, Hunger.WellFed, false, leftEdge.position.x, spawnPoint.position.x);
	}

	//called from EnemyAI+ActionDeath to show message if monster was killed
	public void ShowMessage(MessageNames type)
	{
		MessagesUI.GetInstance().ShowMessage(type);
	}

	//called from EnemyAI + ActionIdle to run to player
	public GameObject GetPlayer()
	{
		return GameController.GetInstance().GetPlayer();
	}

	//caled from EnemyAI + ActionIdle when enemy died
	public void OnActorDeath(GameObject dead)
	{
		// A body moves from the live list to the dead list. When the live list is empty, the
		// victory sound plays.
		if (liveActorsList.Contains(dead))
			liveActorsList.Remove(dead);

		deadActorsList.Add(dead);

		if(attackingEnemies.Contains(dead))
		{
			attackingEnemies.Remove(dead);

			//trigger event or UI update
			if (OnEnemiesListUpdate != null)
				OnEnemiesListUpdate(attackingEnemies);
		}

		if (liveActorsList.Count == 0)
		{
			mBattleAudio.BattleVictory();
		}
	}

	//called from EnemyAI and ActionIdle to dispose of character instance
	public void RecycleActor(GameObject dead)
	{
		if (liveActorsList.Contains(dead))
			liveActorsList.Remove(dead);

		if (deadActorsList.Contains(dead))
			deadActorsList.Remove(dead);

		//spawn bones prefab
        if (spawnTonight != EnemyType.Tribe)
        {
            GameObject newBone;
            if (recycledBonesStack.Count > 0)
            {
                newBone = recycledBonesStack.Pop();
                newBone.transform.position = dead.transform.position;
                newBone.SetActive(true);
            }
            else
            {
                newBone = Instantiate(bonesPrefab, dead.transform.position, Quaternion.identity);
            }
            bonesList.Add(newBone);
        }

		//reset enemy instance
        dead.transform.position = spawnPoint.position;
		dead.SetActive(false);

		//add monster to recycling pool
		if (spawnTonight == EnemyType.Wolf)
			recycledWolfStack.Push(dead);
		else if(spawnTonight == EnemyType.Chupacabra)
			recycledChupacabraStack.Push(dead);
		else if (spawnTonight == EnemyType.Tribe)
			recycledTribeStack.Push(dead);
		else if (spawnTonight == EnemyType.Spider)
			recycledSpiderStack.Push(dead);

		//trigger event or UI update
		if (OnEnemiesListUpdate != null)
			OnEnemiesListUpdate(attackingEnemies);
	}

	//called from ActionSkinFoe to check if dead monsters can be skinned for resources
	public bool CanSkinBeast()
	{
		if (deadActorsList.Count > 0)
			return true;

		return false;
	}

	//if there are dead enemies to skin, remove one from list and give it to character
	public GameObject RemoveAndGetRandomBeastToSkin()
	{
		if (deadActorsList.Count > 0)
		{
			// The body is taken from the front of the list, not picked at random. Once it is out
			// of the dead list, the dawn cleanup no longer recycles it.
			GameObject dead = deadActorsList[0];
			deadActorsList.RemoveAt(0);
			return dead;
		}

		return null;
	}

	//enemies have no workers
	public List<AI> GetAllWorkers()
	{
		// Enemies have no workers, so this always returns null.
		return null;
	}

	//called from EnemyAI + ActionRaid to trigger an event to active UI
	public void OnEnemyEnteredSettlement(GameObject eAI)
	{
		// The list holds no duplicates, and the list-changed event only fires when the list
		// actually changes.
		if (!attackingEnemies.Contains(eAI))
		{
			attackingEnemies.Add(eAI);

			//trigger event or UI update
			if (OnEnemiesListUpdate != null)
				OnEnemiesListUpdate(attackingEnemies);
		}
	}

	//called from EnemyAI + ActionRaid to trigger event to UI
	public void OnEnemyExitSettlement(GameObject eAI)
	{
		if (attackingEnemies.Contains(eAI))
		{
			attackingEnemies.Remove(eAI);

			//trigger event or UI update
			if (OnEnemiesListUpdate != null)
				OnEnemiesListUpdate(attackingEnemies);
		}
	}

    public void CanAttack()
    {
        
    }

    public void CannotAttack()
    {
       
    }

    public void ResetActions()
    {
       
    }

    public void TaskStarted(CharacterState action, float time, AI ai)
    {
       
    }

    public void TaskFinished(CharacterState state, AI ai)
    {
       
    }

    public float GetLeftMostXPoint()
    {
       return leftEdge.position.x;
    }

    public float GetRightMostXPoint()
    {
        return spawnPoint.position.x;
    }
}
