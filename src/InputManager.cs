/*
 * Chooses between swipe-drag and gamepad camera movement, and tells whether a screen point lies
 * over UI. Awake and OnResume run the same switch, so a change in gamepad state is picked up again
 * whenever OnResume is called. Whichever mover is disabled also hides its indicators.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class InputManager : MonoBehaviour
{
    public LayerMask myLayerMask;

	private static InputManager mInstance = null;

	public DragCamera swipeMovement;
	public MoveCamera controllerMovement;
    void Awake() {
        mInstance = this;

		if (DetectGamepad.GetInstance().RespondToGamepad()) {
			swipeMovement.HideIndicators();
			swipeMovement.enabled = false;
			controllerMovement.enabled = true;
		} else {
			controllerMovement.HideIndicators();
			swipeMovement.enabled = true;
			controllerMovement.enabled = false;
		}


    }

	public void OnResume() {

		if (DetectGamepad.GetInstance().RespondToGamepad()) {
			swipeMovement.HideIndicators();
			swipeMovement.enabled = false;
			controllerMovement.enabled = true;
		} else {
			controllerMovement.HideIndicators();
			swipeMovement.enabled = true;
			controllerMovement.enabled = false;
		}
	}

    public static InputManager GetInstance()
     {
         return mInstance;
     }

    /// <summary>
    /// Builds a pointer event at screen point (x, y) and raycasts it through the current
    /// EventSystem. Any single hit makes the result true.
    /// </summary>
    public bool IsPointerOverUIObject(float x, float y) {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(x, y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

        return results.Count > 0;
    }
}
