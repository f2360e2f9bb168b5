using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Crafting tab: keeps one button per Item value, shown once the item's building is built, and
/// refreshes them on resource, item or building changes.
/// </summary>
public class ItemUI : MonoBehaviour, ITabs
{
    private static ItemUI mInstance = null;

    /// <summary>
    /// Indexed by the Item enum value; every entry must be set.
    /// </summary>
    public ItemButton[] ItemButtons = new ItemButton[Enum.GetNames(typeof(Item)).Length];

    public GameObject contentParent;

    private void Awake()
    {
        mInstance = this;
    }

    public static ItemUI GetInstance()
    {
        return mInstance;
    }

    private void OnEnable()
    {
        ResourceManager.OnUpdateResource += UpdateItemUI;
        ItemsManager.OnItemsUpdate += UpdateItemUI;
        BuildingsManager.OnBuildingComplete += UpdateItemUI;
    }

    private void OnDisable()
    {
        ResourceManager.OnUpdateResource -= UpdateItemUI;
        ItemsManager.OnItemsUpdate -= UpdateItemUI;
        BuildingsManager.OnBuildingComplete -= UpdateItemUI;
    }

    private void OnDestroy()
    {
        ResourceManager.OnUpdateResource -= UpdateItemUI;
        ItemsManager.OnItemsUpdate -= UpdateItemUI;
        BuildingsManager.OnBuildingComplete -= UpdateItemUI;
    }

    private void UpdateItemUI()
    {
        for (int i = 0; i < ItemsManager.GetInstance().ItemsData.Length; i++)
        {
            if (ItemsManager.GetInstance().IsUnlocked((Item)i))
            {
                ItemButtons[i].gameObject.SetActive(true);

                Items data = ItemsManager.GetInstance().ItemsData[i];
                ItemButtons[i].ShowEnabled((Item)i, ItemsManager.GetInstance().HaveEnoughResourcesToCraft((Item)i),
                    ItemsManager.GetInstance().GetQuantity((Item)i), data.numberOfResourcesRequired,
                    data.craftingResource1, data.quantity1, ResourceManager.GetInstance().GetResourceQuantity(data.craftingResource1),
                    data.craftingResource2, data.quantity2, ResourceManager.GetInstance().GetResourceQuantity(data.craftingResource2),
                    data.craftingResource3, data.quantity3, ResourceManager.GetInstance().GetResourceQuantity(data.craftingResource3));
            }
            else
            {
                ItemButtons[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Selects the first shown button that can be clicked.
    /// </summary>
    public void SelectFirstButton()
    {
        for (int i = 0; i < ItemButtons.Length; i++)
        {
            if (ItemButtons[i].gameObject.activeInHierarchy && ItemButtons[i].myButton.interactable)
            {
                EventSystem.current.SetSelectedGameObject(ItemButtons[i].gameObject);
                return;
            }
        }
    }

    public void Show()
    {
        contentParent.SetActive(true);
        // Refreshed on showing as well, since no event may have come since the scene started.
        UpdateItemUI();
        SelectFirstButton();
    }

    public void Hide()
    {
        contentParent.SetActive(false);
    }

    public void StartCrafting(Item type, float time)
    {
        ItemButtons[(int)type].Activate(time);
    }

    /// <summary>
    /// Frees the button; ItemsManager adds the item right after, and that update re-enables it.
    /// </summary>
    public void DoneCrafting(Item type)
    {
        ItemButtons[(int)type].Deactivate();
    }
}
