/*
 * Xunit tests that load level scenes, advance game time with Frames and PlayerLoop.Run, and then
 * check the scene's canvas objects and saved PlayerPrefs keys. They cover star scoring on a win,
 * the timer bar and radios, pause, mute and help panels, the plane power-up, restart interstitials
 * and hints, the navigation buttons and the loot box. Each test writes its PlayerPrefs seeds
 * before calling LevelScene.Load, because the load is what brings up the level with those values.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelControlTests : GameTest
{
    /// <summary>
    /// Each row gives the time on the star timer, the stars the panel should show, the stored best
    /// before the win, the best kept afterwards and the stars added to the totals. Row one: 19.5 s
    /// shows 3 stars over a best of 1, so 3 is kept and 2 are added. Row five: 39.5 s shows 2 but
    /// the best of 3 stays, so nothing is added. The rows expect 3, 2, 1 and 0 stars below 20, 40
    /// and 60 seconds and past 60.
    /// </summary>
    [Theory]
    [InlineData(19.5f, 3, 1, 3, 2)]
    [InlineData(39.5f, 2, 0, 2, 2)]
    [InlineData(59.5f, 1, 0, 1, 1)]
    [InlineData(60.5f, 0, 0, 0, 0)]
    [InlineData(39.5f, 2, 3, 3, 0)]
    public void StarsByTimeKeepTheBestAndAddOnlyTheImprovement(float seconds, int shown, int best, int kept, int added)
    {
        // Level "2" keeps its best under "2stars", and TotalStars starts at 10 so that the gain
        // can be read as a difference.
        PlayerPrefs.SetInt("2stars", best);
        PlayerPrefs.SetInt("TotalStars", 10);
        LevelScene scene = LevelScene.Load("2");
        Frames(0.1f);
        // The level is won once one piece is gone, with the star timer at the given time; the stars
        // shown count that time, not the wait for the panel.
        scene.canvas.timeCounterForStars = seconds;
        Object.Destroy(scene.pieces[1].gameObject);
        Frames(2);

        Assert.True(scene.canvas.winPanel.activeSelf);
        // The star timer has stopped once the level is won.
        Assert.False(scene.canvas.TimerForStars);
        // A star counts as shown when its animator received the StarWin trigger.
        Assert.Equal(shown, scene.stars.Count(s => s.triggers.Contains("StarWin")));
        Assert.Equal(kept, PlayerPrefs.GetInt("2stars"));
        Assert.Equal(10 + added, PlayerPrefs.GetInt("TotalStars"));
        // The theme total is not seeded here, so it should hold only the improvement.
        Assert.Equal(added, PlayerPrefs.GetInt("TotalStarsTheme1"));
        Assert.Equal(1, PlayerPrefs.GetInt("2Complete"));
    }

    [Fact]
    public void TimerBarEmptiesOverAMinuteAndARadioGoesOffEveryTwentySeconds()
    {
        LevelScene scene = LevelScene.Load("2");
        Image[] radios = scene.canvas.GetComponent<CollectibleManager>().radios;
        // After 30 s of play the bar is half full (30 of 60). Only one 20 s mark has passed, so
        // only the first of the three radios has a sprite.
        PlayerLoop.Run(30, 0.1f);
        Assert.Equal(0.5f, scene.canvas.timerBar.fillAmount, 2);
        Assert.Equal(new[] { true, false, false }, radios.Select(r => r.sprite != null));
        // After 31 s more, past 60 s in all, the bar is empty and every radio has a sprite.
        PlayerLoop.Run(31, 0.1f);
        Assert.Equal(0, scene.canvas.timerBar.fillAmount);
        Assert.All(radios, r => Assert.NotNull(r.sprite));
    }

    [Fact]
    public void PauseResumeMuteAndTheHelpPanelsOfLevelsOneThreeAndFour()
    {
        LevelScene scene = LevelScene.Load("2");
        Frames(0.1f);
        scene.canvas.Pause();
        Assert.Equal(0, Time.timeScale);
        Assert.True(scene.canvas.pausePanel.activeSelf);
        scene.canvas.Resume();
        Assert.Equal(1, Time.timeScale);
        Assert.False(scene.canvas.pausePanel.activeSelf);
        scene.canvas.Mute();
        // A saved Volume of 1 means muted: the listener volume is 0 and the button shows the
        // "Mute" sprite.
        Assert.Equal((1, 0f, "Mute"), (PlayerPrefs.GetInt("Volume"), AudioListener.volume, scene.canvas.muteButton.image.sprite.name));

        // Levels 1, 3 and 4 open help panels 1, 2 and 3 on load. Each panel freezes time until
        // CloseHelp.
        foreach (var (level, help) in new[] { ("1", 1), ("3", 2), ("4", 3) })
        {
            scene = LevelScene.Load(level);
            Frames(0.1f);
            GameObject panel = new[] { scene.canvas.help1, scene.canvas.help2, scene.canvas.help3 }[help - 1];
            Assert.True(panel.activeSelf);
            Assert.Equal(0, Time.timeScale);
            scene.canvas.CloseHelp();
            Assert.False(panel.activeSelf);
            Assert.Equal(1, Time.timeScale);
        }
    }

    /// <summary>
    /// Counts the spawned bombs by their clone name, searching only objects that carry the default
    /// tag.
    /// </summary>
    static int Bombs() => GameObject.FindGameObjectsWithTag("Untagged").Count(o => o.name == "Prefab(Clone)");

    [Fact]
    public void LevelThreeGivesTwoPlanesOnceAndAPlaneDropsBombsForTwoSeconds()
    {
        LevelScene scene = LevelScene.Load("3");
        Frames(0.1f);
        // Loading level 3 for the first time grants two planes.
        Assert.Equal(2, PlayerPrefs.GetInt("PlanePowerUp"));
        scene.canvas.CloseHelp();
        scene.canvas.PlanePowerUp();
        Assert.True(scene.plane.activeSelf);
        Frames(2.1f);
        Assert.True(scene.plane.activeSelf);
        // The bomb ranges allow one bomb of slack for where the frame steps fall.
        Assert.InRange(Bombs(), 9, 10);
        Frames(0.2f);
        Assert.False(scene.plane.activeSelf);

        // The second plane flies as long and drops its bombs at the same interval, not in a burst.
        Frames(2.6f);
        // By 2.6 s later every bomb of the first flight is gone, so the second flight starts
        // counting from zero.
        Assert.Equal(0, Bombs());
        scene.canvas.PlanePowerUp();
        Frames(0.3f);
        Assert.InRange(Bombs(), 1, 2);
        Frames(1.8f);
        Assert.True(scene.plane.activeSelf);
        Assert.InRange(Bombs(), 10, 11);
        Frames(0.2f);
        Assert.False(scene.plane.activeSelf);
        // Both planes are used up.
        Assert.Equal(0, PlayerPrefs.GetInt("PlanePowerUp"));

        scene = LevelScene.Load("3");
        Frames(0.1f);
        // A second load of level 3 grants nothing more.
        Assert.Equal(0, PlayerPrefs.GetInt("PlanePowerUp"));
        scene.canvas.CloseHelp();
        scene.canvas.PlanePowerUp();
        // With no planes left the plane never appears, and after a frame the button is disabled.
        Assert.False(scene.plane.activeSelf);
        Frames(0.1f);
        Assert.False(scene.canvas.planePowerUpButton.interactable);
    }

    [Fact]
    public void EveryThirdRestartShowsAnInterstitialAndAHintShowsOnceOnTheNextLoad()
    {
        LevelScene scene = LevelScene.Load("2");
        Frames(0.1f);
        int shown = 0;
        scene.adMob.interstitial.OnAdOpening += (sender, args) => shown++;
        scene.canvas.Restart();
        scene.canvas.Restart();
        // The first two restarts show no ad, and the third does.
        Assert.Equal(0, shown);
        scene.canvas.Restart();
        Assert.Equal(1, shown);
        // The retry counter is reset to 0 once the ad has been shown.
        Assert.Equal(0, PlayerPrefs.GetInt("AdOnRetry"));
        // The empty action only checks that the third restart already left for level "2".
        AssertNavigates(() => { }, "2");

        scene = LevelScene.Load("2");
        Frames(0.1f);
        // A hint reloads the level. The next load shows the hint object and grants no plane, and
        // the load after that hides it again.
        AssertNavigates(scene.canvas.Hint, "2");
        scene = LevelScene.Load("2");
        Frames(0.1f);
        Assert.True(scene.canvas.hintObj.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("PlanePowerUp"));
        scene = LevelScene.Load("2");
        Frames(0.1f);
        Assert.False(scene.canvas.hintObj.activeSelf);
    }

    [Fact]
    public void LevelButtonsLeaveForTheirScenes()
    {
        // Each case loads a fresh level "2", because every click leaves the scene. From level "2",
        // NextLevel goes to "3".
        foreach (var (click, scene) in new (System.Action<ButtonCanvas>, string)[] {
            (c => c.NextLevel(), "3"), (c => c.Restart(), "2"), (c => c.LevelSelection("LevelSelection2"), "LevelSelection2"), (c => c.SpinStore(), "SpinWheel") })
        {
            ButtonCanvas canvas = LevelScene.Load("2").canvas;
            Frames(0.1f);
            AssertNavigates(() => click(canvas), scene);
        }
        // GameOverMainMenu is checked right after the call, with no frames in between.
        LevelScene.Load("2").canvas.GameOverMainMenu();
        Assert.Equal("MainMenu", Active);
    }

    [Fact]
    public void TwelveStarsOpenTheLootBoxWhichPaysOnceAndFifteenGiveOneTicket()
    {
        // Twelve theme stars are enough to open the loot box half a second into the level.
        PlayerPrefs.SetInt("TotalStarsTheme1", 12);
        PlayerPrefs.SetInt("TotalStars", 12);
        LevelScene scene = LevelScene.Load("2");
        Frames(0.5f);
        Assert.True(scene.canvas.lootBoxPanel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Tickets"));

        // Two clicks and LootBoxDone leave the panel open. After two more clicks and a second,
        // exactly one loot is revealed.
        scene.lootBox.OnClickEvent();
        scene.lootBox.OnClickEvent();
        scene.canvas.LootBoxDone();
        Assert.True(scene.canvas.lootBoxPanel.activeSelf);
        scene.lootBox.OnClickEvent();
        scene.lootBox.OnClickEvent();
        Frames(1);
        Assert.Equal(1, scene.lootBox.loots.Count(l => l.activeSelf));
        // The first loot pays 2 stars (12 to 14); any other loot pays one ticket.
        Assert.Equal(scene.lootBox.loots[0].activeSelf ? (14, 0) : (12, 1), (PlayerPrefs.GetInt("TotalStars"), PlayerPrefs.GetInt("Tickets")));
        scene.canvas.LootBoxDone();
        Assert.False(scene.canvas.lootBoxPanel.activeSelf);

        int tickets = PlayerPrefs.GetInt("Tickets");
        // On the next load, raising the theme to 15 stars adds one ticket, enables the spin store
        // and shows the new count. The loot box stays closed because it has already paid out.
        PlayerPrefs.SetInt("TotalStarsTheme1", 15);
        scene = LevelScene.Load("2");
        Frames(0.5f);
        Assert.Equal(tickets + 1, PlayerPrefs.GetInt("Tickets"));
        Assert.True(scene.canvas.spinStoreButton.interactable);
        Assert.Equal((tickets + 1).ToString(), scene.canvas.spinStoreTicketNoText.text);
        Assert.False(scene.canvas.lootBoxPanel.activeSelf);
    }
}
