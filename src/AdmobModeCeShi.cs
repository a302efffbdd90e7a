/*
 * Entry point for the ad buttons. Start requests the first rewarded video through
 * FacebookAdsMessage. It also listens on GameUnityADEvent, so each event schedules the next load
 * 0.1 s later, and it loads a bottom banner when PlayerAccountDB.GetHaveAds is 0. Jone plays a
 * rewarded video through RewardedVideoAdTest and Cone plays an interstitial. BannerDestroy, which
 * also runs on destroy, frees the banner.
 */
using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// 游戏里所有看广告按钮的入口：激励视频、插屏、横幅
/// </summary>
public class AdmobModeCeShi : MonoBehaviour
{
    public static AdmobModeCeShi Instence = null;

    //激励视频是否加载好了（RewardedVideoAdTest加载完成时设置）
    public bool isRewardedAdReady;

    private BannerView bannerView;

    private void Awake()
    {
        Instence = this;
    }

    void Start()
    {
        //先加载第一个激励视频，每次播完（关闭）后再加载下一个
        LoadRewardedVideo();
        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);

        //没有去广告时显示横幅
        if (PlayerAccountDB.GetHaveAds == 0)
        {
            bannerView = new BannerView("YOUR_ADMOB_BANNER_AD_UNIT_ID", AdSize.Banner, AdPosition.Bottom);
            AdRequest request = new AdRequest.Builder().Build();
            bannerView.LoadAd(request);
        }
    }

    private void LoadRewardedVideo()
    {
        isRewardedAdReady = false;
        // With no FacebookAdsMessage instance the load is skipped and isRewardedAdReady stays
        // false.
        if (FacebookAdsMessage.Instence != null)
        {
            FacebookAdsMessage.Instence.RewardedVideoADSShow("YOUR_AUDIENCE_NETWORK_PLACEMENT_ID_1");
        }
    }

    //上一个视频关闭后才加载下一个（关闭时会Dispose当前的广告）
    private void OnEvent_ShowAD_Click(ShowResult_Ad arg0)
    {
        // Invoke finds the method by its name string, so renaming LoadRewardedVideo silently stops
        // the reload.
        Invoke("LoadRewardedVideo", 0.1f);
    }

    /// <summary>
    /// 播放激励视频（没加载好时改播Google的），播完后加载下一个
    /// </summary>
    public void Jone()
    {
        print("播放激励视频标记1");
        RewardedVideoAdTest.Instence.ShowRewardedVideo();
    }

    /// <summary>
    /// 播放插屏广告
    /// </summary>
    public void Cone()
    {
        FacebookAdsMessage.Instence.InterstitialADSShow("YOUR_INTERSTITIAL_PLACEMENT_ID_1");
    }

    /// <summary>
    /// 去广告后删除横幅
    /// </summary>
    public void BannerDestroy()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
            // Clearing the field makes a second call, such as OnDestroy after BannerDestroy, do
            // nothing.
            bannerView = null;
        }
    }

    void OnDestroy()
    {
        BannerDestroy();
    }
}
