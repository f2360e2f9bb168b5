using UnityEngine;

/// <summary>
/// Keyboard or joystick camera scrolling, bounded by the leftmost and rightmost unlocked areas with
/// an overshoot margin.
/// </summary>
public class MoveCamera : MonoBehaviour
{
    public SpatialIndices currentIndex;
    public PageState currentState;
    public float speed = 2.0f;
    public float maxDeviationFromLimit = 2.0f;
    public GameObject leftButton;
    public GameObject rightButton;

    public float leftMostX;
    public float rightMostX;

    void Start()
    {
        GameArea area = GameAreas.GetInstance().GetAreaWithSpatialIndex(currentIndex);
        // The camera starts at the area named by currentIndex.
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
        if (currentState != PageState.Stable)
        {
            return;
        }
        GameArea minArea = GameAreas.GetInstance().GetLeftMostArea();
        GameArea maxArea = GameAreas.GetInstance().GetRightMostArea();
        leftMostX = GameAreas.GetInstance().GetAreaLocation(minArea).transform.position.x;
        rightMostX = GameAreas.GetInstance().GetAreaLocation(maxArea).transform.position.x;
        leftButton.SetActive(transform.position.x > leftMostX);
        rightButton.SetActive(transform.position.x < rightMostX);
    }

    // Update is called once per frame
    void Update()
    {
        // Get buttons or joystick on the target device
        float horizontalAmount = 0;
        // Only Windows and macOS read an axis; on any other platform the amount stays 0 and the
        // camera only settles.
        if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {
            horizontalAmount = Input.GetAxis("MoveCameraWin");
        }
        else if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXEditor)
        {
            horizontalAmount = Input.GetAxis("MoveCameraMac");
        }

        // if there's no input, we wanna reset the camera position and stay put
        if (Mathf.Approximately(horizontalAmount, 0.0f))
        {
            // Called before the state is updated, so it acts on the state left from the previous
            // frame.
            ShowValidButtons();

            float x = transform.position.x;
            // if the camera is to the left of the leftmost X axis
            // relative to the level, we reset the camera to the left.
            if (x < leftMostX)
            {
                currentState = PageState.JumpingToNewPos;
                x = leftMostX;
                // Eases back toward the bound a fraction per frame rather than snapping.
                transform.position = Vector3.Lerp(transform.position, new Vector3(x, transform.position.y, transform.position.z), Time.deltaTime * speed);
            }
            // if the camera is to the right of the rightmost X axis
            // relative to the level, we reset the camera to the right.
            else if (x > rightMostX)
            {
                currentState = PageState.JumpingToNewPos;
                x = rightMostX;
                transform.position = Vector3.Lerp(transform.position, new Vector3(x, transform.position.y, transform.position.z), Time.deltaTime * speed);
            }
            // if this the camera is within bounds, we let it stay where it is.
            else
            {
                currentState = PageState.Stable;
            }
        }
        // otherwise, we want to modify the x axis depending on the time passed
        // and the input amound per frame.
        else
        {
            currentState = PageState.Dragging;

            // With speed 2 and a full axis of 1, the camera moves 2 units per second.
            float newX = transform.position.x + horizontalAmount * Time.deltaTime * speed;
            if (newX < leftMostX - maxDeviationFromLimit)
            {
                newX = leftMostX - maxDeviationFromLimit;
            }
            else if (newX > rightMostX + maxDeviationFromLimit)
            {
                newX = rightMostX + maxDeviationFromLimit;
            }
            // Guards against a NaN axis value reaching the transform.
            if (float.IsNaN(newX))
            {
                newX = transform.position.x;
            }
            transform.position = new Vector3(newX, transform.position.y, transform.position.z);
        }
    }

    /// <summary>
    /// Marks arrival at an area and refreshes the arrows.
    /// </summary>
    private void OnDoneMoving(SpatialIndices newIndex)
    {
        currentIndex = newIndex;
        currentState = PageState.Stable;
        ShowValidButtons();
    }
    public void HideIndicators()
    {
        rightButton.SetActive(false);
        leftButton.SetActive(false);
    }
}
