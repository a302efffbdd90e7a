/*
 * Tests of the catch and payout rules that reset stored prefs with Play.Fresh, put the hook out
 * and touch it with fish by table id through Rig, then read the singletons (BgMove.Instence,
 * UI_GameController, PlayerAccountDB, GameConTask) for the result. Random rolls are pinned with
 * Rig.SeedRoll just before the call that rolls. Time moves only through Play.Do("wait n"), so
 * count-ups and stored totals are checked after a wait.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The catch (Gou.OnTriggerEnter2D) and the payout at the top (UI_GameController.CreatFinishCoin,
/// SortFishList, RepatingAddCoin).
/// </summary>
public class CatchRuleTests
{
    [Fact]
    public void TheRoundEndsWhenTheNetIsFull()
    {
        // Net level 2 and rod 3 (+1 fish): room for 5.
        Play.Fresh("NetLevel", 2, "CurrentFishRodId", 3);
        // Rig.Hook sets room for 10; LoadAd(0) then recomputes it from the stored net level and
        // rod, which is why the next assert sees 5.
        Gou gou = Rig.Hook();
        BgMove.Instence.LoadAd(0);
        Assert.Equal(5, BgMove.Instence.canNetFish);
        // Four fish fill 4 of 5 places, so the hook stays open and no speed-up starts yet.
        Rig.Catch(1, 2, 3, 5);
        Assert.True(gou.m_GouBoxCollider.enabled);
        Assert.False(BgMove.Instence.IsAddSpeed);
        // The fifth fish fills the net: the hook collider turns off and the line speeds up.
        Rig.Catch(6);
        Assert.False(gou.m_GouBoxCollider.enabled);
        Assert.True(BgMove.Instence.IsAddSpeed);
        // A fish after the net is full is not added, so the list keeps only the first five ids.
        Rig.Catch(7);
        Assert.Equal(new List<int> { 1, 2, 3, 5, 6 }, Rig.Ui.FishList);
        Assert.Equal("5 / 5", Rig.Ui.m_FishCountText.text);
    }

    [Fact]
    public void TheChestComesOnFiveCastsInAHundredOnlyAfterTwentyRounds()
    {
        Play.Fresh("PlayGameCount", 20);
        BgMove bg = BgMove.Instence;
        // Both rolls fall in 0..4; only the played count decides between hidden at 20 and shown at
        // 21, and a roll of 5..99 hides it again.
        Rig.SeedRoll(0, 4);
        bg.CheckBoxShow();
        Assert.False(bg.m_Box.activeSelf);
        PlayerPrefs.SetInt("PlayGameCount", 21);
        Rig.SeedRoll(0, 4);
        bg.CheckBoxShow();
        Assert.True(bg.m_Box.activeSelf);
        Rig.SeedRoll(5, 99);
        bg.CheckBoxShow();
        Assert.False(bg.m_Box.activeSelf);
    }

    [Fact]
    public void ThePayoutAddsTheRareAndRodBonusAsWholePercent()
    {
        // Rod 2 adds 5%; each rare fish 15%: (13 + 16 + 30) * 120 / 100 = 70.8, paid as 70.
        Play.Fresh("CurrentFishRodId", 2, "FinishTaskId", 6);
        Rig.Hook();
        BgMove.Instence.LoadAd(0);
        // Set after LoadAd so all four fish fit in the net.
        BgMove.Instence.canNetFish = 10;
        Rig.Catch(3, 5, 201, 101);
        // Before CloseYuXian only the plain sum 13 + 16 + 30 = 59 is counted; the percentage is
        // applied at the payout.
        Assert.Equal(59, Rig.Ui.CurrentCoinNumber);
        Rig.Ui.CloseYuXian();
        Assert.Equal(70, Rig.Ui.CurrentCoinNumber);
        // Task 7 (earn $1,000) counts the paid amount.
        Assert.Equal(70, GameConTask.Instence.CurrentFirstTaskFinishCount);
        Play.Do("wait 4");
        Assert.Equal(70, PlayerAccountDB.GetCurrentCoin);
    }

    [Fact]
    public void CoinsCountUpInWholeSharesPerFishThenShowTheTotal()
    {
        Play.Fresh("AllCoin", 5);
        UI_GameController ui = Rig.Ui;
        // Three fish split 1000 into integer shares of 333: 5 + 333 = 338, 671, 1004, then the
        // stored 1005 carries the leftover 1.
        ui.ShowFishTest(3);
        ui.RepatingAddCoin(1000, true);
        // The total is stored at once; only the shown text counts up.
        Assert.Equal(1005, PlayerAccountDB.GetAllCoin);
        // 333 a tick from the old 5; the stored total shows last.
        List<string> shown = new List<string>();
        Play.Do("wait 0.01");
        shown.Add(ui.m_CurrentCoinText.text);
        for (int i = 0; i < 2; i++)
        {
            Play.Do("wait 0.05");
            shown.Add(ui.m_CurrentCoinText.text);
        }
        Play.Do("wait 0.1");
        shown.Add(ui.m_CurrentCoinText.text);
        // Other payouts (offline, chest) come in fifths; with no fish the total shows at once.
        ui.RepatingAddCoin(100, false);
        Play.Do("wait 0.01");
        Assert.Equal("$1,025", ui.m_CurrentCoinText.text);
        // With no fish the 60 shows whole at once: 1105 + 60 = 1165.
        ui.ShowFishTest(0);
        ui.RepatingAddCoin(60, true);
        Play.Do("wait 0.05");
        Assert.Equal("$1,165", ui.m_CurrentCoinText.text);
        Assert.Equal(new List<string> { "$338", "$671", "$1,004", "$1,005" }, shown);
    }

    [Fact]
    public void FirstCatchesAreRecordedOnceAndOpenTheAlbum()
    {
        PlayerPrefs.DeleteAll();
        OwnFisnIdDB.Instance.SaveTime(new List<int> { 3 });
        Play.Restart();
        Rig.Hook();
        // Fish 3 is already owned and fish 5 comes twice; the test checks that each id is stored
        // only once.
        Rig.Catch(3, 5, 5, 101);
        // Normal fish are recorded when caught, special ones at the payout.
        Assert.Equal(new List<int> { 3, 5 }, OwnFisnIdDB.Instance.GetDict());
        Assert.Equal(new List<int> { 5 }, Rig.Ui.CurrentNewFishList);
        Rig.Ui.CloseYuXian();
        Play.Do("wait 4");
        Assert.Equal(new List<int> { 3, 5, 101 }, OwnFisnIdDB.Instance.GetDict());
        Assert.Equal(new List<int> { 0, 5, 101 }, NewFishDB.Instance.GetDict());
        Assert.Equal(1, PlayerAccountDB.GetHaveNewFish);
        Assert.True(Rig.Ui.m_PicturePanel.activeSelf);
        Assert.Equal(1, PlayerAccountDB.GetFirstGetNewFish);
    }
}
