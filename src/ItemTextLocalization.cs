/*
 * Writes the localized name of myType into the attached Text once, in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof (Text))]
public class ItemTextLocalization : MonoBehaviour {
    //Class for localizing item names
	public Item myType;
	private Text myText;

	void Awake() {
		GetComponent<Text> ().text = LocalizationController.GetInstance ().GetLocalizedItemName (myType);
	}
}
