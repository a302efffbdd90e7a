using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The chest prize (UI_ControllerBox.ExtractPrize) after watching its ad: a roll of 0..99 picks
/// offline, depth or net level (10 each), rod 5 or 6 (5 each; coins 3x the depth price when owned),
/// else coins 2.2x the depth price ($285 at depth level 1).
/// </summary>
public class BoxRuleTests
{
    [Theory]
    [InlineData(0, 9, "1", 2, "1,1,2", 0, "1")]
    [InlineData(10, 19, "1", 1, "2,1,1", 0, "1")]
    [InlineData(30, 34, "1", 4, "1,1,1", 0, "1,5")]
    [InlineData(30, 34, "1,5", 3, "1,1,1", 855, "1,5")]
    [InlineData(35, 39, "1", 5, "1,1,1", 0, "1,6")]
    [InlineData(35, 39, "1,6", 3, "1,1,1", 855, "1,6")]
    public void TheRollPicksTheChestPrize(int lo, int hi, string owned, int shown, string levels, int coins, string rods)
    {
        // Both ends of the band.
        foreach (int roll in new[] { lo, hi })
        {
            PlayerPrefs.DeleteAll();
            FishRodSaveDB.Instance.SaveTime(owned.Split(',').Select(int.Parse).ToList());
            Play.Restart();
            Rig.Ui.m_OpenBoxPanel.SetActive(true);
            UI_ControllerBox box = Play.Get<UI_ControllerBox>("UI_ControllerBox");
            Play.Do("wait 0.1", "tap UI_ControllerBox ClickLookAdOpenBox", "wait 0.2");
            Rig.SeedRoll(roll, roll);
            Play.Do("wait 0.4");
            Assert.True(box.GongXi.activeSelf);
            Assert.Equal(new[] { shown }, Enumerable.Range(0, 6).Where(i => box.AwardList[i].activeSelf));
            Assert.Equal(levels, PlayerAccountDB.GetDepthLevel + "," + PlayerAccountDB.GetNetLevel + "," + PlayerAccountDB.GetLostLevel);
            Assert.Equal(coins, PlayerAccountDB.GetAllCoin);
            Assert.Equal(rods, string.Join(",", FishRodSaveDB.Instance.GetDict()));
        }
    }
}
