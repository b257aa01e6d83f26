/*
 * The rating prompt: Init shows the rating panel on every fifth launch count and leaves it hidden
 * otherwise.
 */
using UnityEngine;

public class RateGame : MonoBehaviour
{
    public GameObject ratePanel;

    public void Init(int gameOpenCounter)
    {
        if (gameOpenCounter % 5 == 0)
        {
            ratePanel.SetActive(true);
        }
    }
}
