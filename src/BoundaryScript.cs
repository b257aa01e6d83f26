/*
 * Moves the objects named LeftBoundry and RightBoundry to the screen edges for the current camera
 * size and aspect ratio.
 */
using UnityEngine;

public class BoundaryScript : MonoBehaviour
{
    void Awake()
    {
        if (gameObject.name == "RightBoundry")
        {
            Vector2 positionRight = transform.position;
            positionRight.x = Camera.main.orthographicSize * 1.17f * Screen.width / Screen.height;
            transform.position = positionRight;
        }
        if (gameObject.name == "LeftBoundry")
        {
            Vector2 positionLeft = transform.position;
            // The signs cancel to -0.84 times size times aspect, about -7.5 for size 5 at 16:9.
            positionLeft.x = -Camera.main.orthographicSize * 0.84f * -Screen.width / -Screen.height;
            transform.position = positionLeft;
        }
    }
}
