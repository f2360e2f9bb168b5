/*
 * Pans a camera along the X axis with one-finger touch drags, letting it stretch past the edges of
 * the unlocked world and coast after release. Update reads the first touch to track per-frame
 * movement and the speed of the whole drag. A PageState machine then moves the camera: Dragging
 * follows the finger, and OnRelease chooses either a return to the nearest edge or a coast at the
 * release speed, both of which end in Stable. The left and right limits come from the leftmost and
 * rightmost game areas, and ShowValidButtons refreshes them each Stable frame and whenever an area
 * unlocks.
 */
using UnityEngine;

public class DragCamera : MonoBehaviour
{
    /// <summary>
    /// Touch phase as last seen. It is read only to tell whether a touch that slides over UI was
    /// being held.
    /// </summary>
    public InputState currentInputState;
    public PageState currentState;
    Vector2 startPos = new Vector2(0, 0);
    Vector2 endPos = new Vector2(0, 0);
    /// <summary>
    /// Previous frame's touch position, so that deltaPos can be the X movement for a single frame.
    /// </summary>
    Vector2 lastPos = new Vector2(0, 0);
    /// <summary>
    /// Pan limits in world X. They are refreshed only while Stable, in ShowValidButtons.
    /// </summary>
    public float leftMostX;
    public float rightMostX;
    float deltaPos;
    float deltaTime;
    float startTime;
    float endTime;

    public float moveTo;
    /// <summary>
    /// Release speed in screen units per second. While coasting it is multiplied by friction every
    /// frame.
    /// </summary>
    public float moveSpeed;
    /// <summary>
    /// Scales pixel movement to world units and also sets the Lerp factor during dragging and
    /// coasting.
    /// </summary>
    public float dragMultiplier = 0.02f;
    public float resetSnapMultiplier = 0.01f;
    public float friction = 0.1f;
    /// <summary>
    /// How far past the limits a drag can pull the camera. After release the camera is brought back
    /// to the limit.
    /// </summary>
    public float maxDeviationFromLimit = 2.0f;

    public GameObject leftButton;
    public GameObject rightButton;

    void Start()
    {
        // The camera starts at the shelter.
        float startX = GameAreas.GetInstance().GetAreaLocation(GameArea.Shelter).position.x;
        // Only X is taken from the shelter; the camera keeps its own Y and Z.
        Vector3 targetPos = transform.position;
        targetPos.Set(startX, transform.position.y, transform.position.z);
        transform.position = targetPos;

        ShowValidButtons();
    }
    void OnEnable()
    {
        // Subscribed in OnEnable and removed in both OnDisable and OnDestroy, so an unlock
        // refreshes limits and buttons only while this component is enabled.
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
        // Skipped while the camera moves, so the limits stay fixed during a drag or a coast and no
        // buttons appear over a moving camera.
        if (currentState != PageState.Stable)
        {
            return;
        }
        GameArea minArea = GameAreas.GetInstance().GetLeftMostArea();
        GameArea maxArea = GameAreas.GetInstance().GetRightMostArea();
        leftMostX = GameAreas.GetInstance().GetAreaLocation(minArea).transform.position.x;
        rightMostX = GameAreas.GetInstance().GetAreaLocation(maxArea).transform.position.x;
        // A button shows only when the camera can still move that way; at the left limit, for
        // example, the left button is hidden.
        leftButton.SetActive(transform.position.x > leftMostX);
        rightButton.SetActive(transform.position.x < rightMostX);

    }
    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            // Only the first touch is used; any other finger is ignored.
            Touch touch = Input.touches[0];

            // Stop if the mouse is over a UI element.
            if (InputManager.GetInstance().IsPointerOverUIObject(touch.position.x, touch.position.y))
            {
                // A touch over UI is ignored unless a drag was being held, in which case it is
                // released as if the touch had ended.
                if (currentInputState == InputState.IsHeldDown)
                {
                    currentInputState = InputState.UpThisFrame;
                    endTime = Time.time;
                    deltaTime = endTime - startTime;
                    // Speed is the whole drag's distance over the whole touch time; a zero elapsed
                    // time yields infinity or NaN, which later code guards against.
                    float swipeSpeed = (endPos.x - startPos.x) / deltaTime;

                    OnRelease(swipeSpeed);
                    // Clearing deltaPos stops the last per-frame offset from being applied again.
                    deltaPos = 0;
                }

            }
            else
            {
                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        currentInputState = InputState.DownThisFrom;
                        startTime = Time.time;
                        startPos = touch.position;
                        // endPos starts from the mouse position, not the touch, and is replaced on
                        // the first Moved or Stationary frame.
                        endPos = Input.mousePosition;
                        lastPos = endPos;
                        deltaPos = 0;
                        currentState = PageState.Dragging;
                        break;
                    case TouchPhase.Moved:
                    case TouchPhase.Stationary:
                        currentInputState = InputState.IsHeldDown;
                        endPos = touch.position;
                        // A finger that holds still gives zero, so the camera stops while the
                        // touch is held.
                        if (lastPos == endPos)
                        {
                            deltaPos = 0;
                        }
                        else
                        {
                            // Positive when the finger moves right. Dragging subtracts it, so the
                            // camera moves opposite to the finger.
                            deltaPos = endPos.x - lastPos.x;
                        }
                        lastPos = endPos;
                        break;
                    case TouchPhase.Ended:
                        currentInputState = InputState.UpThisFrame;
                        endTime = Time.time;
                        deltaTime = endTime - startTime;

                        float swipeSpeedA = (endPos.x - startPos.x) / deltaTime;

                        OnRelease(swipeSpeedA);
                        deltaPos = 0;
                        break;
                }

            }
        }
        switch (currentState)
        {
            case PageState.Dragging:

                HideIndicators();
                if (transform.position.x < leftMostX - maxDeviationFromLimit)
                {
                    moveTo = leftMostX - maxDeviationFromLimit;
                    transform.position = new Vector3(moveTo, transform.position.y, transform.position.z);
                }
                else if (transform.position.x > rightMostX + maxDeviationFromLimit)
                {
                    moveTo = rightMostX + maxDeviationFromLimit;
                    transform.position = new Vector3(moveTo, transform.position.y, transform.position.z);
                }
                else
                {
                    // Example: a 50 pixel move with dragMultiplier 0.02 sets a target 1 world unit
                    // to the left, which is then clamped to the overshoot band.
                    moveTo = transform.position.x - (deltaPos) * dragMultiplier;
                    if (moveTo < leftMostX - maxDeviationFromLimit)
                    {
                        moveTo = leftMostX - maxDeviationFromLimit;
                    }
                    else if (moveTo > rightMostX + maxDeviationFromLimit)
                    {
                        moveTo = rightMostX + maxDeviationFromLimit;
                    }
                    // Lerp starts at the target and moves toward the current position by
                    // Time.deltaTime times dragMultiplier, about 0.0003 at 60 frames per second.
                    // The camera therefore lands almost exactly on the target each frame.
                    transform.position = Vector3.Lerp(new Vector3(moveTo, transform.position.y, transform.position.z), transform.position, Time.deltaTime * dragMultiplier);
                }
                break;
            case PageState.ResettingToOldPos:
                // Snaps exactly onto moveTo before switching to Stable, which resumes the button
                // refresh.
                if (Mathf.Approximately(transform.position.x, moveTo))
                {
                    transform.position = new Vector3(moveTo, transform.position.y, transform.position.z);

                    currentState = PageState.Stable;
                    // we have reached the target
                }
                else
                {
                    // As in Dragging, the factor is tiny, so each frame covers nearly all of the
                    // remaining distance.
                    transform.position = Vector3.Lerp(new Vector3(moveTo, transform.position.y, transform.position.z), transform.position, Time.deltaTime * resetSnapMultiplier);
                }
                break;
            case PageState.Stable:
                // Runs every frame, which also brings back the buttons hidden during a drag.
                ShowValidButtons();
                break;
            case PageState.MovingToNewPos:
            case PageState.JumpingToNewPos:
                // if a swipe movement has been performed
                // we simply move the camera with the same "velocity"
                // we end up with something physics based.
                if (!Mathf.Approximately(moveSpeed, 0.0f))
                {
                    // With the default friction of 0.1 the speed falls tenfold each frame, for
                    // example 500, 50, 5, so the coast visibly lasts only a few frames.
                    moveSpeed *= friction;
                    moveTo = transform.position.x - moveSpeed * Time.deltaTime;
                    // The fling stops at the bounds.
                    moveTo = Mathf.Clamp(moveTo, leftMostX, rightMostX);
                    // A NaN speed, from a touch that neither moved nor took any time, makes the
                    // Lerp result NaN. In that case the position is kept.
                    Vector3 tentativePos = Vector3.Lerp(new Vector3(moveTo, transform.position.y, transform.position.z), transform.position, Time.deltaTime * dragMultiplier);
                    if (float.IsNaN(tentativePos.x))
                    {
                        tentativePos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                    }
                    transform.position = tentativePos;
                }
                // if there is no movement detected, we can simply stay put
                // since the position has already been updated somewhere else
                else
                {
                    // if the camera is to the left of the leftmost X axis
                    // relative to the level, we reset the camera to the left.
                    if (transform.position.x < leftMostX)
                    {
                        // Once the speed has died out, a camera outside the limits is snapped to
                        // the nearest limit instead of eased back.
                        moveSpeed = 0;
                        transform.position = new Vector3(leftMostX, transform.position.y, transform.position.z);
                        currentState = PageState.Stable;
                    }
                    else if (transform.position.x > rightMostX)
                    {

                        moveSpeed = 0;
                        transform.position = new Vector3(rightMostX, transform.position.y, transform.position.z);
                        currentState = PageState.Stable;
                    }
                    else
                    {
                        moveSpeed = 0;
                        currentState = PageState.Stable;
                    }

                }
                break;
        }
    }
    public void HideIndicators()
    {
        rightButton.SetActive(false);
        leftButton.SetActive(false);
    }
    /// <summary>
    /// Chooses between easing back from an overshoot and coasting. The speed is stored in both
    /// cases, although ResettingToOldPos does not read it.
    /// </summary>
    public void OnRelease(float speed)
    {
        if (transform.position.x < leftMostX)
        {
            moveTo = leftMostX;
            currentState = PageState.ResettingToOldPos;
        }
        else if (transform.position.x > rightMostX)
        {
            moveTo = rightMostX;
            currentState = PageState.ResettingToOldPos;
        }
        else
        {
            currentState = PageState.JumpingToNewPos;
        }

        moveSpeed = speed;
    }
}
