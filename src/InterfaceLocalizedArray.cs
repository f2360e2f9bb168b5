using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof (Text))]
public class InterfaceLocalizedArray : MonoBehaviour {
	//Helper string for multi-line text that needs localization such as
	//Task Slots and conditions for those tasks
	public InterfaceElements[] myType;
	private Text myText;
	public string suffix = " :";

	/// <summary>
	/// Lines are joined with newlines and each ends with the suffix. E.g. two entries give "A :\nB
	/// :".
	/// </summary>
	void Awake() {
		string newText = string.Empty;
		for (int i = 0; i < myType.Length; i++) {
			if (i != 0) {
				newText = newText + "\n";
			}
			newText = newText + LocalizationController.GetInstance ().GetLocalizedInterface (myType[i]);
			newText = newText + suffix;
		}
		GetComponent<Text> ().text = newText;
	}
}
