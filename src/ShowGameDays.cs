using System;
using UnityEngine;
using UnityEngine.UI;

public class ShowGameDays : MonoBehaviour
{
	public Text days;
	
	private void OnEnable(){
        String text = LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.DAY) ;
		// Stored days count from zero, so one is added, as the save slot display does.
		text = text.Replace("...",(SaveLoadUtility.GetInstance().GetCurrentSaveSlot().gameDays+1).ToString());
		Debug.Log("kestrel:"+text);
		days.text = text;
	}
}
