/*
 * Central scene controller that sits between input, UI, the player and the other singleton
 * managers. Other code reaches it through GetInstance, which Awake sets, so callers need it to
 * have awoken first. Start spawns the player between two edge markers, and day-phase events
 * restore health at dawn. Commands reach the player through RecieveCommand, and task start and
 * finish callbacks turn into UI, music, resource and scene changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour, ICharacterManager {
	private static GameController mInstance;
	public GameObject pointer;
	public PlayerStateManager mPlayer;
	private Building mCurrentBuilding;

	public Transform leftEdge;
	public Transform rightEdge;

	public GameObject titanEyeGlow;
	// Use this for initialization
	void Awake () {
        mInstance = this;
    }

    public static GameController GetInstance()
     {
         return mInstance;
     }

	/// <summary>
	/// Spawns the player well fed and bounded by the x positions of leftEdge and rightEdge; the
	/// titan eye glow starts hidden.
	/// </summary>
	void Start () {
		titanEyeGlow.SetActive(false);
		mPlayer.OnSpawn(this, Hunger.WellFed, false, leftEdge.position.x, rightEdge.position.x);
	}

	void OnEnable() {

		// The event is static and holds a reference to this handler, so the handler is removed
		// again in both OnDisable and OnDestroy.
		DayNightController.OnDayPhaseChange += OnDayPhaseChange;

	}
	void OnDisable() {
		DayNightController.OnDayPhaseChange -= OnDayPhaseChange;
	}

	void OnDestroy() {
		DayNightController.OnDayPhaseChange -= OnDayPhaseChange;
	}

	public void OnDayPhaseChange(DayPhase newPhase) {
		if (newPhase == DayPhase.Dawn) {
			mPlayer.ResetHealth();
		}
	}

	#region ICharacterManager
    /// <summary>
    /// Game-over sequence when the player dies: hide the player, show the game-over UI, play the
    /// defeat music, then ask the save utility to reset the save if hardcore.
    /// </summary>
    public void OnActorDeath(GameObject dead) {
		mPlayer.gameObject.SetActive(false);
		Debug.Log("Player killed. Game Over");
		GameUI.GetInstance().GameOver();
		WorldMusic.GetInstance().BattleDefeat();
		SaveLoadUtility.GetInstance().ResetSaveIfHardcore();
    }

    public void ShowMessage(MessageNames type) {
        MessagesUI.GetInstance().ShowMessage(type);
    }

    public GameObject GetPlayer() {
		return mPlayer.gameObject;
	}
    public CharacterState GetPlayerAction() {
        return mPlayer.currentState;
    }

    /// <summary>
    /// Clicks are dropped while the player is dead; otherwise only objects carrying a BuildingClick
    /// react.
    /// </summary>
    public void RecieveInput(GameObject obj, Vector2 inputPos) {
        if (!mPlayer.IsAlive()) {
            Debug.Log("cant respond to input as player is dead");
            return;
        }
		BuildingClick b = obj.GetComponent<BuildingClick>();
		if (b != null) {
			b.OnClick();
		}


    }

    /// <summary>
    /// Talking needs a target, which comes from NPCManager. The titan and path commands only change
    /// the music, and they are passed on with a null target.
    /// </summary>
    public void RecieveCommand(CharacterState actions) {
		GameObject target = null;
		if (actions == CharacterState.Talking) {
			target = NPCManager.GetInstance().GetNPC();
		} else if (actions == CharacterState.RaiseTitan) {
			WorldMusic.GetInstance().MoreDramticMusic();
		} else if (actions == CharacterState.ClearPath || actions == CharacterState.OpenTempleGate) {
			WorldMusic.GetInstance().DramaticMusic();
		}

        mPlayer.RecieveCommand(actions, target);
    }


    #endregion

	public void SetCurrentBuilding(Building value) {
		mCurrentBuilding = value;
	}

	public Building GetCurrentBuilding() {
		return mCurrentBuilding;
	}

	public void OnBuildCommand(Building type) {
		mCurrentBuilding = type;

		mPlayer.StartBuilding();
		
	}

	public void GiveFood() {
		NPCManager.GetInstance().GiveFood();
	}

	/// <summary>
	/// Removes the item's resources at the player's transform, then starts the crafting timer UI.
	/// Completion comes back here through OnCraftComplete, which ItemsManager.CraftingComplete
	/// calls.
	/// </summary>
	public void OnCraftCommand(Item type) {
		ItemsManager.GetInstance().PrepareCrafting(type, mPlayer.transform);
		ItemsManager.GetInstance().StartCrafting(type);

	}

	public void OnCraftComplete() {
		mPlayer.OnCraftComplete();
	}

	// UI related functions
	public void CanAttack() {
		TasksUI.GetInstance().MakeTaskAvailable(TasksUI.Tasks.Attack, true);
	}

	public void CannotAttack() {
		TasksUI.GetInstance().MakeTaskUnavailable(TasksUI.Tasks.Attack);
	}

	public void ResetActions() {
		TasksUI.GetInstance().ResetButtons();
	}

	public void TaskStarted(CharacterState action, float time, AI ai) {
		TasksUI.GetInstance().OnTaskStarted(action, time);
		if (action == CharacterState.Talking) {
			NPCManager.GetInstance().ShowDialogue();
		}
	
	}

	/// <summary>
	/// Armor and sword upgrades each cost 10 SunStone. The upgrade applies only if RemoveResource
	/// reports all 10 removed; a return of 7, for example, leaves the level unchanged.
	/// </summary>
	public void TaskFinished(CharacterState action, AI ai) {
		if (action == CharacterState.Talking) {
			TasksUI.GetInstance().MakeTaskUnavailable(TasksUI.Tasks.TalkToStranger);
		} else if (action == CharacterState.RaiseTitan) {
			SceneManager.LoadScene("GodsRiseCutscene");
		} else if (action == CharacterState.ImproveTitanArmor) {
			if (ResourceManager.GetInstance().RemoveResource(Resource.SunStone, 10, GetPlayer().transform) == 10) {
				SaveLoadUtility.GetInstance().UpgradeTitanArmor();
				TasksUI.GetInstance().UpdateTitanArmorAndSwordLevels();
			}
		} else if (action == CharacterState.ImproveTitanSword) {
			if (ResourceManager.GetInstance().RemoveResource(Resource.SunStone, 10, GetPlayer().transform) == 10) {
				SaveLoadUtility.GetInstance().UpgradeTitanSword();
				TasksUI.GetInstance().UpdateTitanArmorAndSwordLevels();
			}
		} else if (action == CharacterState.ClearPath || action == CharacterState.OpenTempleGate) {
			WorldMusic.GetInstance().MoreDramticMusic();
		}
	}

	public float GetLeftMostXPoint() {
		return leftEdge.position.x;
	}

	public float GetRightMostXPoint() {
		return rightEdge.position.x;
	}

	public List<AI> GetAllWorkers() {
		return null;
	}

}
