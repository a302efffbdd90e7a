using UnityEngine;
using Xunit;

/// <summary>
/// The result panel (UI_OverScript): the plain collect pays the round's coins once, and the rating
/// panel (GooglePlayComment) shows after the collect on round 8, and on round 30 only while unrated
/// (rated once the store page opened).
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
        // With no store app the page can't open: the prompt closes and round 30 asks again.
        AndroidJavaObject.NoActivityFound = true;
        Play.Do("tap GooglePlayComment Commennt");
        Assert.Null(GameObject.Find("GooglePlayComment"));
        Assert.True(Collect(30));
        AndroidJavaObject.NoActivityFound = false;
        Play.Do("tap GooglePlayComment Commennt");
        Assert.False(Collect(30));
    }
}
