/*
 * Controls the player's cannon in a 2D ball-shooting game, reading its setup from PlayerPrefs.
 * Each frame Update keeps the cannon between the boundaries and follows the first touch. While a
 * touch is held it fires volleys on a timer, drains the power-up progress bars and decides when
 * new ball spawners and add-on spawners appear. Ball spawners switch between a left and a right
 * prefab, and isLeftSpawnerSet records which side came last. OnTriggerEnter2D handles contact: a
 * ball ends the game unless ghost mode is on, coins add to the saved totals, and add-on pickups
 * set flags and create radial bars on the Canvas. Update counts those bars down and clears the
 * flags when they run out. Start must run FireBasePower before it copies the delay values into the
 * running timers.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PlayerScript : MonoBehaviour
{
    // New Balls var
    public bool ISNewBallSpawn;



    public bool childCollisionDetected;
    private Vector3 playerPos;
    public float rotateSpeed = 10.0f;
    public float playerSpeed;
    /// <summary>
    /// Seconds between volleys while touching, read from the BulletSpawnTime preference; timer
    /// counts down from this value.
    /// </summary>
    private float delayTimer;
    private float timer;
    /// <summary>
    /// Seconds between ball-spawn checks, chosen by game level in FireBasePower; balltimer counts
    /// down from it.
    /// </summary>
    private float balldelayTimer;
    private float balltimer;
    
    /// <summary>
    /// True after a left spawner was created, false after a right one; the spawn code reads it to
    /// pick the opposite side next.
    /// </summary>
    public bool isLeftSpawnerSet =false;
    /// <summary>
    /// Single shared instance, claimed by the first PlayerScript to wake.
    /// </summary>
    public static PlayerScript instance;
    [SerializeField]private int CoinAmountCounter;
    float deltaX,deltaY;
    public Text scoretext;
     GameObject bullet;
    public bool isAddonSpawned;
    private Rigidbody2D rb;
    private int ballCount;
    public bool isScreenLaunched;
    public int layercount;
    /// <summary>
    /// Coin value of the most recent pickup or treasure coin, taken from coinAmountList by sprite
    /// index, or 1 when the list has no such entry.
    /// </summary>
    private int coinIncrementNo;
    public Text CoinAmt;
    /// <summary>
    /// Sorting order for floating pickup text; it starts at 5 and grows by one per coin, so a newer
    /// popup draws above older ones.
    /// </summary>
    private int coinlayer;
    /// <summary>
    /// Four hardness thresholds (20%, 40%, 60% and 80% of the saved total), filled in by
    /// calculateBalladon and compared with UIManager.TotalHadnessOfBalls in SpawnAddons.
    /// </summary>
    [SerializeField] int[] addonspawn;
    /// <summary>
    /// isAddon1 to isAddon4 each mark that the matching threshold has already produced an add-on
    /// spawner, so each threshold fires once per scene.
    /// </summary>
    bool isballAdon, isAddon1, isAddon2, isAddon3, isAddon4;
    int randno;
    float xOffset,shootAngle,yOffset;
    /// <summary>
    /// Power-up state: isFreeze holds balls in place, isDoubleCannon shows dbCannon, and isGhost
    /// makes ball contact harmless.
    /// </summary>
    public bool isPlayerMoving, isFreeze,isDoubleCannon,isGhost;
    private bool isFireLeftRightBullets;
   float resettime,delayresetTimer;
    /// <summary>
    /// Active radial progress bars. Each stays null until its add-on is picked up and compares
    /// equal to null again once destroyed, which stops its countdown in Update.
    /// </summary>
    public GameObject freezeradial,doublecannonradial,extraShots,ghost;
    /// <summary>
    /// Progress bar prefabs by index: 0 freeze, 1 double cannon, 2 extra shots, 4 ghost.
    /// </summary>
    public GameObject[] adonProgressbar;
    /// <summary>
    /// The most recent add-on spawner instance; any add-on or coin pickup destroys it.
    /// </summary>
    GameObject ballAddon;
    public GameObject[]wheel;

    /// <summary>
    /// spawntimer is shared: the right-side ball spawn and the add-on check both decrement it and
    /// reset it to spawndelayTimer (0.15 s). freezeamt, cannonamt, extraShotsAmt and ghostAmt run
    /// from 100 down to 0.
    /// </summary>
    float spawndelayTimer, spawntimer,freezeamt,cannonamt,extraShotsAmt,ghostAmt;
    [SerializeField]
    public GameObject dbCannon; 
    /// <summary>
    /// Static, so other scripts can read it without a reference; a treasure pickup sets it and
    /// Start resets it.
    /// </summary>
    public static bool isCoinBank;

    /// <summary>
    /// coinsArr entries line up by index with initialsceneUIManager.coinAmountList. bulletArray is
    /// indexed by the number in the saved cannon image name.
    /// </summary>
    public Sprite[] coinsArr,bulletArray;
    Sprite bulletimage;
    private void Awake()
    {
        // Runs before the singleton check, so the scene starts with a left spawner from the very
        // first component to wake.
        SpawnLeftBall();
        if (instance == null)
            instance = this;
        else
        {
            // Destroy(this) removes only this component; the GameObject and its other components
            // stay.
            Destroy(this);
        }


    }
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("player image name: " + PlayerPrefs.GetString("CannonImage"));
        // GetString returns an empty string when the key was never saved, so without a saved
        // choice the cannon keeps its default sprite and colliders.
        if(PlayerPrefs.GetString("CannonImage") != "")
        {
            // The saved name is split on '_' and its second part serves as both the sprite name
            // and the bullet index, e.g. "cannon_3" loads Sprites/3 and bulletArray[3]. The name
            // therefore needs an underscore followed by an integer within bulletArray's range.
            string[] spriteArr = PlayerPrefs.GetString("CannonImage").Split('_');
            Debug.Log("cannon name: " + PlayerPrefs.GetString("CannonImage"));
            string spriteName = spriteArr[1];
            Debug.Log("new cannon name: " + spriteName);
            bulletimage = bulletArray[int.Parse(spriteArr[1])];
            Debug.Log("new bullet name: " + bulletimage.name);
            gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/"+spriteName);

            //single cannon
            this.gameObject.AddComponent<PolygonCollider2D>();
            this.gameObject.GetComponent<PolygonCollider2D>().isTrigger = true;


            //new cannon
            for(int i=0;i <2; i++)
            {
                // The first two children get the sprite named "<index>_1", e.g. "3_1", and their
                // own trigger colliders; the cannon needs at least two children.
                spriteName = spriteArr[1] + "_" + 1;
                GameObject child = this.gameObject.transform.GetChild(i).gameObject;
                child.AddComponent<PolygonCollider2D>();
                child.GetComponent<PolygonCollider2D>().isTrigger = true;
                child.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/" + spriteName);
            }
        }
        
       childCollisionDetected = false;
      
        // SpawnRightBall sets isLeftSpawnerSet to false here, but the line further down sets it
        // back to true. As a result, the first spawn from Update or SpawnBallinScene goes to the
        // right side again.
        SpawnRightBall();
        // Must come before the timer copies below: it sets delayTimer and balldelayTimer, which
        // timer and balltimer start from.
        FireBasePower();
        isPlayerMoving = false;
        isAddonSpawned = false;
        isAddon1 = false;
        isAddon2 = false;
        isAddon3 = false;
        isAddon4 = false;
        isGhost = false;
        isFreeze = false;
        isFireLeftRightBullets = false;
        isDoubleCannon = false;
        layercount = 5;
        isScreenLaunched = true;
        // Reset explicitly because the field is static and would otherwise keep its value from an
        // earlier scene load.
        isCoinBank = false;
       
        playerPos = transform.position;
        coinlayer = 5;
        resettime = delayresetTimer;
        timer = delayTimer;
        isLeftSpawnerSet = true;
        rb = GetComponent<Rigidbody2D>();
        balltimer = balldelayTimer;
        spawndelayTimer = 0.15f;
        spawntimer = spawndelayTimer;
        Debug.Log("spawn time: " + timer);
        // Builds the add-on thresholds from the saved TOTALBALLHARDNESS.
        calculateBalladon();

    }
   
    // Update is called once per frame
    void Update()
    {
        // The x of the LeftBoundry object is mirrored for the right edge. For example, borders.x =
        // -2.5 lets the cannon move within [-2.6, 2.6], or [-2.6, 2.5] when dbCannon is assigned.
        Vector3 borders = GameObject.FindWithTag("LeftBoundry").transform.position;
        // The check is on whether the reference is assigned, not on whether the double cannon is
        // active.
        if (dbCannon == null)
        {
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, borders.x - 0.1f, -borders.x + 0.1f), transform.position.y, 0);
        }
        else
        {
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, borders.x - 0.1f, -borders.x), transform.position.y, 0);
        }

        if (Input.touchCount > 0 )
        {
            isPlayerMoving = true;
            // The fire timer only runs while a finger is down. For example, with delayTimer 0.2,
            // holding fires about five volleys per second; with 0 (preference unset) it fires
            // every frame.
            timer -= Time.deltaTime;
            if (timer <= 0 && !UIManager.isGameover)
            {
                fireBullets();

                // SoundCounter 0, which is also the default when unset, means sound is on.
                if (PlayerPrefs.GetInt("SoundCounter") == 0)
                {
                    // Each shot gets its own AudioSource, removed once the clip has played, so
                    // rapid shots can overlap.
                    AudioSource soundback = gameObject.AddComponent<AudioSource>();
                    soundback.clip = Resources.Load<AudioClip>("Music&Sound/fireBullet");
                    soundback.volume = 0.1f; ;
                    soundback.Play();
                    Destroy(soundback, soundback.clip.length);
                }
               
                timer = delayTimer;
            }

            //player movement on touch
            Touch touch = Input.GetTouch(0);
            Vector3 touchPosition = Camera.main.ScreenToWorldPoint(touch.position);
            
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    // Stores the finger's offset from the cannon so that dragging moves it
                    // relatively instead of snapping it under the finger.
                    deltaX = touchPosition.x - transform.position.x;
                    break;

                case TouchPhase.Moved:
                    // Only x follows the finger; MovePosition moves the Rigidbody2D and keeps the
                    // current height.
                    rb.MovePosition(new Vector2(touchPosition.x - deltaX, transform.position.y));
                    
                    break;

                case TouchPhase.Ended:
                    rb.velocity = Vector2.zero;
                    break;

            }
                  
        }
        else
        {
            isPlayerMoving = false;
        }

        if (dbCannon != null)
        {

            // Copies the main cannon's colour, including the ghost alpha, to the double cannon and
            // its first two children every frame.
            dbCannon.GetComponent<Renderer>().material.color=gameObject.GetComponent<Renderer>().material.color;
            dbCannon.transform.GetChild(0).gameObject.GetComponent<Renderer>().material.color = gameObject.GetComponent<Renderer>().material.color;
            dbCannon.transform.GetChild(1).gameObject.GetComponent<Renderer>().material.color = gameObject.GetComponent<Renderer>().material.color;
        }

        //freeze countdown

        
       
        if (freezeradial != null)
        {
            // Drains 10 units per second from 100, so freeze lasts about 10 seconds; fillAmount
            // shows the remaining fraction from 0 to 1.
            freezeamt = freezeamt - 10 * Time.deltaTime;
            freezeradial.GetComponent<Image>().fillAmount = freezeamt / 100;
            // Game over also ends the freeze early, so balls are released when the run stops.
            if (freezeamt <= 0 || UIManager.isGameover)
            {
                isFreeze = false;
                GameObject[] balls = GameObject.FindGameObjectsWithTag("Ball");
                ballCount = balls.Length;
                for (int i = 0; i < balls.Length; i++)
                {
                    
                    // Releases every ball, not only the frozen ones, and gives each gravity scale
                    // 0.4.
                    balls[i].GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                    balls[i].GetComponent<Rigidbody2D>().gravityScale = 0.4f;
                    balls[i].GetComponent<BallScript>().isrotate = false;

                    if (balls[i].transform.position.x >= 3.35f)
                    {
                        // Balls at x 3.35 or beyond are removed when the freeze ends. Destroy is
                        // deferred to the end of the frame, so the position read in the next log
                        // line still works.
                        Destroy(balls[i]);
                        Debug.Log("ball position === " + balls[i].transform.position.x);
                        Debug.Log("destroy balls");
                    }
                    else if (balls[i].transform.position.x <= -2.5)
                    {
                        Debug.Log("ball position === " + balls[i].transform.position.x);
                        Debug.Log("destroy negative balls");
                    }
                }

                // Destroying the bar makes freezeradial compare equal to null, so this block stops
                // running from the next frame.
                Destroy(freezeradial);
            }
        
        }

        //double cannon countdown
        if (doublecannonradial != null)
        {
            // Drains 5 units per second, so the double cannon lasts about 20 seconds; unlike the
            // other bars it is not cut short by game over.
            cannonamt = cannonamt - 5 * Time.deltaTime;
            doublecannonradial.GetComponent<Image>().fillAmount = cannonamt / 100;
           
            if (cannonamt <= 0)
            {
                isDoubleCannon = false;
                Destroy(doublecannonradial);
                // dbCannon is non-null here because the double-cannon bar is only created when
                // dbCannon is assigned.
                dbCannon.SetActive(false);

            }
           
        }
        //extra shots
        if (extraShots != null)
        {
            // Extra shots last about 10 seconds; fireBullets reads isFireLeftRightBullets to add
            // the angled pair.
            extraShotsAmt = extraShotsAmt - 10 * Time.deltaTime;
            extraShots.GetComponent<Image>().fillAmount = extraShotsAmt / 100;
            if (extraShotsAmt <= 0  || UIManager.isGameover)
            {
                isFireLeftRightBullets = false;
                Destroy(extraShots);
            }
        }
        // ghost countdowm
        if (ghost != null)
        {
            ghostAmt = ghostAmt - 10 * Time.deltaTime;
            ghost.GetComponent<Image>().fillAmount = ghostAmt / 100;
            if (ghostAmt <= 0 || UIManager.isGameover)
            {
                isGhost = false;
                Destroy(ghost);
                // Restores full opacity on the cannon and its two children and moves it back to
                // layer 0 and sorting order 0.
                Color alpha = gameObject.GetComponent<Renderer>().material.color;
                alpha.a = 1.0f;
                gameObject.GetComponent<Renderer>().material.color = alpha;
                transform.GetChild(0).GetComponent<Renderer>().material.color = alpha;
                transform.GetChild(1).GetComponent<Renderer>().material.color = alpha;
                gameObject.layer = 0;
                gameObject.GetComponent<SpriteRenderer>().sortingOrder = 0;
                
            }
        }

        //spawning balls

        balltimer -= Time.deltaTime;
        // While frozen, every ball at or below 1.47 units above the cannon is pushed up 0.5 units
        // per frame, keeping held balls off the cannon.
        if (isFreeze)
        {
            GameObject[] balls = GameObject.FindGameObjectsWithTag("Ball");
            for(int i=0;i< balls.Length;i++)
            {
                if (balls[i].transform.position.y <= gameObject.transform.position.y+1.47)
                {
                    Vector3 temp = balls[i].transform.position;
                    temp.y = temp.y + 0.5f;
                    balls[i].transform.position = temp;
                   

                }
            }
            
        }
        GameObject[] ballsInScene = GameObject.FindGameObjectsWithTag("Ball");
        ballCount = ballsInScene.Length;
        // With fewer than three balls left and a score above zero, the spawn check runs this frame
        // instead of waiting for balltimer.
        if (ballCount<3 && GameObject.Find("UImanager").GetComponent<UIManager>().score>0)
        {
           
            balltimer = 0;
        }
        if (balltimer <= 0)
        {
            GameObject[] balls = GameObject.FindGameObjectsWithTag("Ball");
            int leafAmount=0, stoneAmount=0, ironAmount=0, totalHardless=0;
            int newBallAmt;

            // Sums weighted hardness: weight 1 counts hardness once, weight 2 twice and weight 3
            // three times. Add-on balls (BallAdon clones) and other weights are skipped. For
            // example, a weight-1 ball of hardness 10 plus a weight-2 ball of hardness 5 gives 20.
            for (int i=0;i<balls.Length;i++)
            {
                if (balls[i].name != "BallAdon(Clone)")
                {
                    if (balls[i].GetComponent<BallScript>().weight == 1)
                    {
                        leafAmount += balls[i].GetComponent<BallScript>().BallHardness;
                    }
                    else if (balls[i].GetComponent<BallScript>().weight == 2)
                    {
                        stoneAmount += (balls[i].GetComponent<BallScript>().BallHardness * 2);
                    }
                    else if (balls[i].GetComponent<BallScript>().weight == 3)
                    {
                        ironAmount += (balls[i].GetComponent<BallScript>().BallHardness * 3);
                    }
                }
            }
            totalHardless = leafAmount + stoneAmount + ironAmount;
            Debug.Log(" hardness of all balls in scene : "+totalHardless);
            // Ten percent of the saved total hardness in integer math; for example, 250 gives 25.
            newBallAmt =( PlayerPrefs.GetInt("TOTALBALLHARDNESS") * 10) / 100;
            Debug.Log("10% of " + newBallAmt + " of total hardness: " + PlayerPrefs.GetInt("TOTALBALLHARDNESS"));
            if (((totalHardless < newBallAmt) && !UIManager.isGameover) || (ballCount<2 && !UIManager.isGameover))
            {
                Debug.Log("need to spawn balls");
                // Within the outer condition, a spawn happens only when fewer than two balls
                // remain; low hardness alone leads just to the log line.
                if (ballCount < 2)
                {
                    {
                        if (isLeftSpawnerSet)
                        {
                            Debug.Log("need to spawn ballsssss right");
                            // A right-side spawn waits for the shared 0.15-second spawntimer,
                            // while a left-side spawn happens at once.
                            spawntimer -= Time.deltaTime;
                            if(spawntimer <=0)
                            {
                                SpawnRightBall();
                                spawntimer = spawndelayTimer;
                            }
                            
                        }
                        else
                        {
                            Debug.Log("need to spawn ballsssss left");
                            SpawnLeftBall();

                        }
                    }
                   
                }

            }

            // Restarts the interval whether or not anything was spawned.
            balltimer = balldelayTimer;
        }

        // spawn addoons wrt score
        spawntimer -= Time.deltaTime;
        // Checks add-on thresholds every 0.15 seconds rather than every frame.
        if(spawntimer <=0)
        {
            SpawnAddons();
            spawntimer = spawndelayTimer;
        }
        
    }
    /// <summary>
    /// Same side-switching spawn as in Update, but triggered at fewer than three balls and without
    /// the hardness sum. Each call subtracts one frame's deltaTime, so it is meant to be called
    /// once per frame.
    /// </summary>
    public void SpawnBallinScene()
    {
        balltimer -= Time.deltaTime;
        if (balltimer <= 0)
        {
            
            Debug.Log("need to spawn ballsssss");
            GameObject[] balls = GameObject.FindGameObjectsWithTag("Ball");
            ballCount = balls.Length;
            if (ballCount< 3 && !UIManager.isGameover)
            {
                Debug.Log("need to spawn balls");
                {
                    if (isLeftSpawnerSet == true)
                    {
                        Debug.Log("need to spawn ballsssss right");
                        spawntimer -= Time.deltaTime;
                        if (spawntimer <= 0)
                        {
                            SpawnRightBall();
                            spawntimer = spawndelayTimer;
                        }

                    }
                    else
                    {
                        Debug.Log("need to spawn ballsssss left");
                        SpawnLeftBall();

                    }
                }
                

            }

            balltimer = balldelayTimer;
        }
    }
    /// <summary>
    /// The else-if chain spawns at most one add-on per call, and each threshold fires once.
    /// addonspawn needs at least four entries, which calculateBalladon provides.
    /// </summary>
    void SpawnAddons()
    {
        if (addonspawn.Length != 0)
        {
            if (addonspawn[0] <=UIManager.TotalHadnessOfBalls  && !isAddon1)
            {
                isAddon1 = true;
                SpawnBallAdon();
            }
            else if (addonspawn[1] <= UIManager.TotalHadnessOfBalls && !isAddon2)
            {
                isAddon2 = true;
                SpawnBallAdon();
            }
            else if (addonspawn[2] <= UIManager.TotalHadnessOfBalls && !isAddon3)
            {
                isAddon3 = true;
                SpawnBallAdon();
            }
            else if (addonspawn[3] <= UIManager.TotalHadnessOfBalls && !isAddon4)
            {
                isAddon4 = true;
                SpawnBallAdon();
            }
        }
    }

    void SpawnBallAdon()
    {
        // Keeps the new instance in ballAddon so that a later pickup can destroy it.
        ballAddon =(GameObject)Resources.Load("Prefabs/BallAdonSpawner",typeof(GameObject));
        ballAddon = Instantiate(ballAddon, transform.position, transform.rotation);
    }

    void calculateBalladon()
    {
        // Thresholds step by 20 percentage points: for a total hardness of 500, the entries become
        // 100, 200, 300 and 400. Multiplication comes before division, so integer rounding happens
        // only once.
        addonspawn = new int [4];
        int lasttotal = 0;
        int incrementvalue = 20;
        for (int i = 0; i < addonspawn.Length; i++)
        {
            
                
            if (i > 0)
            {
                lasttotal = lasttotal + incrementvalue;
            }
            else
            {
                lasttotal = 20;
            }
            int currAddonSpawn = PlayerPrefs.GetInt("TOTALBALLHARDNESS") * lasttotal/100;
            addonspawn[i] = currAddonSpawn;
        }
    }
    public void spawnmoreBall()
    {
        GameObject[] balls = GameObject.FindGameObjectsWithTag("Ball");
        ballCount = balls.Length;
        int leafAmount = 0, stoneAmount = 0, ironAmount = 0;

        for (int i = 0; i < balls.Length; i++)
        {
            if (balls[i].name != "BallAdon(Clone)")
            {
                if (balls[i].GetComponent<BallScript>().weight == 1)
                {
                    leafAmount += balls[i].GetComponent<BallScript>().BallHardness;
                }
                else if (balls[i].GetComponent<BallScript>().weight == 2)
                {
                    stoneAmount += (balls[i].GetComponent<BallScript>().BallHardness * 2);
                }
                else if (balls[i].GetComponent<BallScript>().weight == 3)
                {
                    ironAmount += (balls[i].GetComponent<BallScript>().BallHardness * 3);
                }
            }
        }

       
        if (!UIManager.isGameover)
        {
            int newBallAmt = (PlayerPrefs.GetInt("TOTALBALLHARDNESS") * 10) / 100;
            Debug.Log("10% of " + newBallAmt + " of total hardness: " + PlayerPrefs.GetInt("TOTALBALLHARDNESS"));

            // With fewer than two balls, it clears the guard and spawns one ball on the side
            // opposite the last spawner.
            if(ballCount<2)
            {
                ISNewBallSpawn = false;
                BallSpwanDirection();

            }
            
        }
    }
    private void BallSpwanDirection()
    {
        if(!ISNewBallSpawn)
        {
            ISNewBallSpawn = true;
            var num=UnityEngine.Random.Range(1,2);
            // If the last spawner was on the left, the new one goes right, and the other way
            // round.
            if(isLeftSpawnerSet)
            {
                SpawnRightBall();
            }
            else
            {
                SpawnLeftBall();
            }
        }
    }
    void SpawnLeftBall()
    {
       // Left spawners appear at the fixed point (-4.1, 2.13), right ones at (4.1, 2.13).
       Instantiate((GameObject)Resources.Load("Prefabs/LeftBallSpawner", typeof(GameObject)), new Vector2(-4.1f, 2.13f), transform.rotation);
       isLeftSpawnerSet = true;
        // Removes one object tagged rightballspawner, so the new left spawner replaces the right
        // one.
        Destroy(GameObject.FindGameObjectWithTag("rightballspawner"));
    }


    void SpawnRightBall()
    {
        GameObject spawner = (GameObject)Resources.Load("Prefabs/RightBallSpawner", typeof(GameObject));
        spawner = Instantiate(spawner, new Vector2(4.1f, 2.13f), spawner.transform.rotation);
        isLeftSpawnerSet = false;
        // Mirrors SpawnLeftBall: marks the right side and removes the left spawner.
        Destroy(GameObject.FindGameObjectWithTag("leftballspawner"));
    }
    public void fireBullets()
    {
        // The sprite is set on the loaded prefab itself, so every Instantiate in this method uses
        // bulletimage.
        bullet = (GameObject)Resources.Load("Prefabs/Bullet", typeof(GameObject));
        bullet.GetComponent<SpriteRenderer>().sprite = bulletimage;
        // The centre bullet starts half a unit above the cannon and takes the cannon's rotation.
        Instantiate(bullet, transform.position + new Vector3(0, 0.5f, 0), transform.rotation);

        if (isFireLeftRightBullets)
        {
            int offset = 15;
            // Extra shots add two bullets tilted 15 degrees either way. The prefab's rotation is
            // changed directly, but later bullets use the cannon's rotation or
            // Quaternion.identity, so the leftover tilt does not carry over.
            bullet.transform.rotation = Quaternion.Euler(0, 0, offset);
            Instantiate(bullet, transform.position + new Vector3(0, 0.5f, 0), bullet.transform.rotation);
            bullet.transform.rotation = Quaternion.Euler(0, 0, -offset);
            Instantiate(bullet, transform.position + new Vector3(0, 0.5f, 0), bullet.transform.rotation);
        }
        if (PlayerPrefs.GetInt("isspawnmorebullet") == 1)
        {
            // Bullet i goes at +0.1 when odd and -0.1 when even. From i = 3 upward, each i also
            // adds one more bullet per step reached, out to ±0.5 at i = 6. For example, a count of
            // 4 gives 1 + 1 + 2 + 3 = 7 extra bullets, all pointing straight up.
            int bulletCount = PlayerPrefs.GetInt("morebulletcount");
            Debug.Log("morebulletcount:   " + bulletCount);
            for (int i = 1; i <= bulletCount; i++)
            {
                if (i % 2 != 0)
                {
                    Instantiate(bullet, transform.position + new Vector3(0.1f, 0.5f, 0), Quaternion.identity);
                }
                else
                {
                    Instantiate(bullet, transform.position + new Vector3(-0.1f, 0.5f, 0), Quaternion.identity);
                }
                if (bulletCount >= 3 && i >= 3)
                {
                    if (i % 2 != 0)
                    {
                        Instantiate(bullet, transform.position + new Vector3(0.2f, 0.5f, 0), Quaternion.identity);
                    }
                    else
                    {
                        Instantiate(bullet, transform.position + new Vector3(-0.2f, 0.5f, 0), Quaternion.identity);
                    }
                }
                if (bulletCount >= 4 && i >= 4)
                {
                    if (i % 2 != 0)
                    {
                        Instantiate(bullet, transform.position + new Vector3(0.3f, 0.5f, 0), Quaternion.identity);
                    }
                    else
                    {
                        Instantiate(bullet, transform.position + new Vector3(-0.3f, 0.5f, 0), Quaternion.identity);
                    }
                }
                if (bulletCount >= 5 && i >= 5)
                {
                    if (i % 2 != 0)
                    {
                        Instantiate(bullet, transform.position + new Vector3(0.4f, 0.5f, 0), Quaternion.identity);
                    }
                    else
                    {
                        Instantiate(bullet, transform.position + new Vector3(-0.4f, 0.5f, 0), Quaternion.identity);
                    }
                }
                if (bulletCount >= 6 && i >= 6)
                {
                    if (i % 2 != 0)
                    {
                        Instantiate(bullet, transform.position + new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
                    }
                    else
                    {
                        Instantiate(bullet, transform.position + new Vector3(-0.5f, 0.5f, 0), Quaternion.identity);
                    }
                }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // if it hit ball then gameover
       
      
        if (collision.gameObject.tag == "Ball" && !isGhost)
        {
            // A ball hit vibrates the device, blinks the cannon (and the double cannon if active),
            // and ends the game through UIManager.
            Handheld.Vibrate();
            BlinkplayerOnCollision(this.gameObject);
            if (isDoubleCannon) BlinkChildplayerOnCollision(dbCannon);
            // Setting isGhost makes later ball contacts skip this branch, so gameOver runs once
            // per hit sequence.
            isGhost = true;
            GameObject.Find("UImanager").GetComponent<UIManager>().gameOver(false);
            GameObject.Find("UImanager").GetComponent<UIManager>().isStopSlider = true;
            GameObject.Find("UImanager").GetComponent<UIManager>().slider.interactable = false ;
        }
        else if (collision.gameObject.tag == "coinn")
        {
            if (PlayerPrefs.GetInt("SoundCounter") == 0)
            {
                AudioSource soundback = gameObject.AddComponent<AudioSource>();
                soundback.clip = Resources.Load<AudioClip>("Music&Sound/Coin_Pick_Up_Sound");
                soundback.volume = 1f; ;
                soundback.Play();
            }
            // Destroy is deferred, so the coin's sprite and position are still readable below.
            Destroy(collision.gameObject);
            int index = GetCoinIndexBasedOnCoinName(collision.gameObject.GetComponent<SpriteRenderer>().sprite.name);
            // The coin's value comes from coinAmountList at the sprite's index in coinsArr. An
            // unknown sprite maps to index 0, and a list that is empty or too short falls back to
            // 1.
            if (initialsceneUIManager.instance.coinAmountList.Count > 0 && initialsceneUIManager.instance.coinAmountList.Count > index)
            {
                coinIncrementNo =  initialsceneUIManager.instance.coinAmountList[index];
                
            }
            else
            {
                coinIncrementNo = 1;
            }
            // A diamond sprite adds one to the saved diamond count and still adds its coin value,
            // but shows no floating text.
            if(collision.gameObject.GetComponent<SpriteRenderer>().sprite.name == "diamond")
            {
                int dCount = PlayerPrefs.GetInt("diamond");
                dCount = dCount + 1;
                PlayerPrefs.SetInt("diamond", dCount);
                GameObject.Find("UImanager").GetComponent<UIManager>().diamondText.text = GameObject.Find("UImanager").GetComponent<UIManager>().ConvertNumber(dCount);


            }
            int Coin_score = PlayerPrefs.GetInt("Coins");
            Coin_score = Coin_score + coinIncrementNo;
            coinlayer = coinlayer + 1;
            PlayerPrefs.SetInt("Coins", Coin_score);
            if (collision.gameObject.GetComponent<SpriteRenderer>().sprite.name != "diamond")
            {
                GameObject.Find("UImanager").GetComponent<UIManager>().CoinText.text = GameObject.Find("UImanager").GetComponent<UIManager>().ConvertNumber(Coin_score);
                // The floating "$" text is placed where the coin was, sorted above earlier popups,
                // and removed after 0.8 seconds.
                GameObject coins =Instantiate((GameObject)Resources.Load("Prefabs/cointextpre", typeof(GameObject)), collision.gameObject.transform.position, transform.rotation);
                coins.GetComponent<TMPro.TextMeshPro>().sortingOrder = coinlayer;
                coins.GetComponent<TMPro.TextMeshPro>().text = "$" + coinIncrementNo.ToString();
                Destroy(coins, 0.8f);
            }
            Destroy(ballAddon);
        }
        else if (collision.gameObject.tag == "freezeballs")
        {
            if (PlayerPrefs.GetInt("SoundCounter") == 0)
            {
                AudioSource soundback = gameObject.AddComponent<AudioSource>();
                soundback.clip = Resources.Load<AudioClip>("Music&Sound/GainAddonSound");
                soundback.volume = 1f; ;
                soundback.Play();
            }
                Destroy(collision.gameObject);
            GameObject addontext = Instantiate((GameObject)Resources.Load("Prefabs/Adontextpre", typeof(GameObject)), collision.gameObject.transform.position, Quaternion.identity);
            addontext.GetComponent<TMPro.TextMeshPro>().sortingOrder = coinlayer;
            addontext.GetComponent<TMPro.TextMeshPro>().color = Color.blue;
            addontext.GetComponent<TMPro.TextMeshPro>().text = "Freeze";
            Destroy(addontext, 1.8f);
            // Destroys any running freeze bar, so a second pickup restarts the 10-second freeze at
            // full.
            CheckAddOnRedialAvailablility(freezeradial);
            isFreeze = true;
            freezeradial=Instantiate(adonProgressbar[0], new Vector2(-29f, -97f), Quaternion.identity);
            // With worldPositionStays false, the values (-29, -97) are kept as the bar's local
            // position inside the Canvas.
            freezeradial.transform.SetParent(GameObject.Find("Canvas").transform, false);
            freezeamt = 100f;
            Debug.Log("its freeze");
            resettime = delayresetTimer;
            GameObject[] balls = GameObject.FindGameObjectsWithTag("Ball");
            ballCount = balls.Length;
            // Freezes balls in a window scaled by screen aspect; the left expression has two minus
            // signs on the width and height that cancel. For example, with orthographic size 5 and
            // a 9:16 screen, the left edge is -5 × 0.8 × 0.5625 = -2.25, and the right edge is 5 ×
            // 1.18 × 0.5625 × 2/3 ≈ 2.21.
            float rightBoundry = Camera.main.orthographicSize * 1.18f * Screen.width / Screen.height;
            rightBoundry =rightBoundry - (rightBoundry/3);

            for (int i = 0; i < balls.Length; i++)
            { 
                
                if(balls[i].transform.position.x>=-Camera.main.orthographicSize * 0.8f * -Screen.width / -Screen.height && balls[i].transform.position.x <= rightBoundry)
                {
                    // FreezeAll locks position and rotation, and zero gravity keeps frozen balls
                    // from drifting once released by other code.
                    balls[i].GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
                    balls[i].GetComponent<Rigidbody2D>().gravityScale = 0f;
                    balls[i].GetComponent<BallScript>().isrotate = false;
                }
            }
            Destroy(ballAddon);
        }
        else if (collision.gameObject.tag == "doublecannon")
        {
            if (PlayerPrefs.GetInt("SoundCounter") == 0)
            {
                AudioSource soundback = gameObject.AddComponent<AudioSource>();
                soundback.clip = Resources.Load<AudioClip>("Music&Sound/GainAddonSound");
                soundback.volume = 1f; ;
                soundback.Play();
            }
            Destroy(collision.gameObject);
            GameObject addontext = Instantiate((GameObject)Resources.Load("Prefabs/Adontextpre", typeof(GameObject)), collision.gameObject.transform.position, Quaternion.identity);
            addontext.GetComponent<TMPro.TextMeshPro>().sortingOrder = coinlayer;
            addontext.GetComponent<TMPro.TextMeshPro>().text = "Double Cannon";
            Destroy(addontext, 1.8f);
            CheckAddOnRedialAvailablility(doublecannonradial);
            // Without an assigned dbCannon, the pickup still plays its sound and text, but no
            // double cannon or bar appears.
            if (dbCannon != null)
            {
                // The clone is switched off and then on again, so Unity's disable and enable
                // callbacks run on every pickup.
                dbCannon.SetActive(false);
                isDoubleCannon = true;
                Debug.Log("its double cannon");
                doublecannonradial = Instantiate(adonProgressbar[1], new Vector2(-29f, -187f), Quaternion.identity);
                doublecannonradial.transform.SetParent(GameObject.Find("Canvas").transform, false);
                cannonamt = 100f;
                Debug.Log("generate double cannon");
                if (!dbCannon.activeInHierarchy)
                {
                    dbCannon.SetActive(true);

                }
                // The clone copies the current sprites of the cannon and its two children, so it
                // matches whatever cannon was loaded in Start.
                dbCannon.GetComponent<SpriteRenderer>().sprite = this.GetComponent<SpriteRenderer>().sprite;
                dbCannon.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = this.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite;
                dbCannon.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = this.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite;

                // Child colliders are added only when missing, so repeated pickups do not stack
                // colliders.
                if (dbCannon.transform.GetChild(0).gameObject.GetComponent<CircleCollider2D>() == null)
                    dbCannon.transform.GetChild(0).gameObject.AddComponent<CircleCollider2D>();
                dbCannon.transform.GetChild(0).gameObject.GetComponent<CircleCollider2D>().isTrigger = true;
                if (dbCannon.transform.GetChild(1).gameObject.GetComponent<CircleCollider2D>() == null)
                    dbCannon.transform.GetChild(1).gameObject.AddComponent<CircleCollider2D>();
                dbCannon.transform.GetChild(1).gameObject.GetComponent<CircleCollider2D>().isTrigger = true;
            }
            else
            {
                Debug.Log("Null double cannon");
            }
            
            Destroy(ballAddon);
        }
        else if (collision.gameObject.tag == "extrashots")
        {
            if (PlayerPrefs.GetInt("SoundCounter") == 0)
            {
                AudioSource soundback = gameObject.AddComponent<AudioSource>();
                soundback.clip = Resources.Load<AudioClip>("Music&Sound/GainAddonSound");
                soundback.volume = 1f; ;
                soundback.Play();
            }
            Destroy(collision.gameObject);
            GameObject addontext = Instantiate((GameObject)Resources.Load("Prefabs/Adontextpre", typeof(GameObject)), collision.gameObject.transform.position, Quaternion.identity);
            addontext.GetComponent<TMPro.TextMeshPro>().sortingOrder = coinlayer;
            addontext.GetComponent<TMPro.TextMeshPro>().text = "ExtraShots";
            Destroy(addontext, 1.8f);
            CheckAddOnRedialAvailablility(extraShots);
            isFireLeftRightBullets = true;
            extraShots = Instantiate(adonProgressbar[2], new Vector2(-29f, -141f), Quaternion.identity);
            extraShots.transform.SetParent(GameObject.Find("Canvas").transform, false);
            extraShotsAmt = 100f;
            Destroy(ballAddon);
        }
        else if (collision.gameObject.tag == "coinBankAddon")
        {
            if (PlayerPrefs.GetInt("SoundCounter") == 0)
            {
                AudioSource soundback = gameObject.AddComponent<AudioSource>();
                soundback.clip = Resources.Load<AudioClip>("Music&Sound/GainAddonSound");
                soundback.volume = 1f; ;
                soundback.Play();
            }
            Destroy(collision.gameObject);
            GameObject addontext = Instantiate((GameObject)Resources.Load("Prefabs/Adontextpre", typeof(GameObject)), collision.gameObject.transform.position, Quaternion.identity);
            addontext.GetComponent<TMPro.TextMeshPro>().sortingOrder = coinlayer;
            addontext.GetComponent<TMPro.TextMeshPro>().text = "Treasure";
            Destroy(addontext, 1.8f);
            // The integer overload excludes the upper bound, so a treasure releases 8 to 11 coins.
            int numOfcoins = UnityEngine.Random.Range(8, 12);
            generateBankCoins(collision.gameObject.transform.position, numOfcoins);
            isCoinBank = true;
            Destroy(ballAddon);
        }
        else if (collision.gameObject.tag == "ghost")
        {
            if (PlayerPrefs.GetInt("SoundCounter") == 0)
            {
                AudioSource soundback = gameObject.AddComponent<AudioSource>();
                soundback.clip = Resources.Load<AudioClip>("Music&Sound/GainAddonSound");
                soundback.volume = 1f; ;
                soundback.Play();
            }
            Destroy(collision.gameObject);
            GameObject addontext = Instantiate((GameObject)Resources.Load("Prefabs/Adontextpre", typeof(GameObject)), collision.gameObject.transform.position, Quaternion.identity);
            addontext.GetComponent<TMPro.TextMeshPro>().sortingOrder = coinlayer;
            addontext.GetComponent<TMPro.TextMeshPro>().text = "Ghost";
            Destroy(addontext, 1.8f);
            CheckAddOnRedialAvailablility(ghost);
            isGhost = true;
            // Uses prefab index 4 and places the bar below the other three.
            ghost = Instantiate(adonProgressbar[4], new Vector2(-29f, -233.2f), Quaternion.identity);
            ghost.transform.SetParent(GameObject.Find("Canvas").transform, false);
            ghostAmt = 100f;
            // Half transparency on the cannon and its two children marks ghost mode; Update
            // restores full opacity when the bar runs out.
            Color alpha = gameObject.GetComponent<Renderer>().material.color;
            alpha.a = 0.5f;
            gameObject.GetComponent<Renderer>().material.color = alpha;
            transform.GetChild(0).GetComponent<Renderer>().material.color = gameObject.GetComponent<Renderer>().material.color;
            transform.GetChild(1).GetComponent<Renderer>().material.color = gameObject.GetComponent<Renderer>().material.color;
            Destroy(ballAddon);

        }

    }

    /// <summary>
    /// Linear search for the first coinsArr sprite with this name; returns 0 when there is no
    /// match.
    /// </summary>
    int GetCoinIndexBasedOnCoinName(string coinName)
    {
        Debug.Log("coin image name=====" + coinName);
        int coinIndex = 0;
        Debug.Log("coinarray size:  " + coinsArr.Length);
        for (int i=0;i<coinsArr.Length;i++)
        {
            Debug.Log("coin image inside=====" + coinsArr[i].name);
            if (coinsArr[i].name == coinName)
            {
                coinIndex = i;
                break;
            }
         }
        Debug.Log("index: " + coinIndex);
        return coinIndex;
    }
    void generateBankCoins(Vector3 pos, int coinsNum)
    {
        GameObject coin = (GameObject)Resources.Load("Prefabs/Coinbank", typeof(GameObject));
        int randomrotation = UnityEngine.Random.Range(-50, 50);
        for (int i = 1; i <= coinsNum; i++)
        {
            // Integer division splits the fan. For example, with 9 coins and a random step of 20,
            // coins 1 to 3 tilt -20, -40 and -60 degrees, and coins 4 to 9 tilt 80 to 180 degrees.
            if (i < coinsNum / 2)
            {
                coin.transform.rotation = Quaternion.Euler(0, 0, -i * randomrotation);
            }
            else
            {
                coin.transform.rotation = Quaternion.Euler(0, 0, i * randomrotation);
            }
            coin.GetComponent<movecoin>().enabled = true;
            int coinarrayindex = UnityEngine.Random.Range(0, coinsArr.Length);
            coin.GetComponent<SpriteRenderer>().sprite = coinsArr[coinarrayindex];
            // i / 2 is integer division, so coins stack in pairs one unit apart above the
            // treasure.
            GameObject temp = Instantiate(coin, new Vector2(pos.x, pos.y + (i / 2)), coin.transform.rotation); ;
            // Treasure coins are tagged "Coin", not "coinn", so the pickup branch does not handle
            // them; their value is credited right here as each one spawns.
            temp.tag = "Coin";
            temp.AddComponent<Rigidbody2D>();
            temp.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
                temp.GetComponent<Rigidbody2D>().angularVelocity = 0f;
                // The impulse points along the coin's own up direction and is scaled by the frame
                // time; zero gravity lets it glide.
                temp.GetComponent<Rigidbody2D>().AddForce(temp.transform.up * 100 * Time.deltaTime, ForceMode2D.Impulse); temp.GetComponent<Rigidbody2D>().gravityScale = 0f;
                coinIncrementNo = initialsceneUIManager.instance.coinAmountList.Count > coinarrayindex ? initialsceneUIManager.instance.coinAmountList[coinarrayindex] : 1;
                int Coin_score = PlayerPrefs.GetInt("Coins");
                Coin_score = Coin_score + coinIncrementNo;
                PlayerPrefs.SetInt("Coins", Coin_score);
                GameObject.Find("UImanager").GetComponent<UIManager>().CoinText.text = Coin_score.ToString();
        }

    }
    /// <summary>
    /// Removes a still-running bar so that the caller can replace the field with a fresh one.
    /// </summary>
    void CheckAddOnRedialAvailablility(GameObject addonProgressBar)
    {
        if(addonProgressBar != null)
        {
            Destroy(addonProgressBar);
        }
    }
    /// <summary>
    /// Toggles the renderer every blinkTime seconds until duration is used up, then leaves it
    /// visible. For example, a duration of 0.2 and a blink time of 0.1 give two toggles. The null
    /// checks cover the object being destroyed during a wait.
    /// </summary>
    IEnumerator DoBlinks(float duration, float blinkTime, GameObject obj)
    {
        if (obj != null)
        {
            while (duration > 0)
            {
                duration -= blinkTime;

                //toggle renderer
                if (obj != null)
                {
                    obj.gameObject.GetComponent<Renderer>().enabled = !obj.gameObject.GetComponent<Renderer>().enabled;
                }

                //wait for a bit
                yield return new WaitForSeconds(blinkTime);
            }

            //make sure renderer is enabled when we exit
            if (obj != null)
            {
                obj.GetComponent<Renderer>().enabled = true;
            }
        }
    }
    /// <summary>
    /// Each pass subtracts the current frame's deltaTime from duration but waits blinkTime seconds,
    /// so the number of passes depends on frame time; the text turns white at the end.
    /// </summary>
    IEnumerator Changetextcolor(float duration, float blinkTime, GameObject obj)
    {
        while (duration > 0)
        {
            duration -= Time.deltaTime;
            obj.GetComponent<TMPro.TextMeshPro>().color = Color.red;
            //wait for a bit
            yield return new WaitForSeconds(blinkTime);
        }

        obj.GetComponent<TMPro.TextMeshPro>().color = Color.white;


    }

    public void FireBasePower()
    {
        // GetFloat returns 0 when BulletSpawnTime was never saved.
        delayTimer = PlayerPrefs.GetFloat("BulletSpawnTime");
        {

            // Ball-spawn interval by level band: up to 5 gives 2.5 s, up to 10 gives 2.8 s, up to
            // 15 gives 2.5 s, and then 2.2, 2.0 and 1.8 s up to level 30, with 1.0 s above. An
            // unset level reads as 0 and falls in the first band.
            if (PlayerPrefs.GetInt("GameLevel") <= 5)
            {
                balldelayTimer = 2.5f;
            }
            else if (PlayerPrefs.GetInt("GameLevel") <= 10)
            {
                balldelayTimer = 2.8f;
            }
            else if (PlayerPrefs.GetInt("GameLevel") <= 15)
            {
                balldelayTimer = 2.5f;
            }
            else if (PlayerPrefs.GetInt("GameLevel") <= 20)
            {

                balldelayTimer = 2.2f;
            }
            else if (PlayerPrefs.GetInt("GameLevel") <= 25)
            {

                balldelayTimer = 2.0f;
            }
            else if (PlayerPrefs.GetInt("GameLevel") <= 30)
            {

                balldelayTimer = 1.8f;
            }
            else
            {

                balldelayTimer = 1.0f;
            }
        }
        
    }
    public void generateCoins(Vector3 pos, int coinsNum)
    {
        Debug.Log("generate coin method called" + coinsNum);

        GameObject coin = (GameObject)Resources.Load("Prefabs/Coinn", typeof(GameObject));

        // Same fan layout as generateBankCoins but with a narrower random step of -15 to 14
        // degrees.
        int randomrotation = UnityEngine.Random.Range(-15, 15);
        for (int i = 1; i <= coinsNum; i++)
        {
            if (i < coinsNum / 2)
            {
                coin.transform.rotation = Quaternion.Euler(0, 0, -i * randomrotation);
            }
            else
            {
                coin.transform.rotation = Quaternion.Euler(0, 0, i * randomrotation);
            }
            coin.GetComponent<movecoin>().enabled = false;
           
            int coinarrayindex = UnityEngine.Random.Range(0, coinsArr.Length);
            coin.GetComponent<SpriteRenderer>().sprite = coinsArr[coinarrayindex];
            GameObject temp = Instantiate(coin, pos, coin.transform.rotation);
            // Each coin blinks briefly after 8 seconds and is destroyed after 10 if not collected.
            StartCoroutine(BlinkDestruction(temp, 8, 0.2f, 0.1f));
            StartCoroutine(LeafDestruction(temp, true, 10));

            // The "coinn" tag routes these coins to the pickup branch of OnTriggerEnter2D.
            temp.tag = "coinn";
            // The coin's own collider is solid, while the cannon's colliders are triggers, so
            // contact still reaches OnTriggerEnter2D.
            temp.GetComponent<CircleCollider2D>().isTrigger = false;
            temp.GetComponent<Rigidbody2D>().AddForce(temp.transform.up * 180 * Time.deltaTime, ForceMode2D.Impulse);
            temp.GetComponent<Rigidbody2D>().gravityScale = 0.8f;
        }
    }
    /// <summary>
    /// Waits waitSecond seconds, then starts DoBlinks on the object.
    /// </summary>
    public IEnumerator BlinkDestruction(GameObject blinkObject, float waitSecond, float duration, float blinktime)
    {
        yield return new WaitForSeconds(waitSecond);
        StartCoroutine(DoBlinks(duration, blinktime, blinkObject));
    }
    /// <summary>
    /// Destroys the object after waitSecond seconds when isdestroy is true.
    /// </summary>
    public IEnumerator LeafDestruction(GameObject leafObject, bool isdestroy, float waitSecond)
    {
        yield return new WaitForSeconds(waitSecond);

        if (isdestroy)
        {
            Destroy(leafObject);
        }
        else
        {
            StopCoroutine(BlinkDestruction(this.gameObject, 0, 0, 0));
        }
    }
    /// <summary>
    /// Turns the object's SpriteRenderer back on after waitSecond seconds.
    /// </summary>
    public IEnumerator WheelDestruction(GameObject leafObject,  float waitSecond)
    {
        yield return new WaitForSeconds(waitSecond);
        leafObject.GetComponent<SpriteRenderer>().enabled =true;
    }

    /// <summary>
    /// Waits waitSecond seconds before its StopCoroutine call.
    /// </summary>
    public IEnumerator playerDestruction(GameObject leafObject, bool isdestroy, float waitSecond)
    {
        yield return new WaitForSeconds(waitSecond);

       
        StopCoroutine(BlinkDestruction(this.gameObject, 0, 0, 0));
        
    }

    /// <summary>
    /// The cannon and its first two children start blinking after one second; 20 seconds later, the
    /// children's sprite renderers are switched back on.
    /// </summary>
    public void BlinkplayerOnCollision(GameObject player)
    {
        StartCoroutine(BlinkDestruction(player, 1, 0.2f, 0.1f));
        StartCoroutine(playerDestruction(player, false, 20));

        StartCoroutine(BlinkDestruction(player.transform.GetChild(0).gameObject, 1, 0.2f, 0.1f));
        StartCoroutine(WheelDestruction(player.transform.GetChild(0).gameObject, 20));
        StartCoroutine(BlinkDestruction(player.transform.GetChild(1).gameObject, 1, 0.2f, 0.1f));
        StartCoroutine(WheelDestruction(player.transform.GetChild(1).gameObject, 20));
    }
    /// <summary>
    /// Blinks the double cannon and its two children like BlinkplayerOnCollision. Here, only the
    /// BlinkDestruction calls are started as coroutines.
    /// </summary>
    public void BlinkChildplayerOnCollision(GameObject player)
    {
        StartCoroutine(BlinkDestruction(player, 1, 0.2f, 0.1f));
        playerDestruction(player, false, 20);

        StartCoroutine(BlinkDestruction(player.transform.GetChild(0).gameObject, 1, 0.2f, 0.1f));
        WheelDestruction(player.transform.GetChild(0).gameObject, 20);
        StartCoroutine(BlinkDestruction(player.transform.GetChild(1).gameObject, 1, 0.2f, 0.1f));
        WheelDestruction(player.transform.GetChild(1).gameObject, 20);
    }
}
