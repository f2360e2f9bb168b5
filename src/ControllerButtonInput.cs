/*
 * Relays controller button presses to per-button UnityEvents wired in the inspector, so each menu
 * panel can define its own response. InputStack picks the one instance that gets input and calls
 * these On methods from its Update. Every relay runs only while the CanvasGroup is interactable,
 * so a locked panel ignores presses. When the component is enabled it waits delay seconds and then
 * calls SelectDefault.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class ControllerButtonInput : MonoBehaviour {
	public CanvasGroup canvas;

	public UnityEvent xEvent;
	public UnityEvent yEvent;
	public UnityEvent aEvent;
	public UnityEvent bEvent;
	public UnityEvent yDownEvent;
	public UnityEvent lbEvent;
	public UnityEvent rbEvent;
	public UnityEvent startEvent;


	public Selectable defaultSelected;

	public bool autoSelect;
	/// <summary>
	/// Seconds of scaled game time (WaitForSeconds) before SelectDefault runs after enabling; 0.6
	/// by default.
	/// </summary>
	public float delay = 0.6f;
	void OnEnable() {
		StartCoroutine(SelectContinueButtonLater());
	}
	IEnumerator SelectContinueButtonLater() {
		yield return new WaitForSeconds(delay);
		SelectDefault();
	}

	public void SelectDefault() {
	}

	

	public void OnA() {
		if (canvas.interactable &&  aEvent != null) {
			aEvent.Invoke();
		}
	}

	public void OnB() {
		if (canvas.interactable && bEvent != null) {
			bEvent.Invoke();
		}
	}

	public void OnX() {
		if (canvas.interactable && xEvent != null) {
			xEvent.Invoke();
		}
	}
	
	public void OnY() {
		if (canvas.interactable && yEvent != null) {
			yEvent.Invoke();
		}
	}

	public void OnYDown() {
		if (canvas.interactable && yDownEvent != null) {
			yDownEvent.Invoke();
		}
	}

	public void OnLB() {
		if (canvas.interactable && lbEvent != null) {
			lbEvent.Invoke();
		}
	}

	public void OnRB() {
		if (canvas.interactable && rbEvent != null) {
			rbEvent.Invoke();
		}
	}

	/// <summary>
	/// Unlike the other relays, this one logs which branch it took: the press itself, then
	/// invoking, no event, or canvas not interactable.
	/// </summary>
	public void OnStart() {
		Debug.Log("start button pressed.");
		if(canvas.interactable) {
			if (startEvent != null) {
				Debug.Log("invoking event.");
				startEvent.Invoke();
			} else {
				Debug.Log("start event is null");
			}

		} else {
			Debug.Log("canvas not interactible");
		}
	}

}
