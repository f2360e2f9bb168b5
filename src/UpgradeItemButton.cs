using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One item the current worker can take into the chosen slot. Its item is its index in
/// UpgradeItemUI.UpgradeItemButtons.
/// </summary>
public class UpgradeItemButton : MonoBehaviour
{
    public Text titleText;
    public Image icon;
    /// <summary>
    /// Shown on the item the worker already holds in this slot.
    /// </summary>
    public GameObject equipped;

    /// <summary>
    /// Shows the item and how many are in stock. It can be taken only if one is in stock and the
    /// worker does not hold it already.
    /// </summary>
    public void ShowEnabled(int quantity, bool isEquipped)
    {
        Item item = GetItem();
        titleText.text = LocalizationController.GetInstance().GetLocalizedItemName(item) + "(" + quantity + ")";
        icon.sprite = ItemsManager.GetInstance().GetIcon(item);
        equipped.SetActive(isEquipped);
        GetComponent<Button>().interactable = quantity > 0 && !isEquipped;
    }

    public void OnClick()
    {
        GameUI.GetInstance().PlayMenuButtonSound();
        WorkerUI.GetInstance().OnUpgradeButton(GetItem());
    }

    private Item GetItem()
    {
        return (Item)Array.IndexOf(UpgradeItemUI.GetInstance().UpgradeItemButtons, this);
    }
}
