using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Main menu actions the save slots call: a new game (normal or hardcore, chosen in a popup), a
/// confirmed delete, and continuing the current slot.
/// </summary>
public class MainMenu : MonoBehaviour
{
    public GameObject newGamePopup;
    public GameObject deleteSavePopup;

    /// <summary>
    /// Its slots are indexed by (int)SaveSlots; the one deleted is refreshed to show new game.
    /// </summary>
    public SelectableSaveSlots saveSlots;

    // Slot the open popup acts on.
    private SaveSlots mSelectedSlot;

    public void ShowNewGamePopUp(SaveSlots slot)
    {
        mSelectedSlot = slot;
        newGamePopup.SetActive(true);
    }

    public void DeleteSavePopup(SaveSlots slot)
    {
        mSelectedSlot = slot;
        deleteSavePopup.SetActive(true);
    }

    /// <summary>
    /// SaveSlotUI has already made its slot current.
    /// </summary>
    public void LoadGame()
    {
        Debug.Log("loading world for the current slot");
        SceneManager.LoadScene("world");
    }

    public void OnNormalGame()
    {
        StartNewGame(false);
    }

    public void OnHardcoreGame()
    {
        StartNewGame(true);
    }

    public void OnNewGameCancel()
    {
        newGamePopup.SetActive(false);
    }

    public void OnDeleteYes()
    {
        SaveLoadUtility.GetInstance().DeleteSave(mSelectedSlot);
        deleteSavePopup.SetActive(false);
        saveSlots.slots[(int)mSelectedSlot].Refresh();
    }

    public void OnDeleteNo()
    {
        deleteSavePopup.SetActive(false);
    }

    /// <summary>
    /// The new slot is stored at once, so it lasts even if the player quits before the first dawn
    /// and Reload has something to read.
    /// </summary>
    private void StartNewGame(bool isHardcore)
    {
        newGamePopup.SetActive(false);
        SaveLoadUtility.GetInstance().CreateNewSave(isHardcore, mSelectedSlot);
        SaveLoadUtility.GetInstance().SaveCurrentSlot();
        Debug.Log("new game in " + mSelectedSlot + (isHardcore ? " (hardcore)" : ""));
        SceneManager.LoadScene("world");
    }
}
