/*
 * On each enable, shows the no-reload notice instead of the reload button when the current save is
 * hardcore.
 */
using UnityEngine;

public class ShowHardcoreUI : MonoBehaviour
{
	public GameObject reloadButton;
	public GameObject noReload;
	
	private void OnEnable()
	{
		if(SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isHardCore)
		{
			noReload.SetActive(true);
			reloadButton.SetActive(false);
		} else
		{
			noReload.SetActive(false);
			reloadButton.SetActive(true);
		}
	}
	
}
