/*
 * Spawns a visiting stranger on set game days and runs the visit: greeting, dialogue, feeding for
 * a reward item, or leaving hungry at dusk. Awake builds the schedule and sets the singleton, and
 * day-phase events from DayNightController drive spawning at dawn and departure at dusk. The
 * spawned AI calls back through the ICharacterManager methods, and TaskFinished after its greeting
 * shows the arrival message and marks the stranger as waiting. isNPCWaiting ties these steps
 * together: the greeting sets it, while GiveFood, dusk and each new dawn clear it.
 */
using FMODUnity;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class NPCData
{
    public int dayOfSpawn;
    public MessageNames arrivalMessage, dialogueMessage, rewardMessage;
    public Item rewardItem;
}

public class NPCManager : MonoBehaviour,ICharacterManager
{
    public static NPCManager GetInstance()
    {
        return mInstance;
    }

    /// <summary>
    /// Set in Awake, so GetInstance returns null before that has run.
    /// </summary>
    private static NPCManager mInstance = null;
    public Transform spawnPoint;
    public Transform leftEdge;

    public GameObject characterPrefab;
    public AI characterInstance;
    public List<NPCData> NPCDataList;
    public NPCData spawnedNPCData;
    /// <summary>
    /// True from the end of the greeting until the stranger is fed, leaves at dusk, or a new dawn
    /// begins.
    /// </summary>
    private bool isNPCWaiting;

    [EventRefAttribute]
    public string arrivalSound, takeFood, leaveWithoutFood;

    void Awake()
    {
        mInstance = this;
        NPCDataList = new List<NPCData>();
        // Dawn compares these days with the save slot's gameDays, so on day 2 the cart stranger
        // spawns.
        AddNPC(2, Item.Cart, MessageNames.CartNPCArrival, MessageNames.CartNPCDialogue, MessageNames.CartNPCReward);
        AddNPC(8, Item.HuntingBow, MessageNames.BowNPCArrival, MessageNames.BowNPCDialogue, MessageNames.BowNPCReward);
        AddNPC(15, Item.IronArmor, MessageNames.ArmorNPCArrival, MessageNames.ArmorNPCDialogue, MessageNames.ArmorNPCReward);
        AddNPC(21, Item.SteelSword, MessageNames.SteelSwordNPCArrival, MessageNames.SteelSwordNPCDialogue, MessageNames.SteelSwordNPCReward);
        AddNPC(27, Item.Pickaxe, MessageNames.PickaxeNPCArrival, MessageNames.PickaxeNPCDialogue, MessageNames.PickaxeNPCReward);
        AddNPC(35, Item.FlamingSword, MessageNames.FlamingSwordNPCArrival, MessageNames.FlamingSwordNPCDialogue, MessageNames.FlamingSwordNPCReward);
    }

    public GameObject GetNPC()
    {
        return characterInstance.gameObject;
    }

    void AddNPC(int day, Item reward,MessageNames arrival, MessageNames dialogue, MessageNames rewardM)
    {
        NPCData data = new NPCData();
        data.dayOfSpawn = day;
        data.rewardItem = reward;
        data.arrivalMessage = arrival;
        data.dialogueMessage = dialogue;
        data.rewardMessage = rewardM;
        NPCDataList.Add(data);
    }

    void OnEnable()
    {
        DayNightController.OnDayPhaseChange += OnDayPhaseChange;
    }

    void OnDisable()
    {
        DayNightController.OnDayPhaseChange -= OnDayPhaseChange;
    }

    void OnDestroy()
    {
        // Unsubscribing here as well as in OnDisable does no harm, since removing a handler that
        // is not attached does nothing.
        DayNightController.OnDayPhaseChange -= OnDayPhaseChange;
    }

    public void OnDayPhaseChange(DayPhase newPhase)
    {
        int currentGameDay = SaveLoadUtility.GetInstance().GetCurrentSaveSlot().gameDays;
        switch (newPhase)
        {
            case DayPhase.Dawn:
                isNPCWaiting = false;
                for (int i = 0; i < NPCDataList.Count; i++)
                {
                    // The break means only the first entry matching today spawns, so each dawn
                    // brings at most one stranger.
                    if (NPCDataList[i].dayOfSpawn == currentGameDay)
                    {
                        spawnNPC(NPCDataList[i]);
                        break;
                    }
                }
                break;

            case DayPhase.Dusk:
                // Only a stranger that finished greeting and was not fed reaches this branch; it
                // is sent away and both stranger tasks are withdrawn.
                if (isNPCWaiting)
                {
                    RuntimeManager.PlayOneShot(leaveWithoutFood, characterInstance.transform.position);
                    MessagesUI.GetInstance().ShowMessage(MessageNames.NPCGoesBackHungry);
                    characterInstance.RecieveCommand(CharacterState.Escape, null);
                    isNPCWaiting = false;
                    TasksUI.GetInstance().MakeTaskUnavailable(TasksUI.Tasks.TalkToStranger);
                    TasksUI.GetInstance().MakeTaskUnavailable(TasksUI.Tasks.GiveFood);
                }
                break;
        }
    }

    void spawnNPC(NPCData data)
    {
        // The NPC moves between leftEdge and spawnPoint, the same bounds GetLeftMostXPoint and
        // GetRightMostXPoint report, and carries the reward item until GiveFood hands it over.
        GameObject spawnedNPC = Instantiate(characterPrefab, spawnPoint.position, Quaternion.identity);
        characterInstance = spawnedNPC.GetComponent<AI>();
        characterInstance.OnSpawn(this, Hunger.HasNotEatenInDays, false, leftEdge.position.x, spawnPoint.position.x);
        characterInstance.TakeItem(data.rewardItem);
        spawnedNPCData = data;
    }

    public void ShowDialogue()
    {
        MessagesUI.GetInstance().ShowMessage(spawnedNPCData.dialogueMessage);
    }

    public void GiveFood()
    {
        // Feeding counts a helped stranger, takes 5 food from the store, moves the reward into the
        // slot ItemsManager gives for it, and sends the NPC away.
        SaveLoadUtility.GetInstance().GetCurrentSaveSlot().strangersHelped += 1;
        RuntimeManager.PlayOneShot(takeFood, characterInstance.transform.position);
        isNPCWaiting = false;
        ResourceManager.GetInstance().RemoveResource(Resource.Food,5, GetPlayer().transform);
        MessagesUI.GetInstance().ShowMessage(spawnedNPCData.rewardMessage);
        characterInstance.TransferItemToInventory(spawnedNPCData.rewardItem,ItemsManager.GetInstance().GetSlot(spawnedNPCData.rewardItem));
        characterInstance.RecieveCommand(CharacterState.Escape, null);
    }

    public void OnActorDeath(GameObject dead)
    {
        Destroy(dead);
    }

    public GameObject GetPlayer()
    {
        return GameController.GetInstance().GetPlayer();
    }

    public void ShowMessage(MessageNames type)
    {
        MessagesUI.GetInstance().ShowMessage(type);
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
        // Only the greeting is handled: it shows the arrival message, offers the talk task and
        // starts the wait that dusk checks.
        if(state == CharacterState.SayHello)
        {
            MessagesUI.GetInstance().ShowMessage(spawnedNPCData.arrivalMessage);
            TasksUI.GetInstance().MakeTaskAvailable(TasksUI.Tasks.TalkToStranger, true);
            isNPCWaiting = true;
        }
    }

    public float GetLeftMostXPoint()
    {
        return leftEdge.position.x;
    }

    public float GetRightMostXPoint()
    {
        return spawnPoint.position.x;
    }

    public List<AI> GetAllWorkers()
    {
        return null;
    }
}
