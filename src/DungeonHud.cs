/*
 * Runs the dungeon screen's UI. It keeps one DungeonButton per DungeonTasks value, shows the
 * buttons that fit the current room and routes clicks to DungeonManager. It builds the dungeon
 * progress markers and switches among the hud, pause, game-over and dungeon-over panels. Each
 * switch sets Time.timeScale and pushes that panel's input handler onto InputStack. OnTaskStarted
 * puts the running task's button into its progress state and locks the others until ResetButtons
 * re-enables the visible ones.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class DungeonHud : MonoBehaviour {

	/// <summary>
	/// Values double as indices into taskButtons, so the enum order must match the button slots.
	/// </summary>
	public enum DungeonTasks
    {
        Attack = 0,
        MoveToNextArea=1,
        Finish=2,
        Retreat=3,
        OpenTreasure=4,
        SearchPile=5,
        IgnorePile=6,
        Heal=7,
        Examine=8
    }

    public Transform pointsParent;
    public DungeonPointUI pointPrototype;
    /// <summary>
    /// Null until Show builds it, so ShowPointHighlight depends on Show having run.
    /// </summary>
    List<DungeonPointUI> pointsList;

    private static DungeonHud mInstance = null;

    public DungeonButtonClickSound buttonClick;

    /// <summary>
    /// One slot per DungeonTasks value; OnValidate restores the length if it is changed in the
    /// inspector.
    /// </summary>
    public DungeonButton[] taskButtons = new DungeonButton[System.Enum.GetNames(typeof(DungeonTasks)).Length];

    public Image screenDark;

    public GameObject hud, pause, gameOver,dungeonOver;
	public ResourceQuantity rqPrototype;
	public Transform lootParent;

    private void Awake()
    {
        mInstance = this;

    }

    public static DungeonHud GetInstance()
    {
        return mInstance;
    }

    // Use this for initialization
    void Start () {

        ShowHud();
        // Binds each button to the task with its index.
        for (int i = 0; i < taskButtons.Length; i++)
        {
            taskButtons[i].Set((DungeonTasks)i);
        }

    }

    private void OnValidate()
    {
        if (taskButtons.Length != System.Enum.GetNames(typeof(DungeonTasks)).Length)
        {
            Debug.LogWarning("Don't resize the array size!");
            System.Array.Resize(ref taskButtons, System.Enum.GetNames(typeof(DungeonTasks)).Length);
        }
    }

    /// <summary>
    /// Reuses the prototype as the first point and clones total - 1 more under pointsParent, so
    /// total must be at least 1. Only the prototype's connecting line is hidden.
    /// </summary>
    public void Show(int total)
    {
        pointsList = new List<DungeonPointUI>();
        pointsList.Add(pointPrototype);
        for (int i = 1; i < total; i++)
        {
            var newPoint = Instantiate<DungeonPointUI>(pointPrototype, pointsParent);
            pointsList.Add(newPoint);
        }
        
        pointsList[0].SetLine(false);
        for (int i = 0; i < total; i++)
        {
            pointsList[i].SetHighlight(false);
        }
        // Example: total 3 gives [prototype, clone1, clone2], reversed to [clone2, clone1,
        // prototype], so the line-less prototype ends at the last index.
        pointsList.Reverse();
    }

    public void ShowPointHighlight(int index)
    {
        for (int i = 0; i < pointsList.Count; i++)
        {
            pointsList[i].SetHighlight(false);
        }
        // index follows the reversed order set up by Show.
        pointsList[index].SetHighlight(true);
    }

    public void OnTaskButtonClicked(DungeonTasks actions)
    {
        Debug.Log("task recieved " + actions);
        buttonClick.PlaySound();
        // Finish is handled here by opening the dungeon-over panel; every other task is passed to
        // DungeonManager.
        switch (actions)
        {
            case DungeonTasks.Attack:
                DungeonManager.GetInstance().PlayerAttack();
                break;

            case DungeonTasks.Heal:
                taskButtons[(int)DungeonTasks.Heal].ShowEnabled(false);
                DungeonManager.GetInstance().DoHeal();
                break;

            case DungeonTasks.MoveToNextArea:
                DungeonManager.GetInstance().GoToNextRoom();
                break;

            case DungeonTasks.Finish:
                ShowDungeonOver();
                break;

            case DungeonTasks.OpenTreasure:
                DungeonManager.GetInstance().OpenTreasure();
                break;

            case DungeonTasks.SearchPile:
                DungeonManager.GetInstance().SearchPile();
                break;

            case DungeonTasks.Examine:
                DungeonManager.GetInstance().DoExamine();
                break;

            case DungeonTasks.IgnorePile:
                DungeonManager.GetInstance().OnRoomClear();
                break;

            case DungeonTasks.Retreat:
                DungeonManager.GetInstance().DoRetreat();
                break;
        }
    }
    
    public void HideAllButtons()
    {
        for (int i = 0; i < taskButtons.Length; i++)
        {
            taskButtons[i].gameObject.SetActive(false);
        }
    }

    public void ShowCombatUI()
    {
        // Each Show...UI method first hides every task button, then shows and re-enables only the
        // ones valid for the current room, since a click may have left them non-interactable.
        for (int i = 0; i < taskButtons.Length; i++)
        {
            taskButtons[i].gameObject.SetActive(false);
        }
        taskButtons[(int)DungeonTasks.Attack].gameObject.SetActive(true);

        taskButtons[(int)DungeonTasks.Attack].ShowEnabled(true);
    }

    public void ShowTreasureUI()
    {
        for (int i = 0; i < taskButtons.Length; i++)
        {
            taskButtons[i].gameObject.SetActive(false);
        }
        taskButtons[(int)DungeonTasks.OpenTreasure].gameObject.SetActive(true);

        taskButtons[(int)DungeonTasks.OpenTreasure].ShowEnabled(true);
    }

    public void ShowStoneScriptUI()
    {
        for (int i = 0; i < taskButtons.Length; i++)
        {
            taskButtons[i].gameObject.SetActive(false);
        }
        taskButtons[(int)DungeonTasks.Examine].gameObject.SetActive(true);
        taskButtons[(int)DungeonTasks.Examine].ShowEnabled(true);
    }

    public void ShowPileUI()
    {
        for (int i = 0; i < taskButtons.Length; i++)
        {
            taskButtons[i].gameObject.SetActive(false);
        }
        taskButtons[(int)DungeonTasks.SearchPile].gameObject.SetActive(true);
        taskButtons[(int)DungeonTasks.SearchPile].ShowEnabled(true);

        taskButtons[(int)DungeonTasks.IgnorePile].gameObject.SetActive(true);
        taskButtons[(int)DungeonTasks.IgnorePile].ShowEnabled(true);
    }

    public void ShowRoomClearUI()
    {
        for (int i = 0; i < taskButtons.Length; i++)
        {
            taskButtons[i].gameObject.SetActive(false);
        }

        // Heal is offered only when DungeonManager reports a healer; Retreat and MoveToNextArea
        // appear either way.
        if (DungeonManager.GetInstance().IsHealerPresent())
        {
            taskButtons[(int)DungeonTasks.Retreat].gameObject.SetActive(true);
            taskButtons[(int)DungeonTasks.Retreat].ShowEnabled(true);

            taskButtons[(int)DungeonTasks.Heal].gameObject.SetActive(true);
            taskButtons[(int)DungeonTasks.Heal].ShowEnabled(true);

            taskButtons[(int)DungeonTasks.MoveToNextArea].gameObject.SetActive(true);
            taskButtons[(int)DungeonTasks.MoveToNextArea].ShowEnabled(true);
        }
        else
        {
            taskButtons[(int)DungeonTasks.Retreat].gameObject.SetActive(true);
            taskButtons[(int)DungeonTasks.Retreat].ShowEnabled(true);

            taskButtons[(int)DungeonTasks.MoveToNextArea].gameObject.SetActive(true);
            taskButtons[(int)DungeonTasks.MoveToNextArea].ShowEnabled(true);
        }
        
    }

    public void ShowDungeonClearUI()
    {
        for (int i = 0; i < taskButtons.Length; i++)
        {
            taskButtons[i].gameObject.SetActive(false);
        }
        taskButtons[(int)DungeonTasks.Finish].gameObject.SetActive(true);
        taskButtons[(int)DungeonTasks.Finish].ShowEnabled(true);
    }

    public void OnTaskStarted(CharacterState state,float time)
    {
        Debug.Log("dungeon task started " + state);

        // States not listed in the switch fall back to Attack, so the Attack button shows the
        // progress for them.
        DungeonTasks task = DungeonTasks.Attack; 
        switch (state)
        {
            case CharacterState.Attack:
                task = DungeonTasks.Attack;
                break;

            case CharacterState.OpenSack:
                task = DungeonTasks.OpenTreasure;
                break;

            case CharacterState.SearchPile:
                task = DungeonTasks.SearchPile;
                break;
            case CharacterState.Heal:
                task = DungeonTasks.Heal;
                break;

        }
        Debug.Log("task started " + task);

        // The running task's button gets the progress bar. Every other button, visible or not, has
        // its bar hidden and is made non-interactable.
        for (int i = 0; i < taskButtons.Length; i++)
        {
            if (i == (int)task)
            {
                taskButtons[(int)task].Activate(time);

            }
            else
            {
                taskButtons[i].Deactivate(false);
            }
        }
    }

    public void SelectDefaultButton()
    {

    }

    public void ResetButtons()
    {
        Debug.Log("reset dungeon button");

        for(int i = 0; i < taskButtons.Length; i++)
        {
            // Only buttons that are currently shown are re-enabled, so hidden ones stay
            // non-interactable after OnTaskStarted.
            if (taskButtons[i].gameObject.activeSelf)
            {
                taskButtons[i].Deactivate(true);
            }
        }
        SelectDefaultButton();
    }

    public void ScreenFadeFromBlack()
    {
        // Hides all four panels and fades the overlay from opaque black to clear over 2 seconds.
        hud.SetActive(false);
        pause.SetActive(false);
        gameOver.SetActive(false);
        dungeonOver.SetActive(false);
        screenDark.color = Color.black;

        screenDark.DOFade(0, 2);
    }

    public void ShowHud()
    {
        // Each panel method activates one panel, hides the other three and pushes that panel's
        // ControllerButtonInput onto InputStack. ShowHud resumes time, while the pause, game-over
        // and dungeon-over panels freeze it with timeScale 0.
        Debug.Log("show hud");
        Time.timeScale = 1;
        hud.SetActive(true);
        pause.SetActive(false);
        gameOver.SetActive(false);
        dungeonOver.SetActive(false);

        InputStack.GetInstance().Add(hud.GetComponent<ControllerButtonInput>());

        SelectDefaultButton();
    }

    public void ShowGameOver()
    {
        Debug.Log("show game over.");
        Time.timeScale = 0;
        hud.SetActive(false);
        pause.SetActive(false);
        gameOver.SetActive(true);
        dungeonOver.SetActive(false);

        InputStack.GetInstance().Add(gameOver.GetComponent<ControllerButtonInput>());

    }

    public void ShowPause()
    {
        Debug.Log("show pause");
        buttonClick.PlaySound();
        Time.timeScale = 0;
        hud.SetActive(false);
        pause.SetActive(true);
        gameOver.SetActive(false);
        dungeonOver.SetActive(false);

        InputStack.GetInstance().Add(pause.GetComponent<ControllerButtonInput>());

    }

    public void ShowDungeonOver()
    {
        Time.timeScale = 0;
        hud.SetActive(false);
        pause.SetActive(false);
        gameOver.SetActive(false);
        dungeonOver.SetActive(true);
		// The loot coroutine waits with WaitForSecondsRealtime because timeScale is 0 here, and
		// scaled waits would never finish.
		StartCoroutine(animateLootDisplay());

        InputStack.GetInstance().Add(dungeonOver.GetComponent<ControllerButtonInput>());
        

    }


    public void Restart()
    {
        buttonClick.PlaySound();

        // timeScale is reset before loading because it persists across scene loads. The save is
        // then reloaded and its gameDays reduced by one before the world scene loads.
        Time.timeScale = 1;
        SaveLoadUtility.GetInstance().Reload();
        SaveLoadUtility.GetInstance().GetCurrentSaveSlot().gameDays -= 1;
        Debug.Log("restarting");
        SceneManager.LoadScene("world", LoadSceneMode.Single);
    }

    public void OnReturnToSettlemetButtonClicked()
    {
        buttonClick.PlaySound();

        // Restores time before DungeonManager handles leaving the dungeon.
        Time.timeScale = 1;
        DungeonManager.GetInstance().DoDungeonExit();
    }

    public void OnQuit()
    {
        buttonClick.PlaySound();
        Time.timeScale = 1;
        SceneManager.LoadScene("MainMenu", LoadSceneMode.Single);
    }

	/// <summary>
	/// Reuses rqPrototype as the first row and clones one more row per extra entry. Resources are
	/// filled first, then items, with 0.5 s of real time after each row. Example: 2 resources and 1
	/// item give 3 rows revealed over 1.5 s.
	/// </summary>
	private IEnumerator animateLootDisplay ()
	{
		Dictionary<Resource, int> rqDictonary = DungeonInventory.GetInstance().GetResources ();
        Dictionary<Item, int> iqDictonary = DungeonInventory.GetInstance().GetItems();
        List<ResourceQuantity> list = new List<ResourceQuantity>();
		int totalLength = rqDictonary.Count + iqDictonary.Count;
		list.Add(rqPrototype);
		// With nothing collected, the prototype row is hidden rather than shown empty.
		if (totalLength == 0)
		{
			rqPrototype.gameObject.SetActive(false);
		}
		else
		{
			for (int i = 1; i < totalLength; i++)
			{
				var item_q = Instantiate<ResourceQuantity>(rqPrototype, lootParent);

				list.Add(item_q);
			}
			// counter runs through the row list across both loops, so item rows follow resource
			// rows.
			var counter = 0;
			foreach (KeyValuePair<Resource, int> kvp in rqDictonary)
			{
				list[counter].Show(LocalizationController.GetInstance().GetLocalizedResourceName(kvp.Key), kvp.Value.ToString());
				yield return new WaitForSecondsRealtime(0.5f);
				counter++;
			}
			foreach (KeyValuePair<Item, int> kvp in iqDictonary)
			{
				list[counter].Show(LocalizationController.GetInstance().GetLocalizedItemName(kvp.Key), kvp.Value.ToString());
				yield return new WaitForSecondsRealtime(0.5f);
				counter++;
			}
		}
	}
}
