using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Each text runs a fade and a rise of one world unit, both lasting 3 seconds, and is handed back
/// to its manager when the rise finishes.
/// </summary>
public class FloatingText : MonoBehaviour {
	//Class that contains the behaviour for each floating resource text
	//in the Camp Screen. The behaviour simply aims to mimic a cartoonish
	//behaviour where the text pops up, and fades away ~= 3 seconds.
	public Text txt;

	public void Show(string value, FloatingTextManager manager) {
		txt.text = value;
		// Alpha is reset to opaque because a pooled text comes back fully faded from its last use.
		txt.color = new Color (1, 1, 1, 1);
		txt.DOFade (0, 3).SetEase (Ease.OutSine);
		transform.DOMoveY (transform.position.y + 1, 3).OnComplete (
			() => {
				manager.RecycleFloatingText(this);
			}
		);
	}
}
