/*
 * Rotates the first two children clockwise by 10 degrees each frame while this object's x lies
 * between -0.75 and 0.4917392 inclusive.
 */
using UnityEngine;

public class initialPlayer : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if(gameObject.transform.position.x  >=-0.75f && gameObject.transform.position.x<= 0.4917392f)
        {
            transform.GetChild(0).transform.Rotate(Vector3.forward * -10);
            transform.GetChild(1).transform.Rotate(Vector3.forward * -10);

        }
    }
}
