/*
 * More level tests: swiping a piece into another or against the border, rewarded video paying a
 * plane through AdMob or through Unity Ads when AdMob has no video, interstitials on NextLevel
 * being suppressed once "noads" is set, and a store purchase credited only through Unity IAP's
 * ProcessPurchase. Each test builds its scene, advances frames and then reads PlayerPrefs and the
 * canvas objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void SwipeKnocksTheOtherPieceOutAndWinsTheLevelWithThreeStars()
    {
        LevelScene scene = LevelScene.Load("2");
        Frames(0.5f);
        // Swiping piece 0 right knocks piece 1 out of the level. Piece 0 ends at (-1, 0), the same
        // spot the next test expects a piece to come back to.
        LevelScene.Swipe(scene.pieces[0], Vector2.right);
        Frames(4f);

        Assert.True(scene.pieces[1] == null);
        Assert.Equal(new Vector3(-1, 0), scene.pieces[0].transform.position);
        Assert.True(scene.canvas.winPanel.activeSelf);
        // Finishing within the 4.5 s of play earns all three stars, and the totals start from
        // zero.
        Assert.All(scene.stars, star => Assert.Contains("StarWin", star.triggers));
        Assert.Equal(3, PlayerPrefs.GetInt("2stars"));
        Assert.Equal(1, PlayerPrefs.GetInt("2Complete"));
        Assert.Equal(3, PlayerPrefs.GetInt("TotalStarsTheme1"));
        Assert.Equal(3, PlayerPrefs.GetInt("TotalStars"));

        // The keys of a keyboard erase no save.
        Key(KeyCode.A);
        Key(KeyCode.D);
        Assert.Equal(3, PlayerPrefs.GetInt("TotalStars"));
    }

    [Fact]
    public void PieceSwipedToAFreeSideSlidesThatWayAndComesBackFromTheBorder()
    {
        LevelScene scene = LevelScene.Load("2");
        Frames(0.5f);
        // After a quarter second the piece has moved left past x = -1.5 with y unchanged.
        LevelScene.Swipe(scene.pieces[0], -Vector2.right);
        Frames(0.25f);
        Vector3 sliding = scene.pieces[0].transform.position;
        Assert.True(sliding.x < -1.5f && sliding.y == 0, "slides left: " + sliding);

        // After 4 s it is back at (-1, 0) and at rest, both Player-tagged pieces remain and the
        // level is not won.
        Frames(4f);
        Assert.Equal(new Vector3(-1, 0), scene.pieces[0].transform.position);
        Assert.False(scene.pieces[0].moving);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Player").Length);
        Assert.False(scene.canvas.winPanel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("2Complete"));
    }

    [Fact]
    public void VideoForPowerUpPaysOnePlaneThroughAdMob()
    {
        LevelScene scene = LevelScene.Load("2");
        Frames(0.1f);
        scene.canvas.VideoForPowerUp();
        Frames(0.1f);

        Assert.Equal(1, PlayerPrefs.GetInt("PlanePowerUp"));
        // The VideoForPlane flag is back to 0 once the reward is paid.
        Assert.Equal(0, PlayerPrefs.GetInt("VideoForPlane"));
        Assert.True(scene.canvas.planePowerUpButton.interactable);
    }

    [Fact]
    public void VideoForPowerUpPaysOnePlaneThroughUnityAdsWhenAdMobHasNoVideo()
    {
        LevelScene scene = LevelScene.Load("2");
        // An empty reward id means AdMob loads no video, which forces the Unity Ads path.
        scene.adMob.rewardVideoId = "";
        Frames(0.1f);
        Assert.False(AdMobManager.rewardBasedVideo.IsLoaded());
        scene.canvas.VideoForPowerUp();

        // These asserts run with no frame after the call, so this path pays at once.
        Assert.Equal(1, PlayerPrefs.GetInt("PlanePowerUp"));
        Assert.Equal(0, PlayerPrefs.GetInt("VideoForPlane"));
    }

    [Fact]
    public void NextLevelShowsNoInterstitialWhileNoAdsIsBought()
    {
        LevelScene scene = LevelScene.Load("2");
        Frames(0.1f);
        int shown = 0;
        scene.adMob.interstitial.OnAdOpening += (sender, args) => shown++;
        scene.canvas.NextLevel();
        Assert.Equal(1, shown);

        PlayerPrefs.SetInt("noads", 1);
        // A second handler is added, so a shown ad would raise the count by 2. The count stays at
        // 1 because no ad opens.
        scene.adMob.interstitial.OnAdOpening += (sender, args) => shown++;
        scene.canvas.NextLevel();
        Assert.Equal(1, shown);
    }

    [Fact]
    public void StoreBuyIsAnsweredUnpaidAndOnlyACompletedPurchaseCreditsStars()
    {
        // The store scene is built by hand: cameras, a canvas with Fading, a StoreCanvas with a
        // star Text, and a Purchaser.
        SceneManager.LoadScene("Store");
        LevelScene.Cameras();
        GameObject store = LevelScene.Make("StoreCanvas");
        store.AddComponent<Fading>();
        store.AddComponent<StoreCanvas>().numberOfStars = LevelScene.Make<UnityEngine.UI.Text>("Stars");
        Purchaser purchaser = store.AddComponent<Purchaser>();
        Frames(0.1f);

        // Pressing buy alone credits nothing.
        purchaser.buy50stars();
        Frames(0.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("TotalStars"));

        var bought = new PurchaseEventArgs(new Product(new ProductDefinition(Purchaser.buy50)));
        // Only the completed purchase of the buy50 product credits 50 stars, which the canvas
        // shows after a frame.
        Assert.Equal(PurchaseProcessingResult.Complete, purchaser.ProcessPurchase(bought));
        Frames(0.1f);
        Assert.Equal("50", store.GetComponent<StoreCanvas>().numberOfStars.text);
        AssertNavigates(store.GetComponent<StoreCanvas>().OnBack, "MainMenu");
    }
}
