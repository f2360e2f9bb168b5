/*
 * Shows the localized interface string for myType in the attached Text each time the object is
 * enabled, and again when OnChangeLanguage is called.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof (Text))]
public class InterfaceTextLocalization : MonoBehaviour {
	public InterfaceElements myType;
	private Text myText;

	void Awake() {
		myText = GetComponent<Text> ();
	}

	void OnEnable() {
		myText.text = LocalizationController.GetInstance ().GetLocalizedInterface (myType);
	}

	public void OnChangeLanguage() {
		GetComponent<Text> ().text = LocalizationController.GetInstance ().GetLocalizedInterface (myType);
	}
}
