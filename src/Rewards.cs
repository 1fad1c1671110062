using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded Unity ads, shown when AdMob has no rewarded video loaded, and the reward of a
/// rewarded video watched to its end on either network.
/// </summary>
public class Rewards : MonoBehaviour {

	public void ShowAd(string zone)
	{
		// An empty zone shows the default placement.
		if(zone == "")
		{
			zone = null;
		}

		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;

		if(Advertisement.IsReady(zone))
		{
			Advertisement.Show(zone, options);
		}
	}

	void HandleShowResult(ShowResult result)
	{
		if(result == ShowResult.Finished)
		{
			VideoWatched();
		}
	}

	// ButtonCanvas.VideoForPowerUp sets "VideoForPlane" before the video: the watched video pays
	// one plane power-up, once.
	public static void VideoWatched()
	{
		if(PlayerPrefs.GetInt("VideoForPlane") == 1)
		{
			PlayerPrefs.SetInt("PlanePowerUp", PlayerPrefs.GetInt("PlanePowerUp") + 1);
			PlayerPrefs.SetInt("VideoForPlane", 0);
		}
	}
}
