/*
 * A companion cannon that trails the object named "Player" slightly below it. It leans 0.2 units
 * left or right while the first touch moves that way. While PlayerScript.instance.isDoubleCannon
 * is set and a touch is held before game over, it fires Bullet prefabs every BulletSpawnTime
 * seconds. Touching a Ball while the player is not ghosted ends the round through UIManager.
 */
using UnityEngine;

public class childPlayerScript : MonoBehaviour
{
    float timer;
    float delayTimer;
    float deltaX, deltaY;

    Rigidbody2D rb;
    GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        player = GameObject.Find("Player");
        // The fire interval is read once, so later PlayerPrefs changes take no effect on this
        // instance.
        delayTimer = PlayerPrefs.GetFloat("BulletSpawnTime");
    }

    // Update is called once per frame
    void Update()
    {
        if(PlayerScript.instance.isDoubleCannon)
        {
            if (Input.touchCount > 0 && !(UIManager.isGameover))
            {
                FireChildBullets();
            }
        }
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
        {
            var moveVector = Input.GetTouch(0).deltaPosition;

            Touch touch = Input.GetTouch(0);
            float x = touch.position.x;
            // The previous x is rebuilt from deltaPosition; for example, x = 300 with a delta of
            // -20 gives oldX = 320, so x < oldX picks the left offset.
            float oldX = touch.position.x - moveVector.x;
            if(x<oldX)
            {
                transform.position = Vector3.MoveTowards(transform.position, player.transform.position + new Vector3(-0.2f, -0.06f, 0), 0.17f);
            }
            else if(x>oldX)
            {
                transform.position = Vector3.MoveTowards(transform.position, player.transform.position+ new Vector3(0.2f, -0.06f, 0), 0.17f);
            }
        }
        else
        {
            // With no moving touch it returns to centre under the player, at most 0.17 units per
            // frame.
            transform.position = Vector3.MoveTowards(transform.position, player.transform.position + new Vector3(0, -0.06f, 0), 0.17f);
        }
    }
    void FireChildBullets()
    {
        Debug.Log("fire");
        // timer starts at 0, so the first call fires at once, and then once every delayTimer
        // seconds.
        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            GameObject bullet = (GameObject)Resources.Load("Prefabs/Bullet", typeof(GameObject));
            Instantiate(bullet, transform.position + new Vector3(0, 0.3f, 0), transform.rotation);
            timer = delayTimer;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        
        // The isGhost check stops repeated hits while the player blinks after a collision.
        if (collision.gameObject.tag == "Ball" && !PlayerScript.instance.isGhost)
        {
            Handheld.Vibrate();
            // The destroy is deferred, so the calls below still run this frame.
            Destroy(gameObject);
            Debug.Log("triggereddd from childplayer");
            PlayerScript.instance.BlinkplayerOnCollision(player);
            PlayerScript.instance.BlinkChildplayerOnCollision(gameObject);
            PlayerScript.instance.isGhost = true;
            PlayerScript.instance.isDoubleCannon = false;
            GameObject.Find("UImanager").GetComponent<UIManager>().gameOver(false);
            GameObject.Find("UImanager").GetComponent<UIManager>().isStopSlider = true;
            GameObject.Find("UImanager").GetComponent<UIManager>().slider.interactable = false;
        }
    }

}
