/*
 * Copies the target's position in LateUpdate each frame, after the moves made in Update; target
 * must be assigned.
 */
using UnityEngine;

public class SetToPosition : MonoBehaviour
{
    public Transform target;

    private void LateUpdate()
    {
        transform.position = target.position;
    }
}
