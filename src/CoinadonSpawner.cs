/*
 * On start, places one BallAdon prefab at a random height between 0.8 and 3, at either the left
 * edge (x = -4.2) or the right edge (x = 4.2). It then calls the matching spawn method on its
 * BallScript.
 */
using UnityEngine;

public class CoinadonSpawner : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        float ypos = Random.Range(0.8f, 3f);
        float xpos;
        GameObject ballAdon = (GameObject)Resources.Load("Prefabs/BallAdon", typeof(GameObject));
        // The integer overload excludes the upper bound, so the result is 1 or 2, giving an even
        // chance of either side.
        if (Random.Range(1,3)==1)
        {
            xpos = -4.2f;
            ballAdon = Instantiate(ballAdon, new Vector2(xpos, ypos), transform.rotation);
            ballAdon.gameObject.GetComponent<BallScript>().spawnFromLeft(3);
        }
        else
        {
            xpos = 4.2f;
            ballAdon = Instantiate(ballAdon, new Vector2(xpos, ypos), transform.rotation);
            ballAdon.gameObject.GetComponent<BallScript>().spawnFromRight(3);
        }
    }
}
