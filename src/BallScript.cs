/*
 * Drives one ball whose hardness is the number on its child TextMeshPro label. spawnFromLeft or
 * spawnFromRight sets the ball up at a screen edge as a trigger, and Update slides it inward until
 * it turns solid, spins and falls under low gravity. Each hit goes through ReduceBallHardness,
 * which parses, lowers and rewrites that label and adds the damage to the UIManager score. When a
 * ball breaks, weights above 1 split into two lighter children through generateBall, and weight 1
 * balls drop coins instead. Add-on balls take hits through ReduceBallAdonHardness, which cracks
 * them and finally leaves a random add-on prefab. State is shared through PlayerScript.instance
 * (freeze flag, layer counter, spawning) and PlayerPrefs keys for level, sound, score and bullet
 * damage.
 */
using System.Collections;
using UnityEngine;
using TMPro;
using System.Collections.Generic;
public class BallScript : MonoBehaviour
{
    CameraShake cameraShake;

    /// <summary>
    /// Palette for a ball's starting tint; SetBallColor picks one entry at random.
    /// </summary>
    Color32[] colorArr = new Color32[] {
        new Color32(234, 32, 39, 255),
        new Color32(27, 20, 100, 255),
        new Color32(237, 76, 103, 255),
        new Color32(111, 30, 81, 255),
        new Color32(6, 82, 221, 255),
        new Color32(0, 148, 50, 255),
        new Color32(83, 92, 104, 255),
        new Color32(249, 202, 36, 255),

        new Color32(190, 46, 221, 255),
        new Color32(121, 85, 72, 255),
        new Color32(51, 153, 255, 255),
        new Color32(102, 102, 255, 255),
        new Color32(56, 103, 214, 255),
        new Color32(204, 0, 204, 255),

        new Color32(204, 0, 102, 255),
        new Color32(255, 102, 178, 255),
        new Color32(160, 160, 160, 255)
    };

    /// <summary>
    /// Four band colours that ChangeBallColor applies as the label drops through the thresholds in
    /// colorPerArr; entry i is used for the band just below threshold i.
    /// </summary>
    Color32[] variesColor = new Color32[] {
    new Color32(255,51,51,255),new Color32(247,139,8,255),
    new Color32(0,255,128,255),new Color32(102,255,255,255)
    };

    public bool isShakeCamera;
    /// <summary>
    /// Starting hardness written to the label; after that the live value is the label text itself,
    /// which the Reduce methods parse and rewrite.
    /// </summary>
    public int BallHardness;

    public static TextMeshPro HardnessTextMAshPro;
    public static int LeftchildHardnessNum, RightchildHardnessNum;

    Rigidbody2D rb;

    private float forceX, forceY;
    /// <summary>
    /// Size tier 1 to 4: it picks the scale, the burst particle size and whether a break splits
    /// into two children one weight lower.
    /// </summary>
    public int weight = 0;
    /// <summary>
    /// False while the ball is still entering from its edge; Update runs the entry logic only while
    /// this stays false.
    /// </summary>
    public bool active = false;
    /// <summary>
    /// Set by spawnFromLeft or spawnFromRight to pick which side Update slides the ball in from.
    /// </summary>
    public bool spawnOnLeft;
    private bool isleftboundarycollided;
    public bool isrotate;
    public PhysicsMaterial2D material;
    /// <summary>
    /// Integer hardness thresholds at 80, 60, 40, 20 and 0 percent of BallHardness, built in
    /// SetBallColor; add-ons never get one, and ChangeBallColor skips them by name.
    /// </summary>
    private int[] colorPerArr;
    /// <summary>
    /// "parent" (set by spawnFromEdge) makes Start roll a hardness; generateBall marks its clones
    /// "child" so they keep the hardness it gives them.
    /// </summary>
    private string ballidentity;
    /// <summary>
    /// Hardness the ball started with, kept while the label counts down.
    /// </summary>
    public int BallPersistHardness;
    int level;
    GameObject bullet;
    int score;
    bool isShake;
    /// <summary>
    /// Set once this ball has been scored and destroyed, so further hits in the same frame, before
    /// Destroy takes effect, neither score nor split it again.
    /// </summary>
    public bool isballDestroyed;
    /// <summary>
    /// Same guard for add-ons, so one add-on spawns only one pickup.
    /// </summary>
    public bool isaddonsDestroyed;
    /// <summary>
    /// Shared by all balls; holds the most recently spawned smoke effect.
    /// </summary>
    public static GameObject BallSmokeParticle;

    // Start is called before the first frame update
    void Start()
    {
        isShakeCamera = true;
        // The shake effect is looked up on the object named "Main Camera".
        cameraShake = GameObject.Find("Main Camera").GetComponent<CameraShake>();

        isballDestroyed = false;
        isaddonsDestroyed = false;
        isShake = false;

        if (PlayerScript.instance != null)
        {
            // Each new ball takes the next value of the shared counter as its sorting order, so
            // later balls and their labels draw above earlier ones.
            PlayerScript.instance.layercount++;
        }
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = PlayerScript.instance.layercount;
        gameObject.transform.GetChild(0).GetComponent<TextMeshPro>().GetComponent<MeshRenderer>().sortingOrder = PlayerScript.instance.layercount;

        // Objects with exactly these names start without rotation; others rotate unless the game
        // is frozen, and entry in Update may switch rotation on later.
        if (gameObject.name == "Ball(Clone)" || gameObject.name == "BallAdon(Clone)")
        {
            isrotate = false;
        }
        else
        {
            if (PlayerScript.instance.isFreeze == false)
            {
                isrotate = true;
            }
        }

        level = PlayerPrefs.GetInt("GameLevel");
        // ballidentity is "parent" only if spawnFromEdge ran before Start, which holds when it is
        // called in the same frame as Instantiate.
        if (ballidentity == "parent")
        {
            Debug.Log("its parent here" + gameObject.name);
            assignHardnessToParentBall(weight);
            if (BallHardness != 0)
            {
                this.transform.GetChild(0).gameObject.GetComponent<TextMeshPro>().text = BallHardness.ToString();
            }
            else
            {
                Debug.Log("hardness is 0");
            }
        }
        else
        {
            Debug.Log("its child here" + gameObject.name);
        }
        // Objects on layer 9 never collide with each other; ReduceBallAdonHardness puts add-on
        // pickups on that layer.
        Physics2D.IgnoreLayerCollision(9, 9);
        Debug.Log("ball name in start: " + gameObject.name);
        Debug.Log("ball hardness in start: " + BallHardness);

        rb = GetComponent<Rigidbody2D>();
        Physics2D.OverlapCircle(new Vector2(transform.position.x, transform.position.y), 3.35f);
        // SetBallColor must run before any hit, since ChangeBallColor reads the colorPerArr it
        // builds.
        if (gameObject.name != "BallAdon(Clone)")
        {
            SetBallColor();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A ball that leaves the band between y -2.63 and 7.33 is destroyed.
        if (transform.position.y > 7.33f || transform.position.y < -2.63f)
        {
            Destroy(gameObject);
        }
        if (isrotate == true)
        {
            // Spins clockwise at 60 degrees per second, independent of frame rate.
            transform.Rotate(0, 0, -60.0f * Time.deltaTime);
        }

        // After its first hit an add-on jitters sideways each frame by up to 0.036 units (0.18
        // times 0.2), paused while frozen.
        if (gameObject.name == "BallAdon(Clone)" && isShake == true && PlayerScript.instance.isFreeze == false)
        {
            float x = Random.Range(-0.18f, 0.18f);
            float y = 0;
            float z = 0;
            Vector3 move = new Vector3(x, y, z) * 0.2f;
            {
                transform.position = transform.position + move;
            }
        }


        if (active == false)
        {

            if (spawnOnLeft == true)
            {

                // The signs cancel to a negative x: with orthographicSize 5 on a 16:9 screen this
                // is about -0.8 * 5 * 1.78 = -7.1, just inside the left boundary BoundaryScript
                // puts at about -7.5.
                float entryPositionLeft = -Camera.main.orthographicSize * 0.8f * -Screen.width / -Screen.height;
                
                if (transform.position.x < entryPositionLeft)
                {
                    // Slides right at one unit per second, and the return skips the rest of Update
                    // while entering.
                    transform.Translate(new Vector3(1, 0, 0) * Time.deltaTime);
                    return;
                }
                // Past the entry point the ball stops being a trigger and collides, with a smaller
                // radius for add-ons.
                GetComponent<Collider2D>().isTrigger = false;
                if (gameObject.name != "BallAdon(Clone)")
                {
                    gameObject.GetComponent<CircleCollider2D>().radius = 1.35f;
                }
                else
                {
                    gameObject.GetComponent<CircleCollider2D>().radius = 1.05f;
                }
                // Activation waits for unfreeze; while frozen, active stays false and this block
                // repeats every frame.
                if (PlayerScript.instance.isFreeze == false)
                {
                    isrotate = true;
                    active = true;
                    // A push of 50 toward the centre plus gravity scale 0.4 start the ball moving,
                    // and setting active ends the entry phase for good.
                    GetComponent<Rigidbody2D>().AddForce(new Vector2(50, 0));
                    GetComponent<Rigidbody2D>().gravityScale = 0.4f;
                }
            }
            else
            {
                // With size 5 at 16:9 this is about 10.5, and the ball slides left until x is at
                // most two thirds of it, about 7.0, inside the right boundary at about 10.4.
                float entryPositionRight = Camera.main.orthographicSize * 1.18f * Screen.width / Screen.height;
              
                if (transform.position.x > entryPositionRight - (entryPositionRight / 3))
                {
                    transform.Translate(new Vector3(-1, 0, 0) * Time.deltaTime);
                }
                else
                {
                    GetComponent<Collider2D>().isTrigger = false;

                    if (gameObject.name != "BallAdon(Clone)")
                    {
                        gameObject.GetComponent<CircleCollider2D>().radius = 1.35f;
                    }
                    else
                    {
                        gameObject.GetComponent<CircleCollider2D>().radius = 1.05f;
                    }
                    if (PlayerScript.instance.isFreeze == false)
                    {
                        isrotate = true;
                        active = true;
                        GetComponent<Rigidbody2D>().AddForce(new Vector2(-50, 0));
                        GetComponent<Rigidbody2D>().gravityScale = 0.4f;
                    }
                }
                // A frozen ball entering from the right also loses gravity and rotation every
                // frame until it activates; the left branch has no such step.
                if (PlayerScript.instance.isFreeze == true)
                {
                    Debug.Log("set gravity 0");
                    GetComponent<Rigidbody2D>().gravityScale = 0f;
                    isrotate = false;
                }
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Landing on the bottom boundary spawns smoke at floor height under the ball, shakes the
        // camera and plays a sound when SoundCounter is 0; the ball itself is kept.
        if (collision.gameObject.tag == "BottomBoundry")
        {
            BallSmokeParticle = (GameObject)Resources.Load("Prefabs/smokeExplo", typeof(GameObject));
            BallSmokeParticle = Instantiate(BallSmokeParticle, new Vector3(transform.position.x, collision.gameObject.transform.position.y, 0), Quaternion.identity);

            // The shake coroutine runs on this component, so it lasts only as long as this ball
            // does.
            StartCoroutine(cameraShake.Shake(.15f, .1f));

            // The smoke effect removes itself after ten seconds.
            Destroy(BallSmokeParticle, 10f);
            if (PlayerPrefs.GetInt("SoundCounter") == 0)
            {
                
                // A new AudioSource is added to the ball on every such landing.
                AudioSource audioclip=  gameObject.AddComponent<AudioSource>();
                audioclip.clip = Resources.Load<AudioClip>("Music&Sound/ballfalldown");
                audioclip.volume = 1f;
                audioclip.Play();
            }
        }
    }
    /// <summary>
    /// Builds the colour thresholds with integer maths, then picks a random tint; with BallHardness
    /// 50 the thresholds are 40, 30, 20, 10 and 0.
    /// </summary>
    void SetBallColor()
    {
        colorPerArr = new int[5];
        int per = 80;
        for (int i = 0; i < colorPerArr.Length; i++)
        {
            colorPerArr[i] = BallHardness * per / 100;
            if (i < 4)
            {
                per -= 20;
            }
            else
            {
                per -= 10;
            }

        }
        gameObject.GetComponent<SpriteRenderer>().color = colorArr[Random.Range(0, colorArr.Length)];
    }
    /// <summary>
    /// Colours the ball by the band its hardness falls in, where band i runs from threshold i+1 up
    /// to but not including threshold i. With thresholds 40, 30, 20, 10, 0, a value of 35 gets
    /// variesColor[0] and 5 gets variesColor[3], while values at or above 40 keep the current
    /// colour.
    /// </summary>
    public void ChangeBallColor(int hardnessNum)
    {
        if (gameObject.name != "BallAdon(Clone)")
        {

            for (int i = 0; i < colorPerArr.Length; i++)
            {
                if (i < 4)
                {
                    if (hardnessNum < colorPerArr[i] && hardnessNum >= colorPerArr[i + 1])
                    {
                        GetComponent<SpriteRenderer>().color = variesColor[i];
                    }
                }
                else
                {
                    if (hardnessNum < colorPerArr[i] && hardnessNum >= 0)
                    {
                        GetComponent<SpriteRenderer>().color = variesColor[i];
                    }
                }
            }
        }
    }
    /// <summary>
    /// Maps weight 1 to 4 onto scales 0.2, 0.4, 0.5 and 0.6; any other weight leaves the scale as
    /// it is but is still stored on the ball.
    /// </summary>
    void getscaleWeightWise(int weight, GameObject ball)
    {
        switch (weight)
        {
            case 1:
                ball.transform.localScale = new Vector2(0.2f, 0.2f);
                break;
            case 2:
                ball.transform.localScale = new Vector2(0.4f, 0.4f);
                break;
            case 3:
                ball.transform.localScale = new Vector2(0.5f, 0.5f);
                break;
            case 4:
                ball.transform.localScale = new Vector2(0.6f, 0.6f);
                break;
        }
        ball.GetComponent<BallScript>().weight = weight;
    }

    /// <summary>
    /// Spawns two children by cloning newBall, each holding half of ballrealhardness rounded up,
    /// and tilts them to mirror angles so their upward impulses send them apart.
    /// </summary>
    public void generateBall(Vector3 pos, GameObject newBall, float ballScale, Color colorName, int newballWeight, int ballrealhardness)
    {
        for (int i = 1; i <= 2; i++)
        {
            // A ball above y 3 is lowered half a unit per pass, so 3.8 becomes 3.3 for the first
            // child and 2.8 for the second.
            if (pos.y > 3.0f)
            {
                pos.y = pos.y - 0.5f;
            }

            // newBall is reassigned to the clone, so the second pass copies the first child rather
            // than the original ball.
            newBall = Instantiate(newBall, new Vector2(pos.x, pos.y), Quaternion.identity);
            newBall.transform.localScale = new Vector2(ballScale, ballScale);
            newBall.GetComponent<BallScript>().weight = newballWeight;
            // Marked as a child so its own Start skips the random hardness roll.
            newBall.GetComponent<BallScript>().ballidentity = "child";

            // A disabled template would give a disabled clone, so script, collider and label are
            // switched back on.
            if (newBall.GetComponent<BallScript>().enabled == false)
            {
                newBall.GetComponent<BallScript>().enabled = true;
                newBall.GetComponent<CircleCollider2D>().enabled = true;
                newBall.transform.GetChild(0).GetComponent<TextMeshPro>().enabled = true;
            }
            else
            {
                Debug.Log("enabled true");
            }

            int childHardness;
            if (ballrealhardness == 1)
            {
                childHardness = 1;
            }
            else
            {
                // Rounded up, so 7 gives 4 and 10 gives 5; any hardness of 1 or more never halves
                // to zero.
                childHardness = Mathf.CeilToInt(ballrealhardness / 2f);
            }
            Debug.Log("child hardno:   " + childHardness);
            newBall.GetComponent<BallScript>().BallPersistHardness = childHardness;
            newBall.GetComponent<BallScript>().BallHardness = childHardness;

            // Longer numbers get smaller fonts; the checks mix childHardness with this ball's
            // BallHardness.
            if (childHardness >= 10 && BallHardness < 100)
            {
                newBall.transform.GetChild(0).gameObject.GetComponent<TextMeshPro>().fontSize = 7.5f;

                
            }
            else if (childHardness >= 100 && BallHardness < 1000)
            {
                newBall.transform.GetChild(0).gameObject.GetComponent<TextMeshPro>().fontSize = 5.5f;

                
            }
            else if (BallHardness >= 1000)
            {
                newBall.transform.GetChild(0).gameObject.GetComponent<TextMeshPro>().fontSize = 4.5f;
            }

            if (childHardness != 0)
            {
                newBall.transform.GetChild(0).gameObject.GetComponent<TextMeshPro>().text = childHardness.ToString();
            }
            else
            {
                Debug.Log("hardness is Zero");
            }


            // The first child leans +16 degrees (weight 2) or +9, the second by the mirror angle,
            // so transform.up points them away from each other.
            if (i == 1)
            {
                float positionRight = Camera.main.orthographicSize * 1.17f * Screen.width / Screen.height;
                 
                if (newballWeight == 2)
                {
                    newBall.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 16));
                    // While frozen no impulse is applied, so pos.x is shifted to place the next
                    // child beside this one; positionRight matches BoundaryScript's right edge,
                    // and an overshoot pulls back past the start, for weight 2 a net move of
                    // -0.15.
                    if (PlayerScript.instance.isFreeze == true)
                    {
                        pos.x = pos.x + 0.8f;
                       
                        if (pos.x > positionRight)
                        {
                            pos.x = pos.x - 0.95f;
                        }
                    }
                }
                else
                {
                    newBall.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 9));
                    if (PlayerScript.instance.isFreeze == true)
                    {
                        pos.x = pos.x + 0.5f;
                        if (pos.x > positionRight)
                        {
                            pos.x = pos.x - 0.8f;
                        }
                    }
                }
            }
            else
            {
                if (newballWeight == 2)
                {
                    newBall.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -16));
                    if (PlayerScript.instance.isFreeze == true)
                    {
                        pos.x = pos.x - 0.8f;
                    }
                }
                else
                {
                    newBall.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -9));
                    if (PlayerScript.instance.isFreeze == true)
                    {
                        pos.x = pos.x - 0.5f;
                    }
                }
            }

            int deflectionforce;
            // Children below y 0 get the stronger push of 250, others 180.
            if (newBall.transform.position.y < 0.0f)
            {
                deflectionforce = 250;
            }
            else
            {
                deflectionforce = 180;
            }

            if (PlayerScript.instance.isFreeze == false)
            {
                // Velocity and spin are cleared so only the impulse below moves the child.
                newBall.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                newBall.GetComponent<Rigidbody2D>().angularVelocity = 0;
                // The impulse is scaled by Time.deltaTime, so at 60 frames per second a force of
                // 250 gives about 4.2.
                newBall.GetComponent<Rigidbody2D>().AddForce(newBall.transform.up * deflectionforce * Time.deltaTime, ForceMode2D.Impulse);
            }

        }
    }
    /// <summary>
    /// Applies a hit to an add-on ball. Sprites crack by how much of ballHardness is left: with 60,
    /// labels from 20 to 30 show Balladon_crack and labels below 20 show Balladon_crack_2. At zero
    /// or below, a random prefab from UIManager.AdonsArray takes the ball's place, with blink and
    /// leaf timers from PlayerScript, a star effect and a sound.
    /// </summary>
    public void ReduceBallAdonHardness(int hardNo, GameObject ballObj, int ballWeight, int ballHardness, int ballpersistanthardness)
    {
        if (isaddonsDestroyed == false)
        {


            string currentBallHardness;
            TextMeshPro Textval = ballObj.GetComponentInChildren<TextMeshPro>();
            if (Textval != null)
            {
                currentBallHardness = Textval.text;

                // int.Parse throws unless the label holds an integer.
                int currScore = int.Parse(currentBallHardness);
                currScore = currScore - hardNo;

                // The label is rewritten only while the value stays positive.
                if (currScore != 0 && currScore > 0)
                {
                    Textval.text = currScore.ToString();
                }

                // Starts the sideways jitter in Update.
                isShake = true;

                if (currScore <= ballHardness / 2 && currScore >= ballHardness / 3)
                {
                    this.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Balladon_crack");
                }

                else if (currScore < ballHardness / 2)
                {
                    this.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Balladon_crack_2");
                }

                if (currScore == 0 || currScore < 0)
                {
                    int rndm = UnityEngine.Random.Range(0, GameObject.Find("UImanager").GetComponent<UIManager>().AdonsArray.Length);
                    Debug.Log("random prefab: " + rndm);
                    GameObject Balladdons = GameObject.Find("UImanager").GetComponent<UIManager>().AdonsArray[rndm];
                    Balladdons = Instantiate(Balladdons, ballObj.transform.position, Quaternion.identity);
                    // Layer 9 keeps the pickup from colliding with balls on the same layer.
                    Balladdons.layer = 9;
                    PlayerPrefs.SetInt("doublecanon", 1);
                    Debug.Log("image++++" + PlayerPrefs.GetInt("doublecanon"));
                    StartCoroutine(PlayerScript.instance.BlinkDestruction(Balladdons, 8, 0.2f, .1f));
                    StartCoroutine(PlayerScript.instance.LeafDestruction(Balladdons, true, 10));
                    Instantiate((GameObject)Resources.Load("Prefabs/Star_B", typeof(GameObject)), ballObj.transform.position, ballObj.transform.rotation);
                    if (PlayerPrefs.GetInt("SoundCounter") == 0)
                    {
                        AudioSource audio = gameObject.AddComponent<AudioSource>();
                        audio.clip = Resources.Load<AudioClip>("Music&Sound/GenerateAddonSound");
                        audio.volume = 1f;
                        audio.Play();
                    }

                    Destroy(ballObj);
                    isaddonsDestroyed = true;
                    PlayerScript.instance.isAddonSpawned = true;
                }

            }
        }
    }
    
    /// <summary>
    /// Applies a hit of hardNo to a ball and returns the ballHardness argument unchanged. The label
    /// is lowered only when it exceeds hardNo, adding hardNo to the score; otherwise the ball
    /// breaks and its remaining value is scored instead. Label 20 hit by 8 scores 8 and leaves 12,
    /// while label 5 hit by 8 scores 5 and breaks.
    /// </summary>
    public int ReduceBallHardness(int hardNo, GameObject ballObj, int ballWeight, int ballHardness, int ballpersistanthardness)
    {
        Debug.Log("ball hardness: ");
        string currentBallHardness;

        float positionscale = ballWeight;
        float childScale;

        TextMeshPro Textval = ballObj.GetComponentInChildren<TextMeshPro>();
        if (Textval != null)
        {
            currentBallHardness = Textval.text;

            int currScore = int.Parse(currentBallHardness);
            Debug.Log("ball hardness: " + currScore);
            // Colour is chosen from the value before this hit.
            ChangeBallColor(currScore);

            if (currScore > hardNo)
            {

                Debug.Log("deduct score");
                currScore = currScore - hardNo;
                GameObject.Find("UImanager").GetComponent<UIManager>().score = GameObject.Find("UImanager").GetComponent<UIManager>().score + hardNo;
                GameObject.Find("UImanager").GetComponent<UIManager>().scoretext.text = GameObject.Find("UImanager").GetComponent<UIManager>().score.ToString();
                Debug.Log("score:::: " + GameObject.Find("UImanager").GetComponent<UIManager>().score);
                PlayerPrefs.SetInt("Score", GameObject.Find("UImanager").GetComponent<UIManager>().score);
            }

            if (currScore != 0 && currScore > 0)
            {
                Textval.text = currScore.ToString();
            }

            Debug.Log("ball hardness2: " + currScore);
            Debug.Log("bullet hardness: " + hardNo);

            // The ball breaks when its label was at most hardNo; currScore is then still the value
            // before the hit, and the next step adds it to the score.
            if ((currScore == 0 || int.Parse(currentBallHardness) <= hardNo))
            {
                if (isballDestroyed == false)
                {

                    GameObject.Find("UImanager").GetComponent<UIManager>().score = GameObject.Find("UImanager").GetComponent<UIManager>().score + currScore;
                    GameObject.Find("UImanager").GetComponent<UIManager>().scoretext.text = GameObject.Find("UImanager").GetComponent<UIManager>().score.ToString();
                    Debug.Log("score == " + GameObject.Find("UImanager").GetComponent<UIManager>().score);
                    PlayerPrefs.SetInt("Score", GameObject.Find("UImanager").GetComponent<UIManager>().score);
                    

                    // The progress slider grows by the ball's starting hardness while the running
                    // total has not passed the TOTALBALLHARDNESS target.
                    if (UIManager.TotalHadnessOfBalls <= PlayerPrefs.GetInt("TOTALBALLHARDNESS"))
                    {
                        UIManager.TotalHadnessOfBalls += ballpersistanthardness;
                        GameObject.Find("UImanager").GetComponent<UIManager>().slider.value += ballpersistanthardness;
                    }
                    
                    // BALLS GENERATION   
                    Debug.Log("Ball triggered : " + ballObj.GetComponent<Collider2D>().isTrigger);
                    // generateBall clones ballObj, so the ball is made solid first and its
                    // children inherit that.
                    if (ballObj.GetComponent<Collider2D>().isTrigger == true)
                    {
                        ballObj.GetComponent<Collider2D>().isTrigger = false;
                    }

                    // Weights 4, 3 and 2 split into children one weight lower at scales 0.55, 0.45
                    // and 0.3, the same scales spawnFromEdge uses for those weights; weight 1 does
                    // not split.
                    if (ballWeight == 4)
                    {
                        childScale = 0.55f;
                        ballWeight = ballWeight - 1;
                        generateBall(ballObj.transform.position, ballObj, childScale, Color.red, ballWeight, ballpersistanthardness);
                    }
                    else if (ballWeight == 3)
                    {
                        childScale = 0.45f;
                        ballWeight = ballWeight - 1;
                        generateBall(ballObj.transform.position, ballObj, childScale, Color.red, ballWeight, ballpersistanthardness);
                    }
                    else if (ballWeight == 2)
                    {
                        childScale = 0.3f;
                        ballWeight = ballWeight - 1;
                        generateBall(ballObj.transform.position, ballObj, childScale, Color.yellow, ballWeight, ballpersistanthardness);
                    }
                   

                    if (UIManager.TotalHadnessOfBalls >= PlayerPrefs.GetInt("TOTALBALLHARDNESS"))
                    {
                        StopCoroutine(WaitAndspawnBall());
                    }
                    else
                    {
                        // Below the target, a coroutine on this component asks PlayerScript for
                        // another ball every half second for as long as it runs.
                        StartCoroutine(WaitAndspawnBall());
                    }
                    //Spawn blast particle
                    GameObject circle = Instantiate((GameObject)Resources.Load("Prefabs/Circles", typeof(GameObject)), (ballObj.transform.position), ballObj.transform.rotation);
                    // The burst particle takes the ball's current colour.
                    circle.GetComponent<ParticleSystem>().startColor = (ballObj.GetComponent<SpriteRenderer>().color);
                    // Burst size is weight minus one but at least 1, so weight 4 gives 3 and
                    // weights 2 and 1 give 1.
                    if (positionscale == 1f)
                    {
                        positionscale = 1f;
                    }
                    else
                    {
                        positionscale = positionscale - 1;
                    }
                    circle.transform.localScale = new Vector2(positionscale, positionscale);


                    // Only the smallest balls drop coins; Random.Range with ints excludes its
                    // upper bound, so no_of_coins 5 gives 1 to 4 coins.
                    if (ballObj.GetComponent<BallScript>().weight == 1)
                    {
                        Debug.Log("ball weight is 1");
                        if (PlayerScript.instance != null && ballObj != null && isballDestroyed == false)
                        {
                            isballDestroyed = true;
                            Debug.Log("generateBallcoin");

                            int coinsGenerate = PlayerPrefs.GetInt("no_of_coins");

                            Debug.Log("generateBallcoin >>> "+ coinsGenerate);
                            PlayerScript.instance.generateCoins(ballObj.transform.position, Random.Range(1, coinsGenerate));
                        }

                    }
                    // ball destruction 
                    Destroy(ballObj);
                    // Set with the Destroy call so later hits in the same frame skip scoring.
                    isballDestroyed = true;
                }
                else
                {
                    Debug.Log("out of bound");
                }
            }
            else
            {
                Debug.Log("out of bound");
            }
        }
        return ballHardness;
    }
    /// <summary>
    /// Has no exit of its own, so it runs until Unity stops it, for example when this object is
    /// destroyed or deactivated.
    /// </summary>
    IEnumerator WaitAndspawnBall()
    {
        while (true)
        {
            PlayerScript.instance.spawnmoreBall();
            yield return new WaitForSeconds(0.5f);
        } //end of while
    }

    public void spawnFromLeft(int weight)
    {
        spawnOnLeft = true;
        spawnFromEdge(weight);
    }

    public void spawnFromRight(int weight)
    {
        spawnOnLeft = false;
        spawnFromEdge(weight);
    }

    /// <summary>
    /// Resets the ball for edge entry. active false hands control to the slide-in in Update, the
    /// scale follows weight (0.3, 0.45, 0.55, 0.6), and a new trigger CircleCollider2D lets the
    /// ball pass the boundary until Update makes it solid. Marking it as a parent makes Start roll
    /// its hardness, so this must run before Start.
    /// </summary>
    private void spawnFromEdge(int weight)
    {

        active = false;
        this.weight = weight;
        switch (weight)
        {
            case 1:
                transform.localScale = new Vector2(0.3f, 0.3f);
                break;
            case 2:
                transform.localScale = new Vector2(0.45f, 0.45f);
                break;
            case 3:
                transform.localScale = new Vector2(0.55f, 0.55f);
                break;
            case 4:
                transform.localScale = new Vector2(0.6f, 0.6f);
                break;
        }
        gameObject.AddComponent<CircleCollider2D>();
        gameObject.GetComponent<CircleCollider2D>().sharedMaterial = material;
        gameObject.GetComponent<Collider2D>().isTrigger = true;
        // Clears any leftover motion so entry starts from rest.
        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        gameObject.GetComponent<Rigidbody2D>().angularVelocity = 0;
        ballidentity = "parent";
    }
    /// <summary>
    /// Rolls a parent's hardness from GameLevel up to, but not including, round(sqrt(GameLevel *
    /// 80)) times BulletDamageCapacity. At level 5 with capacity 2 that limit is round(sqrt(400)) *
    /// 2 = 40, so the roll is 5 to 39. The first ball after isScreenLaunched gets exactly the level
    /// and clears the flag, and add-ons get four times their roll.
    /// </summary>
    private void assignHardnessToParentBall(int weight)
    {
        BallHardness = Random.Range(10, 15);

        int lowHardness = (PlayerPrefs.GetInt("GameLevel"));
        int TargetHardness = Mathf.RoundToInt(Mathf.Pow((PlayerPrefs.GetInt("GameLevel") * 80), .5f))  * PlayerPrefs.GetInt("BulletDamageCapacity");

        if (PlayerScript.instance.isScreenLaunched == true)
        {
            BallHardness = lowHardness;
            PlayerScript.instance.isScreenLaunched = false;
            BallPersistHardness = BallHardness;
        }
        else
        {
            BallHardness = Random.Range(lowHardness, TargetHardness);
            if (gameObject.name == "BallAdon(Clone)")
            {
                BallHardness = Random.Range(lowHardness, TargetHardness) * 4;
            }
            BallPersistHardness = BallHardness;
        }
        // Font shrinks at 100, 1000 and 10000; below 100 the prefab's size stays.
        if (BallHardness >= 100 && BallHardness < 1000)
        {
            this.transform.GetChild(0).gameObject.GetComponent<TextMeshPro>().fontSize = 7.0f;

           
        }
        else if (BallHardness >= 1000 && BallHardness < 10000)
        {
            this.transform.GetChild(0).gameObject.GetComponent<TextMeshPro>().fontSize = 5.5f;

            
        }
        else if (BallHardness >= 10000)
        {
            this.transform.GetChild(0).gameObject.GetComponent<TextMeshPro>().fontSize = 4.5f;

           
        }
        BallPersistHardness = BallHardness;
    }
    /// <summary>
    /// Same range from explicit level and damage values, but with no add-on multiplier and no font
    /// change.
    /// </summary>
    private void assignHardnessToParentBall(int weight,int Level, int bulletdamageCapacity, int ballsrealhardness)
    {
        int lowHardness = Level;

        int TargetHardness = Mathf.RoundToInt(Mathf.Pow((Level * 80), .5f)) * bulletdamageCapacity;


        if (PlayerScript.instance.isScreenLaunched == true)
        {

            BallHardness = Level;
            PlayerScript.instance.isScreenLaunched = false;
            BallPersistHardness = BallHardness;
        }
        else
        {
            BallHardness = Random.Range(lowHardness, TargetHardness);
            BallPersistHardness = BallHardness;
        }
    }
}
