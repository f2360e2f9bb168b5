/*
 * Implements a tab-style toggle in which each index has an option object, a selected-state image
 * and a notification badge. ResetSelection shows only the image for currentSelection.
 * OnChangeSelection plays the tab sound, updates the images and raises changeValueEvent with the
 * new index. SelectPrevious and SelectNext step to the nearest active option in their direction.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Serializable so the inspector can wire up handlers that receive the chosen index.
/// </summary>
[System.Serializable]
public class ToggleEvent : UnityEvent<int> { }

public class CustomToggle : MonoBehaviour {
    

    public int currentSelection = 0;

    [SerializeField]
    public GameObject[] options;
    
    public ToggleEvent changeValueEvent;

    //image properties
    [SerializeField]
    public GameObject[] selectedImage;
    public GameObject[] notifications;

    // Use this for initialization
    void Start () {
        for (int i = 0; i < selectedImage.Length; i++)
        {
            notifications[i].SetActive(false);
        }
        ResetSelection();
	}
	
    public void ResetSelection()
    {
        for(int i = 0; i < selectedImage.Length; i++)
        {
            selectedImage[i].SetActive(false);
        }
        selectedImage[currentSelection].SetActive(true);
    }

    public void SetStartingOptions(int index)
    {
    }

    public void OnChangeSelection(int selectionValue)
    {
        GameUI.GetInstance().PlayTabButtonSound();
        currentSelection = selectionValue;
        ResetSelection();
        if(changeValueEvent != null)
            changeValueEvent.Invoke(this.currentSelection);
    }

    public void SelectPrevious()
    {
        int val = currentSelection;
        // Inactive options are skipped; if no active option lies below the current one, nothing
        // changes and no event fires.
        while (val > 0)
        {
            val--;
            if (options[val].activeSelf)
            {
                currentSelection = val;
                OnChangeSelection(currentSelection);
                return;
            }
        }
    }

    public void SelectNext()
    {
        int val = currentSelection;
        // Same search as SelectPrevious, but upward, stopping at the last option.
        while (val < options.Length -  1)
        {
            val++;
            if (options[val].activeSelf)
            {
                currentSelection = val;
                OnChangeSelection(currentSelection);
                return;
            }
        }
    }

    public void ShowNotification(int index)
    {
        notifications[index].SetActive(true);
    }

    public void HideNotification(int index)
    {
        notifications[index].SetActive(false);
    }

    
}
