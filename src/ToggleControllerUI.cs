using UnityEngine;

/// <summary>
/// Marks a piece of UI meant only for gamepad play (button hints); DetectGamepad finds every one
/// and shows or hides it. The hints are its children, so the marker itself stays active and is
/// found again when a pad reconnects.
/// </summary>
public class ToggleControllerUI : MonoBehaviour
{
    public void Toggle(bool on)
    {
        for (int i = 0; i < transform.childCount; i++)
            transform.GetChild(i).gameObject.SetActive(on);
    }
}
