/*
 * Checks the menu scene end to end by playing it through text commands and reading back saved
 * prefs, printed output and the objects that are active. Every test begins with Play.Launch, which
 * builds the scene with any given prefs and a fixed random seed and runs one frame. Play.Run must
 * come after Launch, because it reads the output writer that Launch installs. The small readers
 * below look up active objects by name, so they fail with a null reference when the object is
 * hidden. The nested classes group the tests by menu feature.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The menu (InitialScene), played through the example's commands, and the rules it rests on.
public static class MenuTests
{
    /// <summary>
    /// The label is taken from the button's first child, so it depends on the caption being child
    /// index 0. In these tests it shows an upgrade cost such as "20", or a panel's "Cancel" or
    /// "Ok".
    /// </summary>
    static string Caption(string button) => Play.Find(button).transform.GetChild(0).GetComponent<Text>().text;

    /// <summary>
    /// Reads overrideSprite rather than sprite, because the tests expect the toggles to show their
    /// on or off state there, as "sound_on" or "sound_off".
    /// </summary>
    static string Icon(string button) => Play.Find(button).GetComponent<Image>().overrideSprite.name;

    /// <summary>
    /// Tests pair a false result here with a click that prints "can't be pressed now", which shows
    /// the refused click changed nothing.
    /// </summary>
    static bool Pressable(string button) => Play.Find(button).GetComponent<Button>().interactable;

    /// <summary>
    /// The quad's material name is how the applied background is seen, for example "BG1" after the
    /// first background is chosen.
    /// </summary>
    static string Quad() => Play.Find("quad1").GetComponent<MeshRenderer>().sharedMaterial.name;

    /// <summary>
    /// The sprite name differs from the saved pref: "canon_1" in prefs is expected to show as
    /// sprite "1".
    /// </summary>
    static string Cannon() => Play.Find("initialPlayer").GetComponent<SpriteRenderer>().sprite.name;

    static bool Music() => Play.Find("initialsceneUIManager").GetComponent<AudioSource>().isPlaying;

    // First-run defaults, the menu's figures, saved choices, clouds, wheels and the thousands in the counters.
    public class Launch
    {
        /// <summary>
        /// With no prefs passed, Launch checks the first-run defaults and timings measured from the
        /// first frame.
        /// </summary>
        [Fact]
        public void SavesDefaultsShowsTheMenuDriftsCloudsAndTurnsWheels()
        {
            Play.Launch();
            // Comparing tuples asserts several prefs in one step, and a failure prints the whole
            // group.
            Assert.Equal((1, 1, 3, 100, 100), (PlayerPrefs.GetInt("GameLevel"), PlayerPrefs.GetInt("BulletDamageCapacity"),
                PlayerPrefs.GetInt("firespeed"), PlayerPrefs.GetInt("firepower"), PlayerPrefs.GetInt("earningcoins")));
            Assert.Equal((7.5f, 0.25f), (PlayerPrefs.GetFloat("bulletspeed"), PlayerPrefs.GetFloat("BulletSpawnTime")));
            Assert.Equal((20, 20, 20), (PlayerPrefs.GetInt("upgradespeedamt"), PlayerPrefs.GetInt("upgradepoweramt"),
                PlayerPrefs.GetInt("upgradeearncoinamt")));
            // A value of -1 marks an item as owned. The first cannon and the first background
            // start owned, and later tests expect unlocking to write -1 for the next index.
            Assert.Equal((-1, -1, "canon_1"), (PlayerPrefs.GetInt("unlock_[0]"), PlayerPrefs.GetInt("unlock_BG[0]"),
                PlayerPrefs.GetString("CannonImage")));
            // "3 bps" comes from firespeed 3, and the speed button's caption "20" matches
            // upgradespeedamt.
            Assert.Equal(("Level 1", "0", "0", "3 bps", "20"), (Play.Text("levelText"), Play.Text("cointext"),
                Play.Text("diamondtext"), Play.Text("speedAmount"), Caption("speedUpgradeBtn")));
            Assert.Equal(("BG1", "1", true), (Quad(), Cannon(), Music()));

            // Only the quaternion's z component is compared, so this proves the wheel turned but
            // not by how much.
            float turn = Play.Find("wheel1").transform.rotation.z;
            // At 1.9 s no cloud exists, and by 2.1 s one does, so the first cloud spawns between
            // those times.
            Play.Run("wait 1.9");
            Assert.False(Play.Shown("cloudspawner(Clone)"));
            Assert.NotEqual(turn, Play.Find("wheel1").transform.rotation.z);
            Play.Run("wait 0.2");
            // The clone is held by reference so the same cloud can be followed after later clones
            // with the same name appear.
            GameObject cloud = Play.Find("cloudspawner(Clone)");
            float x = cloud.transform.position.x;
            Play.Run("wait 1");
            Assert.True(cloud.transform.position.x > x);
            // At about 10.1 s this cloud is destroyed, and Unity's == reports a destroyed object
            // as null, while a newer clone is active.
            Play.Run("wait 7");
            Assert.True(cloud == null && Play.Shown("cloudspawner(Clone)"));
        }

        [Fact]
        public void ShowsTheSavedChoices()
        {
            // Saved choices are passed as int and string prefs. A MusicCounter of 1 means music
            // off, so Music() is expected to be false.
            Play.Launch(("GameLevel", 12), ("backgroundimage", 3), ("CannonImage", "canon_4"),
                ("SoundCounter", 1), ("MusicCounter", 1), ("VibrateCounter", 1), ("firespeed", 9));
            // The settings panel is opened so the three toggle buttons are active and can be
            // found.
            Play.Run("click SettingBtnclick");
            Assert.Equal(("Level 12", "BG3", "4", "9 bps", false), (Play.Text("levelText"), Quad(), Cannon(), Play.Text("speedAmount"), Music()));
            Assert.Equal(("sound_off", "music_off", "vibrate_off"), (Icon("soundOnOffBtn"), Icon("musicOnOffBtn"), Icon("vibrateOnOffBtn")));
        }

        [Fact]
        public void CountersShowThousandsAndMillions()
        {
            // 1050 is shown as "1.05K", while 999 stays plain.
            Play.Launch(("Coins", 1050), ("diamond", 999));
            Assert.Equal(("1.05K", "999"), (Play.Text("cointext"), Play.Text("diamondtext")));
            // A second Launch rebuilds the scene in the same test. Millions are expected with no
            // decimals: 1,234,567 shows as "1M".
            Play.Launch(("Coins", 2000000), ("diamond", 1234567));
            Assert.Equal(("2M", "1M"), (Play.Text("cointext"), Play.Text("diamondtext")));
        }
    }

    // The banner and the interstitial, online and offline (the menu reloaded from the game's Home button).
    public class Ads
    {
        [Fact]
        public void BannerShownInterstitialLoadedAndOfflineFailuresLogged()
        {
            // The banner loads when the menu is reached again from the game through pause and
            // exit, so its message appears in that run's output.
            Play.Launch();
            Assert.Contains("[ad] banner YOUR_ADMOB_BANNER_UNIT_ID shown at the Bottom",
                Play.Run("click PlayGameBtnClick", "click pauseBtnClicked", "click OnExitBtnClicked"));
            Assert.Contains("[ad] interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID shown full screen", Play.Run("key escape"));

            // After "offline", both ad loads fail with "Network Error", and no banner is shown on
            // the reload.
            string offline = Play.Run("offline", "click PlayGameBtnClick", "click pauseBtnClicked", "click OnExitBtnClicked");
            Assert.Contains("HandleOnAdFailedToLoadBanner event received with message: Network Error", offline);
            Assert.Contains("HandleOnAdFailedToLoadInterstitial event received with message: Network Error", offline);
            Assert.DoesNotContain("shown at the Bottom", offline);
            // With the interstitial not loaded, the back key logs that fact and shows no ad.
            string back = Play.Run("key escape");
            Assert.Contains("InitialScene interstitialAd not loaded..", back);
            Assert.DoesNotContain("[ad] interstitial", back);
        }
    }

    // Each launch counts; every fifth shows the rating panel.
    public class Rating
    {
        [Fact]
        public void EveryFifthLaunchShowsTheRatingPanel()
        {
            // The counter is incremented on each launch before it is checked. 4 becomes 5 and the
            // panel shows, 3 becomes 4 and it does not, 9 becomes 10 and it shows again.
            Play.Launch(("gameOpenCounter", 4));
            Assert.Equal((5, true), (PlayerPrefs.GetInt("gameOpenCounter"), Play.Shown("ratePanel")));
            Play.Launch(("gameOpenCounter", 3));
            Assert.Equal((4, false), (PlayerPrefs.GetInt("gameOpenCounter"), Play.Shown("ratePanel")));
            Play.Launch(("gameOpenCounter", 9));
            Assert.Equal((10, true), (PlayerPrefs.GetInt("gameOpenCounter"), Play.Shown("ratePanel")));
        }
    }

    // The settings panel and its vibrate, sound and music toggles.
    public class Settings
    {
        [Fact]
        public void TogglesAreSavedSwapIconsStopMusicAndVibrate()
        {
            Play.Launch();
            Play.Run("click SettingBtnclick");
            Assert.Equal(("sound_on", "music_on", "vibrate_on"), (Icon("soundOnOffBtn"), Icon("musicOnOffBtn"), Icon("vibrateOnOffBtn")));
            // The first round turns all three toggles off. Vibrate is clicked first, so no
            // vibration is printed. In prefs, 1 means off.
            Assert.DoesNotContain("vibrates", Play.Run("click vibrateBtnClicked", "click soundOnOffBtnClicked", "click musicOnOffBtnClicked"));
            Assert.Equal((1, 1, 1), (PlayerPrefs.GetInt("VibrateCounter"), PlayerPrefs.GetInt("SoundCounter"), PlayerPrefs.GetInt("MusicCounter")));
            Assert.Equal(("sound_off", "music_off", "vibrate_off", false), (Icon("soundOnOffBtn"), Icon("musicOnOffBtn"), Icon("vibrateOnOffBtn"), Music()));
            // The second round turns them back on. Turning vibrate on vibrates the phone, prefs
            // return to 0, and the music plays again.
            Assert.Contains("(the phone vibrates)", Play.Run("click vibrateBtnClicked", "click soundOnOffBtnClicked", "click musicOnOffBtnClicked"));
            Assert.Equal((0, 0, 0), (PlayerPrefs.GetInt("VibrateCounter"), PlayerPrefs.GetInt("SoundCounter"), PlayerPrefs.GetInt("MusicCounter")));
            Assert.Equal(("sound_on", "music_on", "vibrate_on", true), (Icon("soundOnOffBtn"), Icon("musicOnOffBtn"), Icon("vibrateOnOffBtn"), Music()));
            Play.Run("click settingCloseBtn");
            Assert.False(Play.Shown("settingPanel"));
        }
    }

    // The backgrounds: owned ones applied, locked ones show their condition or, once it is met, offer the unlock.
    public class Backgrounds
    {
        [Fact]
        public void LockedOneShowsItsConditionAndOwnedOneIsApplied()
        {
            Play.Launch();
            // Item 2 is selected at level 1, so the unlock panel shows the level condition and its
            // button cannot be pressed.
            Play.Run("click BackgroundSelectionBtnClicked", "click SelectItemBtnClicked 2", "click OnBackgroundBtnClicked");
            Assert.Equal((true, "Beat level 10 to unlock it.", false), (Play.Shown("BGUnlock_panel"), Play.Text("BG_unlockMSGText"), Pressable("bgUnlockBtn")));
            // The argument 2 closes the background panels. The cannon panels use 1 instead.
            Play.Run("click Cannon_BG_OkBtnClick 2");
            Assert.False(Play.Shown("BGUnlock_panel") || Play.Shown("bgPanel"));

            // An owned background closes the panel and is applied and saved both by index and by
            // name.
            Play.Run("click BackgroundSelectionBtnClicked", "click SelectItemBtnClicked 1", "click OnBackgroundBtnClicked");
            Assert.Equal((false, "BG1", 1, "BG1"), (Play.Shown("bgPanel"), Quad(), PlayerPrefs.GetInt("backgroundimage"),
                PlayerPrefs.GetString("bgimagename")));
            Play.Run("click BackgroundSelectionBtnClicked", "click BgPanelCancelBtnClicked");
            Assert.False(Play.Shown("bgPanel"));
        }

        [Fact]
        public void UnlockIsOfferedOnceTheLevelIsHighEnoughAndApplies()
        {
            // Level 9 is still below the condition of 10, so the click is refused.
            Play.Launch(("GameLevel", 9));
            Play.Run("click BackgroundSelectionBtnClicked", "click SelectItemBtnClicked 2", "click OnBackgroundBtnClicked");
            Assert.Equal((true, false), (Play.Shown("BGUnlock_panel"), Pressable("bgUnlockBtn")));
            Assert.Contains("can't be pressed now", Play.Run("click unlockBackgroundBtnClicked"));

            // At level 10 the condition panel is not shown and the unlock button is pressable.
            // Pressing it applies BG2, saves index 2 and marks unlock_BG[1] as owned.
            Play.Launch(("GameLevel", 10), ("unlock_BG[0]", -1));
            Play.Run("click BackgroundSelectionBtnClicked", "click SelectItemBtnClicked 2", "click OnBackgroundBtnClicked");
            Assert.Equal((false, true), (Play.Shown("BGUnlock_panel"), Pressable("bgUnlockBtn")));
            Play.Run("click unlockBackgroundBtnClicked");
            Assert.Equal((false, "BG2", 2, -1), (Play.Shown("bgPanel"), Quad(), PlayerPrefs.GetInt("backgroundimage"),
                PlayerPrefs.GetInt("unlock_BG[1]")));
            Play.Run("click BackgroundSelectionBtnClicked", "click SelectItemBtnClicked 1", "click OnBackgroundBtnClicked");
            Assert.Equal((false, "BG1", 1), (Play.Shown("bgPanel"), Quad(), PlayerPrefs.GetInt("backgroundimage")));
            // After unlocking, BG2 counts as owned and is applied with no unlock panel.
            Play.Run("click BackgroundSelectionBtnClicked", "click SelectItemBtnClicked 2", "click OnBackgroundBtnClicked");
            Assert.Equal((false, false, "BG2"), (Play.Shown("bgPanel"), Play.Shown("BGUnlock_panel"), Quad()));
        }
    }

    // The cannons: unlocked with diamonds, or refused without enough; owned ones become the menu cannon.
    public class Cannons
    {
        [Fact]
        public void UnlockSpendsDiamondsAndOwnedOneIsApplied()
        {
            // With 120 diamonds, cannon 2 is affordable. Unlocking it leaves 70, so it costs 50.
            // It also saves "canon_2", marks unlock_[1] and closes both panels.
            Play.Launch(("diamond", 120));
            Play.Run("click CannonSelectionBtnClicked", "click SelectItemBtnClicked 2", "click OnCannonBtnClicked");
            Assert.Equal(("CONGRATULATIONS", true, "Cancel"), (Play.Text("cannon_unlockUpperText"), Pressable("unlockinnerbtn"), Caption("unlockCancelBtn")));
            Play.Run("click unlockCannonBtnClicked");
            Assert.Equal((70, "70", "canon_2", -1, "2"), (PlayerPrefs.GetInt("diamond"), Play.Text("diamondtext"),
                PlayerPrefs.GetString("CannonImage"), PlayerPrefs.GetInt("unlock_[1]"), Cannon()));
            Assert.False(Play.Shown("cannonPanel") || Play.Shown("cannonUnlock_panel"));

            Play.Run("click CannonSelectionBtnClicked", "click SelectItemBtnClicked 1", "click OnCannonBtnClicked");
            Assert.Equal((false, "canon_1", "1"), (Play.Shown("cannonPanel"), PlayerPrefs.GetString("CannonImage"), Cannon()));
            // Choosing the owned cannon 2 again applies it without a panel and without spending
            // diamonds.
            Play.Run("click CannonSelectionBtnClicked", "click SelectItemBtnClicked 2", "click OnCannonBtnClicked");
            Assert.Equal((false, "2", 70), (Play.Shown("cannonUnlock_panel"), Cannon(), PlayerPrefs.GetInt("diamond")));
            Play.Run("click CannonSelectionBtnClicked", "click CannonPanelCancelBtnClicked");
            Assert.False(Play.Shown("cannonPanel"));
        }

        [Fact]
        public void UnlockIsRefusedWithoutEnoughDiamonds()
        {
            // Cannon 3 costs 150. With 149 diamonds the panel refuses the unlock, the cancel
            // caption reads "Ok", and nothing changes.
            Play.Launch(("diamond", 149));
            Play.Run("click CannonSelectionBtnClicked", "click SelectItemBtnClicked 3", "click OnCannonBtnClicked");
            Assert.Equal(("OOPSS", "Sorry, you don't have 150 Diamonds to\nunlock this Cannon.", false, "Ok"), (Play.Text("cannon_unlockUpperText"),
                Play.Text("cannon_unlockMSGText"), Pressable("unlockinnerbtn"), Caption("unlockCancelBtn")));
            Assert.Contains("can't be pressed now", Play.Run("click unlockCannonBtnClicked"));
            Assert.Equal((149, "canon_1", "1"), (PlayerPrefs.GetInt("diamond"), PlayerPrefs.GetString("CannonImage"), Cannon()));
            Play.Run("click Cannon_BG_OkBtnClick 1");
            Assert.False(Play.Shown("cannonPanel") || Play.Shown("cannonUnlock_panel"));

            // Exactly 150 diamonds is enough, so the check is at least the cost rather than more
            // than it.
            Play.Launch(("diamond", 150));
            Play.Run("click CannonSelectionBtnClicked", "click SelectItemBtnClicked 3", "click OnCannonBtnClicked");
            Assert.Equal(("CONGRATULATIONS", true), (Play.Text("cannon_unlockUpperText"), Pressable("unlockinnerbtn")));
        }
    }

    // The power-up tabs and upgrades, and the rules by which they feed the game.
    public class PowerUps
    {
        [Fact]
        public void TabsSwitchAndUpgradesRaiseFigureAndCostForCoins()
        {
            // The power upgrade raises firepower by 10, from 100 to 110, and charges the old cost
            // of 20, leaving 980 coins. The new cost is checked only within 30 to 39 and is read
            // back from prefs.
            Play.Launch(("Coins", 1000));
            Play.Run("click FirePowerBtnclicked");
            Assert.Equal((false, true, false, "100%", "20"), (Play.Shown("speedPanel"), Play.Shown("powerPanel"),
                Play.Shown("earnCoinPanel"), Play.Text("powerAmount"), Caption("powerUpgradeBtn")));
            Play.Run("click upgradePowerbtnClicked");
            int cost = PlayerPrefs.GetInt("upgradepoweramt");
            Assert.Equal(("110%", cost.ToString(), 110), (Play.Text("powerAmount"), Caption("powerUpgradeBtn"), PlayerPrefs.GetInt("firepower")));
            Assert.InRange(cost, 30, 39);
            Assert.Equal(1000 - 20, PlayerPrefs.GetInt("Coins"));
            Assert.Equal(PlayerPrefs.GetInt("Coins").ToString(), Play.Text("cointext"));

            // Each tab shows only its own panel. The coin upgrade raises earningcoins from 100 to
            // 110, and the speed upgrade raises firespeed from 3 to 4.
            Play.Run("click coinAddOnsBtnclicked", "click upgradeEarncoinbtnClicked");
            Assert.Equal((false, true, "110%", 110), (Play.Shown("powerPanel"), Play.Shown("earnCoinPanel"),
                Play.Text("earnCoinAmount"), PlayerPrefs.GetInt("earningcoins")));
            Play.Run("click FireSpeedBtnclicked", "click upgradeSpeedbtnClicked");
            Assert.Equal((true, false, "4 bps", 4), (Play.Shown("speedPanel"), Play.Shown("earnCoinPanel"),
                Play.Text("speedAmount"), PlayerPrefs.GetInt("firespeed")));
        }

        [Fact]
        public void EveryThirdSpeedAndEveryFifthPowerAndCoinUpgradeFeedTheGame()
        {
            // Two speed upgrades leave the bullet values alone. The third, made after the game
            // scene and a fresh menu, adds 0.2 to bulletspeed and takes 0.01 off BulletSpawnTime,
            // so the count survives the reload. Floats are compared to four decimals.
            Play.Launch(("Coins", 100000));
            Play.Run("click upgradeSpeedbtnClicked", "click upgradeSpeedbtnClicked");
            Assert.Equal((7.5f, 0.25f), (PlayerPrefs.GetFloat("bulletspeed"), PlayerPrefs.GetFloat("BulletSpawnTime")));
            // The count goes on after the menu is loaded again.
            Play.Run("click PlayGameBtnClick", "click pauseBtnClicked", "click OnExitBtnClicked", "click upgradeSpeedbtnClicked");
            Assert.Equal(7.7f, PlayerPrefs.GetFloat("bulletspeed"), 4);
            Assert.Equal(0.24f, PlayerPrefs.GetFloat("BulletSpawnTime"), 4);

            // Four upgrades each of power and coins leave both boosts at 1. The fifth of each
            // raises them to 2, and firepower reaches 100 + 5 × 10 = 150.
            Play.Run("click FirePowerBtnclicked", "click upgradePowerbtnClicked", "click upgradePowerbtnClicked",
                "click upgradePowerbtnClicked", "click upgradePowerbtnClicked");
            Play.Run("click coinAddOnsBtnclicked", "click upgradeEarncoinbtnClicked", "click upgradeEarncoinbtnClicked",
                "click upgradeEarncoinbtnClicked", "click upgradeEarncoinbtnClicked");
            Assert.Equal((1, 1), (PlayerPrefs.GetInt("BulletDamageCapacity"), PlayerPrefs.GetInt("coinAmountList[0]")));
            Play.Run("click upgradeEarncoinbtnClicked", "click FirePowerBtnclicked", "click upgradePowerbtnClicked");
            Assert.Equal((2, 2, 150), (PlayerPrefs.GetInt("BulletDamageCapacity"), PlayerPrefs.GetInt("coinAmountList[0]"),
                PlayerPrefs.GetInt("firepower")));

            // Starting from a saved spawn time of 0.035, three speed upgrades turn on the
            // extra-bullet prefs instead.
            Play.Launch(("Coins", 100000), ("BulletSpawnTime", 0.035f));
            Play.Run("click upgradeSpeedbtnClicked", "click upgradeSpeedbtnClicked", "click upgradeSpeedbtnClicked");
            Assert.Equal((1, 1), (PlayerPrefs.GetInt("morebulletcount"), PlayerPrefs.GetInt("isspawnmorebullet")));
        }

        [Fact]
        public void UpgradeButtonsGreyOutWhenCoinsAreShort()
        {
            // 20 coins exactly pays the first speed upgrade, so that button starts pressable.
            Play.Launch(("Coins", 20));
            Button speed = Play.Find("speedUpgradeBtn").GetComponent<Button>();
            Assert.True(speed.interactable);
            Play.Run("click upgradeSpeedbtnClicked", "click FirePowerBtnclicked");
            // The power button is looked up only after its tab is opened, because Find skips
            // inactive objects.
            Button power = Play.Find("powerUpgradeBtn").GetComponent<Button>();
            // At 0 coins both upgrade buttons are expected to be disabled and tinted Color.gray,
            // and the refused click leaves firepower at 100.
            Assert.Equal((0, false, false), (PlayerPrefs.GetInt("Coins"), speed.interactable, power.interactable));
            Assert.Equal((Color.gray, Color.gray), (speed.image.color, power.image.color));
            Assert.Contains("can't be pressed now", Play.Run("click upgradePowerbtnClicked"));
            Assert.Equal(100, PlayerPrefs.GetInt("firepower"));
        }
    }

    // Play loads the gameplay scene; the back key or Exit shows the interstitial and asks to quit.
    public class PlayAndQuit
    {
        [Fact]
        public void PlayLoadsTheGameplayScene()
        {
            // The Play button swaps the menu's manager for the gameplay scene's UImanager.
            Play.Launch();
            Play.Run("click PlayGameBtnClick");
            Assert.Equal((true, false), (Play.Shown("UImanager"), Play.Shown("initialsceneUIManager")));
        }

        [Fact]
        public void BackKeyOrExitShowsInterstitialAndQuitPanel()
        {
            Play.Launch();
            Assert.Contains("[ad] interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID shown full screen", Play.Run("key escape"));
            Assert.True(Play.Shown("quitPanel"));
            // Argument 0 answers no: it hides the quit panel without quitting. Argument 1 sets
            // Engine.quit.
            Play.Run("click QuitGame_YES_NOBtnClicked 0");
            Assert.Equal((false, false), (Play.Shown("quitPanel"), Engine.quit));
            Assert.Contains("[ad] interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID shown full screen", Play.Run("click OnexitBtnClicked"));
            Assert.True(Play.Shown("quitPanel"));
            Play.Run("click QuitGame_YES_NOBtnClicked 1");
            Assert.True(Engine.quit);
        }
    }
}
