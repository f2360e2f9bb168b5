/*
 * Plays the configured FMOD event once at this object's position whenever PlaySound is called.
 */
using UnityEngine;

public class DungeonButtonClickSound : MonoBehaviour {

	[FMODUnity.EventRef]
    public string buttonClick;

    public void PlaySound () {
        FMODUnity.RuntimeManager.PlayOneShot(buttonClick, transform.position);

    }
	
	
}
