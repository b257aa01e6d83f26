/*
 * Counts game launches in PlayerPrefs and passes the updated count to the rating prompt.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class GameManager : MonoBehaviour
{
    public RateGame rateGame;

    // Start is called before the first frame update
    void Start()
    {
        Init();
    }

    public void Init()
    {
        // On the first launch the default of 0 is read, so rateGame receives 1.
        int cachedGameOpenCounter = PlayerPrefs.GetInt("gameOpenCounter", 0) + 1;
        PlayerPrefs.SetInt("gameOpenCounter", cachedGameOpenCounter);
        rateGame.Init(cachedGameOpenCounter);

    }

}
