/*
 * Keeps this object alive across scene loads once Start runs.
 */
using UnityEngine;


public class DontDestory : MonoBehaviour {
    void Start ()
    {
        DontDestroyOnLoad(this);
    }

    void Update () {
	
	}
}
