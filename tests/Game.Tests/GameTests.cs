/*
 * Drives the gameplay scene through the Play helper. Each test opens the scene with Play.Game,
 * seeding PlayerPrefs from (key, value) pairs. It then advances the scene with text commands given
 * to Play.Run, such as touch, drag, release, wait, click, online and offline, and checks objects,
 * texts and prefs; some tests also search the printout that Play.Run returns. The static helpers
 * put balls, coins and add-ons straight into the scene and deal bullet damage through BallScript's
 * hardness methods. DropAddOn and Hit then wait briefly so the scene can react before the caller
 * checks. Progress is forced by writing UIManager.TotalHadnessOfBalls directly, which puts a round
 * just below or at its target.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The gameplay scene, one test for each thing it does, then the rules they rest on.
public class GameTests
{
    // Finger positions in screen pixels, low on the screen: the middle and the far right edge.
    const string Middle = "540 200", RightEdge = "1080 200";

    // A ball as LeftBallSpawner makes it, at a chosen place: from there it falls onto what is below.
    static GameObject DropBall(float x, float y)
    {
        GameObject ball = (GameObject)Object.Instantiate(Resources.Load("Prefabs/Ball", typeof(GameObject)), new Vector2(x, y), Quaternion.identity);
        ball.GetComponent<BallScript>().spawnFromLeft(2);
        return ball;
    }

    // A coin as PlayerScript.generateCoins makes it (coinsArr sprite, tag coinn), above the cannon.
    static void DropCoin(int sprite)
    {
        GameObject coin = (GameObject)Resources.Load("Prefabs/Coinn", typeof(GameObject));
        // The script is switched off on the loaded prefab before it is cloned, so the copy at (0,
        // -0.6) starts with movecoin disabled.
        coin.GetComponent<movecoin>().enabled = false;
        coin.GetComponent<SpriteRenderer>().sprite = PlayerScript.instance.coinsArr[sprite];
        Object.Instantiate(coin, new Vector2(0, -0.6f), Quaternion.identity).tag = "coinn";
    }

    // An add-on as a broken stone ball drops it (UIManager.AdonsArray, layer 9), above the cannon.
    static void DropAddOn(int index)
    {
        // The layer is set on the clone, and the 0.4 s wait is what lets the pickup happen before
        // the caller checks its effect.
        Object.Instantiate(UIManager.instance.AdonsArray[index], new Vector2(0, -0.6f), Quaternion.identity).layer = 9;
        Play.Run("wait 0.4");
    }

    // A bullet's hit, as Bullet.OnTriggerEnter2D makes it on a ball or a stone ball.
    static void Hit(GameObject ball, int damage)
    {
        BallScript s = ball.GetComponent<BallScript>();
        // The stone ball is told apart by its clone name, and only it goes through
        // ReduceBallAdonHardness; the ball's own weight and hardness values are passed back in.
        if (ball.name != "BallAdon(Clone)")
        {
            s.ReduceBallHardness(damage, ball, s.weight, s.BallHardness, s.BallPersistHardness);
        }
        else
        {
            s.ReduceBallAdonHardness(damage, ball, s.weight, s.BallHardness, s.BallPersistHardness);
        }
        Play.Run("wait 0.1");
    }

    /// <summary>
    /// The number shown on a ball is the text of its first TextMeshPro child; tests parse it when
    /// they need a value.
    /// </summary>
    static string Number(GameObject ball) => ball.GetComponentInChildren<TextMeshPro>().text;

    static int Prefs(string key) => PlayerPrefs.GetInt(key);

    [Fact]
    public void LevelStartsWithItsTargetHudBackgroundWallsAndBallsFromBothSides()
    {
        Play.Game(("GameLevel", 3), ("backgroundimage", 4), ("Coins", 1234), ("diamond", 5), ("MusicCounter", 1));
        // Coins are shown shortened, so 1234 becomes 1.23K, the next-level label is one above the
        // level, and the score starts at 0.
        Assert.Equal(new[] { "3", "4", "0", "1.23K", "5" }, new[] { "LevelText", "NextLevelText", "scoretext", "CoinText", "diamondText" }.Select(Play.Text));
        // The target is GameLevel × 101, here 3 × 101 = 303, since no morebulletcount key is set.
        Assert.Equal(303, Prefs("TOTALBALLHARDNESS"));
        // MusicCounter 1 keeps the music off; with no key set, it plays.
        Assert.False(Play.Find("UImanager").GetComponent<AudioSource>().isPlaying);
        Assert.Equal("BG4", Play.Find("BGQuad").GetComponent<MeshRenderer>().sharedMaterial.name);
        // The walls stand at -0.84 × 5 × 0.5625 = -2.3625 and 1.17 × 5 × 0.5625 ≈ 3.2906, checked
        // to three decimals, so they are not mirror images.
        Assert.Equal(-0.84f * 5 * 0.5625f, Play.Find("LeftBoundry").transform.position.x, 3);
        Assert.Equal(1.17f * 5 * 0.5625f, Play.Find("RightBoundry").transform.position.x, 3);
        // The RightBallSpawner's ball rolls in leftwards from x 4.1, the left one rightwards.
        Play.Run("wait 0.5");
        // A drift of 0.45 to 0.55 units in 0.5 s from x 4.1 puts the right ball between 3.55 and
        // 3.65; the left ball is the mirror case.
        Assert.InRange(Play.Balls().Single(b => b.transform.position.x > 0).transform.position.x, 3.55f, 3.65f);
        Assert.InRange(Play.Balls().Single(b => b.transform.position.x < 0).transform.position.x, -3.65f, -3.55f);
    }

    [Fact]
    public void HeldFingerMovesTheCannonFiresAndSplitsTheBall()
    {
        Play.Game();
        // The short wait lets both spawners place their balls, so exactly one lies right of x 0.
        Play.Run("wait 0.1");
        GameObject right = Play.Balls().Single(b => b.transform.position.x > 0);
        int hardness = right.GetComponent<BallScript>().BallHardness;
        Play.Run("touch " + Middle, "drag " + RightEdge, "wait 0.3");
        // Dragged to the edge, the cannon stops at the mirror of the left wall, x 2.3625, not at
        // the right wall's 3.2906.
        Assert.Equal(-Play.Find("LeftBoundry").transform.position.x, Play.Find("Player").transform.position.x, 3);
        Assert.NotNull(Play.Find("Bullet(Clone)"));
        // Each shot's sound goes once played.
        Assert.True(Play.Find("Player").GetComponent<AudioSource>() == null);
        Play.Run("wait 1.2");
        // The number falls by what the hits took and the score rises by the same amount: hardness
        // 10 showing 7 means a score of 3.
        int number = int.Parse(Number(right));
        Assert.InRange(number, 1, hardness - 1);
        Assert.Equal(hardness - number, UIManager.instance.score);
        Assert.Equal(UIManager.instance.score.ToString(), Play.Text("scoretext"));
        Play.Run("wait 1");
        Assert.Equal(2, Play.Balls().Count(b => b.transform.localScale.x < right.transform.localScale.x));
        // Once the ball has split, progress and the slider both read its full starting hardness.
        Assert.Equal(hardness, UIManager.TotalHadnessOfBalls);
        Assert.Equal(hardness, Play.Find("slider").GetComponent<Slider>().value);
        Play.Run("wait 1.2");
        Assert.NotNull(Play.Find("smokeExplo(Clone)"));
    }

    [Fact]
    public void CannonPicksUpCoinsAndDiamonds()
    {
        Play.Game(("Coins", 10));
        // Coin sprite 3 is worth 3, so 10 coins become 13, shown as 13 and popped up as $3.
        DropCoin(3);
        Play.Run("wait 0.4");
        Assert.Equal(13, Prefs("Coins"));
        Assert.Equal("13", Play.Text("CoinText"));
        Assert.Equal("$3", Play.Find("cointextpre(Clone)").GetComponent<TextMeshPro>().text);
        DropCoin(5);
        Play.Run("wait 0.4");
        Assert.Equal(1, Prefs("diamond"));
        Assert.Equal("1", Play.Text("diamondText"));
    }

    [Fact]
    public void CannonPicksUpEachAddOn()
    {
        Play.Game();
        PlayerScript player = PlayerScript.instance;
        DropAddOn(4);
        // Add-on 4 makes the cannon a ghost, drawn at half alpha.
        Assert.True(player.isGhost);
        Assert.Equal(0.5f, player.GetComponent<Renderer>().material.color.a);
        DropAddOn(2);
        // A touch held for 0.3 s and then released fires one volley; sin 15° ≈ 0.2588, which
        // rounds to the ±0.26 seen in each bullet's up.x.
        Play.Run("touch " + Middle, "wait 0.3", "release");
        // One shot: straight up and 15 degrees to either side.
        Assert.Equal(new[] { -0.26, 0, 0.26 }, Engine.SceneObjects().Where(g => g.name == "Bullet(Clone)")
            .Select(b => System.Math.Round(b.transform.up.x, 2)).OrderBy(x => x));
        DropAddOn(1);
        Assert.True(player.isDoubleCannon && Play.Shown("childPlayer"));
        DropAddOn(3);
        GameObject[] bank = Engine.SceneObjects().Where(g => g.name == "Coinbank(Clone)" && g.tag == "Coin").ToArray();
        // The Coins pref already holds the worth of every bank coin, each looked up by its
        // sprite's index in coinsArr: sprites 0, 3 and 3 would give 1 + 3 + 3 = 7.
        Assert.InRange(bank.Length, 8, 11);
        // Each treasure coin is worth its coin's amount (1, 2, 1, 3, 2, 1 at first).
        Assert.Equal(bank.Sum(c => new[] { 1, 2, 1, 3, 2, 1 }[System.Array.IndexOf(player.coinsArr, c.GetComponent<SpriteRenderer>().sprite)]), Prefs("Coins"));
        Play.Run("wait 0.6");
        DropAddOn(0);
        // Positions are taken just after the freeze add-on is picked up, and they must not change
        // over the next 0.5 s.
        Vector3[] at = Play.Balls().Select(b => b.transform.position).ToArray();
        Play.Run("wait 0.5");
        Assert.True(player.isFreeze);
        Assert.InRange(Play.Find("FreezeRadial(Clone)").GetComponent<Image>().fillAmount, 0.85f, 0.95f);
        Assert.Equal(at, Play.Balls().Select(b => b.transform.position));
    }

    [Fact]
    public void ReachingTheTargetClearsTheLevel()
    {
        Play.Game();
        // Progress is set one short of the target, so the first hit clears the level.
        UIManager.TotalHadnessOfBalls = Prefs("TOTALBALLHARDNESS") - 1;
        Play.Run("touch " + Middle, "drag " + RightEdge, "wait 2.5");
        Assert.Equal(new[] { "GREAT", "Level cleared", "Best Score: " + UIManager.instance.score },
            new[] { "gameOvertxt", "showPerCompletedText", "BestScoreText" }.Select(Play.Text));
        Assert.Equal("Next", Play.Find("gameOverBtn").GetComponentInChildren<Text>().text);
        // Clearing level 1 raises GameLevel to 2, removes every ball and turns off the
        // rewarded-video button.
        Assert.Equal(2, Prefs("GameLevel"));
        Assert.Empty(Play.Balls());
        Assert.False(Play.Find("rewardVideoBtn").GetComponent<Button>().interactable);
    }

    [Fact]
    public void BallOnTheCannonEndsTheRound()
    {
        Play.Game(("bestscore", 40));
        // A ball dropped at (0, 0.5) falls onto the cannon, which ends the round.
        DropBall(0, 0.5f);
        string printed = Play.Run("wait 1");
        Assert.Contains("(the phone vibrates)", printed);
        Assert.True(UIManager.isGameover && Play.Shown("gameOverPanel"));
        // With no progress the round is 0% completed and the stored best of 40 is kept; the labels
        // show level 1 and next level 2, and GameLevel stays at 1.
        Assert.Equal(new[] { "Game Over", "0% completed", "Best Score: 40", "1", "2" },
            new[] { "gameOvertxt", "showPerCompletedText", "BestScoreText", "leftgameover_leveText", "rightgameover_NextlevelText" }.Select(Play.Text));
        Assert.Equal(1, Prefs("GameLevel"));
    }

    [Fact]
    public void PauseStopsTimeAndMusicResumeGoesOn()
    {
        Play.Game();
        AudioSource music = Play.Find("UImanager").GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        // Pausing sets the time scale to 0, so the positions taken now must match after 1 s.
        Play.Run("click pauseBtnClicked");
        Vector3[] at = Play.Balls().Select(b => b.transform.position).ToArray();
        Play.Run("wait 1");
        Assert.Equal(at, Play.Balls().Select(b => b.transform.position));
        Assert.True(Time.timeScale == 0 && Play.Shown("pauseMenuPanel") && !music.isPlaying);
        Play.Run("click ResumeBtnClicked", "wait 0.5");
        Assert.NotEqual(at, Play.Balls().Select(b => b.transform.position));
        Assert.True(Time.timeScale == 1 && !Play.Shown("pauseMenuPanel") && music.isPlaying);
    }

    [Fact]
    public void SecondChanceNeedsTheNetworkThenResumesWithGhost()
    {
        Play.Game();
        DropBall(0, 0.5f);
        Play.Run("wait 1");
        // Offline, the button prints no ad line and shows the toast over the game-over panel,
        // which stays open.
        Assert.DoesNotContain("[ad] rewarded video", Play.Run("offline", "click rewardedVideoBtnClicked"));
        Assert.True(Play.Shown("toastPanel") && Play.Shown("gameOverPanel"));
        Assert.Contains("[ad] rewarded video", Play.Run("online", "click rewardedVideoBtnClicked"));
        Assert.True(!Play.Shown("gameOverPanel") && Play.Shown("playBtn") && !Play.Find("pauseBtn").GetComponent<Button>().interactable);
        // After the play click the cannon is still a ghost at 4.5 s, and by 5.2 s the ghost and
        // the toast are gone.
        Play.Run("click PlayBtnClicked", "wait 4.5");
        Assert.True(!UIManager.isGameover && Time.timeScale == 1 && PlayerScript.instance.isGhost && !Play.Shown("playBtn"));
        Play.Run("wait 0.7");
        Assert.False(PlayerScript.instance.isGhost || Play.Shown("toastPanel"));
    }

    [Fact]
    public void HomeAndRestartShowTheInterstitialAndLoadTheMenu()
    {
        Play.Game();
        // Leaving from the pause menu shows an interstitial, opens the menu and puts the time
        // scale back to 1 from the pause's 0.
        string printed = Play.Run("click pauseBtnClicked", "click OnExitBtnClicked");
        Assert.Contains("[ad] interstitial", printed);
        Assert.True(Play.Shown("initialsceneUIManager") && Time.timeScale == 1);
        Play.Run("click PlayGameBtnClick");
        DropBall(0, 0.5f);
        Play.Run("wait 1");
        Assert.Contains("[ad] interstitial", Play.Run("click RestartBtnClicked"));
        Assert.True(Play.Shown("initialsceneUIManager"));
    }

    [Fact]
    public void TargetIsLevelTimes101TimesMoreBulletsAndClearsAtOneHundredPercent()
    {
        Play.Game(("GameLevel", 2), ("morebulletcount", 2));
        // The target here is 2 × 101 × 2 = 404.
        Assert.Equal(404, Prefs("TOTALBALLHARDNESS"));
        // 403 of 404 is 99.75%, shown as 99%, so the percentage is not rounded up and the level is
        // not cleared.
        UIManager.TotalHadnessOfBalls = 403;
        DropBall(0, 0.5f);
        Play.Run("wait 1");
        Assert.Equal(new[] { "Game Over", "99% completed" }, new[] { "gameOvertxt", "showPerCompletedText" }.Select(Play.Text));
        Assert.Equal(2, Prefs("GameLevel"));
        // A new start without morebulletcount gives 2 × 101 = 202, so the earlier key does not
        // carry over.
        Play.Game(("GameLevel", 2));
        Assert.Equal(202, Prefs("TOTALBALLHARDNESS"));
        // Reaching exactly 202 clears at 100% with no hit needed, which raises GameLevel to 3.
        UIManager.TotalHadnessOfBalls = 202;
        Play.Run("wait 0.1");
        Assert.Equal(new[] { "GREAT", "Level cleared" }, new[] { "gameOvertxt", "showPerCompletedText" }.Select(Play.Text));
        Assert.Equal(3, Prefs("GameLevel"));
    }

    [Fact]
    public void BallRollsInFromTheRightWhenOnlyOneIsLeft()
    {
        Play.Game();
        Play.Run("wait 0.1");
        GameObject left = Play.Balls().Single(b => b.transform.position.x < 0);
        // After one point of damage to the left ball and the removal of every other ball, a new
        // ball is in play right of x 3 within 1 s.
        Hit(left, 1);
        foreach (GameObject ball in Play.Balls().Where(b => b != left))
        {
            Object.Destroy(ball);
        }
        Play.Run("wait 1");
        Assert.Contains(Play.Balls(), b => b != left && b.transform.position.x > 3);
    }

    [Fact]
    public void BestScoreIsKeptUntilBeaten()
    {
        // A best of 5 beats a score of 3 and stays; a best of 2 is replaced by 3.
        foreach ((int best, string shown) in new[] { (5, "Best Score: 5"), (2, "Best Score: 3") })
        {
            Play.Game(("bestscore", best));
            Play.Run("wait 0.1");
            // Hardness above 3 means three 1-point hits leave at least 1 and break nothing, so the
            // score is exactly 3.
            GameObject ball = Play.Balls().First(b => b.GetComponent<BallScript>().BallHardness > 3);
            for (int i = 0; i < 3; i++)
            {
                Hit(ball, 1);
            }
            DropBall(0, 0.5f);
            Play.Run("wait 1");
            Assert.Equal(new[] { "3", shown }, new[] { "gameoverscoretext", "BestScoreText" }.Select(Play.Text));
        }
    }

    [Fact]
    public void BallSplitsIntoTwoOfHalfItsHardnessAndOnlyTheSmallestDropCoins()
    {
        Play.Game();
        Play.Run("wait 0.1");
        GameObject ball = Play.Balls().Single(b => b.GetComponent<BallScript>().BallHardness > 3);
        int hardness = ball.GetComponent<BallScript>().BallPersistHardness;
        Hit(ball, hardness);
        GameObject[] halves = Play.Balls().Where(b => b.GetComponent<BallScript>().weight == 1).ToArray();
        // Each half gets (hardness + 1) / 2 in integer division: 7 gives 4 and 4, and 8 gives 4
        // and 4 too.
        int half = (hardness + 1) / 2, balls = Play.Balls().Length;
        Assert.Equal(new[] { half, half }, halves.Select(b => b.GetComponent<BallScript>().BallHardness));
        Assert.Equal(new[] { half.ToString(), half.ToString() }, halves.Select(Number));
        // A hit that leaves 1 leaves the ball; the next one breaks it.
        Hit(halves[0], half - 1);
        Assert.Equal((balls, "1"), (Play.Balls().Length, Number(halves[0])));
        Assert.Null(Play.Find("Coinn(Clone)"));
        // Only the break of a smallest ball brings a coin tagged coinn.
        Hit(halves[0], 1);
        Assert.Equal(balls - 1, Play.Balls().Length);
        Assert.Equal("coinn", Play.Find("Coinn(Clone)").tag);
    }

    [Fact]
    public void StoneBallComesAtEachFifthOfTheTargetAndBreaksIntoAnAddOn()
    {
        Play.Game(("GameLevel", 10));
        // At level 10 the target is 1010, so a fifth is 202: progress 201 brings no stone ball,
        // while 202, 404, 606 and 808 each add one, and the stones stay in the scene.
        int[] stones = new[] { 201, 202, 404, 606, 808 }.Select(progress =>
        {
            UIManager.TotalHadnessOfBalls = progress;
            Play.Run("wait 0.3");
            return Engine.SceneObjects().Count(g => g.name == "BallAdon(Clone)");
        }).ToArray();
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, stones);
        GameObject stone = Play.Find("BallAdon(Clone)");
        // Half its hardness swaps in the cracked sprite; then taking all but 1 of the shown number
        // leaves the stone alive at 1.
        Hit(stone, stone.GetComponent<BallScript>().BallHardness / 2);
        Assert.Equal("Balladon_crack", stone.GetComponent<SpriteRenderer>().sprite.name);
        Hit(stone, int.Parse(Number(stone)) - 1);
        Assert.True(stone != null && Number(stone) == "1");
        Hit(stone, stone.GetComponent<BallScript>().BallHardness);
        Assert.True(stone == null);
        // Breaking it leaves exactly one add-on, found by its tag.
        Assert.Single(Engine.SceneObjects(), g => new[] { "freezeballs", "doublecannon", "extrashots", "coinBankAddon", "ghost" }.Contains(g.tag));
    }

    [Fact]
    public void NumbersAreGroupedAndShortened()
    {
        Play.Game();
        UIManager ui = UIManager.instance;
        // Grouping puts 3 digits last and pairs before them, as in 1,23,456, while a four-digit
        // number is left ungrouped.
        Assert.Equal(new[] { "12,345", "1,23,456", "12,34,567", "1234" }, new[] { 12345, 123456, 1234567, 1234 }.Select(ui.PutCommainstring));
        // Shortening keeps up to two decimals and drops them when the value is whole: 1050 gives
        // 1.05K and 2000000 gives 2M, while 999 is left as it is.
        Assert.Equal(new[] { "999", "1.05K", "1.23K", "2M" }, new[] { 999, 1050, 1234, 2000000 }.Select(ui.ConvertNumber));
    }
}
