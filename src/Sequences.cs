/*
 * Rises while rotating, then flattens, with a relative X move spanning those two seconds; plays
 * four times, alternating forward and back.
 */
using UnityEngine;
using DG.Tweening;

public class Sequences : MonoBehaviour {
    public Transform target;
    void Start () {
        Sequence mySequence = DOTween.Sequence();

        mySequence.Append(target.DOMoveY(2,1));
        mySequence.Join(target.DORotate(new Vector3(0,135,0),1));
        mySequence.Append(target.DOScaleY(.2f, 1));

        mySequence.Insert(0, target.DOMoveX(4, mySequence.Duration()).SetRelative());

        mySequence.SetLoops(4,LoopType.Yoyo);
    }
}
