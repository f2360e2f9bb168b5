/*
 * Pools floating resource texts: ShowNewFloatingText reuses a recycled instance or instantiates
 * the prefab, placing it one unit above the target. Each text returns itself through
 * RecycleFloatingText once its animation ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class FloatingTextManager : MonoBehaviour {
	//Manager that controls pooling for floating resource text.
	//Once the floating text fades out, the object is reused.
	public FloatingText ftPrefab;

	private List<FloatingText> recycledList;

	void Awake() {
		recycledList = new List<FloatingText>();
	}

  public void ShowNewFloatingText(string suffix, string symbol, int quantity, Transform tArg) {
		// A zero change shows no text at all.
		if (quantity == 0) {
			return;
		}

		FloatingText newFloatingText;

		Vector3 position = new Vector3 (tArg.position.x, tArg.position.y + 1, tArg.position.z);
		// E.g. symbol "+", quantity 5 and suffix "Wood" give "+5 Wood".
		string newTextToShow = symbol + quantity + " " + suffix;
		float adjustedScale = 0.01f;
		if (recycledList.Count > 0) {
			newFloatingText = recycledList [0];
			recycledList.RemoveAt (0);
			newFloatingText.transform.position = position;
			newFloatingText.gameObject.SetActive (true);
		} else {
			newFloatingText = Instantiate (ftPrefab, position, Quaternion.identity);
		}
		// Scale is reset for reused and new instances alike.
		newFloatingText.transform.localScale = new Vector3 (adjustedScale, adjustedScale, adjustedScale);
		newFloatingText.Show (newTextToShow, this);
	}

	public void RecycleFloatingText(FloatingText ft) {
		ft.gameObject.SetActive (false);
		recycledList.Add (ft);
	}
}
