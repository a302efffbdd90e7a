using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>
/// The power bar (UI_GameController.ClickEnegy/AddEnemgy): where it stops sets the depth bonus.
/// The bar moves every 0.02 s: 1 a tick up to 40, then faster (25 at 0.48 s, 26 at 0.5 s, 79 at
/// 1.08 s, 83.2 at 1.1 s, 92.2 at 1.14 s, 97 at 1.16 s).
/// </summary>
public class CastRuleTests
{
    static void Cast(float hold)
    {
        Play.Do("tap UI_GameController ClickEnegy", "wait " + hold.ToString(CultureInfo.InvariantCulture), "tap UI_GameController ClickEnegy");
    }

    [Theory]
    [InlineData(0.48f, "-15M", 15)]
    [InlineData(0.5f, "", 30)]
    [InlineData(1.08f, "", 30)]
    [InlineData(1.1f, "+15M", 45)]
    [InlineData(1.14f, "+15M", 45)]
    [InlineData(1.16f, "+50M", 80)]
    public void WhereTheBarStopsSetsTheDepthBonus(float hold, string shown, int depth)
    {
        Play.Fresh();
        Cast(hold);
        UI_GameController ui = Rig.Ui;
        Assert.Equal(shown, ui.m_text.text);
        Assert.Equal(depth, BgMove.Instence.canDepth);
        bool perfect = shown == "+50M";
        // Only a perfect cast fills the bar, shows its effect and takes the perfect pose.
        Assert.Equal(perfect, ui.m_EnegyImage.fillAmount == 1f);
        Assert.Equal(perfect, ui.m_PerfactTx.activeSelf);
        Assert.Equal(perfect, ui.PlayerList[2].activeSelf);
        Assert.Equal(!perfect, ui.PlayerList[1].activeSelf);
    }

    [Fact]
    public void PerfectCastsAdvanceThePerfectCastTaskAndOthersDoNot()
    {
        // FinishTaskId 1: task 2, "Make 2 perfect casts", which keeps its progress between runs.
        Play.Fresh("FinishTaskId", 1);
        Cast(1.16f);
        Assert.Equal(1, GameConTask.Instence.CurrentFirstTaskFinishCount);
        Play.Restart();
        Cast(1.12f);
        Assert.Equal(1, GameConTask.Instence.CurrentFirstTaskFinishCount);
        Assert.Equal(1, PlayerAccountDB.GetTaskGot);
        Play.Restart();
        Cast(1.2f);
        Assert.Equal(0, PlayerAccountDB.GetTaskGot);
        Assert.Equal(2, PlayerAccountDB.GetFinishTaskId);
    }
}
