using Xunit;

/// <summary>
/// Offline earnings (OffLine.SaveDate on pause/resume, PlayerLevelTimeDB): whole minutes away
/// (at most 120) times (int)(6.8*2.72^(0.2075*level)); nothing under two minutes.
/// </summary>
public class OfflineRuleTests
{
    [Fact]
    public void TimeAwayPaysMinutesTimesTheLevelRateUpToTwoHours()
    {
        // Level 3 earns 12 a minute.
        Play.Fresh("LostLevel", 3, "AllCoin", 100);
        OffLine offLine = Play.Get<OffLine>("OffLine");
        Rig.Away(110);
        Assert.False(offLine.m_OffLinePanel.activeSelf);
        Rig.Away(125);
        Assert.True(offLine.m_OffLinePanel.activeSelf);
        Assert.Equal("+$24", offLine.m_AddLineCoinText.text);
        Play.Do("tap OffLine ClickCollectBtn");
        Assert.False(offLine.m_OffLinePanel.activeSelf);
        Assert.Equal(124, PlayerAccountDB.GetAllCoin);
    }
}
