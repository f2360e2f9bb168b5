/*
 * Maps controller buttons to the selected save slot. A loads a filled slot or starts a new game in
 * an empty one, and Y deletes a filled slot only.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectableSaveSlots : MonoBehaviour {

	public int selection=0 ;
	public SaveSlotUI[] slots ;
	
	public void ChangeSelection(int i)
	{
		selection = i;
	}
	
	public void OnA()
	{
		if(slots[selection].containsSaveData)
		{
			slots[selection].OnClickLoadSave();
		}
		else
		{
			slots[selection].OnClickStartNewGame();
		}
	}
	
	public void OnY()
	{
		if(slots[selection].containsSaveData)
		{
			slots[selection].OnClickDeleteSave();
		}
	}
}
