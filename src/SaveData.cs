/*
 * Defines the serializable records for one save game: per-worker state, a traded city, and the
 * slot itself with its progress flags, counters and score formulas. SaveLoadUtility creates and
 * resets a SaveData, and turns it into JSON for PlayerPrefs and back. Each bool and int array is
 * sized to an enum's name count and indexed by casting a value of that enum to int.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class WorkerData
{
    public string mName;
    public Job mJob;
    public Hunger mHunger;
    public Energy mEnergy;
    public Traits mTrait;
    public float xPos;
    public float yPos;

    public bool[] hasSlotItems;
    public Item[] slotItems;
    /// <summary>
    /// Outfit indices are copied from CharacterOutfits when workers are saved.
    /// </summary>
    public int mHatIndex;
    public int mBodyIndex;
    public int mShoulderIndex;

}

[System.Serializable]
public class CityData
{
    public string cityName;
    public Resource buy, sell;
    public int buyQuantity, sellQuantity;
}

[System.Serializable]
public class SaveData
{
    //string 0 default,is used for creation date,if 0 length, day 0 created
    public string lastPlayed = string.Empty;

    //integer for days passed
    public int gameDays;
    //is hardcore game
    public bool isHardCore;

    //bool for all buildings true if built
    public bool[] isBuilt = new bool[System.Enum.GetNames(typeof(Building)).Length];

    //int for all resources how much you have
    public int[] resourceQuantity = new int[System.Enum.GetNames(typeof(Resource)).Length];
    /// <summary>
    /// When JSON is loaded, these arrays take the saved length, so a save written before an enum
    /// gained members yields an array shorter than this initializer.
    /// </summary>
    public bool[] hasResourceBeenDiscovered = new bool[System.Enum.GetNames(typeof(Resource)).Length];
    public int[] itemQuantity = new int[System.Enum.GetNames(typeof(Item)).Length];
    public bool[] hasItemBeenDiscovered = new bool[System.Enum.GetNames(typeof(Item)).Length];
    public bool[] taskButtonAvailable = new bool[System.Enum.GetNames(typeof(TasksUI.Tasks)).Length];
    public bool[] isUIOptionUnlocked = new bool[System.Enum.GetNames(typeof(BottomUIState)).Length];
    public bool[] capturedAreas = new bool[System.Enum.GetNames(typeof(GameArea)).Length];

    //list of all explorer events, store in number of days
    public List<int> dayExplorerReturnsList;
    //list of all worker data
    public List<WorkerData> workerSaveData;
    //list of all the cities discovered
    public List<CityData> discoveredCities;
    //titan sword upgrade
    public int titanSwordUpgradeLevel;
    //titan armor upgrade
    public int titanArmorUpgradeLevel;
    //score

    public int workersDied;
    public int numberOfTheives;
    public int strangersHelped;
    public int numberOfInsaneWorkers;
    public int wolvesKilled;
    public int chupacabraKilled;
    public int tribalsKilled;
    public int spidersKilled;
    public int dungonesCleared;

    /// <summary>
    /// Counts how many of the three hut types are built, giving 0 to 3, reading isBuilt through
    /// SaveLoadUtility's current slot.
    /// </summary>
    public int GetHutsBuilt()
    {
        int num = 0;
        if (SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isBuilt[(int)Building.BasicHut])
        {
            num++;
        }
        if (SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isBuilt[(int)Building.AdvancedHut])
        {
            num++;
        }
        if (SaveLoadUtility.GetInstance().GetCurrentSaveSlot().isBuilt[(int)Building.LuxuryHut])
        {
            num++;
        }
        return num;
    }

    /// <summary>
    /// Each day costs one point. Example: 10 days, 3 wolves, 1 chupacabra, no tribals and 2 spiders
    /// give -10 + 3 + 5 + 0 + 20 = 18.
    /// </summary>
    public long GetDailyScore()
    {
        long score = -1*gameDays+
            wolvesKilled +
            chupacabraKilled * 5+
            tribalsKilled * 5+
            spidersKilled * 10;
        Debug.Log("dailyscore: "+score+ " ,gameDays: "+gameDays+", wolvesKilled: "+wolvesKilled+ ", chupacabraKilled: "+chupacabraKilled
            +", spidersKilled: "+spidersKilled + ", tribalsKilled: "+tribalsKilled);


        return score;
    }

    /// <summary>
    /// Adds to the daily formula 50 per dungeon and per city and 10 per stranger helped, and
    /// subtracts 1 per thief, 10 per insane worker and 20 per death. discoveredCities must not be
    /// null, which CreateNewSave ensures.
    /// </summary>
    public long GetFinalScore()
    {
        long score = -1 * gameDays +
            wolvesKilled +
            chupacabraKilled * 5 +
            tribalsKilled * 5 +
            spidersKilled * 10 +
            dungonesCleared * 50 +
            strangersHelped * 10 +
            discoveredCities.Count * 50 +
            numberOfTheives * -1 +
            numberOfInsaneWorkers * -10+
            workersDied*-20;

        return score;
    }

    /// <summary>
    /// Throws if the area's int value is outside capturedAreas.
    /// </summary>
    public bool isAreaCaptured(GameArea area)
    {
        Debug.Log(area);
        return capturedAreas[(int)area];
    }

}
