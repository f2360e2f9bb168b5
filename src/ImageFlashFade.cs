/*
 * Blinks the image while enabled, fading alpha to 0.5 and back to 0 in a loop that never ends on
 * its own.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class ImageFlashFade : MonoBehaviour {
    //Class that does the behaviour for a blinking notification light.
    public Image flashImage;
    /// <summary>
    /// Used both as fade time and wait, so a full blink takes twice this, 0.6 s by default.
    /// </summary>
    public float speed = 0.3f;

    void OnEnable() {
        StartCoroutine (flash ());
    }


    void Update () {
    }

    private IEnumerator flash() {
        while (true) {
            flashImage.DOFade (0.5f, speed);
            yield return new WaitForSeconds (speed);
            flashImage.DOFade (0f, speed);
            yield return new WaitForSeconds (speed);
        }
    }
}
