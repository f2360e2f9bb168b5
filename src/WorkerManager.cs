/*
 * Tracks the settlement's actors and sorts them into lists by role: workers, thieves, insane, and
 * hunters away on a hunt. It spawns new arrivals, reloads saved workers and turns dead actors into
 * bone markers. Day phase changes drive it: startSpawning launches an arrival coroutine and
 * settles explorer returns due that day, stopSpawning halts all coroutines, Dawn recycles corpses,
 * and Dusk clears bones and resolves the hunt. AI callbacks move actors between lists and raise
 * the update events so listeners can refresh. Messages for returning scouts and arriving wanderers
 * are stored in fields and shown when the matching actor arrives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class WorkerManager : MonoBehaviour, ICharacterManager {

    /// <summary>
    /// Set in Awake and returned by GetInstance.
    /// </summary>
    private static WorkerManager mInstace = null;

    public GameObject characterPrefab;
    public GameObject bonesPrefab;
    /// <summary>
    /// Lower and upper bounds in seconds for the random wait before arrivals and exploration
    /// results; both are set in Start.
    /// </summary>
    float minSpawnDelay;
    float maxSpawnDelay;

    /// <summary>
    /// Workers in the settlement; thieves and insane actors are taken out of it by OnChangeJob.
    /// </summary>
    public List<AI> workersList;
    public List<AI> thievesList;
    public List<AI> insaneList;
    /// <summary>
    /// Workers away on a raid. They still count toward the cap in GetTotalWorkers and rejoin
    /// workersList at Dusk if they survive.
    /// </summary>
    public List<AI> huntersOnHuntList;

    public List<GameObject> liveActorsList;
    /// <summary>
    /// Dead actors stay here until Dawn, when RecycleActor hides them.
    /// </summary>
    public List<GameObject> deadActorsList;

    /// <summary>
    /// spawn pops from this stack before it instantiates a new actor.
    /// </summary>
    public Stack<GameObject> recycledActorsStack;
    public Stack<GameObject> recycledBonesStack;

    /// <summary>
    /// Active bone markers, hidden and pushed onto recycledBonesStack at Dusk.
    /// </summary>
    public List<GameObject> bonesList;

    /// <summary>
    /// Compared against each new phase in OnDayPhaseChange.
    /// </summary>
    public DayPhase startSpawning;
    public DayPhase stopSpawning;

    public delegate void action();
    /// <summary>
    /// Raised after any change that can affect the worker count.
    /// </summary>
    public static event action OnWorkerListUpdate;

    public delegate void AIListUpdate(List<AI> currentAIListState);
    /// <summary>
    /// These events pass the list itself, not a copy.
    /// </summary>
    public static event AIListUpdate OnThievesListUpdate;
    public static event AIListUpdate OnInsaneListUpdate;

    /// <summary>
    /// The lists are created here so they exist before Start loads saved workers and before any
    /// callback arrives.
    /// </summary>
    void Awake()
    {
        mInstace = this;
        workersList = new List<AI>();
        thievesList = new List<AI>();
        insaneList = new List<AI>();
        huntersOnHuntList = new List<AI>();
        liveActorsList = new List<GameObject>();
        deadActorsList = new List<GameObject>();
        recycledActorsStack = new Stack<GameObject>();
        bonesList = new List<GameObject>();
        recycledBonesStack = new Stack<GameObject>();
    }

    public static WorkerManager GetInstance()
    {
        return mInstace;
    }

    void OnEnable()
    {
        DayNightController.OnDayPhaseChange += OnDayPhaseChange;
    }

    void OnDisable()
    {
        DayNightController.OnDayPhaseChange -= OnDayPhaseChange;
    }

    /// <summary>
    /// OnDestroy unsubscribes again; removing a handler that is not attached does nothing.
    /// </summary>
    private void OnDestroy()
    {
        DayNightController.OnDayPhaseChange -= OnDayPhaseChange;
    }

    /// <summary>
    /// Only the AlchemistsCauldron matters: each worker whose myType is Alchemist gets OnIdle, and
    /// other buildings are ignored.
    /// </summary>
    public void OnBuildingBuit(Building building)
    {
        if (building == Building.AlchemistsCauldron)
        {
            foreach (AI worker in workersList)
            {
                if (worker.myType == Job.Alchemist)
                {
                    worker.OnIdle();
                }
            }
        }
    }

    /// <summary>
    /// Base of 10, plus 10 for each of the three huts, so the cap runs from 10 to 40.
    /// </summary>
    public int GetMaxWorkers()
    {
        int limit = 10;
        if (SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isBuilt[(int)Building.HutByTheRiver])
        {
            limit += 10;
        }
        if (SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isBuilt[(int)Building.HutByTheTemple])
        {
            limit += 10;
        }
        if (SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isBuilt[(int)Building.HutByTheWoods])
        {
            limit += 10;
        }

        return limit;
    }

    /// <summary>
    /// Hunters away still count. Example: 8 in workersList plus 3 on a hunt gives 11.
    /// </summary>
    public int GetTotalWorkers()
    {
        return workersList.Count + huntersOnHuntList.Count;
    }

    /// <summary>
    /// Example: a cap of 20 with 14 current workers starts generateWorkers(6). At 20 or more, no
    /// arrivals are started.
    /// </summary>
    public void OnDayPhaseChange(DayPhase newPhase)
    {
        if (newPhase == startSpawning)
        {
            int maxWorkers = GetMaxWorkers();
            int currentWorkers = GetTotalWorkers();
            if (currentWorkers < maxWorkers)
            {
                Debug.Log("start spawning workers. area limit: " + maxWorkers + ", current workers: "+ currentWorkers);
                StartCoroutine(generateWorkers(maxWorkers - currentWorkers));
            } else
            {
                Debug.Log("cannot spawn workers. area limit: " + maxWorkers + ", current workers: " + currentWorkers);
            }

            // Iterating backwards keeps the unvisited indices valid after RemoveAt. Each entry
            // equal to today's gameDays starts its own explorationResult, so two explorers due the
            // same day give two results.
            for (int i = SaveLoadUtility.GetInstance().GetCurrentSaveSlot().dayExplorerReturnsList.Count - 1; i >= 0; i--)
            {
                if (SaveLoadUtility.GetInstance().GetCurrentSaveSlot().gameDays == SaveLoadUtility.GetInstance().GetCurrentSaveSlot().dayExplorerReturnsList[i])
                {
                    SaveLoadUtility.GetInstance().GetCurrentSaveSlot().dayExplorerReturnsList.RemoveAt(i);
                    StartCoroutine(explorationResult());
                }
            }
        }
        else if (newPhase == stopSpawning)
        {
            Debug.Log("stop spawning workers");
            // This stops every coroutine on this component, including pending arrival waits and
            // exploration results.
            StopAllCoroutines();
        }

        // The Dawn and Dusk checks are separate from the spawn checks, so one phase can trigger
        // both.
        if (newPhase == DayPhase.Dawn)
        {
            for (int i = deadActorsList.Count - 1; i >= 0; i--)
            {
                GameObject actor = deadActorsList[i];
                deadActorsList.RemoveAt(i);
                // The entry is already removed here, so RecycleActor only hides the actor and
                // places bones.
                RecycleActor(actor);
            }
        }
        else if (newPhase == DayPhase.Dusk)
        {
            for (int i = bonesList.Count - 1; i >= 0; i--)
            {
                GameObject bone = bonesList[i];
                bone.SetActive(false);
                recycledBonesStack.Push(bone);
                bonesList.RemoveAt(i);
            }

            if (huntersOnHuntList.Count > 0)
            {
                // Kept to tell afterwards whether any hunter died.
                int originalNumberOfHunters = huntersOnHuntList.Count;

                for (int i = huntersOnHuntList.Count - 1; i >= 0; i--)
                {
                    // The base chance is 60, IronArmor raises it to 75 and SteelArmor to 90.
                    // IronArmor is checked first. Example: a roll of 72.5 survives with iron armor
                    // and dies without any.
                    int successRate = 60;
                    if (huntersOnHuntList[i].HasItemInSlot(Item.IronArmor, ItemSlot.Armor))
                    {
                        successRate = 75;
                    }
                    else if (huntersOnHuntList[i].HasItemInSlot(Item.SteelArmor, ItemSlot.Armor))
                    {
                        successRate = 90;
                    }

                    bool survived = Random.Range(0f, 100f) < successRate;

                    if (!survived)
                    {
                        AI scout = huntersOnHuntList[i];
                        // Removing the item at index i while walking backwards leaves the lower
                        // indices valid.
                        huntersOnHuntList.Remove(scout);
                        SaveLoadUtility.GetInstance().GetCurrentSaveSlot().workersDied++;

                        RecycleActor(scout.gameObject);
                    }
                }

                if (huntersOnHuntList.Count > 0)
                {
                    // If every hunter survived and no temple was found yesterday, the temple story
                    // is certain. Otherwise there is a 60 percent chance of the temple story, else
                    // SomeHuntersReturned. The message waits for a scout to enter in
                    // OnWorkerEnterSettlement.
                    if (huntersOnHuntList.Count == originalNumberOfHunters) 
                    {
                        if (!didFindDungeonYesterday)
                        {
                            didFindDungeonYesterday = true;
                            showMessageOnScoutEnter = true;
                            mNextScheduledMessage = MessageNames.HuntersReturnWithStoriesOfTemple;
                        } else
                        {
                            if (Random.Range(0f, 100f) < 60f)
                            {
                                didFindDungeonYesterday = true;
                                showMessageOnScoutEnter = true;
                                mNextScheduledMessage = MessageNames.HuntersReturnWithStoriesOfTemple;
                            } else
                            {
                                didFindDungeonYesterday = false;
                                showMessageOnScoutEnter = true;
                                mNextScheduledMessage = MessageNames.SomeHuntersReturned;
                            }
                        }

                        
                    }
                    else
                    {
                        // Any loss means the plainer message and resets the streak.
                        didFindDungeonYesterday = false;
                        showMessageOnScoutEnter = true;
                        mNextScheduledMessage = MessageNames.SomeHuntersReturned;
                    }
                }
                else
                {
                    // No hunter comes back to trigger a scheduled message, so this one is shown at
                    // once.
                    didFindDungeonYesterday = false;
                    MessagesUI.GetInstance().ShowMessage(MessageNames.AllHuntersDied);
                }


                // Survivors return to workersList, and the hunt list ends empty.
                for (int i = huntersOnHuntList.Count - 1; i >= 0; i--)
                {
                    workersList.Add(huntersOnHuntList[i]);
                    huntersOnHuntList.RemoveAt(i);
                }

                if (OnWorkerListUpdate != null)
                {
                    OnWorkerListUpdate();
                }
            }
        }
    }

    // Use this for initialization
    void Start ()
    {
        // Example: a dayCycleLength of 180 gives waits between 1 and 60 seconds.
        minSpawnDelay = 1;
        maxSpawnDelay = DayNightController.GetInstance().dayCycleLength / 3f;

        if (SaveLoadUtility.GetInstance().GetCurrentSaveSlot().workerSaveData.Count > 0)
        {
            for (int i = 0; i < SaveLoadUtility.GetInstance().GetCurrentSaveSlot().workerSaveData.Count; i++)
            {
                // Saved workers go straight into workersList, unlike new arrivals, which join only
                // on SayHello in TaskFinished.
                SpawnLoadedWorker(SaveLoadUtility.GetInstance().GetCurrentSaveSlot().workerSaveData[i]);
            }
        }

        // Fired once after loading, so listeners see the restored count.
        if (OnWorkerListUpdate != null)
        {
            OnWorkerListUpdate();
        }
    }

    void SpawnLoadedWorker(WorkerData data)
    {
        // Position comes from the save; depth comes from spawnPoint.
        GameObject instance = Instantiate(characterPrefab, new Vector3(data.xPos, data.yPos, spawnPoint.position.z), Quaternion.identity);
        AI ai = instance.GetComponent<AI>();
        ai.InitFromLoadedData(data, this, leftEdge.position.x, spawnPoint.position.x, false);
        liveActorsList.Add(instance);
        workersList.Add(ai);
    }

    /// <summary>
    /// Waits a random delay, then settles one expedition.
    /// </summary>
    IEnumerator explorationResult()
    {
        float randomValue = Random.Range(minSpawnDelay, maxSpawnDelay);
        Debug.Log("exploration result in " + randomValue + " seconds ");
        yield return new WaitForSeconds(randomValue);

        // The integer overload returns 1 to 99, so a roll of 1 to 39 kills the explorer. This
        // happens only when at least one city is already known, so the first expedition always
        // finds a city. Example: a roll of 25 with no cities still counts as a discovery.
        randomValue = Random.Range(1, 100);
        if (randomValue < 40 && SaveLoadUtility.GetInstance().GetCurrentSaveSlot().discoveredCities.Count > 0)
        {
            SaveLoadUtility.GetInstance().GetCurrentSaveSlot().workersDied++;
            MessagesUI.GetInstance().ShowMessage(MessageNames.ExplorerDied);
        }
        else
        {
            GameCenter.GetInstance().PostAchievement("Explorer", 100, 1);
            TradeManager.GetInstance().GenerateNewCity();
            HudUI.GetInstance().OnNewCityDiscovered();
            MessagesUI.GetInstance().ShowMessage(MessageNames.ExplorerDiscoveredTradeRoute);
        }

        
    }

    /// <summary>
    /// Set at Dusk and used, then cleared, by the first scout that enters the settlement.
    /// </summary>
    bool showMessageOnScoutEnter;
    MessageNames mNextScheduledMessage;
    /// <summary>
    /// Makes the temple story certain the day after a hunt without temple news, and 60 percent
    /// likely after one with it.
    /// </summary>
    bool didFindDungeonYesterday;

    /// <summary>
    /// Spawns one arrival group. Before the Bonfire is built, it waits frame by frame and then sends
    /// two WellFed settlers without the initial delay.
    /// </summary>
    IEnumerator generateWorkers(int maxAllowed)
    {
        int numberOfWorkersToGenerate = 0;
        Hunger status;
        if (SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isBuilt[(int)Building.Bonfire])
        {
            float randomValue = Random.Range(minSpawnDelay, maxSpawnDelay);
            Debug.Log("spawning workers in " + randomValue + " seconds ");
            yield return new WaitForSeconds(randomValue);

            // Up to 3 free places gives one worker; otherwise the integer Random.Range(1, 3) gives
            // 1 or 2.
            if (maxAllowed <= 3)
            {
                numberOfWorkersToGenerate = 1;
            }
            else
            {
                numberOfWorkersToGenerate = Random.Range(1, 3);
            }

            // Picks one of the first three Hunger values; the whole group shares it.
            status = (Hunger)Random.Range(0, 3);

        }
        else
        {
            // Checks once per frame; StopAllCoroutines at stopSpawning also ends this wait.
            while (!SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isBuilt[(int)Building.Bonfire])
            {
                yield return null;
            }

            numberOfWorkersToGenerate = 2;
            status = Hunger.WellFed;
        }

        // Shown by TaskFinished when the first member of the group says hello. One worker gives
        // the wanderer message, two give the family one.
        showMessageOnWandererEnter = true;
        if (numberOfWorkersToGenerate == 1)
        {
            mWandererMessage = MessageNames.WandererArrived;
        } else
        {
            mWandererMessage = MessageNames.FamilyArrived;
        }

        Debug.Log("spawning " + numberOfWorkersToGenerate + " workers ");
        for (int i = 0; i < numberOfWorkersToGenerate; i++)
        {
            // Integer overload, so each gap is 1 or 2 seconds.
            float randomValue = Random.Range(1, 3);
            Debug.Log("attempting to spawn worker in " + randomValue + " seconds");
            yield return new WaitForSeconds(randomValue);
            spawn(status);
        }

        Debug.Log("stop spawning workers");
    }

    /// <summary>
    /// Reuses an actor from recycledActorsStack when one is there, otherwise instantiates at
    /// spawnPoint. The actor is added to liveActorsList before the null check.
    /// </summary>
    void spawn(Hunger status)
    {
        AIInterface ai;
        GameObject spawnedActor;
        if (recycledActorsStack.Count > 0) {
            spawnedActor = recycledActorsStack.Pop();
            spawnedActor.SetActive(true);
            ai = spawnedActor.GetComponent<AIInterface>();
        } else {
            spawnedActor = Instantiate(characterPrefab, spawnPoint.position, Quaternion.identity);
            ai = spawnedActor.GetComponent<AIInterface>();
        }
        liveActorsList.Add(spawnedActor);
        if (ai == null)
        {
            Debug.LogError("no ai interface found on isntantiated object");
        } else
        {
            // The left edge and spawnPoint x bound the actor's walking range.
            ai.OnSpawn(this, status, false, leftEdge.position.x, spawnPoint.position.x);
        }
    }

    public void ShowMessage(MessageNames type)
    {
        MessagesUI.GetInstance().ShowMessage(type);
    }

    public GameObject GetPlayer()
    {
        return GameController.GetInstance().GetPlayer();
    }

    /// <summary>
    /// The actor moves from the live list to the dead list, where it waits for Dawn. Only workers
    /// in workersList add to workersDied and post the achievement.
    /// </summary>
    public void OnActorDeath(GameObject dead)
    {
        if (liveActorsList.Contains(dead))
        {
            liveActorsList.Remove(dead);
        }
        deadActorsList.Add(dead);

        AI deadAI = dead.GetComponent<AI>();

        if (deadAI != null)
        {
            if (workersList.Contains(deadAI))
            {
                GameCenter.GetInstance().PostAchievement("LostSouls", 100, 1);
                SaveLoadUtility.GetInstance().GetCurrentSaveSlot().workersDied++;
                workersList.Remove(deadAI);

                if (OnWorkerListUpdate != null)
                {
                    OnWorkerListUpdate();
                }
            }
            else if (thievesList.Contains(deadAI))
            {

                thievesList.Remove(deadAI);
                if (OnThievesListUpdate != null)
                {
                    OnThievesListUpdate(thievesList);
                }
            }
            else if (insaneList.Contains(deadAI))
            {

                insaneList.Remove(deadAI);
                if (OnInsaneListUpdate != null)
                {
                    OnInsaneListUpdate(insaneList);
                }
            }
        } else
        {
            Debug.LogError("cannot get ai component in dead worker");
        }
    }

    /// <summary>
    /// Takes the actor out of both lists, parks it at spawnPoint and deactivates it. A bone marker
    /// is then placed where it stood, reused from the pool when possible.
    /// </summary>
    public void RecycleActor(GameObject dead)
    {
        if (liveActorsList.Contains(dead))
        {
            liveActorsList.Remove(dead);
        }
        if (deadActorsList.Contains(dead))
        {
            deadActorsList.Remove(dead);
        }

        // Read before the move, because the bones belong at the death spot.
        Vector3 deathPosition = dead.transform.position;
        dead.transform.position = spawnPoint.position;
        dead.SetActive(false);

        GameObject bones;
        if (recycledBonesStack.Count > 0) {
            bones = recycledBonesStack.Pop();
            bones.transform.position = deathPosition;
            bones.SetActive(true);
        } else {
            bones = Instantiate(bonesPrefab, deathPosition, Quaternion.identity);
        }
        bonesList.Add(bones);

        if (OnWorkerListUpdate != null)
        {
            OnWorkerListUpdate();
        }
    }

    /// <summary>
    /// Thief and Insane move the worker out of workersList into their own list. Alchemist only
    /// posts an achievement, and Scout notifies TasksUI. The general event fires for every job
    /// type.
    /// </summary>
    public void OnChangeJob(AI worker, Job type)
    {
        if (type == Job.Thief)
        {
            GameCenter.GetInstance().PostAchievement("Thieves", 100, 1);
            thievesList.Add(worker);
            workersList.Remove(worker);
            if (OnThievesListUpdate != null)
            {
                OnThievesListUpdate(thievesList);
            }
        }
        else if (type == Job.Insane)
        {
            GameCenter.GetInstance().PostAchievement("ForbiddenKnowledge", 100, 1);
            insaneList.Add(worker);
            workersList.Remove(worker);
            if (OnInsaneListUpdate != null)
            {
                OnInsaneListUpdate(insaneList);
            }
        }
        else if (type == Job.Alchemist)
        {
            GameCenter.GetInstance().PostAchievement("Knowledge", 100, 1);
        }
        else if (type == Job.Scout)
        {
            TasksUI.GetInstance().OnAssignScout();
        }

        if (OnWorkerListUpdate != null)
        {
            OnWorkerListUpdate();
        }
    }

    /// <summary>
    /// Counts only workersList, so hunters on a hunt are left out.
    /// </summary>
    public int GetNumberOfWorkersOfJobType(Job type)
    {
        int num = 0;

        foreach (AI ai in workersList) {
            if (ai.myType == type)
            {
                num++;
            }
        }

        return num;
    }

    public int GetNumberOfHuntersOnHunt()
    {
        return huntersOnHuntList.Count;
    }

    /// <summary>
    /// Returns the live list, so changes made by callers affect the manager.
    /// </summary>
    public List<AI> GetAllWorkers()
    {
        return workersList;
    }

    public List<AI> GetScoutsOnHuntList()
    {
        return huntersOnHuntList;
    }

    /// <summary>
    /// The scheduled message is shown once, for the first Scout entering after Dusk set it. The
    /// temple story also reports the dungeon to TasksUI.
    /// </summary>
    public void OnWorkerEnterSettlement(AI otherAI)
    {
        if (otherAI.myType == Job.Scout && showMessageOnScoutEnter)
        {
            if (mNextScheduledMessage == MessageNames.HuntersReturnWithStoriesOfTemple)
            {
                TasksUI.GetInstance().OnDiscoverDungeon();
            }
            MessagesUI.GetInstance().ShowMessage(mNextScheduledMessage);
            showMessageOnScoutEnter = false;
        }

    }

    /// <summary>
    /// A thief leaving is dropped from thievesList; the actor itself is not recycled here.
    /// </summary>
    public void OnWorkerExitSettlement(AI otherAI)
    {
        if (otherAI.myType == Job.Thief)
        {
            thievesList.Remove(otherAI);
            if (OnThievesListUpdate != null)
            {
                OnThievesListUpdate(thievesList);
            }
        }
        
    }

    #region ICharacterManagerInterface
    public void CanAttack()
    {
    }

    public void CannotAttack()
    {
    }

    public void ResetActions()
    {
    }

    /// <summary>
    /// Raid moves the worker onto the hunt list, and the Contains guards keep each AI in one list
    /// only once. Exploration takes the worker out, records the return day and sends a ship across
    /// the screen.
    /// </summary>
    public void TaskStarted(CharacterState action, float time, AI ai)
    {
        if (action == CharacterState.Raid)
        {
            if (workersList.Contains(ai))
            {
                workersList.Remove(ai);
            }
            if (!huntersOnHuntList.Contains(ai))
            {
                huntersOnHuntList.Add(ai);
            }
            if (OnWorkerListUpdate != null)
            {
                OnWorkerListUpdate();
            }
        } else if (action == CharacterState.Exploration)
        {

			ai.gameObject.SetActive (false);
			MessagesUI.GetInstance().ShowMessage(MessageNames.ExplorerLeftOnExpedition);

			if (workersList.Contains(ai))
			{
				workersList.Remove(ai);
			}
			RecycleActor(ai.gameObject);

            // Example: an explorer leaving on day 5 gets a result when startSpawning arrives on
            // day 7.
            int returnDay = SaveLoadUtility.GetInstance().GetCurrentSaveSlot().gameDays + 2;
            SaveLoadUtility.GetInstance().GetCurrentSaveSlot().dayExplorerReturnsList.Add(returnDay);
            
            //Animate boat
            GameObject shipInstance = Instantiate(shipPrefab, shipSpawnPoint.position, Quaternion.identity);
            FMODUnity.RuntimeManager.PlayOneShot(explorerLeavingOnShipSound, shipInstance.transform.position);
            // The ship moves at a linear speed to the destination x over 50 seconds and is
            // destroyed when it gets there.
            shipInstance.transform.DOMoveX(shipDestinationPoint.position.x, 50f).SetEase(Ease.Linear).OnComplete(()=> 
            {
                Destroy(shipInstance);
            }); 

            if (OnWorkerListUpdate != null)
            {
                OnWorkerListUpdate();
            }
        }
    }
    public Transform spawnPoint;
    public Transform shipSpawnPoint;
    public Transform shipDestinationPoint;
    public GameObject shipPrefab;
    [FMODUnity.EventRef]
    public string explorerLeavingOnShipSound;

    /// <summary>
    /// SayHello is where a new arrival becomes a worker; the Contains guard stops it being added
    /// twice.
    /// </summary>
    public void TaskFinished(CharacterState state, AI worker)
    {
        if (state == CharacterState.SayHello)
        {
            if (!workersList.Contains(worker))
            {
                workersList.Add(worker);

                HudUI.GetInstance().OnWanderersArrive();
                HudUI.GetInstance().ShowTabsNotification(BottomUIState.Workers);

                if (showMessageOnWandererEnter)
                {
                    //Message from wanderers
                    MessagesUI.GetInstance().ShowMessage
                    (
                        mWandererMessage
                    );

                    showMessageOnWandererEnter = false;
                }

                if (OnWorkerListUpdate != null)
                {
                    OnWorkerListUpdate();
                }
            }

        }
    }
    bool showMessageOnWandererEnter;
    MessageNames mWandererMessage;
    #endregion

    /// <summary>
    /// The left edge and spawnPoint give the horizontal range that actors use.
    /// </summary>
    public float GetLeftMostXPoint()
    {
        return leftEdge.position.x;
    }

    public float GetRightMostXPoint()
    {
        return spawnPoint.position.x;
    }
    public Transform leftEdge;
}
