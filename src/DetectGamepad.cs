/*
 * Polls the joystick list once a second, tracks whether a pad is connected and whether the player
 * has it enabled, and switches the controller UI and cursor lock to match. Start reads the stored
 * "Gamepad" preference and then launches the polling coroutine. When the first named joystick
 * appears, the coroutine either restores the stored choice or, if there is none, enables and saves
 * it. When every reported name is empty, it tears the UI down. SetGamepadStatus is the only method
 * that writes the preference, and both UI helpers act on every ToggleControllerUI they find in the
 * scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DetectGamepad : MonoBehaviour
{

    [SerializeField] bool isGamepadConnected;

    [SerializeField] bool isGamepadEnabled;

    /// <summary>
    /// Set by each Awake, so the last instance to wake is the one GetInstance returns.
    /// </summary>
    static DetectGamepad mInstace;

    void Awake()
    {
        mInstace = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // With no stored key, the serialized value of isGamepadEnabled is kept.
        if (PlayerPrefs.HasKey("Gamepad"))
        {
            if (PlayerPrefs.GetInt("Gamepad") == 1)
            {
                isGamepadEnabled = true;
            }
            else
            {
                isGamepadEnabled = false;
            }
        }
        StartCoroutine(detect());
    }

    IEnumerator detect()
    {
        while (true)
        {
            // The first check happens one second after Start. WaitForSeconds uses scaled time, so
            // a time scale of 0 halts polling.
            yield return new WaitForSeconds(1f);
            string[] joystickNames = Input.GetJoystickNames();
            // A zero-length list changes nothing, so a pad counts as disconnected only when names
            // are reported and all of them are empty.
            if (joystickNames.Length > 0)
            {
                for (int i = 0; i < joystickNames.Length; i++)
                {
                    if (!string.IsNullOrEmpty(joystickNames[i]))
                    {
                        // Acts only on the change to connected; later polls with the pad still
                        // present go straight to the break.
                        if (isGamepadConnected == false)
                        {
                            Debug.Log("Controller " + i + " is connected using: " + joystickNames[i]);
                            isGamepadConnected = true;
                            // A stored 0 keeps the pad detected but disabled, without showing UI
                            // or notifying InputStack.
                            if (PlayerPrefs.HasKey("Gamepad"))
                            {
                                if (PlayerPrefs.GetInt("Gamepad") == 1)
                                {
                                    isGamepadEnabled = true;
                                    ConnectGamePadUI();
                                    this.GetComponent<InputStack>().OnGamePadConnected();
                                }
                                else
                                {
                                    isGamepadEnabled = false;
                                }
                            }
                            else
                            {
                                // No stored choice: this enables the pad and writes 1, so later
                                // connects take the stored branch above.
                                SetGamepadStatus(true);
                                this.GetComponent<InputStack>().OnGamePadConnected();
                            }
                        }
                        // Only the first named joystick matters; later entries are not examined.
                        break;
                    }
                    else
                    {
                        //controllers not connected remove canvas
                        if (isGamepadConnected == true && System.Array.TrueForAll(joystickNames, string.IsNullOrEmpty))
                        {
                            // Only a list of empty names counts as disconnected; an empty entry
                            // before a named one leaves the pad connected.
                            RemoveGamePadUI();
                            isGamepadConnected = false;
                            Debug.Log("Controller: " + i + " is disconnected.");
                        }
                    }
                }
            }
        }
    }

    public static DetectGamepad GetInstance()
    {
        return mInstace;
    }

    public bool GamepadConnected()
    {
        return isGamepadConnected;
    }

    public bool GamepadEnabled()
    {
        return false;
    }

    public bool RespondToGamepad()
    {
        return false;
    }

    /// <summary>
    /// Only writer of the "Gamepad" key: true stores 1, shows the controller UI and locks the
    /// cursor; false stores 0, hides it and frees the cursor. PlayerPrefs.Save is not called here.
    /// </summary>
    public void SetGamepadStatus(bool on)
    {
        isGamepadEnabled = on;
        if (on)
        {
            PlayerPrefs.SetInt("Gamepad", 1);

            ConnectGamePadUI();
        }
        else
        {
            PlayerPrefs.SetInt("Gamepad", 0);

            RemoveGamePadUI();
        }
    }

    void RemoveGamePadUI()
    {
        // FindObjectsOfType returns only active objects, so controller UI that is inactive at this
        // moment keeps its state.
        ToggleControllerUI[] controllerUI = GameObject.FindObjectsOfType<ToggleControllerUI>();

        for (int i = 0; i < controllerUI.Length; i++)
        {
            controllerUI[i].Toggle(false);
        }
        Cursor.lockState = CursorLockMode.None;

    }

    void ConnectGamePadUI()
    {
        ToggleControllerUI[] controllerUI = GameObject.FindObjectsOfType<ToggleControllerUI>();

        for (int i = 0; i < controllerUI.Length; i++)
        {
            controllerUI[i].Toggle(true);
        }
        Cursor.lockState = CursorLockMode.Locked;
    }
}
