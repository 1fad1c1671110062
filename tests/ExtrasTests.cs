/*
 * Tests the spin-wheel screen and the main menu's self-running pieces. Wheel builds the SpinWheel
 * scene through Screen and wires SpinWheelCanvas, SpinWheel and Result with bare objects. Shown
 * reports which result objects are on display. The spin test sells a ticket, spins repeatedly and
 * checks the saved stars and tickets against the single result shown. The second test runs the
 * fade, collectible, water and speech bubble with no input but one mouse press.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ExtrasTests : GameTest
{
    static SpinWheelCanvas Wheel()
    {
        SpinWheelCanvas canvas = Screen<SpinWheelCanvas>("SpinWheel");
        var wheel = LevelScene.Make<SpinWheel>("Wheel");
        wheel.gameObject.AddComponent<AudioSource>();
        wheel.spinTime = 6;
        LevelScene.Make<BoxCollider2D>("Segment", wheel.transform);
        canvas.spinWheel = wheel.gameObject;
        Result result = canvas.resultScript = LevelScene.Make<Result>("Pointer");
        result.gameObject.AddComponent<AudioSource>();
        result.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        result.gameObject.AddComponent<Rigidbody2D>();
        result.spinWheel = wheel;
        (result.oneStar, result.minus2Stars, result.fiveStars, result.minus5Stars, result.eightStars, result.ticket, result.nothing, result.bulbLight) =
            (LevelScene.Make("+1"), LevelScene.Make("-2"), LevelScene.Make("+5"), LevelScene.Make("-5"), LevelScene.Make("+8"), LevelScene.Make("Ticket"), LevelScene.Make("Nothing"), LevelScene.Make("Bulb"));
        (canvas.starText, canvas.ticketText) = (LevelScene.Make<Text>("Stars"), LevelScene.Make<Text>("Tickets"));
        canvas.lightBulb = LevelScene.Make("LightBulb");
        canvas.ticketBuy = LevelScene.Make<Button>("BuyTicket");
        canvas.ticketBuyAnim = canvas.ticketBuy.gameObject.AddComponent<Animator>();
        canvas.helpPanel = LevelScene.Make("Help");
        canvas.helpPanel.SetActive(false);
        Frames(0.1f);
        return canvas;
    }

    /// <summary>
    /// GameObject.Find skips inactive objects, so the array holds only the results currently
    /// showing.
    /// </summary>
    static GameObject[] Shown() =>
        new[] { "+1", "-2", "+5", "-5", "+8", "Ticket", "Nothing" }.Select(GameObject.Find).Where(o => o != null).ToArray();

    [Fact]
    public void SpinWheelSellsATicketForThreeStarsSpinsItAndPaysOneResult()
    {
        // With 4 stars at 3 stars per ticket, only one of the two purchases goes through. Both
        // counts then read 1 and the buy button is off.
        PlayerPrefs.SetInt("TotalStars", 4);
        SpinWheelCanvas canvas = Wheel();
        SpinWheel wheel = canvas.spinWheel.GetComponent<SpinWheel>();
        Assert.True(canvas.helpPanel.activeSelf);
        canvas.CloseHelp();
        canvas.BuyTicket();
        canvas.BuyTicket();
        Frames(0.1f);
        Key(KeyCode.A);
        Assert.Equal(("1", "1"), (canvas.starText.text, canvas.ticketText.text));
        Assert.False(canvas.ticketBuy.interactable);

        // Spins until a losing result has shown that the stars stop at 0.
        bool lost = false;
        for (int spin = 0; spin < 40 && !lost; spin++)
        {
            // The first spin goes through Click, so it lands in an Update like a real click. The
            // extra calls made while the wheel turns must spend no second ticket and load no
            // scene.
            Click(canvas.SpinTheWheel);
            Frames(0.1f);
            canvas.SpinTheWheel();
            canvas.BackSpinTheWheel();
            canvas.Store();
            Assert.Equal(0, PlayerPrefs.GetInt("Tickets"));
            // Runs up to 1200 frames (20 s) for a wheel whose spinTime is 6.
            for (int i = 0; i < 1200 && !wheel.stop; i++) PlayerLoop.Step(1 / 60f);
            Assert.Equal("SpinWheel", Active);
            Frames(1);

            GameObject[] shown = Shown();
            Assert.Single(shown);
            lost = shown[0].name.StartsWith("-");
            // The expected stars start from 1. Ticket and Nothing keep 1; every other result adds
            // its signed value, floored at 0, so -5 gives 0 and +8 gives 9. Only Ticket leaves a
            // ticket.
            int stars = shown[0].name == "Ticket" || shown[0].name == "Nothing" ? 1 : System.Math.Max(0, 1 + int.Parse(shown[0].name));
            Assert.Equal((stars, shown[0].name == "Ticket" ? 1 : 0), (PlayerPrefs.GetInt("TotalStars"), PlayerPrefs.GetInt("Tickets")));
            Frames(5);
            PlayerPrefs.SetInt("TotalStars", 1);
            PlayerPrefs.SetInt("Tickets", 1);
        }
        Assert.True(lost);

        // A click between frames: nothing is paid while the wheel turns, one result once it stops.
        canvas.SpinTheWheel();
        for (int i = 0; i < 1200 && wheel.startSpinning; i++)
        {
            // Each frame is one fixed step long, so the shown results are checked between physics
            // steps.
            PlayerLoop.Step(Time.fixedDeltaTime);
            Assert.Empty(Shown());
        }
        Frames(1);
        Assert.Single(Shown());

        AssertNavigates(canvas.BackSpinTheWheel, "ThemeSelection");
        canvas = Wheel();
        Assert.False(canvas.helpPanel.activeSelf);
        AssertNavigates(canvas.Store, "Store");
    }

    [Fact]
    public void FadeSpeechBubbleCollectibleAndWaterRunOnTheirOwn()
    {
        SceneManager.LoadScene("MainMenu");
        Fading fading = LevelScene.Make<Fading>("Fading");
        SpeechBubble bubble = LevelScene.Make<SpeechBubble>("Monster");
        bubble.speechBubble = LevelScene.Make("Bubble");
        CollectibleRotate collectible = LevelScene.Make<CollectibleRotate>("Collectible");
        collectible.speed = 90;
        WaterMainMenu water = LevelScene.Make("Water", 0, 3).AddComponent<WaterMainMenu>();
        (water.scrollSpeed, water.snapAfter, water.startPosition) = (2, new Vector3(1, 0), new Vector3(-1, 0));

        Frames(0.5f);
        Assert.Equal(0.6f, GUI.color.a, 3);
        // At 90 degrees per second, 0.5 s turns the collectible 45 degrees about z. The
        // quaternion's z is then sin(22.5°) = sin(π/8), about 0.383.
        Assert.Equal(System.Math.Sin(System.Math.PI / 8), collectible.transform.rotation.z, 3);
        Time.timeScale = 0;
        fading.BeginFade(1);
        Frames(0.25f);
        Assert.Equal(0.8f, GUI.color.a, 3);
        Time.timeScale = 1;

        Frames(0.55f);
        // 2.1 units from x 0 at speed 2, back to x -1 once past 1.
        Assert.Equal(0.1f, water.transform.localPosition.x, 0.05f);
        Assert.Equal(3, water.transform.localPosition.y);

        Assert.False(bubble.speechBubble.activeSelf);
        PlayerLoop.Run(18.5f, 0.1f);
        Assert.False(bubble.speechBubble.activeSelf);
        PlayerLoop.Run(10, 0.1f);
        Assert.True(bubble.speechBubble.activeSelf);
        // Press stamps mouse button 0 with the next frame's number, so GetMouseButtonDown is true
        // only in the first of these frames.
        Input.Press(0);
        Frames(0.1f);
        Input.Release(0);
        Assert.False(bubble.speechBubble.activeSelf);
    }
}
