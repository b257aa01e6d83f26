/*
 * Runs one level's HUD and its end-of-round screen. Start reads saved settings and the level from
 * PlayerPrefs, works out the level's hardness target and saves it under TOTALBALLHARDNESS. Update
 * spawns clouds on a random timer and calls gameOver(true) every frame until the static
 * TotalHadnessOfBalls reaches that target; a call with false ends the round at once. gameOver
 * fills the result panel with score, best score, percentage and level numbers, and advances
 * GameLevel only on a clear. The pause, resume, play, restart, exit and rewarded-video handlers
 * switch Time.timeScale, music and panels, and the static instance and flags expose this state to
 * other scripts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;
using TMPro;
using Random = UnityEngine.Random;

public class UIManager : MonoBehaviour
{

    /// <summary>
    /// Target sum that generateno keeps drawing its thirteen distinct values toward.
    /// </summary>
    private int sumno = 100;
    private int Level;
    private int count;
    public Slider slider;
    public Slider gameOverslider;
    float time = 0;

    public bool isStopSlider;
    public bool isPausedbtn;
    public GameObject pauseMenuPanel;
    public Button pauseBtn;
    public int[] hrdArry;
    private int TotalBallsHArdness_levelwise;
    public Text gameOvertxt;
    /// <summary>
    /// Shared by all instances. Update checks for completion only while this is false, and gameOver
    /// sets it true so the end screen is built once.
    /// </summary>
    public static bool isGameover;
    public Text LevelText, NextLevelText, leftgameover_leveText, rightgameover_NextlevelText;
    public Text CoinText, diamondText;
    /// <summary>
    /// Progress compared against the saved target. Start resets it to zero because a static field
    /// keeps its value across scene loads.
    /// </summary>
    public static int TotalHadnessOfBalls;
    public GameObject[] AdonsArray;
    public Text scoretext;
    public int score;

    public Button retry;
    public Text showPerCompletedText, BestScoreText, gameoverscoretext;
    public GameObject gameoverupperPanel;
    public GameObject gameoverlowerPanel;
    public Image bgimage;
    private float spawntimer;
    private float spawndelayTimer;
    public GameObject BGQuad;
    public GameObject gameOverPanel;
    public GameObject toastPanel;
    public Material[] bgMaterials;
    public Button gameOverBtn;
    public Button playBtn;
    public Sprite[] cloudArr;
    public Button rewardVideoBtn;

    //Singleton
    public static UIManager instance;
    void Awake()
    {
        // The first UIManager becomes instance; a later one destroys only its own component, not
        // its GameObject.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(this);

        }
    }

    // Start is called before the first frame update
    void Start()
    {
        ShouldShake = false;
        TotalHadnessOfBalls = 0;
        spawndelayTimer = 2f;
        spawntimer = spawndelayTimer;
        count = 0;
        gameOverslider.minValue = 0;
        isStopSlider = false;
        isPausedbtn = false;
        hrdArry = new int[13];
        isGameover = false;
        Debug.Log("music : " + PlayerPrefs.GetInt("MusicCounter"));
        // A MusicCounter of zero means music is on; otherwise the AudioSource is disabled rather
        // than merely left silent.
        if (PlayerPrefs.GetInt("MusicCounter") == 0)
        {
            Debug.Log("music is on");
            GetComponent<AudioSource>().Play();

        }
        else
        {
            Debug.Log("music is off");
            GetComponent<AudioSource>().enabled = false;
        }

        if (PlayerPrefs.GetInt("Score") > 0)
        {
            score = PlayerPrefs.GetInt("Score");
        }
        else
        {
            score = 0;
        }
        score = 0;
        scoretext.text = PutCommainstring(score);

        // Index zero keeps the quad's scene material. Other indices get a new Material copied from
        // the bgMaterials entry, so the asset itself is not edited.
        if (PlayerPrefs.GetInt("backgroundimage") != 0)
        {
            BGQuad.GetComponent<Renderer>().material = new Material(bgMaterials[PlayerPrefs.GetInt("backgroundimage")]);
        }


        CoinText.text = ConvertNumber(PlayerPrefs.GetInt("Coins"));
        diamondText.text = ConvertNumber(PlayerPrefs.GetInt("diamond"));


        int levelInt = PlayerPrefs.GetInt("GameLevel");
        
        LevelText.text = levelInt.ToString();
        Debug.Log("morebulletcount555:   " + PlayerPrefs.GetInt("morebulletcount"));
        if (PlayerPrefs.GetInt("morebulletcount") > 0)
        {

            // Pow(level, 1) equals level, so the target is level times 101: level 3 gives 303, and
            // a morebulletcount of 2 doubles it to 606.
            TotalBallsHArdness_levelwise = levelInt * 100 + Mathf.RoundToInt(Mathf.Pow(levelInt, 1));
            TotalBallsHArdness_levelwise *= (PlayerPrefs.GetInt("morebulletcount"));
            Debug.Log("inside if: " + TotalBallsHArdness_levelwise);
        }
        else
        {
            TotalBallsHArdness_levelwise = levelInt * 100 + Mathf.RoundToInt(Mathf.Pow(levelInt, 1));

        }
        // gameOver reads the target back from PlayerPrefs rather than from the field.
        PlayerPrefs.SetInt("TOTALBALLHARDNESS", TotalBallsHArdness_levelwise);
        Debug.Log("totalball hardness: " + TotalBallsHArdness_levelwise);
        slider.maxValue = TotalBallsHArdness_levelwise;
        slider.minValue = 0;

        gameOverslider.maxValue = TotalBallsHArdness_levelwise;

        // Only the local copy is raised for the label; the saved GameLevel changes only when
        // gameOver records a clear.
        levelInt++;
        NextLevelText.text = levelInt.ToString();
    }

    public static bool ShouldShake = false;

    // Update is called once per frame
    void Update()
    {

        //The cloud spawning is independent of the game play
        spawntimer -= Time.deltaTime;
        // Counts down with scaled Time.deltaTime, so no clouds spawn while Time.timeScale is zero.
        if (spawntimer <= 0)
        {
            GameObject cloud = (GameObject)Resources.Load("Prefabs/cloudspawnernew", typeof(GameObject));

            int i = Random.Range(0, cloudArr.Length);
            // The sprite is set on the loaded prefab before cloning, so the new cloud starts with
            // it.
            cloud.GetComponent<SpriteRenderer>().sprite = cloudArr[i];
            GameObject cloudSpwner = GameObject.Find("cloudSpawnerboundry");

            float cloudPosition = Random.Range(-2.0f, 2.0f);
            // Spawns at the boundary object's x and within 2 units of its y; an object named
            // cloudSpawnerboundry must exist in the scene.
            Instantiate(cloud, new Vector2(cloudSpwner.transform.position.x, cloudSpwner.transform.position.y - cloudPosition), transform.rotation);

            // The next cloud comes 2 to 3.5 seconds later.
            spawndelayTimer = Random.Range(2f, 3.5f);
            spawntimer = spawndelayTimer;
        }

        if (!isGameover)
        {
            gameOver(true);
        }
    }

    GameObject winExplosion;

    public void gameOver(bool isLevelCompleted)
    {
        // With true, the round ends only once the saved target is reached. With false, that check
        // is skipped and the round ends at once.
        if (TotalHadnessOfBalls >= PlayerPrefs.GetInt("TOTALBALLHARDNESS") || !isLevelCompleted)
        {
            if (PlayerPrefs.GetInt("MusicCounter") == 0)
            {
                Debug.Log("music is off");
                GetComponent<AudioSource>().Stop();
            }

            isGameover = true;


            pauseBtn.gameObject.SetActive(false);
            pauseBtn.interactable = false;

            // Time is set back to normal speed, so the end effect and panel run even if the round
            // ended while paused.
            Time.timeScale = 1;

            winExplosion = (GameObject)Resources.Load("Prefabs/WinStar_Effect", typeof(GameObject));
            winExplosion = Instantiate(winExplosion, new Vector3(0, 0, 0), transform.rotation);
            winExplosion.GetComponent<ParticleSystem>().Play();

            gameOverPanel.gameObject.SetActive(true);
            slider.gameObject.SetActive(false);
            scoretext.gameObject.SetActive(false);

            Debug.Log("totalball hardness: " + TotalBallsHArdness_levelwise);
            Debug.Log("TotalHadnessOfBalls: " + TotalHadnessOfBalls);
            Debug.Log("isLevelCompleted: " + isLevelCompleted);

            Debug.Log("display:=====" + PlayerPrefs.GetInt("doublecanon"));
            // With doublecanon set to 1, the object named childPlayer is also destroyed.
            if (PlayerPrefs.GetInt("doublecanon") == 1)
            {
                Debug.Log("kill child player");
                Destroy(GameObject.Find("childPlayer"));
               
            }
            // Each power-up object the player still holds is destroyed; the null checks skip those
            // not in use.
            if (PlayerScript.instance.freezeradial != null)
            {
                Destroy(PlayerScript.instance.freezeradial);


            }

            if (PlayerScript.instance.doublecannonradial != null)
            {
                Destroy(PlayerScript.instance.doublecannonradial);


            }

            if (PlayerScript.instance.extraShots != null)
            {
                Destroy(PlayerScript.instance.extraShots);


            }

            if (PlayerScript.instance.ghost != null)
            {
                Destroy(PlayerScript.instance.ghost);


            }

            if (PlayerScript.instance.dbCannon != null)
            {
                Destroy(PlayerScript.instance.dbCannon);


            }


            gameoverscoretext.text = PutCommainstring(score);


            Debug.Log("BEST SCORE: " + PlayerPrefs.GetInt("Score"));
            // The best score takes the Score saved in PlayerPrefs when no best exists yet or when
            // that Score is higher. The score field shown above is not part of this comparison.
            if (PlayerPrefs.GetInt("bestscore") <= 0)
            {
                PlayerPrefs.SetInt("bestscore", PlayerPrefs.GetInt("Score"));
            }

            else if (PlayerPrefs.GetInt("bestscore") < PlayerPrefs.GetInt("Score"))
            {
                PlayerPrefs.SetInt("bestscore", PlayerPrefs.GetInt("Score"));
            }

            BestScoreText.text = "Best Score: " + PutCommainstring(PlayerPrefs.GetInt("bestscore"));


            float percentage = 0;

            Debug.Log("Score: " + PlayerPrefs.GetInt("Score"));


            // Both operands are ints, so the result is truncated before it is stored: 150 of 303
            // gives 15000/303 = 49, shown as 49% completed.
            percentage = (TotalHadnessOfBalls * 100) / TotalBallsHArdness_levelwise;
            Debug.Log("percentage: " + percentage);
            gameOverslider.value = TotalHadnessOfBalls;
            gameOverslider.interactable = false;


            showPerCompletedText.text = Mathf.RoundToInt(percentage) + "% completed";



            int levelInt = PlayerPrefs.GetInt("GameLevel");

            leftgameover_leveText.text = levelInt.ToString();
            levelInt++;

            rightgameover_NextlevelText.text = levelInt.ToString();
            // Because the percentage is already truncated, this needs progress at or above the
            // target: 302 of 303 gives 99 and counts as a loss.
            if (Mathf.RoundToInt(percentage) >= 100)
            {
                if (PlayerPrefs.GetInt("SoundCounter") == 0)
                {
                    AudioSource audio;
                    // A new AudioSource is added for the end sound, so the music source's clip
                    // stays unchanged.
                    audio = gameObject.AddComponent<AudioSource>();

                    audio.clip = Resources.Load<AudioClip>("Music&Sound/GameWinSound");
                    audio.Play();
                }
                
                // A cleared level offers no rewarded second chance.
                rewardVideoBtn.interactable=false;
                
                gameOvertxt.text = "GREAT";
                showPerCompletedText.text = "Level cleared";
                rightgameover_NextlevelText.text = levelInt.ToString();

                // Saves the next level as the one the game will load next.
                PlayerPrefs.SetInt("GameLevel", levelInt);

                slider.value = TotalHadnessOfBalls;
                gameOverslider.value = TotalHadnessOfBalls;
                gameOverBtn.GetComponentInChildren<Text>().text = "Next";
                // Removes every remaining Ball-tagged object; the length check only skips an empty
                // loop.
                GameObject[] ballObjs = GameObject.FindGameObjectsWithTag("Ball");
                if (ballObjs.Length != 0)
                {
                    for (int i = 0; i < ballObjs.Length; i++)
                    {
                        Destroy(ballObjs[i]);
                    }
                }


            }
            else
            {

                if (PlayerPrefs.GetInt("SoundCounter") == 0)
                {
                    AudioSource audio;
                    audio = gameObject.AddComponent<AudioSource>();

                    audio.clip = Resources.Load<AudioClip>("Music&Sound/playercollision");
                    audio.Play();
                }

                // Loss path: the banner text shows and the level is not advanced.
                gameOvertxt.gameObject.SetActive(true);
                gameOvertxt.text = "Game Over";
            }


        }

    }

    public void OnExitBtnClicked()
    {
       
        // Time.timeScale is global and would carry a pause into the loaded scene, so it is reset
        // before loading.
        InitialAdManager.bannerInstance.DestroyBannerAd();
        InitialAdManager.bannerInstance.ShowInterstitialAd();
        Time.timeScale = 1;
        SceneManager.LoadScene("InitialScene");


    }

    public void playGameAfterChance()
    {
        // Second-chance recovery restores the HUD. isGameover stays true and the pause button
        // stays disabled until PlayBtnClicked restarts play.
        if (winExplosion != null)
            Destroy(winExplosion);
        if (BallScript.BallSmokeParticle != null)
            Destroy(BallScript.BallSmokeParticle);

        gameOverPanel.gameObject.SetActive(false);
        playBtn.gameObject.SetActive(true);
        slider.gameObject.SetActive(true);
        scoretext.gameObject.SetActive(true);
        pauseBtn.gameObject.SetActive(true);
        pauseBtn.interactable = false;
    }

    public void PlayBtnClicked()
    {


        playBtn.gameObject.SetActive(false);
        pauseBtn.interactable = true;
        isGameover = false;
        Time.timeScale = 1;
        // RenderToast keeps PlayerScript's isGhost true for about five seconds, then hides the
        // toast and clears it.
        StartCoroutine(RenderToast(5, 0));
        // Requires a Ball-tagged object in the scene.
        GameObject.FindGameObjectWithTag("Ball").GetComponent<BallScript>().isShakeCamera = true;

        //Resume the game music
        if (PlayerPrefs.GetInt("MusicCounter") == 0)
        {
            GetComponent<AudioSource>().Play();
        }

    }
    public void pauseBtnClicked()
    {

        Debug.Log("paused");
        pauseMenuPanel.SetActive(true);
        // A time scale of zero also freezes cloud spawning; resume, play and every scene exit set
        // it back to 1.
        Time.timeScale = 0;
        isPausedbtn = true;
        if (PlayerPrefs.GetInt("MusicCounter") == 0)
        {
            Debug.Log("music is on");
            GetComponent<AudioSource>().Stop();
        }
    }
    public void ResumeBtnClicked()
    {
        pauseMenuPanel.SetActive(false);
        Time.timeScale = 1;
        isPausedbtn = false;
        if (PlayerPrefs.GetInt("MusicCounter") == 0)
        {
            GetComponent<AudioSource>().Play();
        }
    }

    public void RestartBtnClicked()
    {
        InitialAdManager.bannerInstance.ShowInterstitialAd();
        Time.timeScale = 1;
        SceneManager.LoadScene("InitialScene");
    }

    public void rewardedVideoBtnClicked()
    {
        GameObject.FindGameObjectWithTag("Ball").GetComponent<BallScript>().isShakeCamera = false;

        // With no connection, only the toast is shown and the button stays usable.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            toastPanel.gameObject.SetActive(true);
        }
        else
        {
            // Time stops and the button is disabled before the ad is requested, so only one second
            // chance can be asked for.
            Time.timeScale = 0;
            ShouldShake = true;
            rewardVideoBtn.interactable=false;
            AdManager.instance.isgetReward = false;
            AdManager.instance.ShowRewardedVideoAd();

        }
    }

    


    /// <summary>
    /// Each pass subtracts the frame's deltaTime; with a blinkTime of 0, WaitForSeconds resumes on
    /// a later frame, so the loop lasts roughly duration seconds of game time.
    /// </summary>
    IEnumerator RenderToast(float duration, float blinkTime)
    {
        while (duration > 0)
        {
            duration -= Time.deltaTime;
            PlayerScript.instance.isGhost = true;
            yield return new WaitForSeconds(blinkTime);
        }
        toastPanel.gameObject.SetActive(false);
        PlayerScript.instance.isGhost = false;
    }
    /// <summary>
    /// Holds Time.timeScale at zero on every pass of the loop, counting duration and blinkTime in
    /// real time, and sets it back to 1 once the loop exits.
    /// </summary>
    public IEnumerator RenderGameOverPanel(float duration, float blinkTime)
    {
        GameObject[] ballObj = GameObject.FindGameObjectsWithTag("Ball");
        while (duration > 0)
        {
            duration -= Time.unscaledDeltaTime;
            Time.timeScale = 0;
            yield return new WaitForSecondsRealtime(blinkTime);
        }
        Time.timeScale = 1;
    }
    void generateno()
    {
        Debug.Log("sum of no1: " + hrdArry.Sum());
        // Redraws all thirteen slots from 1 to 19 until they sum to exactly sumno. Drawing a value
        // already in the array makes the same slot draw again.
        while (hrdArry.Sum() != sumno)
        {
            for (int i = 0; i < hrdArry.Length; i++)
            {
                int candidate = Random.Range(1, 20);
                if (hrdArry.Contains(candidate))
                {
                    i--;
                }
                else
                {
                    hrdArry[i] = candidate;
                }

            }
        }

        // The values are sorted ascending before they are logged.
        Array.Sort(hrdArry);
        for (int j = 0; j < hrdArry.Length; j++)
        {
            Debug.Log("Hardness % === " + hrdArry[j]);
        }

    }

    /// <summary>
    /// Whole millions drop the remainder: 2,500,000 gives 2M. For thousands, the remainder is cut
    /// to its first two digits: 1234 leaves 234, and 234/10 is 23, giving 1.23K. Numbers below 1000
    /// are returned plain.
    /// </summary>
    public string ConvertNumber(int num)
    {
        if (num >= 1000000)
            return (num / 1000000) + "M";
        if (num >= 1000)
        {
            int rem = num % 1000;

            if (rem < 1000)
                rem = rem / 10;
            return ((num / 1000) + "." + rem.ToString("00")) + "K";
        }
        return num.ToString();
    }

    /// <summary>
    /// Only 5 to 7 characters are grouped, with a final group of three and pairs before it: 12345
    /// gives 12,345, 123456 gives 1,23,456 and 1234567 gives 12,34,567. Any other length comes back
    /// unchanged.
    /// </summary>
    public string PutCommainstring(int score)
    {
        var convertedString = score.ToString();


        if (convertedString.Length == 5)
        {
            convertedString = convertedString.Insert(2, ",");
        }
        else if (convertedString.Length == 6)
        {
            convertedString = convertedString.Insert(1, ",");
            convertedString = convertedString.Insert(4, ",");
        }
        else if (convertedString.Length == 7)
        {
            convertedString = convertedString.Insert(2, ",");
            convertedString = convertedString.Insert(5, ",");
        }


        return convertedString;
    }
}
