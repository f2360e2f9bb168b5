/*
 * Manages the build tab. While enabled, it listens for resource, building-completion and
 * area-unlock events and refreshes every BuildButton from BuildingsManager data. Only unlocked
 * buildings are shown, and a button is clickable only when its building is affordable and not the
 * one under construction. The count of affordable buildings is tracked, and HudUI gets a build-tab
 * notification whenever that count changes. StartBuilding forwards a construction start to the
 * matching button's progress bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildUI : MonoBehaviour, ITabs
{
    /// <summary>
    /// Set in Awake, so the last instance to wake is returned; GetInstance returns null before any
    /// instance has woken.
    /// </summary>
    private static BuildUI mInstance = null;

    /// <summary>
    /// Starts at 0, so the first refresh that finds any affordable building raises the
    /// notification.
    /// </summary>
    private int mPreviousBuildingsCount = 0;

    /// <summary>
    /// Indexed by (int)Building, so slot order must match the enum order; OnValidate restores the
    /// length if it is edited in the inspector.
    /// </summary>
    public BuildButton[] BuildButtons = new BuildButton[System.Enum.GetNames(typeof(Building)).Length];

    public GameObject contentParent;
    ScrollRect scrollRect;

    private void Awake()
    {
        mInstance = this;

        scrollRect = GetComponentInChildren<ScrollRect>();
    }

    public static BuildUI GetInstance()
    {
        return mInstance;
    }

    // Use this for initialization
    void Start()
    {

    }

    private void OnEnable()
    {
        // Subscribed only while enabled; Show refreshes as well, since no event may have come
        // before the tab is shown.
        ResourceManager.OnUpdateResource += UpdateBuildUI;
        BuildingsManager.OnBuildingComplete += UpdateBuildUI;
        GameAreas.OnAreaUnlock += UpdateBuildUI;
    }

    private void OnDisable()
    {
        ResourceManager.OnUpdateResource -= UpdateBuildUI;
        BuildingsManager.OnBuildingComplete -= UpdateBuildUI;
        GameAreas.OnAreaUnlock -= UpdateBuildUI;
    }

    private void OnDestroy()
    {
        // Repeats the unsubscription; removing a handler that is not subscribed does nothing for
        // C# events.
        ResourceManager.OnUpdateResource -= UpdateBuildUI;
        BuildingsManager.OnBuildingComplete -= UpdateBuildUI;
        GameAreas.OnAreaUnlock -= UpdateBuildUI;
    }

    private void OnValidate()
    {
        if (BuildButtons.Length != System.Enum.GetNames(typeof(Building)).Length)
        {
            Debug.LogWarning("Don't resize the array size!");
            System.Array.Resize(ref BuildButtons, System.Enum.GetNames(typeof(Building)).Length);
        }
    }

    private void UpdateBuildUI()
    {
        Debug.Log("updating build ui");
        // An empty first slot is treated as "buttons not set up", and the whole refresh is
        // skipped.
        if (BuildButtons[0] == null)
        {
            return;
        }

        var count = 0;
        // Loops over BuildingsData, so that array must not be longer than BuildButtons.
        for (int i = 0; i < BuildingsManager.GetInstance().BuildingsData.Length; i++)
        {
            if (BuildButtons[i] == null)
            {
                continue;
            }
            if (BuildingsManager.GetInstance().IsConstructionUnlocked((Building)i))
            {
                BuildButtons[i].gameObject.SetActive(true);

                var toShow = BuildingsManager.GetInstance().HaveEnoughResourcesToBuild((Building)i);

                // The count includes affordable buildings even when their button is disabled
                // because they are under construction.
                if (toShow)
                {
                    count++;
                }

                // True only while the player is in the ConstructBuilding state and the current
                // building has this index.
                var isUnderConstruction = GameController.GetInstance().GetPlayerAction() == CharacterState.ConstructBuilding && (int)GameController.GetInstance().GetCurrentBuilding() == i;
                BuildButtons[i].ShowEnabled(toShow && !isUnderConstruction, BuildingsManager.GetInstance().BuildingsData[i].numberOfResourcesRequired,
                    BuildingsManager.GetInstance().BuildingsData[i].buildingResource1,
                    BuildingsManager.GetInstance().BuildingsData[i].quantity1,
                    ResourceManager.GetInstance().GetResourceQuantity(BuildingsManager.GetInstance().BuildingsData[i].buildingResource1),
                    BuildingsManager.GetInstance().BuildingsData[i].buildingResource2,
                    BuildingsManager.GetInstance().BuildingsData[i].quantity2,
                    ResourceManager.GetInstance().GetResourceQuantity(BuildingsManager.GetInstance().BuildingsData[i].buildingResource2),
                    BuildingsManager.GetInstance().BuildingsData[i].buildingResource3,
                    BuildingsManager.GetInstance().BuildingsData[i].quantity3,
                    ResourceManager.GetInstance().GetResourceQuantity(BuildingsManager.GetInstance().BuildingsData[i].buildingResource3)
                    );
            }
            else
            {
                BuildButtons[i].gameObject.SetActive(false);
            }
        }

        // Example: if 2 buildings were affordable and a resource update makes 3 affordable, the
        // notification fires and 3 is stored. A drop in the count fires it as well.
        if (count != mPreviousBuildingsCount)
        {
            HudUI.GetInstance().ShowTabsNotification(BottomUIState.Build);
            mPreviousBuildingsCount = count;
        }
    }

    public void SelectFirstButton()
    {

    }


    public void ChangeSelection(int numberOfChilder,int selectionIndex)
    {
        

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Show()
    {
        contentParent.SetActive(true);
        UpdateBuildUI();
        SelectFirstButton();
    }

    public void Hide()
    {
        contentParent.SetActive(false);
    }
    
    public void StartBuilding(Building type,float duration)
    {
        BuildButtons[(int)type].Activate(duration);
    }
}
