/*
 * Routes controller buttons, read from Unity's named input buttons, to one ControllerButtonInput:
 * the panel currently in focus. Add replaces that focus, selects its default when a gamepad is in
 * use, and blocks all input for half a second. Update polls each button every frame and calls the
 * matching On method on the focused panel, which then checks its own canvas.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.EventSystems;
using System;

public class InputStack : MonoBehaviour {

	private static InputStack mInstance = null;
	/// <summary>
	/// Only one panel receives input at a time; Add overwrites it and does not keep earlier panels.
	/// </summary>
	public ControllerButtonInput currentSelected;
	public bool ignoreInput;

	void Awake() {
        mInstance = this;
    }

    public static InputStack GetInstance()
     {
         return mInstance;
     }

	public void Add(ControllerButtonInput newSelection) {
		currentSelected = newSelection;

		if (DetectGamepad.GetInstance().RespondToGamepad()) {
			currentSelected.SelectDefault();
		}

		// prevent accidental double tap
		ignoreInput = true;
		// A menu opened by a button release would otherwise catch that same release; input is
		// blocked for 0.5 s after the last Add, so an earlier Add's delay is stopped.
		StopAllCoroutines();
		StartCoroutine(delay());
	}

	/// <summary>
	/// Uses unscaled real time, so the block still ends while the game is paused with a timeScale
	/// of zero.
	/// </summary>
	IEnumerator delay() {
		yield return new WaitForSecondsRealtime(0.5f);
		ignoreInput = false;
	}

	public void OnGamePadConnected() {
		if (currentSelected != null) {
			currentSelected.SelectDefault();
		}
	}

	void Update () {
		if (ignoreInput) {
			return;
		}

		if (Input.GetButtonUp("Submit")) {
			Debug.Log("A");
			if (currentSelected != null) {
				currentSelected.OnA();
			}
		}
		// Options is read on both edges: the press fires OnYDown and the release fires OnY, so a
		// panel can react to it being held.
		if (Input.GetButtonDown("Options")) {
			Debug.Log("Y Down");
			if (currentSelected != null) {
				currentSelected.OnYDown();			
			}
		}
		if (Input.GetButtonUp("Options")) {
			Debug.Log("Y Up");
			if (currentSelected != null) {
				currentSelected.OnY();			
			}
		}
		
		if (Input.GetButtonUp("Action")) {
			Debug.Log("X");
			if (currentSelected != null) {
				currentSelected.OnX();
			}
		}
		if (Input.GetButtonUp("Cancel")) {
			Debug.Log("B");
			if (currentSelected != null) {
				currentSelected.OnB();
			}
		}
		if (Input.GetButtonUp("LeftTab")) {
			Debug.Log("LB");
			if (currentSelected != null) {
				currentSelected.OnLB();
			}
		}
		if (Input.GetButtonUp("RightTab")) {
			Debug.Log("RB");
			if (currentSelected != null) {
				currentSelected.OnRB();
			}
		}

		// Start comes from a button name that differs by platform; on platforms other than Windows
		// and macOS it is never read.
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer) {
			if (Input.GetButtonUp("PauseWindows")) {
				Debug.Log("Start");
				if (currentSelected != null) {
					currentSelected.OnStart();
				}
			}
		} else if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer) {
			if (Input.GetButtonUp("PauseMac")) {
				Debug.Log("Start");
				if (currentSelected != null) {
					currentSelected.OnStart();
				}
			}
		}
	}
}
