/*
 * A coroutine that jitters the camera vertically for duration seconds by up to ±0.5 × magnitude.
 * It then clears isShakeCamera on the first object found with the "Ball" tag and resets the camera
 * to (0, 0, -10).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public IEnumerator Shake(float duration, float magnitude)
    {
        float elapsed = 0.0f;
        while (elapsed < duration)
        {
            float x = Random.Range(-0.3f, 0.3f) * 1;
            float y = Random.Range(-0.5f, 0.5f) * magnitude;
            transform.position = new Vector3(0, y, -10);
            elapsed += Time.deltaTime;
            // Yielding resumes the loop on the next frame.
            yield return 0;
        }
        GameObject.FindGameObjectWithTag("Ball").GetComponent<BallScript>().isShakeCamera = false;
        transform.position = new Vector3(0, 0, -10);
    }
}
