/*
 * Loads every save slot when the scene starts.
 */
using UnityEngine;

public class testLoader : MonoBehaviour {
    void Start () {
        SaveLoadUtility.GetInstance().LoadAllSlots();
	}
}
