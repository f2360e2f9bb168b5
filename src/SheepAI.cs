/*
 * Wanders a sheep back and forth between two markers, using two coroutines that start each other
 * in turn. idle sets the Idle trigger, sometimes bleats, and waits 10 to 20 seconds; walk then
 * picks a random x between leftEnd and rightEnd, faces that way by flipping the x scale, and moves
 * there before handing back to idle. Each enable starts a new idle loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FMODUnity;

public class SheepAI : MonoBehaviour
{
    public Animator mAnimator;
    public bool isWalking;

    public Transform rightEnd;
    public Transform leftEnd;
    public float StartXScale;

    public float direction = 1.0f;

    [EventRef]
    public string bleet;
    void OnEnable()
    {
        // The scale is captured on every enable, unflipped by the direction last walked, so a sheep
        // re-enabled while facing left keeps its base scale.
        StartXScale = direction * transform.localScale.x;
        StartCoroutine(idle());
    }

    IEnumerator idle()
    {
        float waitTime = Random.Range(10.0f, 20.0f);
        if(gameObject.activeSelf)
        {
            mAnimator.SetTrigger("Idle");

            // The roll is uniform from 0 to 1, so the bleat plays on about a quarter of the idle
            // calls.
            if(Random.Range(0.0f, 1.0f) > 0.75f)
            {
                RuntimeManager.PlayOneShot(bleet, transform.position);
            }
        }
        yield return new WaitForSeconds(waitTime);
        StartCoroutine(walk());
    }

    IEnumerator walk()
    {
        // leftEnd must lie left of rightEnd for the range to read naturally. The target keeps the
        // current y and z, so only x changes.
        float randomX = Random.Range(leftEnd.position.x, rightEnd.position.x);
        Vector3 targetPos = new Vector3(randomX, transform.position.y, transform.position.z);
        if(randomX > transform.position.x)
        {
            direction = 1;
        }
        else
        {
            direction = -1;
        }
        transform.localScale = new Vector3(direction * StartXScale, transform.localScale.y, transform.localScale.z);

        // A target within 0.3 units skips the Walk trigger, and the loop below never runs, so the
        // sheep goes straight back to idle.
        if(Vector3.Distance(targetPos, transform.position) > 0.3f)
        {
            mAnimator.SetTrigger("Walk");
        }

        yield return null;

        while(Vector3.Distance(targetPos, transform.position) > .3f)
        {
            // Moves at 0.5 units per second along x. MoveTowards never overshoots, so the loop
            // ends once the sheep is within 0.3 units of the target.
            transform.position = new Vector3(Mathf.MoveTowards(transform.position.x, targetPos.x, 0.5f * Time.deltaTime), transform.position.y, transform.position.z);
            yield return null;
        }
        mAnimator.SetTrigger("Idle");
        StartCoroutine(idle());
    }
}
