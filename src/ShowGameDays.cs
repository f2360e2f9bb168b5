using System;
using UnityEngine;
using UnityEngine.UI;

public class ShowGameDays : MonoBehaviour
{
	public Text days;
	
	private void OnEnable(){
        String text = LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.DAY) ;
		// Unlike the save slot display, this uses gameDays without adding one.
		text = text.Replace("...",SaveLoadUtility.GetInstance().GetCurrentSaveSlot().gameDays.ToString());
		Debug.Log("kestrel:"+text);
		days.text = text;
	}
}
