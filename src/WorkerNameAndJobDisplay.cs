/*
 * Each time it is enabled, writes the current worker's name, localized trait and localized job
 * name into one text as "name, trait job".
 */
using UnityEngine;
using UnityEngine.UI;

public class WorkerNameAndJobDisplay : MonoBehaviour
{
    public Text output;

    void OnEnable()
    {
        AI current=WorkerUI.GetInstance().GetCurrentAI();
        output.text=current.mName+", "+LocalizationController.GetInstance().GetLocalizedTraitName(current.characterTrait)+" "+LocalizationController.GetInstance().GetLocalizedJobName(current.myType);
    }
}
