/*
 * A projectile that moves along its own right axis at 4.5 units per second, destroys itself after
 * 5 seconds, and deals 10 damage to each AI or PlayerStateManager it touches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Snake : MonoBehaviour
{
    int damage = 10;
    float speed = 4.5f;
    float lifeTime = 5;

    void Start()
    {
        StartCoroutine(waitToDestroy());
    }

    void Update()
    {
        // Translate works in local space by default, so the spawn rotation sets the heading.
        transform.Translate(Vector3.right * Time.deltaTime * speed);
    }

    IEnumerator waitToDestroy()
    {
        yield return new WaitForSeconds(lifeTime);
        Destroy(gameObject);
    }

    void OnTriggerEnter(Collider other)
    {
        // The object is not destroyed on a hit, so it can damage several targets as it passes. The
        // two checks are separate, and an object with both components takes damage twice.
        AI hitAI = other.GetComponent<AI>();
        if(hitAI != null)
        {
            hitAI.TakeDamage(damage);
        }
        PlayerStateManager player = other.GetComponent<PlayerStateManager>();
        if(player != null)
        {
            player.TakeDamage(damage);
        }
    }
}
