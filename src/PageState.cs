/// <summary>
/// The movement state of the world camera (DragCamera, MoveCamera, SwipeToMoveCamera); Stable is
/// at rest.
/// </summary>
public enum PageState
{
    Stable,
    Dragging,
    MovingToNewPos,
    JumpingToNewPos,
    ResettingToOldPos
}
