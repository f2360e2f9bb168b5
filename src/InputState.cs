/// <summary>
/// The state of the touch that drags the camera (DragCamera).
/// </summary>
public enum InputState
{
    DownThisFrom,
    IsHeldDown,
    UpThisFrame
}
