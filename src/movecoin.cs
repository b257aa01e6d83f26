using UnityEngine;

public class movecoin : MonoBehaviour
{
    GameObject coinLbl;
    // Use this for initialization
    void Start()
    {
        coinLbl = GameObject.Find("dollarCoin");
    }

    // Update is called once per frame
    void Update()
    {

        //Move coin to the dollar coin icon detination
        transform.position = Vector3.MoveTowards(transform.position, coinLbl.transform.position, 0.2f);
        Destroy(this.gameObject, 1.0f);
    }
}
