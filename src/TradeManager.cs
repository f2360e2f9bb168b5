/*
 * Runs trades with generated cities. It keeps a fixed table of tradable resources, while the
 * cities themselves live in the current save slot. Awake fills the table and registers the
 * singleton. GenerateNewCity builds a city from one table entry, saves it through SaveLoadUtility,
 * and raises OnCityListUpdate. MakeTrade then looks up a city by its index in that saved list and
 * exchanges its price for its resource when the player can pay.
 */
using System.Collections.Generic;
using UnityEngine;

public class TradeManager : MonoBehaviour
{
	static TradeManager mInstance = null;

    /// <summary>
    /// This is null when nothing has subscribed, which is why GenerateNewCity checks it before
    /// raising it.
    /// </summary>
    public static event action OnCityListUpdate;

    public List<TradableResourceData> tradableResources;

	void Awake()
	{
        tradableResources = new List<TradableResourceData>();
        // The arguments are resource, units, minimum gems and maximum gems. The order matters:
        // entry 0 is the offer every first city gets.
        AddResource(Resource.AncientText, 1, 10, 15);
        AddResource(Resource.Food, 10, 1, 5);
        AddResource(Resource.Leather, 1, 1, 5);
        AddResource(Resource.Steel, 1, 5, 10);
        AddResource(Resource.MeteorShards, 1, 10, 15);
		mInstance = this;
	}

	public static TradeManager GetInstance()
	{
		return mInstance;
	}

    void AddResource(Resource r, int q, int minG, int maxG)
    {
        TradableResourceData newTradableResource = new TradableResourceData();
        newTradableResource.resource = r;
        newTradableResource.quantityForSale = q;
        newTradableResource.minGemsNeeded = minG;
        newTradableResource.maxGemsNeeded = maxG;

        tradableResources.Add(newTradableResource);
    }

    public void GenerateNewCity()
    {
        CityData newCity = new CityData();
        newCity.cityName = CityNameGenerator.CreateNewName();

        int randomResource;
        // With no discovered cities yet, the first city always offers entry 0.
        if(SaveLoadUtility.GetInstance().GetCurrentSaveSlot().discoveredCities.Count > 0)
        {
            // The integer Range excludes its upper bound, so any of the five entries can be
            // picked.
            randomResource = Random.Range(0, tradableResources.Count);
        }
        else
        {
            randomResource = 0;
        }
        newCity.buy = tradableResources[randomResource].resource;
        
        newCity.sell = Resource.Gems;

        newCity.buyQuantity = tradableResources[randomResource].quantityForSale;
        // The integer Range excludes maxGemsNeeded. AncientText therefore costs 10 to 14 gems and
        // Food costs 1 to 4.
        newCity.sellQuantity = Random.Range(tradableResources[randomResource].minGemsNeeded, tradableResources[randomResource].maxGemsNeeded);
        SaveLoadUtility.GetInstance().AddDiscoveredCity(newCity);

        if(OnCityListUpdate != null)
        {
            OnCityListUpdate();
        }
    }

    public void MakeTrade(int index)
    {
        // index must be valid for discoveredCities. If the player cannot pay, nothing changes and
        // nothing reports it.
        if(ResourceManager.GetInstance().GetResourceQuantity(SaveLoadUtility.GetInstance().GetCurrentSaveSlot().discoveredCities[index].sell) >= SaveLoadUtility.GetInstance().GetCurrentSaveSlot().discoveredCities[index].sellQuantity)
        {
            // The city's buy resource is what the player receives, and its sell resource (gems) is
            // what the player pays. Both calls pass the shipyard's transform.
            ResourceManager.GetInstance().AddResource(SaveLoadUtility.GetInstance().GetCurrentSaveSlot().discoveredCities[index].buy, SaveLoadUtility.GetInstance().GetCurrentSaveSlot().discoveredCities[index].buyQuantity, BuildingsManager.GetInstance().GetBuilding(Building.Shipyard).transform);
            ResourceManager.GetInstance().RemoveResource(SaveLoadUtility.GetInstance().GetCurrentSaveSlot().discoveredCities[index].sell, SaveLoadUtility.GetInstance().GetCurrentSaveSlot().discoveredCities[index].sellQuantity, BuildingsManager.GetInstance().GetBuilding(Building.Shipyard).transform);
        }
    }

    public List<CityData> GetCityList()
    {
        return SaveLoadUtility.GetInstance().GetCurrentSaveSlot().discoveredCities;
    }
}
