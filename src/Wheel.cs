using UnityEngine;

/// <summary>
/// Spins the wheel in proportion to how far the object moved along x since the last frame.
/// </summary>
public class Wheel : MonoBehaviour {

    float lastX;
    void OnEnable()
    {
        lastX = transform.position.x;
    }

    // Update is called once per frame
    void Update ()
    {
        float deltaX = transform.position.x - lastX;
        // Abs means moving left or right spins the same way. Example: 0.01 units gives
        // 0.01 × 20000 / 60 ≈ 3.3 degrees, whatever the frame rate.
        transform.Rotate(0, 0, Mathf.Abs(deltaX) * 20000 / 60);
        lastX = transform.position.x;
	}
}
