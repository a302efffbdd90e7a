/*
 * Loads AdMob rewarded videos through the plugin's shared RewardBasedVideoAd. Awake publishes this
 * component in Instence. The first call to RewardedVideoADSShow subscribes three handlers, which
 * only log; every call then requests an ad for the given unit id. OnDestroy removes the handlers.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// 备用广告网络（AdMob）的激励视频加载
/// </summary>
public class AdmobADSMessage : MonoBehaviour
{
    public static AdmobADSMessage Instence = null;

    /// <summary>
    /// Set once the handlers are on the shared ad object, so later loads don't add them again and
    /// OnDestroy knows whether to remove them.
    /// </summary>
    private bool isRegistered;

    private void Awake()
    {
        Instence = this;
    }

    /// <summary>
    /// 加载这个广告单位的激励视频
    /// </summary>
    public void RewardedVideoADSShow(string unitId)
    {
        RewardBasedVideoAd rewardBasedVideo = RewardBasedVideoAd.Instance;
        //事件只注册一次
        if (!isRegistered)
        {
            rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
            rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
            isRegistered = true;
        }
        AdRequest request = new AdRequest.Builder().Build();
        // This only requests the ad; nothing in this class plays it.
        rewardBasedVideo.LoadAd(request, unitId);

        print(unitId + "Admob标记ID");
    }

    private void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        Debug.Log("Admob激励广告加载完成+标记");
    }

    private void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log("Admob激励广告加载失败+标记");
    }

    private void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        Debug.Log("Admob激励广告关闭+标记");
    }

    void OnDestroy()
    {
        if (isRegistered)
        {
            RewardBasedVideoAd rewardBasedVideo = RewardBasedVideoAd.Instance;
            rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
            rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
            rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
            isRegistered = false;
        }
    }
}
