using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Upgrade slot button: shows a slot's item or an empty state, and opens its details in the linked
/// display on click.
/// </summary>
public class ItemSlotButton : MonoBehaviour, ISelectHandler, IDeselectHandler {
	//Class for the generic Item Slot within the UI. An ItemSlot is an object
	//that contains an item as well as all the variables associated with that
	//item (quantity, condition, stone)
	public Image icon;
	public GameObject selection;
	public Text titleText;
	public ItemSlot assignedSlot;
	public WorkerDataDisplay mDisplay;

	void OnEnable() {
		selection.SetActive (false);
	}

	public void ShowEnabled(Item item, bool enabled) {
		//Shows a slot with an item and sets whether the button is interactable.
		GetComponent<Button> ().interactable = enabled;
		titleText.text = LocalizationController.GetInstance ().GetLocalizedItemName (item);
		icon.gameObject.SetActive (true);
		icon.sprite = ItemsManager.GetInstance ().GetIcon (item);
	}

	public void ShowEmpty(bool enabled) {
		//Shows an empty slot and sets whether the button is interactable.
		GetComponent<Button> ().interactable = enabled; //enables interactability
		icon.gameObject.SetActive (false);
		titleText.text = string.Empty;
	}

	public void OnClick() {
		GameUI.GetInstance ().PlayMenuButtonSound ();
		Debug.Log("assigned slot is " + assignedSlot);
        //calls the WorkerDataDisplay to show this slot's attributes.
		mDisplay.ShowUpgradeItems (assignedSlot);
	}

	public void OnSelect (BaseEventData eventData) {
	}

	public void OnDeselect (BaseEventData data) {
		selection.SetActive (false);
	}
}
