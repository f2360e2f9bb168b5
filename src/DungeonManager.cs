using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs one dungeon: leads the player and the villagers taken along through numberOfRooms rooms,
/// each a fight, a treasure, a stone script or a pile, gathers the loot in DungeonInventory and on
/// exit hands it to the settlement. It is the ICharacterManager of everyone in the dungeon.
/// </summary>
public class DungeonManager : MonoBehaviour, ICharacterManager
{
    enum RoomType
    {
        Combat,
        Treasure,
        StoneScript,
        Pile
    }

    private static DungeonManager mInstance = null;

    public PlayerStateManager mPlayer;
    public GameObject characterPrefab;
    public GameObject[] enemyPrefabs;
    public GameObject snakePrefab;

    public Transform partySpawnPoint;
    public Transform enemySpawnPoint;
    public Transform leftEdge;
    public Transform rightEdge;

    /// <summary>
    /// Shown only in a room of their kind; the player walks up to them.
    /// </summary>
    public GameObject treasure;
    public GameObject pile;
    public GameObject stoneScript;

    public int numberOfRooms;
    public int maxEnemiesPerRoom;
    public int maxLootQuantity;
    public Resource[] treasureResources;
    public Item[] treasureItems;
    public Resource[] pileResources;
    // Chance in percent that a searched pile hides a snake instead of loot.
    public float snakeChance;

    /// <summary>
    /// mPartySaveIndices holds each villager's position in the save's workerSaveData, which is what
    /// RemoveWorkersWithIndex takes.
    /// </summary>
    private List<AI> mParty;
    private List<int> mPartySaveIndices;

    private List<GameObject> mEnemies;
    private int mEnemiesLeft;

    private int mRoomIndex;
    private RoomType mCurrentRoom;
    private bool mIsRoomTaskRunning;
    private bool mHasHealed;
    private bool mIsDungeonCleared;

    private void Awake()
    {
        mInstance = this;
        mParty = new List<AI>();
        mPartySaveIndices = new List<int>();
        mEnemies = new List<GameObject>();
    }

    public static DungeonManager GetInstance()
    {
        return mInstance;
    }

    /// <summary>
    /// Warriors go along to fight and alchemists to heal; guards, the other fighters, stay to guard
    /// the settlement with the rest of the village.
    /// </summary>
    void Start()
    {
        mPlayer.OnSpawn(this, Hunger.WellFed, true, leftEdge.position.x, rightEdge.position.x);

        List<WorkerData> workers = SaveLoadUtility.GetInstance().GetCurrentSaveSlot().workerSaveData;
        for (int i = 0; i < workers.Count; i++)
        {
            if (workers[i].mJob != Job.Warrior && workers[i].mJob != Job.Alchemist)
                continue;

            Vector3 position = partySpawnPoint.position + Vector3.left * (mParty.Count + 1);
            GameObject instance = Instantiate(characterPrefab, position, Quaternion.identity);
            AI ai = instance.GetComponent<AI>();
            ai.InitFromLoadedData(workers[i], this, leftEdge.position.x, rightEdge.position.x, true);
            mParty.Add(ai);
            mPartySaveIndices.Add(i);
        }
        Debug.Log("entering the dungeon with " + mParty.Count + " villagers");

        DungeonHud.GetInstance().Show(numberOfRooms);
        enterRoom(0);
    }

    void enterRoom(int index)
    {
        mRoomIndex = index;
        mCurrentRoom = (RoomType)Random.Range(0, System.Enum.GetNames(typeof(RoomType)).Length);
        Debug.Log("room " + index + ": " + mCurrentRoom);

        treasure.SetActive(mCurrentRoom == RoomType.Treasure);
        pile.SetActive(mCurrentRoom == RoomType.Pile);
        stoneScript.SetActive(mCurrentRoom == RoomType.StoneScript);
        DungeonHud.GetInstance().ShowPointHighlight(index);

        switch (mCurrentRoom)
        {
            case RoomType.Combat:
                spawnEnemies();
                DungeonHud.GetInstance().ShowCombatUI();
                break;
            case RoomType.Treasure:
                DungeonHud.GetInstance().ShowTreasureUI();
                break;
            case RoomType.StoneScript:
                DungeonHud.GetInstance().ShowStoneScriptUI();
                break;
            case RoomType.Pile:
                DungeonHud.GetInstance().ShowPileUI();
                break;
        }
    }

    /// <summary>
    /// One to maxEnemiesPerRoom monsters, each of a random template, stand in a row from the spawn
    /// point and wait until someone comes close.
    /// </summary>
    void spawnEnemies()
    {
        mEnemiesLeft = Random.Range(1, maxEnemiesPerRoom + 1);
        for (int i = 0; i < mEnemiesLeft; i++)
        {
            GameObject prefab = enemyPrefabs[Random.Range(0, enemyPrefabs.Length)];
            GameObject enemy = Instantiate(prefab, enemySpawnPoint.position + Vector3.right * i, Quaternion.identity);
            enemy.GetComponent<AIInterface>().OnSpawn(this, Hunger.WellFed, true, leftEdge.position.x, rightEdge.position.x);
            mEnemies.Add(enemy);
        }
    }

    GameObject getLivingEnemy()
    {
        foreach (GameObject enemy in mEnemies)
        {
            if (enemy.GetComponent<AIInterface>().IsAlive())
                return enemy;
        }
        return null;
    }

    void addLoot(Resource type, int quantity)
    {
        Dictionary<Resource, int> resources = DungeonInventory.GetInstance().GetResources();
        if (resources.ContainsKey(type))
            resources[type] += quantity;
        else
            resources.Add(type, quantity);
    }

    void addLoot(Item type, int quantity)
    {
        Dictionary<Item, int> items = DungeonInventory.GetInstance().GetItems();
        if (items.ContainsKey(type))
            items[type] += quantity;
        else
            items.Add(type, quantity);
    }

    /// <summary>
    /// The player and the warriors go for the first monster still alive.
    /// </summary>
    public void PlayerAttack()
    {
        GameObject target = getLivingEnemy();
        if (target == null)
            return;

        mPlayer.RecieveCommand(CharacterState.Attack, target);
        foreach (AI ai in mParty)
        {
            if (ai.myType == Job.Warrior && ai.IsAlive() && ai.currentState != CharacterState.Attack)
                ai.RecieveCommand(CharacterState.Attack, target);
        }
    }

    /// <summary>
    /// Each alchemist heals whoever is hurt, the player first. mHasHealed keeps the Heal button off
    /// until the next room clear screen, whatever ResetButtons does meanwhile.
    /// </summary>
    public void DoHeal()
    {
        mHasHealed = true;
        foreach (AI ai in mParty)
        {
            if (ai.myType == Job.Alchemist && ai.IsAlive() && ai.CanHeal())
                ai.RecieveCommand(CharacterState.Heal, ai.target);
        }
    }

    public bool IsHealerPresent()
    {
        foreach (AI ai in mParty)
        {
            if (ai.myType == Job.Alchemist && ai.IsAlive())
                return true;
        }
        return false;
    }

    /// <summary>
    /// The bodies of the last fight stay behind, and so do fallen villagers.
    /// </summary>
    public void GoToNextRoom()
    {
        foreach (GameObject enemy in mEnemies)
        {
            Destroy(enemy);
        }
        mEnemies.Clear();

        mPlayer.transform.position = partySpawnPoint.position;
        for (int i = 0; i < mParty.Count; i++)
        {
            if (mParty[i].IsAlive())
                mParty[i].transform.position = partySpawnPoint.position + Vector3.left * (i + 1);
            else
                mParty[i].gameObject.SetActive(false);
        }

        enterRoom(mRoomIndex + 1);
    }

    public void OpenTreasure()
    {
        mIsRoomTaskRunning = true;
        mPlayer.RecieveCommand(CharacterState.CollectTreasure, treasure);
    }

    public void SearchPile()
    {
        mIsRoomTaskRunning = true;
        mPlayer.RecieveCommand(CharacterState.SearchPile, pile);
    }

    public void DoExamine()
    {
        mIsRoomTaskRunning = true;
        mPlayer.RecieveCommand(CharacterState.ReadScript, stoneScript);
    }

    /// <summary>
    /// Called when the player is done with the room's treasure, pile or stone script. A treasure
    /// holds a resource and an item, a pile a resource or a snake, and a stone script an ancient
    /// text.
    /// </summary>
    void onRoomTaskDone()
    {
        switch (mCurrentRoom)
        {
            case RoomType.Treasure:
                addLoot(treasureResources[Random.Range(0, treasureResources.Length)], Random.Range(1, maxLootQuantity + 1));
                addLoot(treasureItems[Random.Range(0, treasureItems.Length)], 1);
                treasure.SetActive(false);
                break;
            case RoomType.Pile:
                if (Random.Range(0f, 100f) < snakeChance)
                {
                    Debug.Log("a snake was hiding in the pile");
                    Instantiate(snakePrefab, pile.transform.position, snakePrefab.transform.rotation);
                }
                else
                {
                    addLoot(pileResources[Random.Range(0, pileResources.Length)], Random.Range(1, maxLootQuantity + 1));
                }
                pile.SetActive(false);
                break;
            case RoomType.StoneScript:
                addLoot(Resource.AncientText, 1);
                break;
        }
        OnRoomClear();
    }

    /// <summary>
    /// After the last room only Finish is offered, and the dungeon counts as cleared.
    /// </summary>
    public void OnRoomClear()
    {
        mHasHealed = false;
        if (mRoomIndex == numberOfRooms - 1)
        {
            mIsDungeonCleared = true;
            DungeonHud.GetInstance().ShowDungeonClearUI();
        }
        else
        {
            DungeonHud.GetInstance().ShowRoomClearUI();
        }
    }

    /// <summary>
    /// Leaves with the loot found so far; the dungeon does not count as cleared.
    /// </summary>
    public void DoRetreat()
    {
        DungeonHud.GetInstance().ShowDungeonOver();
    }

    /// <summary>
    /// The loot goes into the save's stock, villagers who fell are dropped from it and counted as
    /// died, and the save is written before the settlement loads.
    /// </summary>
    public void DoDungeonExit()
    {
        SaveData save = SaveLoadUtility.GetInstance().GetCurrentSaveSlot();
        foreach (KeyValuePair<Resource, int> kvp in DungeonInventory.GetInstance().GetResources())
        {
            save.hasResourceBeenDiscovered[(int)kvp.Key] = true;
            save.resourceQuantity[(int)kvp.Key] += kvp.Value;
        }
        foreach (KeyValuePair<Item, int> kvp in DungeonInventory.GetInstance().GetItems())
        {
            save.hasItemBeenDiscovered[(int)kvp.Key] = true;
            save.itemQuantity[(int)kvp.Key] += kvp.Value;
        }

        if (mIsDungeonCleared)
            save.dungonesCleared++;

        List<int> deadWorkerIndices = new List<int>();
        for (int i = 0; i < mParty.Count; i++)
        {
            if (!mParty[i].IsAlive())
                deadWorkerIndices.Add(mPartySaveIndices[i]);
        }
        save.workersDied += deadWorkerIndices.Count;
        SaveLoadUtility.GetInstance().RemoveWorkersWithIndex(deadWorkerIndices);
        SaveLoadUtility.GetInstance().SaveCurrentSlot();

        Debug.Log("leaving the dungeon");
        SceneManager.LoadScene("world", LoadSceneMode.Single);
    }

    #region ICharacterManager
    /// <summary>
    /// The player's death ends the run and, as in the settlement, erases a hardcore save; a fallen
    /// villager stays dead until the exit counts it; a slain monster drops its loot, and the last one
    /// clears the room.
    /// </summary>
    public void OnActorDeath(GameObject dead)
    {
        if (dead == mPlayer.gameObject)
        {
            Debug.Log("Player killed in the dungeon. Game Over");
            DungeonHud.GetInstance().ShowGameOver();
            SaveLoadUtility.GetInstance().ResetSaveIfHardcore();
            return;
        }

        if (dead.GetComponent<AI>() != null)
            return;

        addLoot(dead.GetComponent<EnemyAI>().GetLoot(), 1);
        mEnemiesLeft--;
        if (mEnemiesLeft == 0)
            OnRoomClear();
    }

    /// <summary>
    /// The dungeon has no message panel, so messages only go to the log.
    /// </summary>
    public void ShowMessage(MessageNames type)
    {
        Debug.Log("dungeon message: " + type);
    }

    public GameObject GetPlayer()
    {
        return mPlayer.gameObject;
    }

    public void CanAttack()
    {
        DungeonHud.GetInstance().taskButtons[(int)DungeonHud.DungeonTasks.Attack].ShowEnabled(true);
    }

    public void CannotAttack()
    {
        DungeonHud.GetInstance().taskButtons[(int)DungeonHud.DungeonTasks.Attack].ShowEnabled(false);
    }

    /// <summary>
    /// Runs when the player turns idle or a healer runs out of work; while the player is still busy
    /// the buttons wait for the player. A room task that was running is then done.
    /// </summary>
    public void ResetActions()
    {
        if (mPlayer.currentState != CharacterState.Idle)
            return;

        DungeonHud.GetInstance().ResetButtons();
        if (mHasHealed)
            DungeonHud.GetInstance().taskButtons[(int)DungeonHud.DungeonTasks.Heal].ShowEnabled(false);

        if (mIsRoomTaskRunning)
        {
            mIsRoomTaskRunning = false;
            onRoomTaskDone();
        }
    }

    /// <summary>
    /// Monsters report their blows too, with no AI; only the player's own task and a healer's work
    /// are shown on the buttons.
    /// </summary>
    public void TaskStarted(CharacterState action, float time, AI ai)
    {
        if ((ai == null && action == mPlayer.currentState) || (ai != null && action == CharacterState.Heal))
            DungeonHud.GetInstance().OnTaskStarted(action, time);
    }

    public void TaskFinished(CharacterState state, AI ai)
    {
        Debug.Log("dungeon task finished " + state);
    }

    public List<AI> GetAllWorkers()
    {
        return mParty;
    }
    #endregion
}
