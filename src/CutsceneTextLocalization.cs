/*
 * Each time the object is enabled, joins the localized text of every cutscene part in myType, with
 * a blank line between parts; an empty array gives empty text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[RequireComponent(typeof(Text))]
public class CutsceneTextLocalization : MonoBehaviour {

    public CutsceneTextParts[] myType;
    Text myText;

    void OnEnable () {
        var text = string.Empty;

        for (int i = 0; i < myType.Length;i++)
        {
            if (i != 0)
            {
                text += "\n\n";
            }

            text += LocalizationController.GetInstance().GetLocalizedCutscene(myType[i]);
        }

        GetComponent<Text>().text = text;
    }
	
}
