/*
 * Runs the start menu of a cannon game. It keeps progress, prices, unlocks and settings in
 * PlayerPrefs, seeds defaults on first launch, and refreshes the labels and sprites from those
 * values. Menu buttons call the public handlers. `SelectItemBtnClicked` stores an item number that
 * the background and cannon handlers then read, so it must run before them. Upgrade purchases
 * raise a stat, raise its price and spend coins, and every few purchases also change stored bullet
 * or coin settings. `Update` spawns drifting clouds, opens the quit panel on Escape and greys out
 * upgrades the player cannot afford.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class initialsceneUIManager : MonoBehaviour
{
    public GameObject player;
    /// <summary>
    /// Unlock hints indexed by slot, which is the item number minus one. Item 3 shows entry 2, the
    /// level 20 hint, matching the level 20 test in OnBackgroundBtnClicked.
    /// </summary>
    string[] bgSelectionStr = new string[] { "Beat level 5 to unlock it.", "Beat level 10 to unlock it.",
                "Beat level 20 to unlock it.", "Beat level 25 to unlock it.","Beat level 50 to unlock it.",
                "Upgrade fire speed to 50 bps to unlock it.","Upgrade fire speed to 100 bps to unlock it.",
                "Upgrade fire power to 500% to unlock it.","Upgrade fire power to 1000% to unlock it." };

    /// <summary>
    /// Unlock thresholds in the same order as bgSelectionStr.
    /// </summary>
    int[] bgselectionCond = new int[] { 5, 10, 20, 25, 50, 50, 100, 500, 1000 };

    public Button unlockinnerbtn, unlockCancelBtn, SelectCannonBtn;
    public Button selectBG_btn, bgUnlockBtn, bgCancelBtn, bglockedButton; 
    public GameObject diamondImage;
    public Text unlockText;
    public GameObject DiamondPanel;
    public Sprite[] cloudArr;
    public Button settingBtn, BgSelectionBtn, CannonSelectionBtn, FirePowerBtn, fireSpeedBtn,
        CoinIncreaseBtn, PlayGameBtn,
        vibrateOnOffBtn, soundOnOffBtn, musicOnOffBtn, upgradeBtn, settingcloseBtn, cannon_okBtn, BG_okBtn;
    public GameObject settingPanel,cannonUnlock_panel,BGUnlock_panel;
    public Sprite soundOnImg, musicOnImg, vibrateOnImg, soundOffImg, musicOffImg, vibrateOffImg;
    private bool isSettingBtnClicked;
    private string bgname,cannon;
    public Image BGImage;
    public GameObject bgPanel,cannonPanel;
    public GameObject CannonImage;
    public GameObject speedPanel, powerPanel, earnCoinPanel;

    public Text[] fireLabelAmtText, upgradeCoinamtText;
    public Text cointext, levelText, diamondtext, cannon_unlockUpperText, cannon_unlockMSGText, BG_unlockMSGText, cannon_diamondText;

    int fireSpeed, FirePower, earncoins, upgradeSpeedCoin, upgradePowerCoin, upgradeEarnCoin;
    public Button[] upgradeCoinBtn;

    public GameObject quad1;
    /// <summary>
    /// Countdown to the next cloud spawn and the delay it is reset to; Update lowers spawntimer by
    /// frame time.
    /// </summary>
    float spawntimer, spawndelayTimer;

    public GameObject quitPanel;
    public GameObject bannerviewPanel;
    public Button yesBtn, noBtn;
    /// <summary>
    /// Set by IncreaseBulletFireSpeed once the spawn interval can shrink no further;
    /// moreBulletCount mirrors the persisted "morebulletcount", which is capped at 7.
    /// </summary>
    public bool isMoreBullets;
    public int moreBulletCount;

    /// <summary>
    /// Six coin amounts. IncreaseCoinsAmount raises one entry after every fifth coin upgrade and
    /// saves all six under "coinAmountList[i]".
    /// </summary>
    public List<int> coinAmountList = new List<int>();


    /// <summary>
    /// Keeps the first instance in the static field. A later one calls Destroy(this), which in
    /// Unity removes only this component, not its GameObject.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(this);
        }

    }

  
    void Start()
    {
        spawndelayTimer = 2;
        spawntimer=spawndelayTimer;
    
        speedbtncount = 0;

        // GetInt returns 0 for a missing key. IncreaseCoinsAmount raises this count on every coin
        // upgrade, so 0 means none was bought and the list is seeded with defaults. Otherwise the
        // six saved amounts are read back.
        if (PlayerPrefs.GetInt("increasecoincount") == 0)
        {
            Debug.Log("set coinamountcounter in if");

            coinAmountList.Add(1);
            coinAmountList.Add(2);
            coinAmountList.Add(1);
            coinAmountList.Add(3);
            coinAmountList.Add(2);
            coinAmountList.Add(1);

            PlayerPrefs.SetInt("coinAmountList[0]", 1);
            PlayerPrefs.SetInt("coinAmountList[1]", 2);
            PlayerPrefs.SetInt("coinAmountList[2]", 1);
            PlayerPrefs.SetInt("coinAmountList[3]", 3);
            PlayerPrefs.SetInt("coinAmountList[4]", 2);
            PlayerPrefs.SetInt("coinAmountList[5]", 1);


        }
        else
        {
            Debug.Log("set coinamountcounter in else");

            // Loads indices 0 to 5 in order, so Add fills the list in the same positions it was
            // saved from.
            for (int i = 0; i < 6; i++)
            {
                print("i ===" + i);
                Debug.Log("inside list length====="+ coinAmountList.Count);
                coinAmountList.Add (PlayerPrefs.GetInt("coinAmountList["+ i +"]"));
                Debug.Log("inside else list=====" + coinAmountList[i]);
            }
        }

        // Starting at -1 makes the first increment in IncreaseCoinsAmount land on index 0.
        if (!PlayerPrefs.HasKey("CoinAmountCounter"))
        {
            PlayerPrefs.SetInt("CoinAmountCounter", -1);
        }

        // Reopens the upgrade tab last chosen (0 speed, 1 power, 2 coins). A missing key reads 0
        // and opens the speed tab.
        if (PlayerPrefs.GetInt("powerupsbtnclicked") == 0)
        {
            setAddonBtnVisiblity(0);
        }
        else if(PlayerPrefs.GetInt("powerupsbtnclicked") == 1)
        {
            setAddonBtnVisiblity(1);
        }
        else if(PlayerPrefs.GetInt("powerupsbtnclicked") == 2)
        {
            setAddonBtnVisiblity(2);
        }

        if (PlayerPrefs.GetInt("no_of_coins") == 0)
        {
            // The int overload of Random.Range excludes its maximum, so this stores 1 or 2.
            PlayerPrefs.SetInt("no_of_coins", Random.Range(1, 3));
        }

        // A level of 0 marks a first launch. Each of the nine slots in every unlock and selection
        // table stores its own index, and -1 means unlocked or selected. Slot 0 holds the first
        // item, so the first cannon and background start unlocked and selected.
        if (PlayerPrefs.GetInt("GameLevel") == 0)
        {
            PlayerPrefs.SetInt("GameLevel", 1);

            for(int i=0;i< 9; i++)
            {
                PlayerPrefs.SetInt("unlock_[" + i + "]", i);
            }

            PlayerPrefs.SetInt("unlock_[0]", -1);

            for (int i = 0; i < 9; i++)
            {
                PlayerPrefs.SetInt("unlock_cannonSelected[" + i + "]", i);
            }

            PlayerPrefs.SetInt("unlock_cannonSelected[0]", -1);

            for (int i = 0; i < 9; i++)
            {
                PlayerPrefs.SetInt("unlock_BG[" + i + "]", i);
            }

            PlayerPrefs.SetInt("unlock_BG[0]", -1);

            if (PlayerPrefs.GetString("bgimagename") == "")
            {
               PlayerPrefs.SetString("bgimagename", "BG1");
            }

            for (int i = 0; i < 9; i++)
            {
                PlayerPrefs.SetInt("unlock_BGSelected[" + i + "]", i);
            }

            PlayerPrefs.SetInt("unlock_BGSelected[0]", -1);

        }

        levelText.text = "Level " + PlayerPrefs.GetInt("GameLevel").ToString();
        if (PlayerPrefs.GetInt("Coins") == 0)
        {
            PlayerPrefs.SetInt("Coins", 0);
        }
        cointext.text = ConvertNumber(PlayerPrefs.GetInt("Coins"));

        if (PlayerPrefs.GetInt("diamond") == 0)
        {
            PlayerPrefs.SetInt("diamond", 0);
        }
        diamondtext.text = ConvertNumber(PlayerPrefs.GetInt("diamond"));

        Debug.Log("bullet spwantime : " + PlayerPrefs.GetFloat("BulletSpawnTime"));
        Debug.Log("bullet speed: " + PlayerPrefs.GetFloat("bulletspeed"));

        // Zero reads as unset, so these lines write the default bullet speed, damage, spawn
        // interval and bullet count that upgrades later change.
        if (PlayerPrefs.GetFloat("bulletspeed") == 0)
        {
            PlayerPrefs.SetFloat("bulletspeed", 7.5f);
        }

        if (PlayerPrefs.GetInt("BulletDamageCapacity") == 0)
        {
            PlayerPrefs.SetInt("BulletDamageCapacity", 1);
        }

        if (PlayerPrefs.GetFloat("BulletSpawnTime") == 0)
        {
            PlayerPrefs.SetFloat("BulletSpawnTime", 0.25f);
        }

        if (PlayerPrefs.GetInt("Bulletcount") == 0)
        {
            PlayerPrefs.SetInt("Bulletcount", 1);
        }

        // Floors fire speed at 3 and fire power and coin earnings at 100, writing the floor back
        // when the stored value is at or below it.
        if (PlayerPrefs.GetInt("firespeed") > 3)
        {
            fireSpeed = PlayerPrefs.GetInt("firespeed");
        }
        else
        {
            fireSpeed = 3;
            PlayerPrefs.SetInt("firespeed", 3);
        }

        if (PlayerPrefs.GetInt("firepower") > 100)
        {
            FirePower = PlayerPrefs.GetInt("firepower");
        }
        else
        {
            FirePower = 100;
            PlayerPrefs.SetInt("firepower", 100);
        }

        if (PlayerPrefs.GetInt("earningcoins") > 100)
        {
            earncoins = PlayerPrefs.GetInt("earningcoins");
        }
        else
        {
            earncoins = 100;
            PlayerPrefs.SetInt("earningcoins", 100);
        }
        // Every upgrade price starts at 20 and then grows with each purchase through
        // upgradeNoOfCoinsInPowerUps.
        upgradeSpeedCoin = 20;
        upgradePowerCoin = 20;
        upgradeEarnCoin = 20;

        // A stored price of 0 means no price was saved, so the starting price is shown and saved.
        // Otherwise the saved price is shown.
        if (PlayerPrefs.GetInt("upgradespeedamt") == 0)
        {
            upgradeCoinamtText[0].text = upgradeSpeedCoin.ToString();
            PlayerPrefs.SetInt("upgradespeedamt", upgradeSpeedCoin);
        }
        else
        {
            upgradeCoinamtText[0].text = PlayerPrefs.GetInt("upgradespeedamt").ToString();
        }

        if (PlayerPrefs.GetInt("upgradepoweramt") == 0)
        {
            upgradeCoinamtText[1].text = upgradePowerCoin.ToString();
            PlayerPrefs.SetInt("upgradepoweramt", upgradePowerCoin);
        }
        else
        {
            upgradeCoinamtText[1].text = PlayerPrefs.GetInt("upgradepoweramt").ToString();
        }

        if (PlayerPrefs.GetInt("upgradeearncoinamt") == 0)
        {
            upgradeCoinamtText[2].text = upgradeEarnCoin.ToString();
            PlayerPrefs.SetInt("upgradeearncoinamt", upgradeEarnCoin);
        }
        else
        {
            upgradeCoinamtText[2].text = PlayerPrefs.GetInt("upgradeearncoinamt").ToString();
        }

        // Only the speed label is filled here. The power and coin labels are written when their
        // tabs are opened.
        fireLabelAmtText[0].text = fireSpeed.ToString() + " bps";

        // An even counter means on and an odd one means off. The toggle handlers only ever store 0
        // or 1.
        if (PlayerPrefs.GetInt("SoundCounter") % 2 == 0)
        {
            soundOnOffBtn.GetComponent<Button>().image.overrideSprite = soundOnImg;
        }
        else
        {
            soundOnOffBtn.GetComponent<Button>().image.overrideSprite = soundOffImg;
        }

        if (PlayerPrefs.GetInt("MusicCounter") % 2 == 0)
        {
            musicOnOffBtn.GetComponent<Button>().image.overrideSprite = musicOnImg;
        }
        else
        {
            musicOnOffBtn.GetComponent<Button>().image.overrideSprite = musicOffImg;
        }

        // The menu music plays only when the counter is exactly 0, the value musicOnOffBtnClicked
        // stores for on.
        if (PlayerPrefs.GetInt("MusicCounter") == 0)
        {
            Debug.Log("music is on");

            GetComponent<AudioSource>().Play();
        }
        else
        {
            Debug.Log("music is off");
            GetComponent<AudioSource>().Stop();
        }

        if (PlayerPrefs.GetInt("VibrateCounter") % 2 == 0)
        {
            vibrateOnOffBtn.GetComponent<Button>().image.overrideSprite = vibrateOnImg;
        }
        else
        {
            vibrateOnOffBtn.GetComponent<Button>().image.overrideSprite = vibrateOffImg;
        }

        // Index 0 keeps the quad's scene material. Any other value is the item number of a chosen
        // background and indexes bgmaterial directly, and a new Material is made from that entry.
        if (PlayerPrefs.GetInt("backgroundimage") != 0)
        {
            quad1.GetComponent<Renderer>().material = new Material(bgmaterial[PlayerPrefs.GetInt("backgroundimage")]);
        }


        // With no saved cannon, "canon_1" is stored first, because changePlayerImage reads the
        // sprite name from this key.
        if (PlayerPrefs.GetString("CannonImage") != "")
        {
            Debug.Log("cannon name: " + PlayerPrefs.GetString("CannonImage"));
            changePlayerImage();

        }
        else
        {
            PlayerPrefs.SetString("CannonImage", "canon_1");
            changePlayerImage();
        }


    }

    
    void Update()
    {
        // Once the countdown passes zero, a cloud prefab is loaded with a random sprite from
        // cloudArr. It is placed at the boundary object's x and offset up to 2 units in y. The
        // next delay is a random float from 2 to 3.5 seconds.
        spawntimer-=Time.deltaTime;
        if (spawntimer <= 0)
        {
            GameObject cloudSpwan = (GameObject)Resources.Load("Prefabs/cloudspawner", typeof(GameObject));
            int index = Random.Range(0, cloudArr.Length);
            // The sprite is set on the loaded prefab before Instantiate, so the new copy carries
            // it.
            cloudSpwan.GetComponent<SpriteRenderer>().sprite = cloudArr[index];

            GameObject cloudSpawnerBoundry = GameObject.Find("cloudSpawnerboundry");
            float ypos = Random.Range(-2f, 2f);

            Instantiate(cloudSpwan, new Vector2(cloudSpawnerBoundry.transform.position.x, cloudSpawnerBoundry.transform.position.y - ypos), transform.rotation);
            spawndelayTimer = Random.Range(2, 3.5f);
            spawntimer = spawndelayTimer;

        }

        // The Android back button maps to Escape. It shows the same ad and quit panel as
        // OnexitBtnClicked.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            InitialAdManager.bannerInstance.DestroyBannerAd();
            InitialAdManager.bannerInstance.ShowInterstitialAd();

            quitPanel.SetActive(true);
        }

       
        // Runs every frame. Any upgrade whose saved price exceeds the coin balance is made
        // non-interactable and greyed.
        if (PlayerPrefs.GetInt("Coins") < PlayerPrefs.GetInt("upgradespeedamt"))
        {
            upgradeCoinBtn[0].interactable = false;
            upgradeCoinBtn[0].GetComponent<Image>().color = Color.gray;
        }

        if (PlayerPrefs.GetInt("Coins") < PlayerPrefs.GetInt("upgradepoweramt"))
        {
            upgradeCoinBtn[1].interactable = false;
            upgradeCoinBtn[1].GetComponent<Image>().color = Color.gray;
        }

        if (PlayerPrefs.GetInt("Coins") < PlayerPrefs.GetInt("upgradeearncoinamt"))
        {
            upgradeCoinBtn[2].interactable = false;
            upgradeCoinBtn[2].GetComponent<Image>().color = Color.gray;
        }
    }

    /// <summary>
    /// Stores the item number of the last tapped cell. The background and cannon handlers below all
    /// read this one key, so it must be set before them.
    /// </summary>
    public void SelectItemBtnClicked(int tag)
    {
        PlayerPrefs.SetInt("selectbgindex", tag);
    }

    /// <summary>
    /// Tag 1 closes the cannon panel and its unlock popup. Any other tag closes the background
    /// ones.
    /// </summary>
    public void Cannon_BG_OkBtnClick (int tag)
    {
        if(tag == 1)
        {
            cannonPanel.SetActive(false);
            cannonUnlock_panel.gameObject.SetActive(false);
        }
        else
        {
            bgPanel.SetActive(false);
            BGUnlock_panel.gameObject.SetActive(false);
        }
       
    }
    public void PlayGameBtnClick()
    {
        SceneManager.LoadScene("GameplayScene");
    }

    public void settingCloseBtn()
    {
        settingPanel.gameObject.SetActive(false);
    }
    public void SettingBtnclick()
    {
        settingPanel.gameObject.SetActive(true);
    }

    public void vibrateBtnClicked()
    {
        // Adding 1 and testing for even flips the state. A stored 1 (off) gives 2, which turns
        // vibration on, stores 0 and vibrates once. A stored 0 gives 1, which turns it off.
        if ((PlayerPrefs.GetInt("VibrateCounter") + 1) % 2 == 0)
        {
            vibrateOnOffBtn.GetComponent<Button>().image.overrideSprite = vibrateOnImg;
            PlayerPrefs.SetInt("VibrateCounter", 0);
            Handheld.Vibrate();
        }
        else
        {
            vibrateOnOffBtn.GetComponent<Button>().image.overrideSprite = vibrateOffImg;
            PlayerPrefs.SetInt("VibrateCounter", 1);
        }
    }

    public void soundOnOffBtnClicked()
    {
        // Same flip as vibrateBtnClicked: a stored 1 becomes 0 (on) and 0 becomes 1 (off).
        if ((PlayerPrefs.GetInt("SoundCounter") + 1) % 2 == 0)
        {
            soundOnOffBtn.GetComponent<Button>().image.overrideSprite = soundOnImg;
            PlayerPrefs.SetInt("SoundCounter", 0);
        }
        else
        {
            soundOnOffBtn.GetComponent<Button>().image.overrideSprite = soundOffImg;
            PlayerPrefs.SetInt("SoundCounter", 1);
        }
    }

    public void OnexitBtnClicked()
    {
        InitialAdManager.bannerInstance.DestroyBannerAd();
        InitialAdManager.bannerInstance.ShowInterstitialAd();

        quitPanel.SetActive(true);
    }

    public void musicOnOffBtnClicked()
    {
        // Same flip, and it also starts or stops this object's AudioSource so the sound follows
        // the setting right away.
        if ((PlayerPrefs.GetInt("MusicCounter") + 1) % 2 == 0)
        {
            musicOnOffBtn.GetComponent<Button>().image.overrideSprite = musicOnImg;
            PlayerPrefs.SetInt("MusicCounter", 0);

                GetComponent<AudioSource>().Play();
            
        }
        else
        {
            musicOnOffBtn.GetComponent<Button>().image.overrideSprite = musicOffImg;
            PlayerPrefs.SetInt("MusicCounter", 1);

                GetComponent<AudioSource>().Stop();
        }
    }

    public void BackgroundSelectionBtnClicked()
    {
        bgPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// The icon sprites and materials are indexed by item number, not by slot, so each needs an
    /// entry at every number from 1 to 9 that can be selected.
    /// </summary>
    public Image bgimgIcon;
    public Sprite[] bgimgIconArray;
    public Material[] bgmaterial;
    /// <summary>
    /// Takes the item number from "selectbgindex", shows its icon and checks its slot, which is the
    /// item number minus one. If the slot is unlocked it becomes the selected background. If not,
    /// the item's unlock condition is tested against saved level, fire speed or fire power.
    /// </summary>
    public void OnBackgroundBtnClicked()
    {
        int i = PlayerPrefs.GetInt("selectbgindex");
        bgimgIcon.GetComponent<Image>().sprite = bgimgIconArray[i];
        int index = i - 1;
        if (PlayerPrefs.GetInt("unlock_BG["+ index +"]") == -1)
        {
           
            bgPanel.gameObject.SetActive(false);
            selectBG_btn.GetComponent<Image>().color = Color.gray;
            PlayerPrefs.SetInt("selectedbackground", 1);
            bgname = "BG" + i + "";
            Debug.Log("bg name: " + bgname);
            PlayerPrefs.SetString("bgimagename", bgname);
            PlayerPrefs.SetInt("backgroundimage", i);

            quad1.GetComponent<Renderer>().material = new Material (bgmaterial[i]);
            // Resets every selection slot to its own index before marking the chosen one -1, so
            // only one background reads as selected.
            for (int k = 0; k < 9; k++)
            {
                PlayerPrefs.SetInt("unlock_BGSelected[" + k + "]", k);
            }

            PlayerPrefs.SetInt("unlock_BGSelected[" + index + "]", -1);
        }
        else
        {
            int level = PlayerPrefs.GetInt("GameLevel");
            int speed = PlayerPrefs.GetInt("firespeed");
            int power = PlayerPrefs.GetInt("firepower");

            // Item 1 always qualifies. Items 2 to 5 need a level, 6 and 7 a fire speed, and 8 and
            // 9 a fire power. For example, item 6 with a saved fire speed of 50 enables the unlock
            // button.
            if (i == 1)
            {
                bgUnlockBtn.interactable = true;
                bgUnlockBtn.enabled = true;
                bgCancelBtn.transform.GetChild(0).GetComponent<Text>().text = "Cancel";
            }
             else if (i == 2 && level >= 10)
            {
                Debug.Log("set interactable true");

                bgUnlockBtn.interactable = true;
                bgUnlockBtn.enabled = true;
                bgCancelBtn.transform.GetChild(0).GetComponent<Text>().text = "Cancel";
            }
            else if (i == 3 && level >= 20)
            {
                bgUnlockBtn.interactable = true;
                bgUnlockBtn.enabled = true;
                bgCancelBtn.transform.GetChild(0).GetComponent<Text>().text = "Cancel";
            }
            else if (i == 4 && level >= 25)
            {
                bgUnlockBtn.interactable = true;
                bgUnlockBtn.enabled = true;
                bgCancelBtn.transform.GetChild(0).GetComponent<Text>().text = "Cancel";
            }
            else if (i == 5 && level >= 50)
            {
                bgUnlockBtn.interactable = true;
                bgUnlockBtn.enabled = true;
                bgCancelBtn.transform.GetChild(0).GetComponent<Text>().text = "Cancel";
            }
            else if (i == 6 && speed >= 50)
            {
                bgUnlockBtn.interactable = true;
                bgUnlockBtn.enabled = true;
                bgCancelBtn.transform.GetChild(0).GetComponent<Text>().text = "Cancel";
            }
            else if (i == 7 && speed >= 100)
            {
                bgUnlockBtn.interactable = true;
                bgUnlockBtn.enabled = true;
                bgCancelBtn.transform.GetChild(0).GetComponent<Text>().text = "Cancel";
            }
            else if (i == 8 && power >= 500)
            {
                bgUnlockBtn.interactable = true;
                bgUnlockBtn.enabled = true;
                bgCancelBtn.transform.GetChild(0).GetComponent<Text>().text = "Cancel";
            }
             else if (i == 9 && power >= 1000)
            {
                bgUnlockBtn.interactable = true;
                bgUnlockBtn.enabled = true;
                bgCancelBtn.transform.GetChild(0).GetComponent<Text>().text = "Cancel";
            }
            else
            {
                // If no condition is met, the unlock popup opens with the hint for slot i - 1 and
                // the unlock button is disabled.
                Debug.Log("set interactable false");
                BGUnlock_panel.gameObject.SetActive(true);
                BG_unlockMSGText.text = bgSelectionStr[i - 1];
                bgUnlockBtn.interactable = false;
                bgCancelBtn.transform.GetChild(0).GetComponent<Text>().text = "Ok";
                bgCancelBtn.transform.GetChild(0).GetComponent<Text>().text = "Cancel";
            }

        }
    }

    public void BgPanelCancelBtnClicked()
    {
        bgPanel.gameObject.SetActive(false);
    }

    public void CannonSelectionBtnClicked()
    {
        cannonPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Diamond price by item number. Entries 0 and 1 are 0, so cannon 1 is free, cannon 3 costs 150
    /// and cannon 10 costs 1500.
    /// </summary>
    int[] cannon_amt = new int[] {  0,0, 50, 150, 300, 500, 750, 1000, 1200, 1500 };
    /// <summary>
    /// For an unlocked cannon, it selects that cannon and updates the player sprite. Otherwise it
    /// opens the unlock popup with an offer or a refusal, depending on the diamond balance compared
    /// with cannon_amt.
    /// </summary>
    public void OnCannonBtnClicked()
    {
        int i = PlayerPrefs.GetInt("selectbgindex");
        Debug.Log("cannon_amt[tag] === " + cannon_amt[i]);
        string sorryText = "Sorry, you don't have " + cannon_amt[i] + " Diamonds to\nunlock this Cannon.";
        string offerText = "Yeah,You have " + cannon_amt[i] + " Diamonds to unlock it.\n Do you want to Unlock it?";
        string sorryTitle = "OOPSS";
        string offerTitle = "CONGRATULATIONS";

        Debug.Log("tag ==== " + i);
        Debug.Log("before value of cannon === " + i);
            int index = i - 1;
        Debug.Log("value of cannon === " + index);
        Debug.Log("value of cannon === " + PlayerPrefs.GetInt("unlock_[" + index + "]"));

         if (PlayerPrefs.GetInt("unlock_[" + index + "]") == -1)
        {
             cannonPanel.gameObject.SetActive(false);

             // The name has the form "canon_N". changePlayerImage splits it at the underscore to
             // find the sprite.
             cannon = "canon_" + i + "";

             Debug.Log("cannon name: " + cannon);
             PlayerPrefs.SetString("CannonImage", cannon);
             changePlayerImage();

            for (int k = 0; k < 9; k++)
            {
                PlayerPrefs.SetInt("unlock_cannonSelected[" + k + "]", k);
            }

            PlayerPrefs.SetInt("unlock_cannonSelected[" + index + "]", -1);

            SelectCannonBtn.GetComponent<Image>().color = Color.gray;

        }
        else
        {
            if(PlayerPrefs.GetInt("unlock_[" + index + "]") != -1)
            {
                int dimaond = PlayerPrefs.GetInt("diamond");
                int amt = cannon_amt[i];
                Debug.Log("dimaonds you have " + dimaond);
                Debug.Log("dimaonds for cannon " + amt);
                
                // Restores the button's unselected colour, since the tapped cannon is not
                // selected.
                SelectCannonBtn.GetComponent<Image>().color = new Color32(22, 49, 103, 255);
               
                // For cannon 4 (price 300), a balance of 250 shows the "OOPSS" message, disables
                // the unlock button and relabels cancel as "Ok". A balance of 300 or more enables
                // unlock instead.
                if (dimaond >= amt)
                {
                    cannonUnlock_panel.gameObject.SetActive(true);
                    cannon_unlockUpperText.text = offerTitle;
                    cannon_unlockMSGText.text = offerText;
                    unlockinnerbtn.interactable = true;
                    unlockCancelBtn.transform.GetChild(0).GetComponent<Text>().text = "Cancel";
                }
                else
                {
                    cannonUnlock_panel.gameObject.SetActive(true);
                    cannon_unlockUpperText.text = sorryTitle;
                    cannon_unlockMSGText.text = sorryText;
                    unlockinnerbtn.interactable = false;
                    unlockCancelBtn.transform.GetChild(0).GetComponent<Text>().text = "Ok";
                }
            }
          
        }
    
    }

    /// <summary>
    /// Charges the current cannon's price, equips it, marks its slot unlocked and selected, and
    /// closes both cannon panels. The balance is not checked again here, so this relies on
    /// OnCannonBtnClicked enabling the unlock button only when diamonds cover the price.
    /// </summary>
    public void unlockCannonBtnClicked()
    {
        Debug.Log("you have unlocked it");

        int i = PlayerPrefs.GetInt("selectbgindex");

        Debug.Log("cannonIndex == " + i);

        int dimaond = PlayerPrefs.GetInt("diamond");
        int amt = cannon_amt[i];

        dimaond = dimaond - amt;

        PlayerPrefs.SetInt("diamond", dimaond);
        diamondtext.text = ConvertNumber(dimaond) ;

        cannon = "canon_" + i + "";

        Debug.Log("cannon name: " + cannon);

        PlayerPrefs.SetString("CannonImage", cannon);
        changePlayerImage();
       
        cannonPanel.SetActive(false);

        cannonUnlock_panel.gameObject.SetActive(false);

        int index = i - 1;
        PlayerPrefs.SetInt("unlock_[" + index + "]", -1);
        Debug.Log("set -1 at index===" + PlayerPrefs.GetInt("unlock_[" + index + "]"));

        // Child 0 of the diamond panel holds the price label and child 1 the diamond icon. The
        // label becomes "Unlocked" and the icon is hidden.
        DiamondPanel.transform.GetChild(0).GetComponent<Text>().text = "Unlocked";
        DiamondPanel.transform.GetChild(1).GetComponent<Image>().enabled = false;
        DiamondPanel.GetComponent<Image>().color = Color.gray;
        SelectCannonBtn.GetComponent<Image>().color = Color.gray;


        for (int k = 0; k < 9; k++)
        {
            PlayerPrefs.SetInt("unlock_cannonSelected[" + k + "]", k);
        }

        PlayerPrefs.SetInt("unlock_cannonSelected[" + index + "]", -1);
    }

    /// <summary>
    /// Unlocks and applies the background in "selectbgindex" without any cost. It saves the name,
    /// index and material, then marks its slot unlocked and the only selected one.
    /// </summary>
    public void unlockBackgroundBtnClicked()
    {
        int i = PlayerPrefs.GetInt("selectbgindex");

        bgname = "BG" + i + "";
        Debug.Log("bg name: " + bgname);
        PlayerPrefs.SetString("bgimagename", bgname);
        PlayerPrefs.SetInt("backgroundimage", i);

        quad1.GetComponent<Renderer>().material = new Material(bgmaterial[i]);
        bgPanel.SetActive(false);
        BGUnlock_panel.SetActive(false);
        int index = i - 1;
        PlayerPrefs.SetInt("unlock_BG[" + index + "]", -1);

        Debug.Log("set -1 at index==="+ PlayerPrefs.GetInt("unlock_BG[" + index + "]")); 
            PlayerPrefs.SetInt("selectedBG", i);
        bglockedButton.transform.GetChild(0).GetComponent<Text>().text = "Unlocked";
        bglockedButton.GetComponent<Image>().color = Color.gray;
        selectBG_btn.GetComponent<Image>().color = Color.gray;


        for (int k = 0; k < 9; k++)
        {
            PlayerPrefs.SetInt("unlock_BGSelected[" + k + "]", k);
        }

        PlayerPrefs.SetInt("unlock_BGSelected[" + index + "]", -1);
    }

    public void CannonPanelCancelBtnClicked()
    {
        cannonPanel.gameObject.SetActive(false);
    }

    public void FireSpeedBtnclicked()
    {
        Debug.Log("fire speed");
        // Saving the tab index lets Start reopen this tab on the next visit. The price and stat
        // labels are reloaded from PlayerPrefs.
        PlayerPrefs.SetInt("powerupsbtnclicked", 0);
        setAddonBtnVisiblity(0);
        upgradeCoinamtText[0].text = PlayerPrefs.GetInt("upgradespeedamt").ToString();
        fireLabelAmtText[0].text = PlayerPrefs.GetInt("firespeed").ToString() + " bps";
    }

    public void FirePowerBtnclicked()
    {
        Debug.Log("fire power");
        PlayerPrefs.SetInt("powerupsbtnclicked", 1);
        setAddonBtnVisiblity(1);
        upgradeCoinamtText[1].text = PlayerPrefs.GetInt("upgradepoweramt").ToString();
        fireLabelAmtText[1].text = PlayerPrefs.GetInt("firepower").ToString() + "%";
    }

    public void coinAddOnsBtnclicked()
    {
        Debug.Log("coins");
        PlayerPrefs.SetInt("powerupsbtnclicked", 2);
        setAddonBtnVisiblity(2);
        upgradeCoinamtText[2].text = PlayerPrefs.GetInt("upgradeearncoinamt").ToString();
        fireLabelAmtText[2].text = PlayerPrefs.GetInt("earningcoins").ToString() + "%";
    }

    /// <summary>
    /// Shows exactly one of the three upgrade panels for 0, 1 or 2. Any other value leaves them
    /// unchanged.
    /// </summary>
    void setAddonBtnVisiblity(int btnIndex)
    {
        if(btnIndex == 0)
        {
            speedPanel.gameObject.SetActive(true);
            powerPanel.gameObject.SetActive(false);
            earnCoinPanel.gameObject.SetActive(false);
        }
        else if(btnIndex == 1)
        {
            speedPanel.gameObject.SetActive(false);
            powerPanel.gameObject.SetActive(true);
            earnCoinPanel.gameObject.SetActive(false);
        }
        else if(btnIndex == 2)
        {
            speedPanel.gameObject.SetActive(false);
            powerPanel.gameObject.SetActive(false);
            earnCoinPanel.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Reads the price before changing it, raises fire speed by 1, saves a higher price, then
    /// passes the old price to updateCoins. Every third purchase also changes bullet speed and
    /// spawn interval through IncreaseBulletFireSpeed.
    /// </summary>
    public void upgradeSpeedbtnClicked()
    {
        int price = PlayerPrefs.GetInt("upgradespeedamt");
        int value = PlayerPrefs.GetInt("firespeed");
        value = value + 1;
        PlayerPrefs.SetInt("firespeed", value);
        fireLabelAmtText[0].text = value +" bps";

        // With a price of 20 the next price is 30 to 39.
        int coin = upgradeNoOfCoinsInPowerUps(PlayerPrefs.GetInt("upgradespeedamt"));
        PlayerPrefs.SetInt("upgradespeedamt", coin);
        upgradeCoinamtText[0].text = coin.ToString();
        updateCoins(price);
        IncreaseBulletFireSpeed();
        
    }

    /// <summary>
    /// Works like the speed upgrade, but fire power rises by 10 percentage points. Every fifth
    /// purchase adds 1 to bullet damage.
    /// </summary>
    public void upgradePowerbtnClicked()
    {
        int price = PlayerPrefs.GetInt("upgradepoweramt");
        int value = PlayerPrefs.GetInt("firepower");
        value = value + 10;
        PlayerPrefs.SetInt("firepower", value);
        fireLabelAmtText[1].text = value +"%";
        int coin = upgradeNoOfCoinsInPowerUps(PlayerPrefs.GetInt("upgradepoweramt"));
        PlayerPrefs.SetInt("upgradepoweramt", coin);
        upgradeCoinamtText[1].text = coin.ToString();
        updateCoins(price);
        IncreaseBulletFirePower_DamageCapacity();
    }

    /// <summary>
    /// Works like the speed upgrade, but the earnings percentage rises by 10. IncreaseCoinsAmount
    /// then may raise one of the coin amounts.
    /// </summary>
    public void upgradeEarncoinbtnClicked()
    {
        int price = PlayerPrefs.GetInt("upgradeearncoinamt");
        int value = PlayerPrefs.GetInt("earningcoins");
        value = value + 10;
        PlayerPrefs.SetInt("earningcoins", value);
        fireLabelAmtText[2].text = value + "%";

        int coin = upgradeNoOfCoinsInPowerUps(PlayerPrefs.GetInt("upgradeearncoinamt"));
        PlayerPrefs.SetInt("upgradeearncoinamt",coin);
        upgradeCoinamtText[2].text = coin.ToString();
        updateCoins(price);

        IncreaseCoinsAmount();
    }

    int speedbtncount;
    /// <summary>
    /// Counts speed purchases in "speedButtoncount". On every third one, bullet speed rises by 0.2
    /// and the spawn interval drops by 0.01 while it is at least 0.04; from the default 0.25 that
    /// takes about twenty reductions.
    /// </summary>
    void IncreaseBulletFireSpeed()
    {
        int result = PlayerPrefs.GetInt("speedButtoncount");

        speedbtncount = result + 1;
        PlayerPrefs.SetInt("speedButtoncount", speedbtncount);

        if (speedbtncount % 3 == 0)
         {
            float bulletspeed = PlayerPrefs.GetFloat("bulletspeed");
            bulletspeed = bulletspeed + 0.2f;

            PlayerPrefs.SetFloat("bulletspeed", bulletspeed);

            float spawntime = PlayerPrefs.GetFloat("BulletSpawnTime");

            Debug.Log("spawn before: " + spawntime);
            if (spawntime >= 0.04f)
            {
                spawntime -= 0.01f;
                Debug.Log("decrease spawntime: " + spawntime);
                PlayerPrefs.SetFloat("BulletSpawnTime", spawntime);
            }
            else
            {
                // Once the interval is below 0.04, each third purchase adds one extra bullet to
                // the saved count, up to 7, and sets the more-bullets flag.
                Debug.Log("inside else");
                if (PlayerPrefs.GetInt("morebulletcount") < 7)
                {
                    moreBulletCount = PlayerPrefs.GetInt("morebulletcount");
                    moreBulletCount = moreBulletCount + 1;
                    PlayerPrefs.SetInt("morebulletcount", moreBulletCount);
                    isMoreBullets = true;
                    PlayerPrefs.SetInt("isspawnmorebullet", 1);
                }
                // A value in the narrow band from 0.039 up to 0.04 resets the interval to 0.25 and
                // pulls bullet speed halfway back toward 7. For example, a stored 8.8 becomes 9.0
                // and is then saved as 8.
                if (spawntime >= 0.039f)
                {
                    PlayerPrefs.SetFloat("BulletSpawnTime", 0.25f);

                    PlayerPrefs.SetFloat("bulletspeed", (bulletspeed + 7) / 2.0f);
                    Debug.Log("powerplus");
                }
            }

        }
    }

    /// <summary>
    /// Counts power purchases in "bulletdamagecount". Every fifth one adds 1 to bullet damage, so
    /// 10 purchases from the default 1 give 3.
    /// </summary>
    void IncreaseBulletFirePower_DamageCapacity()
    {
        int result = PlayerPrefs.GetInt("bulletdamagecount");
        result = result + 1;
        PlayerPrefs.SetInt("bulletdamagecount", result);

        if (result % 5 == 0)
        {
            int bulletdamage = PlayerPrefs.GetInt("BulletDamageCapacity");
            bulletdamage = bulletdamage + 1;
            PlayerPrefs.SetInt("BulletDamageCapacity", bulletdamage);



        }
    }
        /// <summary>
        /// Counts coin upgrades. Every fifth one raises the next entry of coinAmountList in turn
        /// and saves the whole list and the index used.
        /// </summary>
        void IncreaseCoinsAmount()
    {
        int result = PlayerPrefs.GetInt("increasecoincount");
        result = result + 1;
        PlayerPrefs.SetInt("increasecoincount", result);

        // The incremented index is saved only inside the fifth-purchase branch, so other purchases
        // do not move it. From the initial -1, purchase 5 raises entry 0 from 1 to 2 and purchase
        // 10 raises entry 1.
        int coin = PlayerPrefs.GetInt("CoinAmountCounter");
        coin = coin + 1;

        if (result % 5 == 0)
        {
            // After entry 5, the index reaches the list count of 6 and wraps back to 0.
            if (coin >= coinAmountList.Count)
            {
                Debug.Log("coin > lenth===="+ coin);
                coin = 0;
            }
            int coinAmount = coinAmountList[coin];
            coinAmount = coinAmount + 1;
            coinAmountList[coin] = coinAmount;

            for (int i = 0; i < coinAmountList.Count; i++)
            {
              Debug.Log("After list====="+coinAmountList[i]);

                PlayerPrefs.SetInt("coinAmountList[" + i + "]", coinAmountList[i]);
            }

            PlayerPrefs.SetInt("CoinAmountCounter", coin);

        }
    }

    /// <summary>
    /// The int overload of Random.Range excludes 20, so each purchase adds 10 to 19 to the price.
    /// </summary>
    int upgradeNoOfCoinsInPowerUps(int NoOfcoins)
    {
        return NoOfcoins+ Random.Range(10, 20);
    }

    /// <summary>
    /// Subtracts the amount and refreshes the coin label only when the balance covers it. Otherwise
    /// nothing changes.
    /// </summary>
    void updateCoins(int deductcoin)
        {
            int coins = PlayerPrefs.GetInt("Coins");
        if(coins >= deductcoin)
        {
            coins = coins - deductcoin;
            PlayerPrefs.SetInt("Coins", coins);
            cointext.text = ConvertNumber(coins);
        }
        
        }

    /// <summary>
    /// Shortens counts for labels. At or above a million it keeps whole millions, so 2,500,000
    /// shows as "2M".
    /// </summary>
    public string ConvertNumber(int num)
    {
        if (num >= 1000000)
            return (num / 1000000) + "M";
        // For thousands, the remainder is cut to two digits. 12,345 has a remainder of 345, which
        // becomes 34 and shows as "12.34K". 1,005 shows as "1.00K".
        if (num >= 1000)
        {
            int AfterComma = num % 1000;
            if (AfterComma < 1000)
                AfterComma = AfterComma / 10;
            return ((num / 1000) + "." + AfterComma.ToString("00")) + "K";
        }
        return num.ToString();
    }

    /// <summary>
    /// Tag 1 quits the application. Any other tag closes the quit panel.
    /// </summary>
    public void QuitGame_YES_NOBtnClicked(int tag)
    {
        if (tag == 1)
        {
            Application.Quit();
        }
        else
        {
            quitPanel.SetActive(false);

        }
    }

    /// <summary>
    /// Splits the saved name at its underscore ("_"[0] is the char '_'), so "canon_3" gives "3". It
    /// loads Sprites/3 onto the player and Sprites/3_1 onto its first two children, which must
    /// exist.
    /// </summary>
    void changePlayerImage()
        {
            if (PlayerPrefs.GetString("CannonImage") != "")
            { 
            Debug.Log("Before name===== " + PlayerPrefs.GetString("CannonImage"));
            string[] cannon = PlayerPrefs.GetString("CannonImage").Split("_"[0]);
           Debug.Log("cannon nam55555: " + PlayerPrefs.GetString("CannonImage"));

            string cannonname = cannon[1];
            Debug.Log("new cannon name666666: " + cannonname);

            player.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/"+cannonname);
            Debug.Log("new cannon name8888: " + cannonname);
                for (int i = 0; i < 2; i++)
                {
                cannonname = cannon[1] + "_1";
                player.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/"+cannonname);
            }
           

            }
           
           
        }


    /// <summary>
    /// Set by Awake to the first instance in the scene.
    /// </summary>
    public static initialsceneUIManager instance;
}
