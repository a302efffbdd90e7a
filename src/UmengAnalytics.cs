using UnityEngine;
using Umeng;
/// <summary>
/// 友盟统计
/// </summary>
public class UmengAnalytics : MonoBehaviour
{

    /// <summary>
    /// Stays null until an instance wakes; a later instance replaces an earlier one.
    /// </summary>
    public static UmengAnalytics Instence = null;

    public string iOSkEY = "YOUR_UMENG_IOS_APPKEY";      //iOS适用
    public string AndroidKey = "YOUR_UMENG_ANDROID_APPKEY";  //安卓适用

    void Awake()
    {
        Instence = this;
    }

    // Use this for initialization
    void Start()
    {
        //初始化
        Analytics.Start();
        //启用
        Analytics.SetLogEnabled(true);

        // Runs after Analytics.Start, so the logo level is marked only after the SDK has started.
        GA.StartLevel("LoadLogo");
    }

    /// <summary>
    /// 统计方法
    /// </summary>
    public void AnalyticsEvent(string eventId)
    {
        Analytics.Event(eventId);
    }
    /// <summary>
    /// 进入玩法界面
    /// </summary>
    public void Open_FishHome()
    {
        AnalyticsEvent("Open_FishHome");
    }
    /// <summary>
    /// 进入鱼塘界面
    /// </summary>
    public void Open_Shop()
    {
        AnalyticsEvent("Open_Shop");
    }
    /// <summary>
    /// 离线收益，双倍收取
    /// </summary>
    public void Collect_OfflineX2()
    {
        // The event id is the enum member name, here "CollectX2_Offline", so renaming that member
        // changes the reported id.
        AnalyticsEvent(AdEnum.CollectX2_Offline.ToString());
    }
    /// <summary>
    /// 游戏结束，金币收取，广告双倍
    /// </summary>
    public void Collect_OverX2()
    {
        AnalyticsEvent(AdEnum.CollectX2_Over.ToString());
    }
    /// <summary>
    /// 激励视频点击取消
    /// </summary>
    public void Click_NoAds()
    {
        AnalyticsEvent("Click_NoAds");
    }
    /// <summary>
    /// 钻石消耗数据
    /// </summary>
    public void AnalyticsPay(double cash, GA.PaySource source, double coin)
    {
        // Arguments go to GA.Pay unchanged, with no range check.
        GA.Pay(cash, source, coin);
    }
    /// <summary>
    /// 点击分享
    /// </summary>
    public void Click_Share()
    {
        AnalyticsEvent("Click_Share");
    }
    /// <summary>
    /// 分享成功
    /// </summary>
    public void Share_Succeed()
    {
        AnalyticsEvent("Share_Succeed");
    }



}
