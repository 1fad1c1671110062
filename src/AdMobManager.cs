using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// AdMob ads: an interstitial between levels and on every third restart, and the rewarded video
/// for hints and power-ups. Each ad is loaded again once it has been shown.
/// </summary>
public class AdMobManager : MonoBehaviour {

	public static AdMobManager _AdMobInstance;
	public static RewardBasedVideoAd rewardBasedVideo;

	public string interstitialId;
	public string rewardVideoId;
	public InterstitialAd interstitial;

	void Start () {
		_AdMobInstance = this;

		// The rewarded video is one for the whole app, so its handler is attached only once.
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;

		RequestInterstitial();
		RequestRewardVideo();
	}

	void RequestInterstitial()
	{
		interstitial = new InterstitialAd(interstitialId);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	void RequestRewardVideo()
	{
		rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), rewardVideoId);
	}

	public void showInterstitial()
	{
		// Bought in the store: Purchaser sets "noads".
		if(PlayerPrefs.GetInt("noads") == 1)
		{
			return;
		}

		if(interstitial.IsLoaded())
		{
			interstitial.Show();
			RequestInterstitial();
		}
	}

	public void showRewardVideo()
	{
		if(rewardBasedVideo.IsLoaded())
		{
			rewardBasedVideo.Show();
			RequestRewardVideo();
		}
	}

	static void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		Rewards.VideoWatched();
	}
}
