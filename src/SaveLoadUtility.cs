/*
 * Keeps one SaveData per SaveSlots value in memory and mirrors each to PlayerPrefs as JSON, keyed
 * by the slot's enum name. LoadAllSlots fills the array from PlayerPrefs, leaving null where no
 * key exists. SetCurrentSlot or CreateNewSave picks the slot that most other methods act on, and
 * SaveCurrentSlot writes it back. Changes made through the getters and update methods stay in
 * memory until SaveCurrentSlot runs, and Reload discards them for non-hardcore games by re-reading
 * the stored JSON.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SaveLoadUtility : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the latest instance to wake replaces any earlier one.
    /// </summary>
    private static SaveLoadUtility mInstance;
    /// <summary>
    /// Defaults to the first SaveSlots value until set. Methods that read the current slot's fields
    /// throw if its entry is null.
    /// </summary>
    private SaveSlots currentSlot;

    /// <summary>
    /// One entry per slot, indexed by the slot's int value; an empty slot holds null.
    /// </summary>
    private SaveData[] mSaveData = new SaveData[Enum.GetNames(typeof(SaveSlots)).Length];

    // Use this for registering the class to the proper place on awake
    private void Awake()
    {
        mInstance = this;
    }
    /// <summary>
    /// Editor-only callback: if the serialized array's length changes, it is forced back to the
    /// slot count.
    /// </summary>
    private void OnValidate()
    {
        if (mSaveData.Length != Enum.GetNames(typeof(SaveSlots)).Length)
        {
            Debug.LogWarning("Don't resize the array size!");
            System.Array.Resize(ref mSaveData, Enum.GetNames(typeof(SaveSlots)).Length);
        }
    }

    //the only way to access the instance of the class
    public static SaveLoadUtility GetInstance()
    {
        return mInstance;
    }
    #region Mono Stuff

    public void SaveCurrentSlot()
    {
        Debug.Log("Saving...");
        // Local time, stamped before serializing so it is stored in the JSON.
        mSaveData[(int)currentSlot].lastPlayed = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");//date only
        string jsonString = JsonUtility.ToJson(mSaveData[(int)currentSlot]);
        Debug.Log(jsonString);
        PlayerPrefs.SetString(currentSlot.ToString(), jsonString);
        // Writes PlayerPrefs to disk now, including any other keys set since the last flush.
        PlayerPrefs.Save();

        // Runs on every save whose day count is even, day 0 included, and calls PlayBannerAd on
        // the current activity through Unity's Java bridge, which exists only in Android players.
        if (mSaveData[(int)currentSlot].gameDays % 2 == 0)
        {
            AndroidJavaClass UnityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = UnityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("PlayBannerAd");

        }

    }
    #endregion

    //set the current saved slot we're working with
    public void SetCurrentSlot(SaveSlots slot)
    {
        currentSlot = slot;
    }

    //return the current saved slot
    public SaveData GetCurrentSaveSlot()
    {
        // Returns null when the slot is empty.
        return mSaveData[(int)currentSlot];
    }

    public SaveData GetSaveSlot(SaveSlots slot)
    {
        return mSaveData[(int)slot];
    }

    //load all saved data on the device
    public void LoadAllSlots()
    {
        Debug.Log("Loading...");
        // load user data from file
        for (int i = 0; i < Enum.GetNames(typeof(SaveSlots)).Length; i++)
        {
            // Each slot's key is its enum name, the same key SaveCurrentSlot writes.
            if (PlayerPrefs.HasKey(((SaveSlots)i).ToString()))
            {
                string jsonString = PlayerPrefs.GetString(((SaveSlots)i).ToString());
                Debug.Log("nadia:"+ jsonString);
                // convert string from json to UserInfo
                mSaveData[i] = JsonUtility.FromJson<SaveData>(jsonString);
            }
            else
            {
                // Nulling an empty slot drops any in-memory data left from before this load.
                mSaveData[i] = null;
            }
        }
    }
    //deletes everything in player prefs
    public void DeleteAll()
    {
        // Removes every PlayerPrefs key, including the "Gamepad" and "Language" settings, but
        // leaves mSaveData as it is.
        PlayerPrefs.DeleteAll();
    }

    //deletes a specific save slot
    public void DeleteSave(SaveSlots slot)
    {
        mSaveData[(int)slot] = null;
        PlayerPrefs.DeleteKey(slot.ToString());
    }

    /// <summary>
    /// Clears both memory and storage, so GetCurrentSaveSlot then returns null; non-hardcore saves
    /// are left for Reload.
    /// </summary>
    public void ResetSaveIfHardcore()
    {
        //if this is a hardcore game, erase it after a loss
        if (mSaveData[(int)currentSlot].isHardCore)
        {
            mSaveData[(int)currentSlot] = null;
            PlayerPrefs.DeleteKey(currentSlot.ToString());
        }
    }

    public void Reload()
    {
        // Hardcore games are not reloaded, so their in-memory state stays as it is.
        if (!mSaveData[(int)currentSlot].isHardCore)
        {
            string jsonString = PlayerPrefs.GetString(currentSlot.ToString());
            Debug.Log(jsonString);
            mSaveData[(int)currentSlot] = JsonUtility.FromJson<SaveData>(jsonString);
        }
    }

    //creates a new save game
    public void CreateNewSave(bool ArgIsHardCore,SaveSlots newSlot)
    {
        // Selects the slot first, so every following line and any later call act on the new save;
        // nothing reaches PlayerPrefs until SaveCurrentSlot.
        currentSlot = newSlot;
        mSaveData[(int)currentSlot] = new SaveData();
        mSaveData[(int)currentSlot].gameDays = 0;
        mSaveData[(int)currentSlot].isHardCore = ArgIsHardCore;
        mSaveData[(int)currentSlot].lastPlayed = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");//date only

        // The SaveData initializers already fill these arrays with false and 0; the loops restate
        // that before the starting flags are set.
        for (int i = 0; i < mSaveData[(int)currentSlot].isBuilt.Length; i++)
        {
            mSaveData[(int)currentSlot].isBuilt[i] = false;
        }
        //campsite always built.
        mSaveData[(int)currentSlot].isBuilt[(int)Building.Campsite] = true;

        for (int i = 0; i < mSaveData[(int)currentSlot].resourceQuantity.Length; i++)
        {
            mSaveData[(int)currentSlot].resourceQuantity[i] = 0;
            mSaveData[(int)currentSlot].hasResourceBeenDiscovered[i] = false;
        }

        for (int i = 0; i < Enum.GetNames(typeof(Item)).Length; i++)
        {
            mSaveData[(int)currentSlot].itemQuantity[i] = 0;
            mSaveData[(int)currentSlot].hasItemBeenDiscovered[i] = false;
        }

        for (int i = 0; i < mSaveData[(int)currentSlot].taskButtonAvailable.Length; i++)
        {
            mSaveData[(int)currentSlot].taskButtonAvailable[i] = false;
        }
        // The starting task, UI option and captured area.
        mSaveData[(int)currentSlot].taskButtonAvailable[(int)TasksUI.Tasks.CollectWood] = true;
        for (int i = 0; i < mSaveData[(int)currentSlot].isUIOptionUnlocked.Length; i++)
        {
            mSaveData[(int)currentSlot].isUIOptionUnlocked[i] = false;
        }
        mSaveData[(int)currentSlot].isUIOptionUnlocked[(int)BottomUIState.Tasks] = true;

        // These lists are created here because SaveData leaves them null, and UpdateWorkerData,
        // AddDiscoveredCity and GetFinalScore rely on them.
        mSaveData[(int)currentSlot].dayExplorerReturnsList = new List<int>();
        mSaveData[(int)currentSlot].workerSaveData = new List<WorkerData>();
        for (int i = 0; i < mSaveData[(int)currentSlot].capturedAreas.Length; i++)
        {
            mSaveData[(int)currentSlot].capturedAreas[i] = false;
        }
        mSaveData[(int)currentSlot].capturedAreas[(int)GameArea.Shelter] = true;
        mSaveData[(int)currentSlot].discoveredCities = new List<CityData>();

        mSaveData[(int)currentSlot].titanSwordUpgradeLevel = 0;
        mSaveData[(int)currentSlot].titanArmorUpgradeLevel = 0;

        mSaveData[(int)currentSlot].workersDied = 0;
         mSaveData[(int)currentSlot].numberOfTheives = 0;
         mSaveData[(int)currentSlot].strangersHelped = 0;
         mSaveData[(int)currentSlot].numberOfInsaneWorkers = 0;
        mSaveData[(int)currentSlot].wolvesKilled = 0;
        mSaveData[(int)currentSlot].chupacabraKilled = 0;
        mSaveData[(int)currentSlot].tribalsKilled = 0;
        mSaveData[(int)currentSlot].spidersKilled = 0;
        mSaveData[(int)currentSlot].dungonesCleared = 0;


    }

    /// <summary>
    /// Rebuilds the list from living workers only, so an entry's index matches its workersList
    /// index only while no earlier worker is dead.
    /// </summary>
    public void UpdateWorkerData()
    {
        //clear out the list
        mSaveData[(int)currentSlot].workerSaveData = new List<WorkerData>();
        for (int i = 0; i < WorkerManager.GetInstance().workersList.Count; i++)
        {
            if (!WorkerManager.GetInstance().workersList[i].IsAlive())
                continue;

            WorkerData tempData = new WorkerData();
            tempData.mName = WorkerManager.GetInstance().workersList[i].mName;
            tempData.mJob = WorkerManager.GetInstance().workersList[i].myType;
            tempData.mHunger = WorkerManager.GetInstance().workersList[i].mHungerState;
            tempData.mEnergy = WorkerManager.GetInstance().workersList[i].mEnergyLevel;
            tempData.mTrait = WorkerManager.GetInstance().workersList[i].characterTrait;
            tempData.xPos = WorkerManager.GetInstance().workersList[i].transform.position.x;
            tempData.yPos = WorkerManager.GetInstance().workersList[i].transform.position.y;
            tempData.hasSlotItems = WorkerManager.GetInstance().workersList[i].GetComponent<CharacterItems>().hasSlotItems;
            tempData.slotItems = WorkerManager.GetInstance().workersList[i].GetComponent<CharacterItems>().slotItems;
            tempData.mHatIndex = WorkerManager.GetInstance().workersList[i].GetComponent<CharacterOutfits>().mHatIndex;
            tempData.mBodyIndex = WorkerManager.GetInstance().workersList[i].GetComponent<CharacterOutfits>().mBodyIndex;
            tempData.mShoulderIndex = WorkerManager.GetInstance().workersList[i].GetComponent<CharacterOutfits>().mShoulderIndex;


            mSaveData[(int)currentSlot].workerSaveData.Add(tempData);
        }
    }

    /// <summary>
    /// Walks backwards so a removal does not shift indices still to be checked. Example: with four
    /// entries and indices {1, 3}, entry 3 goes first and then 1, leaving the original entries 0
    /// and 2. Indices beyond the list are ignored.
    /// </summary>
    public void RemoveWorkersWithIndex(List<int> deadWorkerIndices)
    {
        for (int i = mSaveData[(int)currentSlot].workerSaveData.Count - 1; i > -1; i--)
        {
            if (deadWorkerIndices.Contains(i))
            {
                mSaveData[(int)currentSlot].workerSaveData.RemoveAt(i);
            }
        }
    }

    public void AddDiscoveredCity(CityData data)
    {
        mSaveData[(int)currentSlot].discoveredCities.Add(data);
    }

    public void UpgradeTitanSword()
    {
        mSaveData[(int)currentSlot].titanSwordUpgradeLevel++;
    }
    public void UpgradeTitanArmor()
    {
        mSaveData[(int)currentSlot].titanArmorUpgradeLevel++;
    }

    /// <summary>
    /// WorkerData is a class, so changing w here changes the stored entry. Each worker whose job
    /// JobManager allows at night drops one Energy step, stopping at Energy.Zero.
    /// </summary>
    public void UpdateNightEnergy()
    {
        foreach (WorkerData w in mSaveData[(int)currentSlot].workerSaveData)
        {
            if (!JobManager.GetInstance().CanWorkNow(w.mJob, DayPhase.Night))
                continue;

            if (w.mEnergy != Energy.Zero)
            {
                w.mEnergy -= 1;
            }
        }
    }
}
