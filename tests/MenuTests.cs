/*
 * Tests for the menu screens. Each screen comes from Screen<T> with its children built by
 * LevelScene.Make, and its buttons are checked to navigate to the right scene. They cover the main
 * menu's mute and fades, settings mute and credits animations, theme selection unlocking and its
 * carousel, and level selection locks, star sprites and navigation.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuAppliesMuteAndFadesToEachScreen()
    {
        // A saved Volume of 1 means muted, so each main menu load disables the camera's
        // AudioListener.
        PlayerPrefs.SetInt("Volume", 1);
        foreach (var (click, scene) in new (System.Action<MainMenuCanvas>, string)[] {
            (m => m.PlayMainMenu(), "ThemeSelection"), (m => m.Store(), "Store"), (m => m.Settings(), "Settings") })
        {
            MainMenuCanvas menu = Screen<MainMenuCanvas>("MainMenu");
            Frames(0.1f);
            Assert.False(Camera.main.GetComponent<AudioListener>().enabled);
            AssertNavigates(() => click(menu), scene);
        }
        Screen<MainMenuCanvas>("MainMenu").Quit();
        // Quit is checked through Application.quitRequested.
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void SettingsMuteTogglesVolumeCreditsShowAndBackFades()
    {
        SettingsCanvas settings = Screen<SettingsCanvas>("Settings");
        settings.slider = LevelScene.Make<Animator>("Slider");
        Credits credits = settings.gameObject.AddComponent<Credits>();
        credits.artist = LevelScene.Make<Animator>("Artist");
        credits.developer = LevelScene.Make<Animator>("Developer");
        credits.radio = LevelScene.Make("Radio");
        credits.credits = LevelScene.Make("CreditsButton");
        Frames(0.1f);
        Assert.False(credits.artist.gameObject.activeSelf);

        // The first Mute saves 1, silences the listener and triggers "Mute" on the slider. The
        // second Mute restores 0, full volume and "UnMute".
        settings.Mute();
        Frames(0.1f);
        Assert.Equal((1, 0f, "Mute"), (PlayerPrefs.GetInt("Volume"), AudioListener.volume, settings.slider.triggers.Last()));
        settings.Mute();
        Frames(0.1f);
        Assert.Equal((0, 1f, "UnMute"), (PlayerPrefs.GetInt("Volume"), AudioListener.volume, settings.slider.triggers.Last()));

        // OnCredits shows the artist and radio and hides the credits button. OnRadio brings the
        // button back, hides the radio and plays DevHide on the developer.
        credits.OnCredits();
        Assert.True(credits.artist.gameObject.activeSelf && credits.radio.activeSelf && !credits.credits.activeSelf);
        Assert.Equal("ArtistShow", credits.artist.state);
        credits.OnRadio();
        Assert.True(credits.credits.activeSelf && !credits.radio.activeSelf);
        Assert.Equal("DevHide", credits.developer.state);
        AssertNavigates(settings.Back, "MainMenu");
    }

    /// <summary>
    /// Builds seven theme buttons. Child 0 is the Name text and child 1 is the Stars text, holding
    /// Icon, Frame and Locked in that order. Both texts start disabled, so showing them proves the
    /// canvas unlocked the theme.
    /// </summary>
    static ThemeCanvas Themes()
    {
        ThemeCanvas themes = Screen<ThemeCanvas>("ThemeSelection");
        themes.themeParent = LevelScene.Make("Strip").transform;
        themes.themes = Enumerable.Range(1, 7).Select(n =>
        {
            Transform theme = LevelScene.Make<Button>("Theme" + n, themes.themeParent).transform;
            theme.gameObject.AddComponent<Image>();
            LevelScene.Make<Text>("Name", theme).enabled = false;
            Transform stars = LevelScene.Make<Text>("Stars", theme).transform;
            stars.GetComponent<Text>().enabled = false;
            LevelScene.Make("Icon", 0, 0, stars);
            LevelScene.Make("Frame", 0, 0, stars);
            LevelScene.Make<Text>("Locked", stars);
            theme.gameObject.AddComponent<StarNumberThemeSelection>().nameOfPlayerPrefs = "TotalStarsTheme" + n;
            return theme;
        }).ToArray();
        themes.numberOfThemes = 7;
        themes.totalStars = LevelScene.Make<Text>("Total");
        themes.unlockedSprite = new Sprite { name = "Unlocked" };
        Frames(0.1f);
        return themes;
    }

    /// <summary>
    /// The child indexes follow the order Themes builds in: name, stars, and the Locked label as
    /// the third child of Stars.
    /// </summary>
    static bool Unlocked(Transform theme) => theme.GetComponent<Button>().interactable && theme.GetChild(0).GetComponent<Text>().enabled
        && theme.GetChild(1).GetComponent<Text>().enabled && !theme.GetChild(1).GetChild(2).GetComponent<Text>().enabled;

    [Fact]
    public void ThemeSelectionUnlocksByStarsKeepsUnlocksAndMovesWithinBounds()
    {
        PlayerPrefs.SetInt("TotalStars", 64);
        PlayerPrefs.SetInt("TotalStarsTheme1", 12);
        ThemeCanvas themes = Themes();
        Assert.Equal("64", themes.totalStars.text);
        // The theme total shows out of 36 stars.
        Assert.Equal("12/ 36", themes.themes[0].GetComponentInChildren<Text>().text);
        // With 64 stars theme 2 is unlocked and theme 3 is not.
        Assert.True(Unlocked(themes.themes[1]));
        Assert.False(Unlocked(themes.themes[2]));
        // The keys of a keyboard erase no save.
        foreach (KeyCode key in new[] { KeyCode.A, KeyCode.S, KeyCode.D })
        {
            Key(key);
            Assert.True(PlayerPrefs.GetInt("TotalStars") >= 64 && PlayerPrefs.GetInt("TotalStarsTheme1") == 12);
        }

        // With the total dropped to 0, theme 2 stays unlocked, so an unlock is kept.
        PlayerPrefs.SetInt("TotalStars", 0);
        themes = Themes();
        Assert.True(Unlocked(themes.themes[1]));

        // The carousel stays within 0 to 6: Left at 0 stays at 0, and nine Rights from 0 stop at
        // 6.
        themes.LeftButton();
        Assert.Equal(0, themes.number);
        for (int i = 0; i < 9; i++) themes.RightButton();
        Assert.Equal(6, themes.number);
        Vector3 start = themes.themeParent.position;
        Frames(1);
        // After a second the strip has moved 639 per step, -3834 for six steps. The centred theme
        // is at full scale and the first theme at half scale.
        Assert.Equal(-6 * 639, themes.themeParent.position.x - start.x, 0);
        Assert.Equal(1, themes.themes[6].localScale.x, 2);
        Assert.Equal(0.5f, themes.themes[0].localScale.x, 2);

        themes.ThemeSelection("LevelSelection1");
        Assert.Equal("LevelSelection1", Active);
        foreach (var (click, scene) in new (System.Action<ThemeCanvas>, string)[] {
            (t => t.SpinStore(), "SpinWheel"), (t => t.Store(), "Store"), (t => t.OnBack(), "MainMenu") })
        {
            ThemeCanvas screen = Themes();
            AssertNavigates(() => click(screen), scene);
        }
    }

    [Fact]
    public void LevelSelectionLocksButtonsShowsStarsAndNavigates()
    {
        // Level 4 is complete and level 5 has 2 stars, but level 5 is not complete. Level 3 is
        // complete with 3 stars.
        PlayerPrefs.SetInt("4Complete", 1);
        PlayerPrefs.SetInt("5stars", 2);
        PlayerPrefs.SetInt("3Complete", 1);
        PlayerPrefs.SetInt("3stars", 3);
        LevelSelectionCanvas levels = Screen<LevelSelectionCanvas>("LevelSelection2");
        levels.themeSelectionNumber = 2;
        var sprites = new[] { "Locked", "NoStar", "OneStar", "TwoStar", "ThreeStar" }.Select(n => new Sprite { name = n }).ToArray();
        // Builds the button for level previous+1, whose levelName holds the previous level. The
        // button opens only when that previous level is complete.
        LevelUnlock Button(int previous)
        {
            var button = LevelScene.Make<Button>("Level" + (previous + 1));
            button.gameObject.AddComponent<Image>();
            LevelScene.Make<Text>("Number", button.transform);
            var unlock = button.gameObject.AddComponent<LevelUnlock>();
            (unlock.levelName, unlock.lockedSprite, unlock.noStar, unlock.oneStar, unlock.twoStar, unlock.threeStar) =
                (previous, sprites[0], sprites[1], sprites[2], sprites[3], sprites[4]);
            return unlock;
        }
        // Level 5 opens because level 4 is complete. Level 6 stays locked because "5Complete" is
        // unset.
        LevelUnlock open = Button(4), locked = Button(5);
        var stars = LevelScene.Make<StarNumberLevelSelection>("Level3");
        stars.gameObject.AddComponent<Image>();
        (stars.levelName, stars.noStar, stars.oneStar, stars.twoStar, stars.threeStar) = ("3", sprites[1], sprites[2], sprites[3], sprites[4]);
        Frames(0.1f);
        // Pressing D erases no saved stars.
        Key(KeyCode.D);
        Assert.Equal(2, PlayerPrefs.GetInt("5stars"));

        Assert.True(open.GetComponent<Button>().interactable && open.GetComponentInChildren<Text>().enabled);
        Assert.Equal("TwoStar", open.GetComponent<Image>().sprite.name);
        Assert.Equal("ThreeStar", stars.GetComponent<Image>().sprite.name);
        Assert.False(locked.GetComponent<Button>().interactable || locked.GetComponentInChildren<Text>().enabled);
        Assert.Equal("Locked", locked.GetComponent<Image>().sprite.name);

        AssertNavigates(() => levels.LoadLevel("5"), "5");
        levels = Screen<LevelSelectionCanvas>("LevelSelection2");
        levels.themeSelectionNumber = 2;
        Frames(0.1f);
        AssertNavigates(levels.BackToThemeSelection, "ThemeSelection");
        // Going back from theme 2 saves ThemeSelectionNumber as 1, one less than the theme number.
        Assert.Equal(1, PlayerPrefs.GetInt("ThemeSelectionNumber"));
    }
}
