/*
 * Moves cubeA and cubeB back and forth forever, each offset by the same vector, using the DOMove
 * shortcut for one and a generic getter/setter tween for the other.
 */
using UnityEngine;
using DG.Tweening;

public class Basics : MonoBehaviour {
	
	public Transform cubeA;
	public Transform cubeB;
	// Use this for initialization
	void Start () {
        DOTween.Init(recycleAllByDefault: false, useSafeMode: true, logBehaviour: LogBehaviour.ErrorsOnly);
        cubeA.DOMove(new Vector3(-2,2,0),1).SetLoops(-1,LoopType.Yoyo).SetRelative();

        DOTween.To(()=>cubeB.position,x=>cubeB.position=x,new Vector3(-2,2,0),1).SetLoops(-1,LoopType.Yoyo).SetRelative();
    }
	
}
