using System;
using UnityEngine;
using Xunit;

/// <summary>
/// What each "watch an ad" button grants once the rewarded video reports Finished, and that a
/// Failed result (no video on either network) grants nothing.
/// </summary>
public class AdRuleTests
{
    static string State()
    {
        return string.Join(",", PlayerAccountDB.GetDepthLevel, PlayerAccountDB.GetNetLevel, PlayerAccountDB.GetLostLevel,
            PlayerAccountDB.GetAllCoin, Play.Get<OffLine>("OffLine").m_OffLinePanel.activeSelf, GameObject.Find("GongXi") != null);
    }

    /// <summary>paid: depth, net and offline level, coins, offline panel shown, chest prize shown.</summary>
    [Theory]
    [InlineData("UI_GameController ClickAddDepth", "2,1,1,0,False,False")]
    [InlineData("UI_GameController ClickAddNet", "1,2,1,0,False,False")]
    [InlineData("UI_GameController ClickAddLostCoin", "1,1,2,0,False,False")]
    [InlineData("UI_OverScript ClickDoubleBtn", "1,1,1,200,False,False")]
    [InlineData("UI_OverScript ClickThreeBtn", "1,1,1,300,False,False")]
    [InlineData("UI_ControllerBox ClickLookAdOpenBox", "1,1,1,627,False,True")]
    [InlineData("OffLine ClickCollectDouble", "1,1,1,160,False,False")]
    public void EachAdButtonGrantsItsRewardOnlyAfterAFinishedAd(string tap, string paid)
    {
        foreach (bool adsFail in new[] { false, true })
        {
            Play.Fresh("CurrentCoin", 100);
            if (adsFail)
            {
                Play.Restart(true);
            }
            if (tap.StartsWith("UI_OverScript"))
            {
                Rig.Ui.m_OverPanel.SetActive(true);
            }
            else if (tap.StartsWith("UI_ControllerBox"))
            {
                Rig.Ui.m_OpenBoxPanel.SetActive(true);
            }
            else if (tap.StartsWith("OffLine"))
            {
                // Ten minutes away at 8 a minute.
                Rig.Away(600);
            }
            Play.Do("wait 0.1");
            string before = State();
            // The chest's roll lands on coins: 2.2 x $285.
            Rig.SeedRoll(40, 99);
            Play.Do("tap " + tap);
            if (adsFail)
            {
                // No video on either network answers Failed; so does one sent once the request is pending.
                SendCommonEvent.Instance.SendEvent_AD(ShowResult_Ad.Failed);
            }
            Play.Do("wait 0.7");
            Assert.Equal(adsFail ? before : paid, State());
        }
    }
}
