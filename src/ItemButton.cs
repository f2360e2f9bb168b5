using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// Crafting button: ShowEnabled fills in its item and resource lines, Activate runs the crafting
/// bar.
/// </summary>
public class ItemButton : MonoBehaviour, ISelectHandler, IDeselectHandler {
    //Class for a craftable item button.
    //This class holds the name of the item in question, its sprite, and any
    //resource that is required to craft it
	private Item assignedItem;
	public Text titleText;
	public Text resourcesText;
	public Slider progressBar;
	public Button myButton;
	public Image icon1;
	public Image icon2;
	public Image icon3;
	private bool isCrafting;
	public GameObject selection;

	void OnEnable() {
		progressBar.gameObject.SetActive(false);
		selection.SetActive (false);
	}

	//If player has enough of a resource, item will show as interactable, otherwise it won't.
    //Additionally, each resource the player lacks is shown in red.
    //This method is part of the initialization of the button itself.
	public void ShowEnabled(Item itm, bool value, int quantity, int numberOfResources, Resource r1, int q1, int rq1, Resource r2, int q2, int rq2, Resource r3, int q3, int rq3) {
		assignedItem = itm;
		// While crafting, refreshes do not re-enable the button; only Deactivate clears that lock.
		if (!isCrafting) {
			myButton.interactable = value;
		}
		resourcesText.text = string.Empty;
		icon1.gameObject.SetActive (false);
		icon2.gameObject.SetActive (false);
		icon3.gameObject.SetActive (false);
		if (numberOfResources >= 1) {
			// A lacking resource (held rq less than needed q) is wrapped in rich-text color tags.
			// E.g. held 2 of 5 shows "2/5" in red.
			if (rq1 < q1) {
				resourcesText.text += "<color=#8B1E1EFF>";
			}
			resourcesText.text += LocalizationController.GetInstance ().GetLocalizedResourceName (r1) + " " + rq1 + "/" + q1;
			if (rq1 < q1) {
				resourcesText.text += "</color>";
			}
			icon1.gameObject.SetActive (true);
			icon1.sprite = ResourceManager.GetInstance ().GetIcon (r1);
		}
		if (numberOfResources >= 2) {
			if (rq2 < q2) {
				resourcesText.text += "<color=#8B1E1EFF>";
			}
			resourcesText.text += "\n" + LocalizationController.GetInstance ().GetLocalizedResourceName (r2) + " " + rq2 + "/" + q2;
			if (rq2 < q2) {
				resourcesText.text += "</color>";
			}
			icon2.gameObject.SetActive (true);
			icon2.sprite = ResourceManager.GetInstance ().GetIcon (r2);
		}
		// Third resource line is shown when numberOfResources is 3 or more.
		if (numberOfResources > 2) {
			if (rq3 < q3) {
				resourcesText.text += "<color=#8B1E1EFF>";
			}
			resourcesText.text += "\n" + LocalizationController.GetInstance ().GetLocalizedResourceName (r3) + " " + rq3 + "/" + q3;
			if (rq3 < q3) {
				resourcesText.text += "</color>";
			}
			icon3.gameObject.SetActive (true);
			icon3.sprite = ResourceManager.GetInstance ().GetIcon (r3);
		}
		titleText.text = LocalizationController.GetInstance ().GetLocalizedItemName (assignedItem) + "(" + quantity + ")";
	}

	//Called when the crafting starts. Animates the progress bar to full,
	//then notifies the Item Manager that the crafting is complete.
	public void Activate(float duration) {
		isCrafting = true;
		myButton.interactable = false;
		progressBar.gameObject.SetActive (true);
		progressBar.value = 0;
		// Crafting completion is reported from the tween callback, so killing this tween would
		// also skip CraftingComplete.
		progressBar.DOValue (1f, duration).OnComplete (
			() => {
				progressBar.gameObject.SetActive (false);
				ItemsManager.GetInstance ().CraftingComplete (assignedItem);
			}
		);
	}

	public void OnClick() {
		GameUI.GetInstance().PlayMenuButtonSound ();
		HudUI.GetInstance ().OnCraftButton (assignedItem);
	}

	//Enable the button for future crafting sprees
	public void Deactivate() {
		isCrafting = false;
	}

	public void OnSelect (BaseEventData eventData) {
	}

	public void OnDeselect (BaseEventData data) {
		selection.SetActive (false);
	}
}
