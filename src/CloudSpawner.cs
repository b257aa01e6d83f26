/*
 * Drifts the object right by 0.02 units each frame, so the speed depends on frame rate, and
 * destroys it once its x passes the object named cloudDestroyerboundry.
 */
using UnityEngine;

public class CloudSpawner : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x + 0.2f, transform.position.y, transform.position.z), 0.02f);

        if (transform.position.x > GameObject.Find("cloudDestroyerboundry").transform.position.x)
        {
            Destroy(gameObject);
        }
    }
}
