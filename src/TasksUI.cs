using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Tasks tab: one TaskButton per task the player can be given. A task made available for good is
/// kept in the save's taskButtonAvailable; a temporary one (Attack, the stranger's tasks, the
/// dungeon lead) lasts until it is withdrawn or the scene ends.
/// </summary>
public class TasksUI : MonoBehaviour, ITabs
{
    /// <summary>
    /// Values index TaskButtons and taskButtonAvailable. 0 is the task every new game starts with.
    /// </summary>
    public enum Tasks
    {
        CollectWood,
        WorkInFarm,         // Farm built
        WorkInIronMine,     // IronMine built
        ImproveTitanArmor,  // SolarForge built
        ImproveTitanSword,  // SolarForge built
        ReleaseTheTitan,    // RestoreTemple built
        Attack,             // while the player has a target
        TalkToStranger,     // a stranger waits at the bonfire
        GiveFood,           // after talking to the stranger
        WorkInCoalMine,     // CoalMine built
        WorkInPasture,      // Pasture built
        WorkInTannery,      // Tannery built
        WorkInSmelter,      // Steelworks built
        ProduceSunStone,    // AlchemistsCauldron built
        SkinBeast,          // a scout assigned
        ClearPath,          // an iron axe, until the River is unlocked
        OpenTempleGate,     // the Cave unlocked, until the Temple is unlocked
        EnterDungeon        // the scouts' temple story
    }

    private static TasksUI mInstance = null;

    /// <summary>
    /// Indexed by the Tasks enum value; every entry must be set.
    /// </summary>
    public TaskButton[] TaskButtons = new TaskButton[Enum.GetNames(typeof(Tasks)).Length];

    public GameObject contentParent;

    public Text titanArmorLevel;
    public Text titanSwordLevel;

    void Awake()
    {
        mInstance = this;
        for (int i = 0; i < TaskButtons.Length; i++)
        {
            // The task comes from the array index.
            TaskButtons[i].Set((Tasks)i);
        }
    }

    public static TasksUI GetInstance()
    {
        return mInstance;
    }

    void Start()
    {
        for (int i = 0; i < TaskButtons.Length; i++)
        {
            TaskButtons[i].gameObject.SetActive(SaveLoadUtility.GetInstance().GetCurrentSaveSlot().taskButtonAvailable[i]);
        }
        UpdateSkinBeastButton();
        UpdateTitanArmorAndSwordLevels();
    }

    void OnEnable()
    {
        BuildingsManager.OnBuildingComplete += OnBuildingComplete;
        GameAreas.OnAreaUnlock += OnAreaUnlock;
        EnemyManager.OnEnemiesListUpdate += OnEnemiesListUpdate;
    }

    void OnDisable()
    {
        BuildingsManager.OnBuildingComplete -= OnBuildingComplete;
        GameAreas.OnAreaUnlock -= OnAreaUnlock;
        EnemyManager.OnEnemiesListUpdate -= OnEnemiesListUpdate;
    }

    void OnDestroy()
    {
        BuildingsManager.OnBuildingComplete -= OnBuildingComplete;
        GameAreas.OnAreaUnlock -= OnAreaUnlock;
        EnemyManager.OnEnemiesListUpdate -= OnEnemiesListUpdate;
    }

    /// <summary>
    /// isTemporary false keeps the task in the save; true shows it until MakeTaskUnavailable.
    /// </summary>
    public void MakeTaskAvailable(Tasks task, bool isTemporary)
    {
        if (!isTemporary)
        {
            SaveLoadUtility.GetInstance().GetCurrentSaveSlot().taskButtonAvailable[(int)task] = true;
        }
        TaskButtons[(int)task].gameObject.SetActive(true);
    }

    public void MakeTaskUnavailable(Tasks task)
    {
        SaveLoadUtility.GetInstance().GetCurrentSaveSlot().taskButtonAvailable[(int)task] = false;
        TaskButtons[(int)task].gameObject.SetActive(false);
    }

    /// <summary>
    /// The clicked button stays locked until the player is idle again (ResetButtons).
    /// </summary>
    public void OnTaskButtonClicked(Tasks task)
    {
        Debug.Log("task clicked " + task);
        switch (task)
        {
            case Tasks.CollectWood:
                GameController.GetInstance().RecieveCommand(CharacterState.CollectWood);
                break;
            case Tasks.WorkInFarm:
                GameController.GetInstance().RecieveCommand(CharacterState.WorkInFarm);
                break;
            case Tasks.WorkInIronMine:
                GameController.GetInstance().RecieveCommand(CharacterState.WorkInIronMine);
                break;
            case Tasks.WorkInCoalMine:
                GameController.GetInstance().RecieveCommand(CharacterState.WorkInCoalMine);
                break;
            case Tasks.WorkInPasture:
                GameController.GetInstance().RecieveCommand(CharacterState.WorkInPasture);
                break;
            case Tasks.WorkInTannery:
                GameController.GetInstance().RecieveCommand(CharacterState.WorkInTannery);
                break;
            case Tasks.WorkInSmelter:
                GameController.GetInstance().RecieveCommand(CharacterState.WorkInSmelter);
                break;
            case Tasks.ProduceSunStone:
                GameController.GetInstance().RecieveCommand(CharacterState.ProduceSunStone);
                break;
            case Tasks.SkinBeast:
                GameController.GetInstance().RecieveCommand(CharacterState.SkinBeast);
                break;
            case Tasks.ClearPath:
                GameController.GetInstance().RecieveCommand(CharacterState.ClearPath);
                break;
            case Tasks.OpenTempleGate:
                GameController.GetInstance().RecieveCommand(CharacterState.OpenTempleGate);
                break;
            case Tasks.ImproveTitanArmor:
                GameController.GetInstance().RecieveCommand(CharacterState.UpgradeTitanArmor);
                break;
            case Tasks.ImproveTitanSword:
                GameController.GetInstance().RecieveCommand(CharacterState.UpgradeTitanSword);
                break;
            case Tasks.ReleaseTheTitan:
                GameController.GetInstance().RecieveCommand(CharacterState.RaiseTitan);
                break;
            case Tasks.Attack:
                GameController.GetInstance().RecieveCommand(CharacterState.Attack);
                break;
            case Tasks.TalkToStranger:
                GameController.GetInstance().RecieveCommand(CharacterState.Talking);
                break;
            case Tasks.GiveFood:
                // The stranger is fed once; NPCManager sends it away.
                MakeTaskUnavailable(Tasks.GiveFood);
                GameController.GetInstance().GiveFood();
                break;
            case Tasks.EnterDungeon:
                EnterDungeon();
                break;
        }
    }

    /// <summary>
    /// The villagers and the slot are stored, so the dungeon loads the party from the save. One
    /// temple story leads to one run.
    /// </summary>
    private void EnterDungeon()
    {
        MakeTaskUnavailable(Tasks.EnterDungeon);
        SaveLoadUtility.GetInstance().UpdateWorkerData();
        SaveLoadUtility.GetInstance().SaveCurrentSlot();
        SceneManager.LoadScene("dungeon");
    }

    /// <summary>
    /// Receives the state an action reports, which may be another name of the player's command.
    /// </summary>
    public void OnTaskStarted(CharacterState action, float time)
    {
        switch (action)
        {
            case CharacterState.GatherWood:
                TaskButtons[(int)Tasks.CollectWood].Activate(time);
                break;
            case CharacterState.WorkInFarm:
                TaskButtons[(int)Tasks.WorkInFarm].Activate(time);
                break;
            case CharacterState.WorkInIronMine:
                TaskButtons[(int)Tasks.WorkInIronMine].Activate(time);
                break;
            case CharacterState.WorkInCoalMine:
                TaskButtons[(int)Tasks.WorkInCoalMine].Activate(time);
                break;
            case CharacterState.WorkInPasture:
                TaskButtons[(int)Tasks.WorkInPasture].Activate(time);
                break;
            case CharacterState.WorkInTannery:
                TaskButtons[(int)Tasks.WorkInTannery].Activate(time);
                break;
            case CharacterState.WorkInSmelter:
                TaskButtons[(int)Tasks.WorkInSmelter].Activate(time);
                break;
            case CharacterState.WorkInCauldron:
                TaskButtons[(int)Tasks.ProduceSunStone].Activate(time);
                break;
            case CharacterState.SkinBeast:
                TaskButtons[(int)Tasks.SkinBeast].Activate(time);
                break;
            case CharacterState.ClearPath:
                TaskButtons[(int)Tasks.ClearPath].Activate(time);
                break;
            case CharacterState.OpenTempleGate:
                TaskButtons[(int)Tasks.OpenTempleGate].Activate(time);
                break;
            case CharacterState.ImproveTitanArmor:
                TaskButtons[(int)Tasks.ImproveTitanArmor].Activate(time);
                break;
            case CharacterState.ImproveTitanSword:
                TaskButtons[(int)Tasks.ImproveTitanSword].Activate(time);
                break;
            case CharacterState.RaiseTitan:
                TaskButtons[(int)Tasks.ReleaseTheTitan].Activate(time);
                break;
            case CharacterState.Attack:
                TaskButtons[(int)Tasks.Attack].Activate(time);
                break;
            case CharacterState.Talking:
                TaskButtons[(int)Tasks.TalkToStranger].Activate(time);
                // The stranger's dialogue asks for food.
                MakeTaskAvailable(Tasks.GiveFood, true);
                break;
        }
    }

    /// <summary>
    /// Called when the player is idle again: every bar stops and every button can be clicked.
    /// </summary>
    public void ResetButtons()
    {
        for (int i = 0; i < TaskButtons.Length; i++)
        {
            TaskButtons[i].Deactivate(true);
        }
        UpdateSkinBeastButton();
    }

    public void OnAssignScout()
    {
        MakeTaskAvailable(Tasks.SkinBeast, false);
        UpdateSkinBeastButton();
    }

    public void OnDiscoverDungeon()
    {
        MakeTaskAvailable(Tasks.EnterDungeon, true);
    }

    /// <summary>
    /// ItemsManager calls this when the first iron axe is added, after marking it discovered and
    /// before its count rises, so the discovery stands for the axe in stock. Once the River is
    /// unlocked the path is clear and the task goes.
    /// </summary>
    public void CheckAllowClearPath()
    {
        if (GameAreas.GetInstance().GetIsUnlocked(GameArea.River))
        {
            MakeTaskUnavailable(Tasks.ClearPath);
        }
        else if (ItemsManager.GetInstance().IsItemDiscovered(Item.IronAxe))
        {
            MakeTaskAvailable(Tasks.ClearPath, false);
        }
    }

    public void UpdateTitanArmorAndSwordLevels()
    {
        titanArmorLevel.text = "( " + SaveLoadUtility.GetInstance().GetCurrentSaveSlot().titanArmorUpgradeLevel + " )";
        titanSwordLevel.text = "( " + SaveLoadUtility.GetInstance().GetCurrentSaveSlot().titanSwordUpgradeLevel + " )";
    }

    /// <summary>
    /// Selects the first shown task that can be clicked.
    /// </summary>
    public void SelectDefaultButton()
    {
        for (int i = 0; i < TaskButtons.Length; i++)
        {
            if (TaskButtons[i].gameObject.activeInHierarchy && TaskButtons[i].GetComponent<Button>().interactable)
            {
                EventSystem.current.SetSelectedGameObject(TaskButtons[i].gameObject);
                return;
            }
        }
    }

    public void Show()
    {
        contentParent.SetActive(true);
        SelectDefaultButton();
    }

    public void Hide()
    {
        contentParent.SetActive(false);
    }

    /// <summary>
    /// The work tasks of these buildings have no call in BuildingsManager; they come with the
    /// building-complete event.
    /// </summary>
    private void OnBuildingComplete()
    {
        bool[] isBuilt = SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isBuilt;
        if (isBuilt[(int)Building.CoalMine])
        {
            MakeTaskAvailable(Tasks.WorkInCoalMine, false);
        }
        if (isBuilt[(int)Building.Pasture])
        {
            MakeTaskAvailable(Tasks.WorkInPasture, false);
        }
        if (isBuilt[(int)Building.Tannery])
        {
            MakeTaskAvailable(Tasks.WorkInTannery, false);
        }
        if (isBuilt[(int)Building.Steelworks])
        {
            MakeTaskAvailable(Tasks.WorkInSmelter, false);
        }
        if (isBuilt[(int)Building.AlchemistsCauldron])
        {
            MakeTaskAvailable(Tasks.ProduceSunStone, false);
        }
    }

    /// <summary>
    /// The temple gate can be reached once the bridge opens the Cave, and is done once the Temple
    /// is open.
    /// </summary>
    private void OnAreaUnlock()
    {
        CheckAllowClearPath();
        if (GameAreas.GetInstance().GetIsUnlocked(GameArea.Temple))
        {
            MakeTaskUnavailable(Tasks.OpenTempleGate);
        }
        else if (GameAreas.GetInstance().GetIsUnlocked(GameArea.Cave))
        {
            MakeTaskAvailable(Tasks.OpenTempleGate, false);
        }
    }

    private void OnEnemiesListUpdate(List<GameObject> enemies)
    {
        UpdateSkinBeastButton();
    }

    /// <summary>
    /// Skinning needs a body (ActionSkinBeast's condition); without one the action has nothing to
    /// walk to.
    /// </summary>
    private void UpdateSkinBeastButton()
    {
        TaskButtons[(int)Tasks.SkinBeast].Deactivate(EnemyManager.GetInstance().CanSkinBeast());
    }
}
