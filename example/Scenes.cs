// The host's scenes: builds in code the prefabs and the two scenes that the Unity editor's files
// would hold (every object, name, tag and field the scripts use), and keeps each button's onClick
// entries (which public method of which script it calls, with which int argument).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's prefabs once per Setup and registers builders for the menu and gameplay
/// scenes, which make every object, name, tag and field the scripts expect. Each builder starts
/// with Begin, which empties the onClick list and the name table. It then creates objects through
/// Obj so they can be found by name, and wires buttons through Btn, whose entries Program.Click
/// later replays by reflection. Fill runs near the end of each builder and copies named objects
/// into the manager script's still-empty public fields, so any assignment made before it is kept.
/// </summary>
public static class Scenes
{
    // One onClick entry of a button.
    public class Wire
    {
        /// <summary>
        /// The button whose active, interactable and enabled state Program.Click checks before
        /// invoking anything.
        /// </summary>
        public Button button;
        /// <summary>
        /// The script whose public instance method of that name Program.Click finds by reflection;
        /// its type must declare the method.
        /// </summary>
        public MonoBehaviour target;
        /// <summary>
        /// Matched by exact name against the click command, so it must match the handler's
        /// spelling, case included.
        /// </summary>
        public string method;
        /// <summary>
        /// Passed when the handler takes one parameter; null means none, and Click then passes the
        /// command's number or 0.
        /// </summary>
        public int? arg;
    }

    // The onClick entries of the scene now loaded, in the order the buttons were made.
    public static readonly List<Wire> Wires = new List<Wire>();

    /// <summary>
    /// Maps each name to the last object Obj made with it in the current scene; a later duplicate,
    /// such as every button's "Text" caption, overwrites the earlier one.
    /// </summary>
    static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
    /// <summary>
    /// Built once per Setup and handed to every gameplay scene load, so all loads share the same
    /// add-on and radial objects.
    /// </summary>
    static GameObject[] addons, radials;
    /// <summary>
    /// The canvas of the scene being built; each builder sets it before parenting labels, buttons
    /// and panels to it.
    /// </summary>
    static Transform canvas;

    /// <summary>
    /// Each Launch calls this, so the onClick list is emptied and the prefabs are rebuilt; the two
    /// scene builders are only registered here as callbacks under their scene names, not run.
    /// </summary>
    public static void Setup()
    {
        Engine.Reset();
        Wires.Clear();
        BuildPrefabs();
        Engine.RegisterScene("InitialScene", BuildMenu);
        Engine.RegisterScene("GameplayScene", BuildGameplay);
    }

    static void BuildPrefabs()
    {
        // The two ball kinds differ only in name and sprite: both are tagged Ball on layer 9,
        // float with zero gravity, and carry a BallScript with a fully bouncy material and a
        // Number child for their TextMeshPro label.
        foreach (string kind in new[] { "Ball", "BallAdon" })
        {
            GameObject ball = new GameObject(kind) { tag = "Ball", layer = 9 };
            ball.AddComponent<SpriteRenderer>().sprite = Art(kind == "Ball" ? "ball" : "Balladon");
            ball.AddComponent<Rigidbody2D>().gravityScale = 0;
            ball.AddComponent<BallScript>().material = new PhysicsMaterial2D { name = "Bouncy", bounciness = 1f };
            GameObject number = Obj("Number", ball.transform, 0, 0);
            number.AddComponent<TextMeshPro>();
            number.AddComponent<MeshRenderer>();
            // The path must stay in step with what RightBallSpawner passes to Resources.Load,
            // "Prefabs/Ball".
            Engine.RegisterPrefab("Prefabs/" + kind, ball);
        }

        GameObject bullet = new GameObject("Bullet");
        bullet.AddComponent<SpriteRenderer>();
        bullet.AddComponent<AudioSource>().clip = Sound("fireBullet");
        bullet.AddComponent<Bullet>();
        Engine.RegisterPrefab("Prefabs/Bullet", bullet);

        // The two side spawners carry tags equal to their lowercase names, while the add-on
        // spawner stays Untagged and holds a CoinadonSpawner.
        Prefab("LeftBallSpawner", "leftballspawner").AddComponent<LeftBallSpawner>();
        Prefab("RightBallSpawner", "rightballspawner").AddComponent<RightBallSpawner>();
        Prefab("BallAdonSpawner").AddComponent<CoinadonSpawner>();

        // The loose coin has a Rigidbody2D and a solid 0.15 collider, while the bank coin below
        // has no Rigidbody2D and a trigger collider of the same size.
        GameObject coin = new GameObject("Coinn");
        coin.AddComponent<SpriteRenderer>().sprite = Art("coin1");
        coin.AddComponent<Rigidbody2D>();
        coin.AddComponent<CircleCollider2D>().radius = 0.15f;
        coin.AddComponent<movecoin>();
        Engine.RegisterPrefab("Prefabs/Coinn", coin);

        GameObject bank = new GameObject("Coinbank");
        bank.AddComponent<SpriteRenderer>().sprite = Art("coin1");
        bank.AddComponent<movecoin>();
        CircleCollider2D bankCollider = bank.AddComponent<CircleCollider2D>();
        bankCollider.radius = 0.15f;
        bankCollider.isTrigger = true;
        Engine.RegisterPrefab("Prefabs/Coinbank", bank);

        foreach (string text in new[] { "cointextpre", "Adontextpre" })
        {
            Prefab(text).AddComponent<TextMeshPro>();
        }
        foreach (string effect in new[] { "smokeExplo", "Circles", "Star_B", "bullet_Particle", "WinStar_Effect" })
        {
            GameObject fx = Prefab(effect);
            fx.AddComponent<ParticleSystem>();
            // All five effects get a ParticleSystem; only these three also get a DecalDestroyer,
            // bullet_Particle with 0.2 s and the other two with 0.5 s, so smokeExplo and
            // WinStar_Effect have none.
            if (effect == "Circles" || effect == "Star_B" || effect == "bullet_Particle")
            {
                fx.AddComponent<DecalDestroyer>().lifeTime = effect == "bullet_Particle" ? 0.2f : 0.5f;
            }
        }
        foreach (string cloud in new[] { "cloudspawner", "cloudspawnernew" })
        {
            GameObject go = Prefab(cloud);
            go.AddComponent<SpriteRenderer>().sprite = Art("cloud1");
            go.AddComponent<CloudSpawner>();
        }

        // The add-ons a broken stone ball drops (UIManager.AdonsArray) and the add-ons' radial
        // countdown bars (PlayerScript.adonProgressbar): assets referenced by fields only.
        string[] tags = { "freezeballs", "doublecannon", "extrashots", "coinBankAddon", "ghost" };
        // The tags and names arrays are parallel: index 2, for example, gives an add-on tagged
        // extrashots named ExtraShotsAddon with sprite ExtraShots and a radial ExtraShotsRadial,
        // so both arrays must keep the same order and a length of 5.
        string[] names = { "Freeze", "DoubleCannon", "ExtraShots", "Treasure", "Ghost" };
        addons = new GameObject[5];
        radials = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            addons[i] = new GameObject(names[i] + "Addon") { tag = tags[i] };
            addons[i].AddComponent<SpriteRenderer>().sprite = Art(names[i]);
            addons[i].AddComponent<Rigidbody2D>();
            addons[i].AddComponent<CircleCollider2D>().radius = 0.25f;
            Engine.RegisterPrefab(null, addons[i]);
            radials[i] = new GameObject(names[i] + "Radial");
            radials[i].AddComponent<Image>().sprite = Art("radial_" + names[i]);
            Engine.RegisterPrefab(null, radials[i]);
        }
    }

    /// <summary>
    /// Begin(false) gives this scene a camera without CameraShake; the managers, background quad,
    /// cloud boundaries, idle cannon and canvas panels follow, and Fill links the rest.
    /// </summary>
    static void BuildMenu()
    {
        Begin(false);
        GameObject managerObject = Obj("initialsceneUIManager");
        // Fields of ui set explicitly below, such as player and the arrays, are assigned before
        // Fill so Fill leaves them as they are.
        initialsceneUIManager ui = managerObject.AddComponent<initialsceneUIManager>();
        managerObject.AddComponent<AudioSource>().clip = Sound("menuMusic");
        Obj("InitialAdManager").AddComponent<InitialAdManager>();
        GameObject gameManager = Obj("GameManager");
        RateGame rate = gameManager.AddComponent<RateGame>();
        gameManager.AddComponent<GameManager>().rateGame = rate;
        Quad("quad1");
        Obj("cloudSpawnerboundry", null, -4f, 3f);
        Obj("cloudDestroyerboundry", null, 4f, 3f);
        GameObject cannon = Obj("initialPlayer", null, 0, -1.75f);
        cannon.AddComponent<SpriteRenderer>();
        cannon.AddComponent<initialPlayer>();
        Wheels(cannon);
        ui.player = cannon;

        canvas = Obj("Canvas").transform;
        Label("levelText", canvas, "Level");
        Label("cointext", canvas, "0");
        Label("diamondtext", canvas, "0");
        Btn("settingBtn", canvas, "Settings", ui, "SettingBtnclick");
        Btn("BgSelectionBtn", canvas, "Backgrounds", ui, "BackgroundSelectionBtnClicked");
        Btn("CannonSelectionBtn", canvas, "Cannons", ui, "CannonSelectionBtnClicked");
        Btn("PlayGameBtn", canvas, "Play", ui, "PlayGameBtnClick");
        Btn("exitBtn", canvas, "Exit", ui, "OnexitBtnClicked");
        Btn("fireSpeedBtn", canvas, "Fire speed", ui, "FireSpeedBtnclicked");
        Btn("FirePowerBtn", canvas, "Fire power", ui, "FirePowerBtnclicked");
        Btn("CoinIncreaseBtn", canvas, "Coins", ui, "coinAddOnsBtnclicked");

        // The power-up tabs: each shows its figure and an upgrade button captioned with its cost.
        string[] tabs = { "speed", "power", "earnCoin" };
        string[] upgrades = { "upgradeSpeedbtnClicked", "upgradePowerbtnClicked", "upgradeEarncoinbtnClicked" };
        ui.fireLabelAmtText = new Text[3];
        ui.upgradeCoinBtn = new Button[3];
        ui.upgradeCoinamtText = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            Transform tab = Panel(tabs[i] + "Panel", canvas, true);
            ui.fireLabelAmtText[i] = Label(tabs[i] + "Amount", tab, "");
            ui.upgradeCoinBtn[i] = Btn(tabs[i] + "UpgradeBtn", tab, "", ui, upgrades[i]);
            // GetChild(0) is the caption Label that Btn makes as the button's first child, so the
            // cost text is written into the button's own caption.
            ui.upgradeCoinamtText[i] = ui.upgradeCoinBtn[i].transform.GetChild(0).GetComponent<Text>();
        }

        Transform settings = Panel("settingPanel", canvas);
        Btn("vibrateOnOffBtn", settings, "Vibrate", ui, "vibrateBtnClicked");
        Btn("soundOnOffBtn", settings, "Sound", ui, "soundOnOffBtnClicked");
        Btn("musicOnOffBtn", settings, "Music", ui, "musicOnOffBtnClicked");
        Btn("settingcloseBtn", settings, "Close", ui, "settingCloseBtn");

        // Backgrounds: nine items, a preview, Unlock (until a pick allows it) and Cancel; the
        // message panel says what unlocks a locked one.
        ui.bgimgIconArray = Enumerable.Range(0, 10).Select(i => Art("BGicon" + i)).ToArray();
        ui.bgmaterial = Materials();
        Transform bgPanel = Panel("bgPanel", canvas);
        Items("bgItem", "Background ", bgPanel, ui, "OnBackgroundBtnClicked", ui.bgimgIconArray);
        Obj("bgimgIcon", bgPanel, 0, 0).AddComponent<Image>().sprite = ui.bgimgIconArray[1];
        // Buttons made with a null method get no onClick entry, so Program.Click can never press
        // Selected or Locked; they only show state.
        Btn("selectBG_btn", bgPanel, "Selected", null, null);
        Btn("bglockedButton", bgPanel, "Locked", null, null);
        // The Unlock button starts non-interactable, so clicking it reports that it can't be
        // pressed until a handler enables it.
        Btn("bgUnlockBtn", bgPanel, "Unlock", ui, "unlockBackgroundBtnClicked").interactable = false;
        Btn("bgCancelBtn", bgPanel, "Cancel", ui, "BgPanelCancelBtnClicked");
        Transform bgUnlock = Panel("BGUnlock_panel", canvas);
        Label("BG_unlockMSGText", bgUnlock, "");
        // The same Cannon_BG_OkBtnClick handler serves both unlock panels, told apart by its
        // argument: 2 from this background Ok, 1 from the cannon Cancel below.
        Btn("BG_okBtn", bgUnlock, "Ok", ui, "Cannon_BG_OkBtnClick", 2);

        // Cannons: nine items, the diamond price panel and Cancel; the unlock panel offers the
        // unlock or refuses it, and its Cancel/Ok closes both panels.
        Transform cannonPanel = Panel("cannonPanel", canvas);
        Items("cannonItem", "Cannon ", cannonPanel, ui, "OnCannonBtnClicked", null);
        Btn("SelectCannonBtn", cannonPanel, "Selected", null, null);
        Transform diamonds = Panel("DiamondPanel", cannonPanel, true);
        Label("cannon_diamondText", diamonds, "Diamonds");
        Obj("diamondImage", diamonds, 0, 0).AddComponent<Image>().sprite = Art("diamond");
        Btn("cannonCancelBtn", cannonPanel, "Cancel", ui, "CannonPanelCancelBtnClicked");
        Transform cannonUnlock = Panel("cannonUnlock_panel", canvas);
        Label("cannon_unlockUpperText", cannonUnlock, "");
        Label("cannon_unlockMSGText", cannonUnlock, "");
        Btn("unlockinnerbtn", cannonUnlock, "Unlock", ui, "unlockCannonBtnClicked");
        ui.cannon_okBtn = Btn("unlockCancelBtn", cannonUnlock, "Cancel", ui, "Cannon_BG_OkBtnClick", 1);

        Transform quit = Panel("quitPanel", canvas);
        Label("quitText", quit, "Do you want to quit?");
        Btn("yesBtn", quit, "Yes", ui, "QuitGame_YES_NOBtnClicked", 1);
        Btn("noBtn", quit, "No", ui, "QuitGame_YES_NOBtnClicked", 0);

        rate.ratePanel = Panel("ratePanel", canvas).gameObject;
        Label("rateText", rate.ratePanel.transform, "Enjoying the game? Rate it!");

        ui.cloudArr = Clouds();
        ui.soundOnImg = Art("sound_on");
        ui.soundOffImg = Art("sound_off");
        ui.musicOnImg = Art("music_on");
        ui.musicOffImg = Art("music_off");
        ui.vibrateOnImg = Art("vibrate_on");
        ui.vibrateOffImg = Art("vibrate_off");
        // Runs last, so every named object already exists and the arrays and sprites set above are
        // kept.
        Fill(ui);
    }

    /// <summary>
    /// Begin(true) adds CameraShake; four tagged walls bound the field, the HUD and hidden panels
    /// are wired to UIManager, and the player and its twin are made after Fill.
    /// </summary>
    static void BuildGameplay()
    {
        Begin(true);
        // Before the Player: UIManager.Start saves the target that PlayerScript.Start reads.
        GameObject managerObject = Obj("UImanager");
        UIManager ui = managerObject.AddComponent<UIManager>();
        managerObject.AddComponent<AudioSource>().clip = Sound("gameMusic");
        Obj("AdManager").AddComponent<AdManager>();
        Quad("BGQuad");
        Obj("cloudSpawnerboundry", null, -4f, 3.5f);
        Obj("cloudDestroyerboundry", null, 4f, 3.5f);
        // Each wall's tag equals its name; the side walls at x -2.4 and 2.4 are 20 tall and carry
        // BoundaryScript, while the top at y 5.5 and bottom at -2.75 are 20 wide and 1 tall.
        Wall("LeftBoundry", -2.4f, 3f, 0.2f, 20f).AddComponent<BoundaryScript>();
        Wall("RightBoundry", 2.4f, 3f, 0.2f, 20f).AddComponent<BoundaryScript>();
        Wall("TopBoundry", 0, 5.5f, 20f, 1f);
        Wall("BottomBoundry", 0, -2.75f, 20f, 1f);

        canvas = Obj("Canvas").transform;
        Label("LevelText", canvas, "");
        Label("NextLevelText", canvas, "");
        Obj("slider", canvas, 0, 0).AddComponent<Slider>();
        Label("scoretext", canvas, "0");
        Label("CoinText", canvas, "0");
        Label("diamondText", canvas, "0");
        Obj("dollarCoin", canvas, -2f, 4.5f).AddComponent<Image>().sprite = Art("dollar");
        Btn("pauseBtn", canvas, "Pause", ui, "pauseBtnClicked");
        Btn("playBtn", canvas, "Play", ui, "PlayBtnClicked").gameObject.SetActive(false);

        Transform pause = Panel("pauseMenuPanel", canvas);
        Btn("resumeBtn", pause, "Resume", ui, "ResumeBtnClicked");
        Btn("retry", pause, "Restart", ui, "RestartBtnClicked");
        Btn("pauseHomeBtn", pause, "Home", ui, "OnExitBtnClicked");

        Transform over = Panel("gameOverPanel", canvas);
        // The upper and lower parts are shown but sit inside the hidden game-over panel, so they
        // appear only once that panel is activated.
        Transform upper = Panel("gameoverupperPanel", over, true);
        Label("gameOvertxt", upper, "");
        Label("gameoverscoretext", upper, "");
        Label("BestScoreText", upper, "");
        Label("showPerCompletedText", upper, "");
        Obj("gameOverslider", upper, 0, 0).AddComponent<Slider>();
        Label("leftgameover_leveText", upper, "");
        Label("rightgameover_NextlevelText", upper, "");
        Transform lower = Panel("gameoverlowerPanel", over, true);
        Btn("gameOverBtn", lower, "Restart", ui, "RestartBtnClicked");
        Btn("rewardVideoBtn", lower, "Second chance", ui, "rewardedVideoBtnClicked");
        Btn("homeBtn", lower, "Home", ui, "OnExitBtnClicked");

        Transform toast = Panel("toastPanel", canvas);
        Label("toastText", toast, "No internet connection");

        ui.AdonsArray = addons;
        ui.bgMaterials = Materials();
        ui.cloudArr = Clouds();
        Fill(ui);

        GameObject player = Obj("Player", null, 0, -1.74f);
        player.tag = "Player";
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Rigidbody2D>().gravityScale = 0;
        PlayerScript ps = player.AddComponent<PlayerScript>();
        ps.wheel = Wheels(player);
        // Fill is what sets ui.scoretext and ui.CoinText from the labels of those names here, so
        // these copies have to come after it.
        ps.scoretext = ui.scoretext;
        ps.CoinAmt = ui.CoinText;
        ps.adonProgressbar = radials;
        // Indexes 0 to 4 are the sprites coin1 to coin5 and index 5 is the diamond.
        ps.coinsArr = new[] { "coin1", "coin2", "coin3", "coin4", "coin5", "diamond" }.Select(Art).ToArray();
        ps.bulletArray = Enumerable.Range(0, 10).Select(i => Art("bullet_" + i)).ToArray();

        // The twin cannon sits at (0, -1.8), starts inactive and is reached through ps.dbCannon;
        // its wheels replace the player's wheel1 and wheel2 in the name table.
        GameObject twin = Obj("childPlayer", null, 0, -1.8f);
        twin.AddComponent<SpriteRenderer>();
        twin.AddComponent<Rigidbody2D>().gravityScale = 0;
        twin.AddComponent<childPlayerScript>();
        Wheels(twin);
        twin.SetActive(false);
        ps.dbCannon = twin;
    }

    // A scene starts with its own buttons, names and main camera.
    static void Begin(bool shake)
    {
        // Clearing here limits Program.Click to this scene's buttons and Fill to this scene's
        // objects.
        Wires.Clear();
        named.Clear();
        GameObject camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        // The camera sits at z -10, behind the objects at z 0, with an orthographic half-height of
        // 5 units.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>().orthographicSize = 5;
        if (shake)
        {
            camera.AddComponent<CameraShake>();
        }
    }

    /// <summary>
    /// Registers the object under its name so Fill can find it; the position is set in world space
    /// after parenting, so x and y are absolute, not relative to the parent.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent);
        }
        go.transform.position = new Vector3(x, y, 0);
        named[name] = go;
        return go;
    }

    /// <summary>
    /// Prefabs are registered under Prefabs/ plus their name and kept out of the name table, so
    /// Fill never links them.
    /// </summary>
    static GameObject Prefab(string name, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        Engine.RegisterPrefab("Prefabs/" + name, go);
        return go;
    }

    /// <summary>
    /// Each call makes a new Sprite carrying only a name, which is what Program.Show prints.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };

    static AudioClip Sound(string name) => new AudioClip { name = name };

    static Material[] Materials() => Enumerable.Range(0, 10).Select(i => new Material { name = "BG" + i }).ToArray();

    static Sprite[] Clouds() => new[] { Art("cloud1"), Art("cloud2"), Art("cloud3") };

    /// <summary>
    /// The background quad sits at z 10, behind the z 0 objects, and starts on material BG1.
    /// </summary>
    static void Quad(string name)
    {
        GameObject quad = Obj(name, null, 0, 0);
        quad.transform.position = new Vector3(0, 0, 10);
        quad.AddComponent<MeshRenderer>().material = new Material { name = "BG1" };
    }

    /// <summary>
    /// Wheel positions come from the cannon's world position: for a cannon at (0, -1.74) they land
    /// at (-0.3, -2.04) and (0.3, -2.04), scaled to 0.3, as children wheel1 and wheel2.
    /// </summary>
    static GameObject[] Wheels(GameObject cannon)
    {
        GameObject[] wheels = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            Vector3 at = cannon.transform.position;
            wheels[i] = Obj("wheel" + (i + 1), cannon.transform, at.x + (i == 0 ? -0.3f : 0.3f), at.y - 0.3f);
            wheels[i].transform.localScale = new Vector3(0.3f, 0.3f, 1);
            wheels[i].AddComponent<SpriteRenderer>();
        }
        return wheels;
    }

    static GameObject Wall(string name, float x, float y, float width, float height)
    {
        GameObject wall = Obj(name, null, x, y);
        wall.tag = name;
        wall.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return wall;
    }

    /// <summary>
    /// Panels are hidden unless shown is true; anything parented under a hidden panel is not active
    /// in hierarchy, so Show skips it and Click refuses its buttons.
    /// </summary>
    static Transform Panel(string name, Transform parent, bool shown = false)
    {
        GameObject panel = Obj(name, parent, 0, 0);
        panel.AddComponent<Image>();
        panel.SetActive(shown);
        return panel.transform;
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text label = Obj(name, parent, 0, 0).AddComponent<Text>();
        label.text = text;
        return label;
    }

    // A button with its Image and a child Text caption, calling method on target when pressed.
    static Button Btn(string name, Transform parent, string caption, MonoBehaviour target, string method, int? arg = null)
    {
        GameObject go = Obj(name, parent, 0, 0);
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        // The caption is the button's first and only child here, which BuildMenu relies on through
        // GetChild(0).
        Label("Text", go.transform, caption);
        if (method != null)
        {
            Wires.Add(new Wire { button = button, target = target, method = method, arg = arg });
        }
        return button;
    }

    // Nine item buttons: each saves its number (SelectItemBtnClicked), then calls the panel's handler.
    static void Items(string prefix, string caption, Transform parent, initialsceneUIManager ui, string method, Sprite[] icons)
    {
        // Item numbers run 1 to 9; each button gets the select entry carrying n first, then the
        // handler entry with no argument.
        for (int n = 1; n <= 9; n++)
        {
            Button item = Btn(prefix + n, parent, caption + n, ui, "SelectItemBtnClicked", n);
            item.image.sprite = icons != null ? icons[n] : Art("canon_" + n);
            Wires.Add(new Wire { button = item, target = ui, method = method });
        }
    }

    // Sets each still empty public GameObject, Text, Button, Image or Slider field of a script to
    // the object of the same name made in this scene.
    static void Fill(MonoBehaviour script)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.GetValue(script) != null || !named.TryGetValue(field.Name, out GameObject go))
            {
                continue;
            }
            // Only exact types match; a field of any other component type gets null here and is
            // left unset.
            Component part = field.FieldType == typeof(Text) ? go.GetComponent<Text>()
                : field.FieldType == typeof(Button) ? go.GetComponent<Button>()
                : field.FieldType == typeof(Image) ? go.GetComponent<Image>()
                : field.FieldType == typeof(Slider) ? (Component)go.GetComponent<Slider>() : null;
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(script, go);
            }
            else if (part != null)
            {
                field.SetValue(script, part);
            }
        }
    }
}
