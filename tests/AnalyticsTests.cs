using UnityEngine;
using Xunit;

public class AnalyticsTests
{
    [Fact]
    public void ShopAndAquariumVisitsAreReportedUnderTheirOwnIds()
    {
        Engine.Reset();
        Umeng.Analytics.Reported.Clear();
        GameObject go = new GameObject("UmengAnalytics");
        go.SetActive(false);
        UmengAnalytics analytics = go.AddComponent<UmengAnalytics>();
        analytics.Open_Shop();
        analytics.Open_FishHome();
        Assert.Equal(new[] { "Event:Open_Shop", "Event:Open_FishHome" }, Umeng.Analytics.Reported);
    }
}
