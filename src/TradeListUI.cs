using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Trade tab: one row per discovered city with its offer; a row's button makes that city's trade
/// and can be clicked only while the stock holds the gems it asks.
/// </summary>
public class TradeListUI : MonoBehaviour, ITabs
{
    private static TradeListUI mInstance = null;

    public GameObject contentParent;

    /// <summary>
    /// A row: a Button with a Text child. The prototype is row 0; more are made under rowParent.
    /// </summary>
    public Button rowPrototype;
    public Transform rowParent;

    private List<Button> mRows;

    void Awake()
    {
        mInstance = this;
        mRows = new List<Button>();
        mRows.Add(rowPrototype);
    }

    public static TradeListUI GetInstance()
    {
        return mInstance;
    }

    void OnEnable()
    {
        TradeManager.OnCityListUpdate += UpdateTradeList;
        ResourceManager.OnUpdateResource += UpdateTradeList;
    }

    void OnDisable()
    {
        TradeManager.OnCityListUpdate -= UpdateTradeList;
        ResourceManager.OnUpdateResource -= UpdateTradeList;
    }

    void OnDestroy()
    {
        TradeManager.OnCityListUpdate -= UpdateTradeList;
        ResourceManager.OnUpdateResource -= UpdateTradeList;
    }

    /// <summary>
    /// Row i is city i of the list, so its index goes straight to MakeTrade.
    /// </summary>
    private void UpdateTradeList()
    {
        List<CityData> cities = TradeManager.GetInstance().GetCityList();

        while (mRows.Count < cities.Count)
        {
            mRows.Add(Instantiate(rowPrototype, rowParent));
        }

        for (int i = 0; i < mRows.Count; i++)
        {
            if (i >= cities.Count)
            {
                mRows[i].gameObject.SetActive(false);
                continue;
            }
            CityData city = cities[i];
            mRows[i].gameObject.SetActive(true);
            // Example: "Tarsis" over "+10 Food  -3 Gems", in the same form as the floating texts.
            mRows[i].GetComponentInChildren<Text>(true).text = city.cityName + "\n+" + city.buyQuantity + " " + LocalizationController.GetInstance().GetLocalizedResourceName(city.buy)
                + "  -" + city.sellQuantity + " " + LocalizationController.GetInstance().GetLocalizedResourceName(city.sell);
            mRows[i].interactable = ResourceManager.GetInstance().GetResourceQuantity(city.sell) >= city.sellQuantity;

            int index = i;
            mRows[i].onClick.RemoveAllListeners();
            mRows[i].onClick.AddListener(() => OnTradeButton(index));
        }
    }

    private void OnTradeButton(int index)
    {
        GameUI.GetInstance().PlayMenuButtonSound();
        TradeManager.GetInstance().MakeTrade(index);
    }

    /// <summary>
    /// Selects the first shown city whose trade can be made.
    /// </summary>
    public void SelectFirstButton()
    {
        for (int i = 0; i < mRows.Count; i++)
        {
            if (mRows[i].gameObject.activeInHierarchy && mRows[i].interactable)
            {
                EventSystem.current.SetSelectedGameObject(mRows[i].gameObject);
                return;
            }
        }
    }

    public void Show()
    {
        contentParent.SetActive(true);
        UpdateTradeList();
        SelectFirstButton();
    }

    public void Hide()
    {
        contentParent.SetActive(false);
    }
}
