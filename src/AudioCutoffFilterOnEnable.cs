/*
 * Applies the music cutoff filter only while this object is enabled.
 */
using UnityEngine;

public class AudioCutoffFilterOnEnable : MonoBehaviour
{
    void OnEnable()
    {
		WorldMusic.GetInstance().CutoffOn();
    }

    void OnDisable()
    {
		WorldMusic.GetInstance().CutoffOff();
    }
}
