/*
 * Shows the AdMob rewarded video when one is loaded and reports the outcome through
 * SendCommonEvent. It sends Failed at once when no video is ready, and Finished when the reward
 * callback fires.
 */
using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// 播放备用广告网络（AdMob）的激励视频
/// </summary>
public class UI_GoogleADShow : MonoBehaviour
{
    public static UI_GoogleADShow Instence = null;

    private void Awake()
    {
        Instence = this;
        // The SDK's RewardBasedVideoAd singleton outlives this object, so OnDestroy removes this
        // handler to keep a destroyed object from being called.
        RewardBasedVideoAd.Instance.OnAdRewarded += HandleRewardBasedVideoRewarded;
    }

    public void ShowRewardBasedVideo()
    {
        if (RewardBasedVideoAd.Instance.IsLoaded())
        {
            RewardBasedVideoAd.Instance.Show();
        }
        else
        {
            print("Google广告也没有准备好标记3");
            SendCommonEvent.Instance.SendEvent_AD(ShowResult_Ad.Failed);
        }
    }

    //看完了，发放奖励
    private void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        Debug.Log("Admob激励视频看完+标记");
        SendCommonEvent.Instance.SendEvent_AD(ShowResult_Ad.Finished);
    }

    void OnDestroy()
    {
        RewardBasedVideoAd.Instance.OnAdRewarded -= HandleRewardBasedVideoRewarded;
    }
}
