using UnityEngine;

/// <summary>
/// Marks a piece of UI meant only for gamepad play (button hints); DetectGamepad finds every one
/// and shows or hides it.
/// </summary>
public class ToggleControllerUI : MonoBehaviour
{
    public void Toggle(bool on)
    {
        gameObject.SetActive(on);
    }
}
