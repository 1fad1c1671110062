/*
 * Initializes Unity Ads once when the component starts, in test mode.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour {

    // Use this for initialization
    void Start () {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", true);
    }
}
