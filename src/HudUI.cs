using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tab indices follow the BottomUIState order: TabTexts, UIStates and BottomMenuOptions are indexed
/// by the enum value, and isUIOptionUnlocked uses the same order.
/// </summary>
public class HudUI : MonoBehaviour {
	//UI controller of the current UI State of the Bottom UI
	//Bottom UI State includes Tasks, Build, Craft, Workers, and Trade (as well as Item Upgrade)
	//This script performs the initialization of the Bottom UI, as well as individual Tab Behaviour
	private static HudUI mInstance;
	private BottomUIState currentState;
	public MessagesUI messageUI;
	/// <summary>
	/// Arrays are sized from the enum so each state has exactly one slot; OnValidate restores that
	/// length if changed in the inspector.
	/// </summary>
	public GameObject[] UIStates = new GameObject[System.Enum.GetNames(typeof(BottomUIState)).Length];
	public Text[] TabTexts = new Text[System.Enum.GetNames(typeof(BottomUIState)).Length];
	public GameObject[] BottomMenuOptions = new GameObject[System.Enum.GetNames(typeof(BottomUIState)).Length];
	public CustomToggle BottomMenu;
	public Transform layoutGroup;
	public static event action OnBack;
	public static event action OnAction;

	void Awake() {
		mInstance = this;
	}

	void OnValidate() {
		//Common bug with Serializable list in Unity causes the list to expand to Legacy.
		//This script fixes the bug in the editor.
		if(this.UIStates.Length != System.Enum.GetNames(typeof(BottomUIState)).Length) {
			Debug.LogWarning("Don't resize the array size!");
			System.Array.Resize(ref UIStates, System.Enum.GetNames(typeof(BottomUIState)).Length);
		}
		if(this.BottomMenuOptions.Length != System.Enum.GetNames(typeof(BottomUIState)).Length) {
			Debug.LogWarning("Don't resize the array size!");
			System.Array.Resize(ref BottomMenuOptions, System.Enum.GetNames(typeof(BottomUIState)).Length);
		}
		if(this.TabTexts.Length != System.Enum.GetNames(typeof(BottomUIState)).Length) {
			Debug.LogWarning("Don't resize the array size!");
			System.Array.Resize(ref TabTexts, System.Enum.GetNames(typeof(BottomUIState)).Length);
		}
	}

	public static HudUI GetInstance() {
		return mInstance;
	}

	void Start() {
		// Tasks is shown first so a visible tab exists before labels and unlock states are
		// applied.
		ChangeBottomUIState (BottomUIState.Tasks);
		TabTexts [(int)BottomUIState.Tasks].text = LocalizationController.GetInstance ().GetLocalizedInterface (InterfaceElements.ACTIONS);
		TabTexts [(int)BottomUIState.Build].text = LocalizationController.GetInstance ().GetLocalizedInterface (InterfaceElements.BUILD);
		TabTexts [(int)BottomUIState.Crafting].text = LocalizationController.GetInstance ().GetLocalizedInterface (InterfaceElements.CRAFT);
		TabTexts [(int)BottomUIState.Workers].text = LocalizationController.GetInstance ().GetLocalizedInterface (InterfaceElements.WORKERS) 
			+ " (" + WorkerManager.GetInstance().GetTotalWorkers() + "/" + WorkerManager.GetInstance().GetMaxWorkers() + ")";
		TabTexts [(int)BottomUIState.Trade].text = LocalizationController.GetInstance ().GetLocalizedInterface (InterfaceElements.TRADE);
		// Every tab runs the unlock routine on start, so each label plays the typewriter effect
		// even if it was unlocked before.
		UnlockBottomMenu (BottomUIState.Tasks, SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isUIOptionUnlocked[(int)BottomUIState.Tasks]);
		UnlockBottomMenu (BottomUIState.Build, SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isUIOptionUnlocked[(int)BottomUIState.Build]);
		UnlockBottomMenu (BottomUIState.Crafting, SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isUIOptionUnlocked[(int)BottomUIState.Crafting]);
		UnlockBottomMenu (BottomUIState.Workers, SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isUIOptionUnlocked[(int)BottomUIState.Workers]);
		UnlockBottomMenu (BottomUIState.Trade, SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isUIOptionUnlocked[(int)BottomUIState.Trade]);

		// Worker label is refreshed again after 2 seconds, presumably once worker counts are
		// loaded; the shown code only guarantees the delay.
		StartCoroutine (delayedStart ());
	}

	private IEnumerator delayedStart() {
		yield return new WaitForSeconds (2);
		updateText ();
	}

	void OnEnable() {
		DayNightController.OnDayPhaseChange += CheckForCraftingUIUnlock;
		ResourceManager.OnUpdateResource += CheckForBuildUIUnlock;
		WorkerManager.OnWorkerListUpdate += updateText;
		BuildingsManager.OnBuildingComplete += updateText;
		// Re-shows the last tab on enable; on first enable currentState is the enum default.
		ChangeBottomUIState (currentState);
	}


	/// <summary>
	/// Handlers are removed in both OnDisable and OnDestroy; removing an absent handler from an
	/// event does nothing.
	/// </summary>
	void OnDisable() {
		DayNightController.OnDayPhaseChange -= CheckForCraftingUIUnlock;
		ResourceManager.OnUpdateResource -= CheckForBuildUIUnlock;
		WorkerManager.OnWorkerListUpdate -= updateText;
		BuildingsManager.OnBuildingComplete -= updateText;
	}

	void OnDestroy() {
		DayNightController.OnDayPhaseChange -= CheckForCraftingUIUnlock;
		ResourceManager.OnUpdateResource -= CheckForBuildUIUnlock;
		WorkerManager.OnWorkerListUpdate -= updateText;
		BuildingsManager.OnBuildingComplete -= updateText;
	}

	void updateText() {
		TabTexts [(int)BottomUIState.Workers].text = LocalizationController.GetInstance ().GetLocalizedInterface (InterfaceElements.WORKERS) 
			+ " (" + WorkerManager.GetInstance().GetTotalWorkers() + "/" + WorkerManager.GetInstance().GetMaxWorkers() + ")";
	}

	/// <summary>
	/// Runs on every resource update, so the check stays cheap once Build is unlocked.
	/// </summary>
	void CheckForBuildUIUnlock() {
		//If the building menu is still locked, check if the player can build the Bonfire
		//if they can, unlock the menu.
		if(SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isUIOptionUnlocked[(int)BottomUIState.Build] == false 
			&& BuildingsManager.GetInstance().HaveEnoughResourcesToBuild(Building.Bonfire)) {
			UnlockBottomMenu(BottomUIState.Build, true);
		}
	}

	private void UnlockBottomMenu(BottomUIState newState, bool unlocked) {
		//Unlocks a new UI state in the Bottom UI, and shows a cute typewriter effect.
		//It also marks the Layout for rebuild
		Debug.Log("setting unlock state of menu" + newState + " to " + unlocked);
		// Unlock state is written into the current save slot, so it persists with that slot.
		SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isUIOptionUnlocked[(int)newState] = unlocked;
		BottomMenuOptions[(int)newState].SetActive (unlocked);
		// Label is rebuilt one character every 0.08 s; a 5-letter label takes 0.4 s.
		StartCoroutine (typewriterEffect (TabTexts [(int)newState].text, TabTexts [(int)newState]));
		// Layout is marked for rebuild since showing or hiding a tab changes the row's contents.
		LayoutRebuilder.MarkLayoutForRebuild (this.layoutGroup as RectTransform);
	}

	public bool GetIsBottomStateUnlocked(BottomUIState state) {
		//helper function to see if a bottom UI State is unlocked
		return SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isUIOptionUnlocked[(int)state];
	}

	/// <summary>
	/// Only Dusk unlocks; Dawn and other phases do nothing.
	/// </summary>
	public void CheckForCraftingUIUnlock(DayPhase newPhase) {
		//Crafting is an unlockable system. It is unlocked at dusk.
		switch (newPhase) {
		case DayPhase.Dusk:
			if (SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isUIOptionUnlocked[(int)BottomUIState.Crafting] == false) {
				UnlockBottomMenu (BottomUIState.Crafting, true);
			}
			break;
		case DayPhase.Dawn:
			break;
		}
	}

	public void OnBuildButton(Building type) {
		GameController.GetInstance().OnBuildCommand(type);
	}

	public void OnCraftButton(Item type) {
		GameController.GetInstance().OnCraftCommand(type);
	}

	/// <summary>
	/// No dot is shown for the tab already open, since its contents are visible.
	/// </summary>
	public void ShowTabsNotification(BottomUIState stateWithNotification) {
		//Show notification (small gray circle) on a UI tab,
		//unless it is the tab currently shown.
		if (currentState == stateWithNotification) {
			return;
		} else {
			BottomMenu.ShowNotification ((int)stateWithNotification);
		}
	}

	//GENERAL INPUT FUNCTIONS

	public void OnResume() {
		//When resuming from pause, input must be set to the correct screen
		switch (currentState) {
		case BottomUIState.Build:
			BuildUI.GetInstance().SelectFirstButton ();
			break;
		case BottomUIState.Crafting:
			ItemUI.GetInstance().SelectFirstButton ();
			break;
		case BottomUIState.Trade:
			TradeListUI.GetInstance ().SelectFirstButton ();
			break;
		case BottomUIState.Tasks:
			TasksUI.GetInstance().SelectDefaultButton ();
			break;
		case BottomUIState.Workers:
			WorkerUI.GetInstance().SelectFirstButton ();
			break;
		}
	}

	//UI STATE FUNCTIONS

	public void BottomToggleValueChange(int value) {
		ChangeBottomUIState ((BottomUIState)value);
	}

	public void ChangeBottomUIState(BottomUIState newState) {
		// Exactly one tab is shown and the others hidden; each UIStates entry must carry an ITabs
		// component.
		for (int i = 0; i < UIStates.Length; i++) {
			if (i == (int)newState) {
				UIStates [i].GetComponent<ITabs> ().Show ();
				// Opening a tab clears its notification dot.
				BottomMenu.HideNotification (i);
			} else {
				UIStates [i].GetComponent<ITabs> ().Hide ();
			}
		}
		currentState = newState;
	}

	public void OnWanderersArrive() {
		if (SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isUIOptionUnlocked[(int)BottomUIState.Workers] == false) {
			UnlockBottomMenu (BottomUIState.Workers, true);
		}
	}

	public void ShowUpgradeWithItemUI() {

	}


	public void OnNewCityDiscovered() {
		if (SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isUIOptionUnlocked[(int)BottomUIState.Trade] == false) {
			UnlockBottomMenu (BottomUIState.Trade, true);
		}
	}

	public BottomUIState GetCurrentState() {
		return currentState;
	}

	/// <summary>
	/// Builds the text one character at a time; an empty string leaves the label empty.
	/// </summary>
	private IEnumerator typewriterEffect(string toShow, Text output) {
		string tempText = string.Empty;
		output.text = tempText;
		foreach (char s in toShow) {
			// A label rewritten meanwhile, e.g. the worker count, is left as it now reads.
			if (output.text != tempText) {
				yield break;
			}
			tempText = tempText + s;
			output.text = tempText;
			// WaitForSeconds uses scaled time, so the effect pauses while Time.timeScale is 0.
			yield return new WaitForSeconds (0.08f);
		}
	}

	public void BackEvent() {
		if (OnBack != null) {
			OnBack ();
		}
	}

	public void ActionEvent() {
		if (OnAction != null) {
			OnAction ();
		}
	}
}
