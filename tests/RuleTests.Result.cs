using UnityEngine;
using Xunit;

/// <summary>
/// The result panel (UI_OverScript): the plain collect pays the round's coins once, and the rating
/// panel (GooglePlayComment) shows after the collect on round 8, and on round 30 only while unrated.
/// </summary>
public class ResultRuleTests
{
    static bool Collect(int round)
    {
        PlayerPrefs.SetInt("PlayGameCount", round);
        Rig.Ui.m_OverPanel.SetActive(true);
        Play.Do("tap UI_OverScript ClickCollect", "wait 1");
        return GameObject.Find("GooglePlayComment") != null;
    }

    [Fact]
    public void ThePlainCollectPaysTheRoundAndNoThanksLeavesRound30AskingAgain()
    {
        Play.Fresh("CurrentCoin", 100, "AllCoin", 5);
        Assert.True(Collect(8));
        Assert.Equal(105, PlayerAccountDB.GetAllCoin);
        Play.Do("tap GooglePlayComment ClickNo_Thank");
        Assert.Null(GameObject.Find("GooglePlayComment"));
        Assert.False(Collect(9));
        Assert.True(Collect(30));
        Play.Do("tap GooglePlayComment Commennt");
        Assert.False(Collect(30));
    }
}
