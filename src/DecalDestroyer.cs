/*
 * Start runs as a coroutine that waits lifeTime seconds (0.2 by default) and then destroys this
 * object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class DecalDestroyer : MonoBehaviour {

    public float lifeTime = 0.2f;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(lifeTime);
        if (gameObject != null)
        {
            Destroy(gameObject);
        }
    }
}
