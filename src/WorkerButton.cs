/*
 * One row in the workers list, bound to a worker by Show. Show fills in the name and trait and the
 * four equipment icons, and each icon appears only when its slot is occupied. Update rewrites
 * hunger and energy every frame from the bound worker. OnClick sends crafters to the job list and
 * every other job to the worker menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class WorkerButton : MonoBehaviour, ISelectHandler, IDeselectHandler
{

    public Text myName;

    public Text myTrait;

    public Text myHungerStatus;

    public Text myEnergyLevel;

    public GameObject highlight;

    public Image rightHandIcon;

    public Image leftHandIcon;

    public Image carryIcon;

    public Image armorIcon;

    public GameObject selection;

    public Button myButton;

    /// <summary>
    /// Set by Show; Update and OnClick read it, so Show must run before they do.
    /// </summary>
    private AI mAssignedWorker;

    void OnEnable()
    {
        selection.SetActive(false);
    }

    public void Show(AI component, bool isEnabled)
    {
        // WorkerListUI passes false for scouts out on a hunt, so their rows can be seen but not
        // clicked.
        myButton.interactable=isEnabled;

        mAssignedWorker=component;

        myName.text=component.mName;
        myTrait.text=LocalizationController.GetInstance().GetLocalizedTraitName(component.characterTrait);

        // Each of the four slot blocks hides its icon when the slot is empty, so a reused button
        // does not keep a previous worker's sprite.
        if(component.HasItemInSlot(ItemSlot.RightHand))
        {
            rightHandIcon.gameObject.SetActive(true);
            rightHandIcon.sprite=ItemsManager.GetInstance().GetIcon(component.GetItemInSlot(ItemSlot.RightHand));
        }
        else
        {
            rightHandIcon.gameObject.SetActive(false);
        }

        if(component.HasItemInSlot(ItemSlot.LeftHand))
        {
            leftHandIcon.gameObject.SetActive(true);
            leftHandIcon.sprite=ItemsManager.GetInstance().GetIcon(component.GetItemInSlot(ItemSlot.LeftHand));
        }
        else
        {
            leftHandIcon.gameObject.SetActive(false);
        }

        if(component.HasItemInSlot(ItemSlot.CarryItem))
        {
            carryIcon.gameObject.SetActive(true);
            carryIcon.sprite=ItemsManager.GetInstance().GetIcon(component.GetItemInSlot(ItemSlot.CarryItem));
        }
        else
        {
            carryIcon.gameObject.SetActive(false);
        }

        if(component.HasItemInSlot(ItemSlot.Armor))
        {
            armorIcon.gameObject.SetActive(true);
            armorIcon.sprite=ItemsManager.GetInstance().GetIcon(component.GetItemInSlot(ItemSlot.Armor));
        }
        else
        {
            armorIcon.gameObject.SetActive(false);
        }

        highlight.SetActive(false);
    }

    void Update()
    {
        // Refreshed every frame because hunger and energy change while the list is open.
        myHungerStatus.text=LocalizationController.GetInstance().GetLocalizedHungerName(mAssignedWorker.mHungerState);
        myEnergyLevel.text=LocalizationController.GetInstance().GetLocalizedEnergyName(mAssignedWorker.mEnergyLevel);
    }

    public void OnClick()
    {
        GameUI.GetInstance().PlayMenuButtonSound();
        // Crafters skip the worker menu and go straight to the job list.
        if(mAssignedWorker.myType==Job.Crafter)
        {
            WorkerUI.GetInstance().ShowJobList(mAssignedWorker);
        }
        else
        {
            WorkerUI.GetInstance().ShowWorkerMenu(mAssignedWorker);
        }
    }

    public void OnSelect(BaseEventData eventData)
    {   
    }

    /// <summary>
    /// OnSelect does nothing, so this code only ever turns the selection marker off.
    /// </summary>
    public void OnDeselect(BaseEventData data)
    {   
        selection.SetActive(false);
    }
}
