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
    /// The player's command for each task but GiveFood and EnterDungeon.
    /// </summary>
    private static Dictionary<Tasks, CharacterState> mCommands = new Dictionary<Tasks, CharacterState>
    {
        { Tasks.CollectWood, CharacterState.CollectWood },
        { Tasks.WorkInFarm, CharacterState.WorkInFarm },
        { Tasks.WorkInIronMine, CharacterState.WorkInIronMine },
        { Tasks.ImproveTitanArmor, CharacterState.UpgradeTitanArmor },
        { Tasks.ImproveTitanSword, CharacterState.UpgradeTitanSword },
        { Tasks.ReleaseTheTitan, CharacterState.RaiseTitan },
        { Tasks.Attack, CharacterState.Attack },
        { Tasks.TalkToStranger, CharacterState.Talking },
        { Tasks.WorkInCoalMine, CharacterState.WorkInCoalMine },
        { Tasks.WorkInPasture, CharacterState.WorkInPasture },
        { Tasks.WorkInTannery, CharacterState.WorkInTannery },
        { Tasks.WorkInSmelter, CharacterState.WorkInSmelter },
        { Tasks.ProduceSunStone, CharacterState.ProduceSunStone },
        { Tasks.SkinBeast, CharacterState.SkinBeast },
        { Tasks.ClearPath, CharacterState.ClearPath },
        { Tasks.OpenTempleGate, CharacterState.OpenTempleGate }
    };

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
        if (task == Tasks.GiveFood)
        {
            // The stranger is fed once; NPCManager sends it away.
            MakeTaskUnavailable(Tasks.GiveFood);
            GameController.GetInstance().GiveFood();
        }
        else if (task == Tasks.EnterDungeon)
        {
            // The run takes a day: the villagers and the slot are stored with the next day, which
            // DungeonHud.Restart takes off again when it reloads this save. One temple story leads
            // to one run.
            MakeTaskUnavailable(Tasks.EnterDungeon);
            SaveLoadUtility.GetInstance().GetCurrentSaveSlot().gameDays += 1;
            SaveLoadUtility.GetInstance().UpdateWorkerData();
            SaveLoadUtility.GetInstance().SaveCurrentSlot();
            SceneManager.LoadScene("dungeon");
        }
        else
        {
            GameController.GetInstance().RecieveCommand(mCommands[task]);
        }
    }

    /// <summary>
    /// Receives the state an action reports. It may be another name of the player's command, and
    /// such names share the command's value.
    /// </summary>
    public void OnTaskStarted(CharacterState action, float time)
    {
        foreach (KeyValuePair<Tasks, CharacterState> command in mCommands)
        {
            if (command.Value == action)
            {
                TaskButtons[(int)command.Key].Activate(time);
            }
        }
        if (action == CharacterState.Talking)
        {
            // The stranger's dialogue asks for food.
            MakeTaskAvailable(Tasks.GiveFood, true);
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
