/*
 * Spawns one ball from the Prefabs/Ball resource at start, at the spawner's x and a random height
 * from 0.5 to 3, and launches it from the right with a random size from 1 to 3.
 */
using UnityEngine;

public class RightBallSpawner : MonoBehaviour
{
    void Start()
    {
        float randomHeight = Random.Range(0.5f, 3.0f);
        GameObject ball = GameObject.Instantiate(Resources.Load("Prefabs/Ball", typeof(GameObject)), new Vector2(transform.position.x, randomHeight), Quaternion.identity) as GameObject;

        int ballSize = Random.Range(1, 4);
        
        if (ballSize == 4)
        {
            ballSize = 3;
        }

        //Launch the ball from the right with the chosen size
        ball.gameObject.GetComponent<BallScript>().spawnFromRight(ballSize);

    }

}
