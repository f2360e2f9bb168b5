using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Flashes a screen overlay when the player is hit: the image fades in, then out again.
/// </summary>
public class PlayerTakesDamageIndicator : MonoBehaviour
{
    public Image flashImage;
    public float flashAlpha = 0.5f;
    public float speed = 0.15f;

    public void ShowFlash()
    {
        // A hit during a flash starts it over instead of stacking fades on the same image.
        flashImage.DOKill();
        flashImage.DOFade(flashAlpha, speed).OnComplete(() => flashImage.DOFade(0f, speed));
    }
}
