/*
 * Passes an interstitial or rewarded-video placement ID to the matching loader singleton, which
 * only starts loading the ad.
 */
using UnityEngine;

public class FacebookAdsMessage : MonoBehaviour
{
    /// <summary>
    /// Null until Awake runs, and each later instance overwrites it.
    /// </summary>
    public static FacebookAdsMessage Instence = null;

    private void Awake()
    {
        Instence = this;
    }

    public void InterstitialADSShow(string placementID)
    {
        InterstitialAdTest.Instence.LoadInterstitial(placementID);

        print("-------------2+标记");
    }

    public void RewardedVideoADSShow(string placementID)
    {
        RewardedVideoAdTest.Instence.LoadRewardedVideo(placementID);

        print("-------------2+标记");
    }
}
