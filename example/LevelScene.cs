// A level scene ("1", "2", ...) built on the stand-in engine as the scene file holds it: cameras,
// the fading overlay, the level canvas with its panels and buttons, the game manager, the ads, two
// pieces on their stands and the border around the board. Art and sounds are blank placeholders.
// Used by the example and by the tests.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds the parts of a built level that callers read afterwards: the button canvas, the ad
/// manager, the two pieces, the win-panel stars, the loot box and the plane. Only Load fills these
/// fields; a LevelScene made with new has them all null.
/// </summary>
public class LevelScene
{
    /// <summary>
    /// Each piece is put on this layer. Piece turns it into the mask 1 &lt;&lt; 8 = 256, which
    /// selects this layer alone.
    /// </summary>
    public const int PlayerLayer = 8;

    // Build Settings: the menus, the level selections, then the levels.
    public static readonly string[] BuildList = new[] { "MainMenu", "Settings", "Store", "ThemeSelection", "SpinWheel" }
        .Concat(Enumerable.Range(1, 7).Select(n => "LevelSelection" + n))
        .Concat(Enumerable.Range(1, 84).Select(n => n.ToString())).ToArray();

    public ButtonCanvas canvas;
    public AdMobManager adMob;
    /// <summary>
    /// Index 0 is the red piece at x = -1 and index 1 is the purple piece at rightPieceX. Once a
    /// piece's object is destroyed, its entry compares equal to null, and Program relies on this to
    /// tell which piece was knocked out.
    /// </summary>
    public PlayerController[] pieces;
    /// <summary>
    /// These are the same three Animators that CollectibleManager.stars holds, so a caller can
    /// check which stars got a trigger.
    /// </summary>
    public Animator[] stars;
    public LootBox lootBox;
    /// <summary>
    /// This object starts hidden and carries the LevelClearPowerUp. The same object is handed to
    /// canvas.plane, so showing it through the canvas starts the bombs.
    /// </summary>
    public GameObject plane;

    /// <summary>
    /// The tag is set first and the parent next; localPosition is set last, so (x, y) is measured
    /// from the parent. For example, Make("Prefab", -100, -100) with no parent sits at (-100, -100,
    /// 0). z is always 0.
    /// </summary>
    public static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null, string tag = "Untagged")
    {
        var obj = new GameObject(name) { tag = tag };
        obj.transform.parent = parent;
        obj.transform.localPosition = new Vector3(x, y);
        return obj;
    }

    /// <summary>
    /// The new object sits at the parent's origin with one added component. The component is
    /// returned, and its object is reached through gameObject.
    /// </summary>
    public static T Make<T>(string name, Transform parent = null) where T : Component, new() =>
        Make(name, 0, 0, parent).AddComponent<T>();

    /// <summary>
    /// The object is switched off right after it is made. A later SetActive(true) from a game
    /// script turns it on, and the player loop then enables it.
    /// </summary>
    static GameObject Hidden(string name, Transform parent)
    {
        GameObject obj = Make(name, 0, 0, parent);
        obj.SetActive(false);
        return obj;
    }

    /// <summary>
    /// The object carries a Button, an Image and a T. With T = Image, as for MuteButton, it holds
    /// two Images, and GetComponent&lt;Image&gt; returns the first one.
    /// </summary>
    static Button ButtonWith<T>(string name, Transform parent) where T : Component, new()
    {
        var button = Make<Button>(name, parent);
        button.gameObject.AddComponent<Image>();
        button.gameObject.AddComponent<T>();
        return button;
    }

    // Cameras and the fading overlay, as every scene has them.
    public static void Cameras()
    {
        // Camera.main looks the camera up by the "MainCamera" tag, so that tag is what makes this
        // camera the main one.
        GameObject main = Make("Main Camera", 0, 0, null, "MainCamera");
        main.AddComponent<Camera>();
        main.AddComponent<AudioListener>();
        Make("GUI Camera", 0, 0, null, "GUICamera").AddComponent<Camera>();
        Make("Fading", 0, 0, null, "GameController").AddComponent<Fading>().fadeOutTexture = new Texture2D();
    }

    /// <summary>
    /// The build list is set before LoadScene so that the level name can be looked up in it. With
    /// the default rightPieceX = 1, the pieces stand 2 units apart, at x = -1 and x = 1.
    /// </summary>
    public static LevelScene Load(string level, float rightPieceX = 1)
    {
        SceneManager.scenesInBuild = BuildList;
        SceneManager.LoadScene(level);
        Cameras();
        var scene = new LevelScene();
        // A template object far outside the border, which reaches no further than ±4.5. Bombs,
        // confetti, star particles, fireworks and the pieces' poofs are all copied from it.
        GameObject prefab = Make("Prefab", -100, -100);

        Transform ui = Make("ButtonCanvas", 0, 0, null, "ButtonCanvas").transform;
        ui.gameObject.AddComponent<Canvas>();
        ui.gameObject.AddComponent<AudioSource>();
        ButtonCanvas canvas = scene.canvas = ui.gameObject.AddComponent<ButtonCanvas>();
        canvas.pausePanel = Make("PausePanel", 0, 0, ui);
        canvas.winPanel = Make("WinPanel", 0, 0, ui);
        canvas.levelNumber = new[] { Make<Text>("LevelNumber", ui) };
        canvas.spinStoreButton = ButtonWith<Animator>("SpinStoreButton", ui);
        canvas.planePowerUpButton = ButtonWith<Animator>("PlanePowerUpButton", ui);
        // A Text child under the plane power-up button, at the button's origin.
        Make<Text>("Count", canvas.planePowerUpButton.transform);
        canvas.spinStoreTicketNo = Make("TicketNo", 0, 0, ui);
        canvas.spinStoreTicketNoText = canvas.spinStoreTicketNo.AddComponent<Text>();
        canvas.pauseButton = ButtonWith<Animator>("PauseButton", ui).gameObject;
        canvas.restartButton = ButtonWith<Animator>("RestartButton", ui).gameObject;
        canvas.muteButton = ButtonWith<Image>("MuteButton", ui);
        // The three help panels and the hint start hidden, and the game scripts decide when to
        // show them.
        canvas.help1 = Hidden("Help1", ui);
        canvas.help2 = Hidden("Help2", ui);
        canvas.help3 = Hidden("Help3", ui);
        canvas.hintObj = Hidden("Hint", ui);
        canvas.timerBar = Make<Image>("TimerBar", ui);
        canvas.onClick = new AudioClip();
        canvas.mute = new Sprite { name = "Mute" };
        canvas.unmute = new Sprite { name = "Unmute" };

        scene.plane = Hidden("Plane", ui);
        scene.plane.AddComponent<AudioSource>();
        // The bombs are copies of the prefab, spawned at the plane's own position with 0.2 s
        // between them.
        LevelClearPowerUp bombs = scene.plane.AddComponent<LevelClearPowerUp>();
        bombs.bombs = new[] { prefab };
        bombs.spawnPoint = scene.plane.transform;
        bombs.interval = 0.2f;
        canvas.plane = scene.plane;

        canvas.lootBoxPanel = Make("LootBoxPanel", 0, 0, ui);
        scene.lootBox = Make<LootBox>("LootBox", canvas.lootBoxPanel.transform);
        scene.lootBox.gameObject.AddComponent<Image>();
        scene.lootBox.gameObject.AddComponent<AudioSource>();
        // Both loots start hidden under the canvas and are shown only when a script activates
        // them.
        scene.lootBox.loots = new[] { Hidden("TwoStars", ui), Hidden("Ticket", ui) };
        scene.lootBox.confetti = prefab;
        // All four spawn points are the canvas transform, so every spawned item appears at the
        // canvas origin.
        scene.lootBox.spawn1 = scene.lootBox.spawn2 = scene.lootBox.spawn3 = scene.lootBox.spawn4 = ui;
        scene.lootBox.winPanelAnim = canvas.lootBoxPanel.AddComponent<Animator>();

        CollectibleManager collectibles = ui.gameObject.AddComponent<CollectibleManager>();
        collectibles.winPanel = canvas.winPanel;
        // ToArray runs the Select once, so the same three Star animators go into both fields. A
        // lazy query would make new objects each time it was enumerated.
        collectibles.stars = scene.stars = Enumerable.Range(0, 3).Select(i => Make<Animator>("Star", canvas.winPanel.transform)).ToArray();
        collectibles.particles = prefab;
        // Three Radio images under the canvas. radioOff is the sprite used for a radio that is
        // switched off.
        collectibles.radios = Enumerable.Range(0, 3).Select(i => Make<Image>("Radio", ui)).ToArray();
        collectibles.radioOff = new Sprite { name = "RadioOff" };
        ui.gameObject.AddComponent<Spoonfeeding>().instructionAnim = Make<Animator>("Spoonfeeding", ui);

        Make<GameManager>("GameManager").fireworks = prefab;
        GameObject ads = Make("Ads");
        scene.adMob = ads.AddComponent<AdMobManager>();
        scene.adMob.interstitialId = "level-interstitial";
        scene.adMob.rewardVideoId = "level-rewarded-video";
        ads.AddComponent<Rewards>();
        ads.AddComponent<UnityAds>();

        // The board: two pieces on their stands, and the border that throws a piece out.
        Transform monster = Make("MonsterPosition", 6, 6).transform;
        // Each call also makes the piece's Stand at the same x. Both pieces share the
        // MonsterPosition transform at (6, 6).
        scene.pieces = new[] { Piece("Red", -1, monster, prefab), Piece("Purple", rightPieceX, monster, prefab) };
        // Each tuple is a centre and a size. For example, (4, 0, 1, 10) is a wall covering x 3.5
        // to 4.5 and y -5 to 5. The four walls ring the square from -3.5 to 3.5, and as triggers
        // they report a piece entering without stopping it.
        foreach (var (x, y, w, h) in new[] { (4f, 0f, 1f, 10f), (-4f, 0f, 1f, 10f), (0f, 4f, 10f, 1f), (0f, -4f, 10f, 1f) })
        {
            GameObject border = Make("Outside", x, y, null, "Outside");
            border.AddComponent<AudioSource>();
            var box = border.AddComponent<BoxCollider2D>();
            box.size = new Vector2(w, h);
            box.isTrigger = true;
        }
        return scene;
    }

    /// <summary>
    /// The Stand is a trigger box at the piece's starting x, tagged "Stand", and it is made before
    /// the piece. The piece gets the "Player" tag, layer 8, physics, sounds and the controller
    /// scripts.
    /// </summary>
    public static PlayerController Piece(string color, float x, Transform monster, GameObject prefab)
    {
        Make("Stand", x, 0, null, "Stand").AddComponent<BoxCollider2D>().isTrigger = true;
        GameObject piece = Make(color + "Piece", x, 0, null, "Player");
        piece.layer = PlayerLayer;
        piece.AddComponent<SpriteRenderer>().sprite = new Sprite { name = color };
        piece.AddComponent<Animator>();
        piece.AddComponent<AudioSource>();
        piece.AddComponent<Rigidbody2D>();
        piece.AddComponent<BoxCollider2D>();
        PlayerController controller = piece.AddComponent<PlayerController>();
        // The hit poof and the death burst are both copies of the same prefab.
        controller.hitPoof = controller.burstDeath = prefab;
        controller.monsterPositions = new[] { monster };
        controller.onMove = new AudioClip { name = "Move" };
        controller.onCollision = new AudioClip { name = "Collision" };
        controller.onNo = new AudioClip { name = "No" };
        // 1 << 8 = 256, a mask with only the pieces' layer set.
        piece.AddComponent<ObjectPositionCheck>().playerLayerMask = 1 << PlayerLayer;
        piece.AddComponent<CharacterRotation>();
        return controller;
    }

    // A press on the piece and a release to the given side of it, as a finger swipes.
    public static void Swipe(PlayerController piece, Vector2 direction)
    {
        // (540, 960) is the centre of the 1080 × 1920 screen.
        Input.mousePosition = new Vector3(540, 960);
        piece.gameObject.SendMessage("OnMouseDown");
        // One 1/60 s frame runs between the press and the release, so the scripts see them in
        // separate frames.
        PlayerLoop.Step(1 / 60f);
        // The release lies 200 pixels along direction: Vector2.right gives (740, 960). direction
        // is not normalized, so (2, 0) would give a 400-pixel swipe.
        Input.mousePosition = new Vector3(540, 960) + (Vector3)(direction * 200);
        piece.gameObject.SendMessage("OnMouseUp");
    }
}
