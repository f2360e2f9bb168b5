/*
 * Shows one save slot on the main menu and forwards its actions. Refresh runs on every enable and
 * chooses the new-game or load-game panel from the slot's save data. Selecting the slot reports
 * its index to the manager, so the controller buttons act on this slot.
 */
using System;
using UnityEngine;
using UnityEngine.UI ;
using UnityEngine.Events ;
using UnityEngine.EventSystems ;

public class SaveSlotUI : MonoBehaviour, ISelectHandler
{
	
	public SaveSlots mSlot ;
	public GameObject newGame;
	public GameObject loadGame;
	public Text gameday;
	public Text gameModeAndDate;
	public MainMenu menu ;
	public bool containsSaveData ;
	public SelectableSaveSlots manager ;
	
	private void OnEnable()
	{
		Refresh();
	}
	
	public void OnSelect( BaseEventData eventData ){
        // The enum value is used as an index into manager.slots, so that array must be ordered by
        // slot value.
        manager.ChangeSelection((int)mSlot);
	}
	public void Refresh()
	{
		SaveData saveData = SaveLoadUtility.GetInstance().GetSaveSlot(mSlot);
		if(saveData == null)
		{
			containsSaveData = false ;
			newGame.SetActive(true);
			loadGame.SetActive(false);
		}
		else
		{
			containsSaveData = true ;
			newGame.SetActive(false);
			loadGame.SetActive(true);
			String gameDayText = LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.DAY);
			// Stored days count from zero, so gameDays 0 replaces the placeholder with 1.
			gameDayText = gameDayText.Replace("...",(saveData.gameDays+1).ToString());
			gameday.text = LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.CONTINUE) + " - " + gameDayText;
			gameModeAndDate.text = ( saveData.isHardCore ? LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.HardcoreMode) : LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.NormalMode)) + " (" + saveData.lastPlayed + ")";
		}
	}
	
	public void OnClickStartNewGame()
	{
		menu.ShowNewGamePopUp(mSlot);
	}
	
	public void OnClickDeleteSave()
	{
		menu.DeleteSavePopup(mSlot);
	}
	
	public void OnClickLoadSave()
	{
		SaveLoadUtility.GetInstance().SetCurrentSlot(mSlot);
		menu.LoadGame();
	}
}
