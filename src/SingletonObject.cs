/*
 * Survives scene loads. In Awake, any extra copy of the same component type destroys its own
 * GameObject, so the first copy is the one that remains.
 */
using UnityEngine;

public class SingletonObject : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(this);

        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }
}
