/*
 * Moves a camera between side-by-side game areas one page at a time, using touch drags and DOTween
 * moves. During a drag the camera follows the finger but stays strictly between the X positions of
 * the unlocked neighbouring areas. On release, OnRelease picks the next area, the previous one or
 * the current one, using swipe speed or how far the camera has moved. MoveTo tweens the X position
 * there; when the tween completes it sets currentIndex and the Stable state and refreshes the
 * arrow buttons, so every neighbour lookup uses the area the last finished move reached.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class SwipeToMoveCamera : MonoBehaviour
{
    public PageState currentState;
    public SpatialIndices currentIndex;
    Vector2 startPos = new Vector2(0, 0);
    Vector2 endPos = new Vector2(0, 0);
    Vector2 lastPos = new Vector2(0, 0);
    float deltaPos;
    float deltaTime;
    float startTime;
    float endTime;
    /// <summary>
    /// Release speed threshold, in screen pixels per second, above which a release counts as a
    /// swipe to a neighbouring area.
    /// </summary>
    float moveSpeed = 300f;
    /// <summary>
    /// Converts per-frame finger movement in pixels into world units while dragging.
    /// </summary>
    float dragMultiplier = 0.022f;
    /// <summary>
    /// The running move. A new drag kills it, and a killed tween skips its OnComplete callback, so
    /// currentIndex keeps its old value.
    /// </summary>
    Sequence moveSequence;
    public GameObject leftButton;
    public GameObject rightButton;

    void Start()
    {
        // The camera starts at the area named by currentIndex.
        GameArea area = GameAreas.GetInstance().GetAreaWithSpatialIndex(currentIndex);
        float startX = GameAreas.GetInstance().GetAreaLocation(area).position.x;
        Vector3 targetPos = transform.position;
        targetPos.Set(startX, transform.position.y, transform.position.z);
        transform.position = targetPos;

        ShowValidButtons();
    }
    void OnEnable()
    {
        GameAreas.OnAreaUnlock += ShowValidButtons;
    }
    void OnDisable()
    {
        GameAreas.OnAreaUnlock -= ShowValidButtons;
    }
    void OnDestroy()
    {
        GameAreas.OnAreaUnlock -= ShowValidButtons;
    }
    public void ShowValidButtons()
    {
        // Buttons are refreshed only once the camera is at rest.
        if (currentState != PageState.Stable)
        {
            return;
        }
        // Neighbours are the indices one above and one below. The cast can produce an index that
        // no area uses, which HasAreaWithSpatialIndex screens out.
        SpatialIndices rightIndex = (SpatialIndices)((int)currentIndex + 1);
        SpatialIndices leftIndex = (SpatialIndices)((int)currentIndex - 1);
        // A button shows only for a neighbour that exists and is unlocked. When no area has that
        // index, the button's active state is left as it was.
        if (GameAreas.GetInstance().HasAreaWithSpatialIndex(rightIndex))
        {
            GameArea rightArea = GameAreas.GetInstance().GetAreaWithSpatialIndex(rightIndex);
            if (GameAreas.GetInstance().GetIsUnlocked(rightArea))
            {
                rightButton.SetActive(true);
            }
            else
            {
                rightButton.SetActive(false);
            }
        }
        if (GameAreas.GetInstance().HasAreaWithSpatialIndex(leftIndex))
        {
            GameArea leftArea = GameAreas.GetInstance().GetAreaWithSpatialIndex(leftIndex);
            if (GameAreas.GetInstance().GetIsUnlocked(leftArea))
            {
                leftButton.SetActive(true);
            }
            else
            {
                leftButton.SetActive(false);
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];

            // Stop if the mouse is over a UI element.
            if (InputManager.GetInstance().IsPointerOverUIObject(touch.position.x, touch.position.y))
            {
                // Touches over UI are ignored, except the end of a drag, so that it is released.
                if (touch.phase != TouchPhase.Ended || currentState != PageState.Dragging)
                {
                    return;
                }
            }

            switch (touch.phase)
            {
                case TouchPhase.Began:
                    startTime = Time.time;
                    startPos = touch.position;
                    // endPos starts from the mouse position and is replaced by the touch position
                    // on the first Moved or Stationary frame.
                    endPos = Input.mousePosition;
                    lastPos = endPos;
                    deltaPos = 0;
                    currentState = PageState.Dragging;
                    break;
                case TouchPhase.Moved:
                case TouchPhase.Stationary:
                    endPos = touch.position;
                    // deltaPos is the last frame's X movement in pixels, or zero if the finger
                    // held still.
                    if (lastPos == endPos)
                    {
                        deltaPos = 0;
                    }
                    else
                    {
                        deltaPos = endPos.x - lastPos.x;
                    }
                    lastPos = endPos;
                    break;
                case TouchPhase.Ended:
                    endTime = Time.time;
                    deltaTime = endTime - startTime;
                    // Speed uses only the last frame's movement over the whole touch time. For
                    // example, a last step of 30 pixels in a touch of 0.5 seconds gives 60, which
                    // is under the 300 threshold, so it is handled as a slow release.
                    float swipeSpeed = deltaPos / deltaTime;
                    OnRelease(swipeSpeed);
                    deltaPos = 0;
                    break;
                default:
                    break;
            }
        }
        switch (currentState)
        {
            case PageState.Dragging:
                HideIndicators();
                // Kills any move still running, on every drag frame, so that the tween does not
                // fight the finger.
                moveSequence.Kill();
                // Each limit starts at the current X and widens to a neighbour's X only when that
                // neighbour exists and is unlocked, so the camera cannot be dragged toward a
                // missing or locked area.
                float leftX = transform.position.x;
                float rightX = transform.position.x;
                SpatialIndices rightIndex = (SpatialIndices)((int)currentIndex + 1);
                SpatialIndices leftIndex = (SpatialIndices)((int)currentIndex - 1);
                if (GameAreas.GetInstance().HasAreaWithSpatialIndex(rightIndex))
                {
                    GameArea rightArea = GameAreas.GetInstance().GetAreaWithSpatialIndex(rightIndex);
                    if (GameAreas.GetInstance().GetIsUnlocked(rightArea))
                    {
                        rightX = GameAreas.GetInstance().GetAreaLocation(rightArea).position.x;
                    }
                }
                if (GameAreas.GetInstance().HasAreaWithSpatialIndex(leftIndex))
                {
                    GameArea leftArea = GameAreas.GetInstance().GetAreaWithSpatialIndex(leftIndex);
                    if (GameAreas.GetInstance().GetIsUnlocked(leftArea))
                    {
                        leftX = GameAreas.GetInstance().GetAreaLocation(leftArea).position.x;
                    }
                }
                float moveTo = transform.position.x - (deltaPos) * dragMultiplier;
                // Both bounds are exclusive. A step that would reach or pass one is dropped for
                // this frame, not clamped.
                if (moveTo > leftX && moveTo < rightX)
                {
                    transform.position = new Vector3(moveTo, transform.position.y, transform.position.z);
                }
                break;
            case PageState.MovingToNewPos:
                break;
            case PageState.JumpingToNewPos:
                break;
            case PageState.ResettingToOldPos:
                break;
            case PageState.Stable:
                break;
        }
    }

    public void OnRelease(float speed)
    {
        Debug.Log("released dragging at speed " + speed);
        // A fast release jumps by direction alone; a negative speed, from a finger moving left,
        // targets the next higher index.
        if (speed > moveSpeed || speed < -moveSpeed)
        {
            SpatialIndices indexToMoveTo = currentIndex;
            if (speed < 0)
            {
                indexToMoveTo += 1;
            }
            else
            {
                indexToMoveTo -= 1;
            }
            Debug.Log("indexToMoveTo " + indexToMoveTo);
            bool hasIndex = GameAreas.GetInstance().HasAreaWithSpatialIndex(indexToMoveTo);
            if (hasIndex)
            {
                GameArea areaToMove = GameAreas.GetInstance().GetAreaWithSpatialIndex(indexToMoveTo);
                bool isUnlocked = GameAreas.GetInstance().GetIsUnlocked(areaToMove);

                if (isUnlocked)
                {
                    currentState = PageState.MovingToNewPos;
                    // Move time is the distance divided by a third of the swipe speed's absolute
                    // value; for example, a speed of -900 moves at 300 units per second.
                    MoveTo(indexToMoveTo, speed / 3f);
                }
                else
                {
                    currentState = PageState.ResettingToOldPos;
                    // A fast swipe toward a locked area returns to the current area at the default
                    // speed of 100.
                    MoveTo(currentIndex, 100f);
                }
            }
            else
            {
                currentState = PageState.ResettingToOldPos;
                MoveTo(currentIndex, 100f);
            }
        }
        else
        {
            // For a slow release, the candidate is the neighbour on the side the camera has
            // drifted toward. At exactly the current area's X, the lower index is chosen.
            GameArea currentArea = GameAreas.GetInstance().GetAreaWithSpatialIndex(currentIndex);
            Vector3 currentAreaPos = GameAreas.GetInstance().GetAreaLocation(currentArea).position;
            SpatialIndices indexToMoveTo = currentIndex;
            if (transform.position.x > currentAreaPos.x)
            {
                indexToMoveTo += 1;
            }
            else
            {
                indexToMoveTo -= 1;
            }
            Debug.Log("indexToMoveTo " + indexToMoveTo);
            bool hasIndex = GameAreas.GetInstance().HasAreaWithSpatialIndex(indexToMoveTo);
            if (hasIndex)
            {
                GameArea areaToMove = GameAreas.GetInstance().GetAreaWithSpatialIndex(indexToMoveTo);
                Vector3 newAreaPos = GameAreas.GetInstance().GetAreaLocation(areaToMove).position;
                // True once the camera is closer to the neighbour than to the current area, that
                // is, past the halfway point. For example, with areas at 0 and 20 and the camera
                // at 11, the distances are 9 and 11.
                bool farEnoughToMove = (Vector3.Distance(transform.position, newAreaPos) < Vector3.Distance(transform.position, currentAreaPos));

                bool isUnlocked = GameAreas.GetInstance().GetIsUnlocked(areaToMove);
                Debug.Log("newArea " + areaToMove);
                Debug.Log("old area " + currentArea);
                Debug.Log("farEnoughToMove " + farEnoughToMove);
                // Both conditions must hold; otherwise the camera tweens back to the current area.
                if (farEnoughToMove && isUnlocked)
                {
                    currentState = PageState.MovingToNewPos;
                    MoveTo(indexToMoveTo, 100f);
                }
                else
                {
                    currentState = PageState.ResettingToOldPos;
                    MoveTo(currentIndex, 100f);
                }
            }
            else
            {
                currentState = PageState.ResettingToOldPos;
                MoveTo(currentIndex, 100f);
            }
        }
    }
    /// <summary>
    /// Callers check that a neighbour index has an area before passing it; the current index is
    /// passed without that check.
    /// </summary>
    public void MoveTo(SpatialIndices spatialIndex, float speed = 100f)
    {
        GameArea toArea = GameAreas.GetInstance().GetAreaWithSpatialIndex(spatialIndex);
        Debug.Log("moving to " + toArea);
        float distance = Vector3.Distance(transform.position, GameAreas.GetInstance().GetAreaLocation(toArea).position);
        // For example, 20 units at speed 100 take 0.2 seconds, and the sign of speed makes no
        // difference. Distance is measured in 3D, although only X is tweened.
        float time = distance / Mathf.Abs(speed);
        moveSequence = DOTween.Sequence().Append(transform.DOMoveX(GameAreas.GetInstance().GetAreaLocation(toArea).position.x, time).OnComplete(delegate ()
    {
        // Stable is set before ShowValidButtons so that the refresh is not skipped.
        currentState = PageState.Stable;
        currentIndex = spatialIndex;
        ShowValidButtons();
    }));
    }
    public void HideIndicators()
    {
        rightButton.SetActive(false);
        leftButton.SetActive(false);
    }
}
