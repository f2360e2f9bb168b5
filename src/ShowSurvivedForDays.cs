/*
 * On enable, writes the current save's raw day count into the survived-for text, without the +1
 * the day displays add.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ShowSurvivedForDays : MonoBehaviour
{
	public Text days;
	
	private void OnEnable(){
        String text = LocalizationController.GetInstance().GetLocalizedInterface(InterfaceElements.YourSettlementSurvivedFor) ;
		text = text.Replace("...",SaveLoadUtility.GetInstance().GetCurrentSaveSlot().gameDays.ToString());
		days.text = text;
	}
}
