/*
 * Sets the shared music transition once at scene start to a value chosen in the inspector.
 */
using UnityEngine;

public class PlaySoundTrack : MonoBehaviour
{
    public float sceneValueForTransition;
    
    void Start()
    {
        WorldMusic.GetInstance().SetTransitionValue(sceneValueForTransition);
    } 
}
