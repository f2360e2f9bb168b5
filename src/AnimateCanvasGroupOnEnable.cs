/*
 * Each time the object is enabled, this fades its CanvasGroup from 0 to 1 and scales it from 0.8
 * to 1 over 0.3 seconds, ignoring input until the scale tween ends.
 */
using UnityEngine;
using DG.Tweening;

[RequireComponent(typeof(CanvasGroup))]
public class AnimateCanvasGroupOnEnable : MonoBehaviour
{
	void OnEnable()
	{
        CanvasGroup canvas = GetComponent<CanvasGroup>();
        // Input stays off during the tween, and the OnComplete callback below is the only place
        // that turns it back on.
        canvas.interactable = false;
        canvas.alpha = 0.0f;
        transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        canvas.DOFade(1.0f, 0.3f).SetEase(Ease.InSine);
        transform.DOScale(1.0f, 0.3f).SetEase(Ease.InSine).OnComplete(()=>
        {
            canvas.interactable = true;
        });
	}
}
