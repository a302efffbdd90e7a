using UnityEngine;
using Xunit;

/// <summary>
/// The power bar (UI_GameController.ClickEnegy/AddEnemgy): where it stops sets the depth bonus.
/// The bar moves every 0.02 s: 1 a tick up to 40, then faster (25 at 0.48 s, 26 at 0.5 s, 79 at
/// 1.08 s, 83.2 at 1.1 s, 92.2 at 1.14 s; stopped at 1.2 s it makes a perfect cast).
/// </summary>
public class CastRuleTests
{
    [Theory]
    [InlineData(0.48f, "-15M", 15)]
    [InlineData(0.5f, "", 30)]
    [InlineData(1.08f, "", 30)]
    [InlineData(1.1f, "+15M", 45)]
    [InlineData(1.14f, "+15M", 45)]
    public void WhereTheBarStopsSetsTheDepthBonus(float hold, string shown, int depth)
    {
        Play.Fresh();
        Play.Cast(hold);
        UI_GameController ui = Rig.Ui;
        Assert.Equal(shown, ui.m_text.text);
        Assert.Equal(depth, BgMove.Instence.canDepth);
        // Only a perfect cast fills the bar, shows its effect and takes the perfect pose.
        Assert.NotEqual(1f, ui.m_EnegyImage.fillAmount);
        Assert.False(ui.m_PerfactTx.activeSelf);
        Assert.False(ui.PlayerList[2].activeSelf);
        Assert.True(ui.PlayerList[1].activeSelf);
    }
}
