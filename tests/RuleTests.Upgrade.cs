/*
 * Tests the upgrade buttons by reducing each BuySetValue's visible parts to a state word and
 * comparing that word against the stored coins and levels. Ad offers are pinned with Rig.SeedRoll
 * before SetTextNumber recomputes the buttons.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The three upgrades (UI_GameController.ClickAddDepth/Net/LostCoin, CheckNeedMoney, BuySetValue):
/// price 228*2.72^(0.2232*level), paid from the coins, level +1; level 60 is MAX.
/// </summary>
public class UpgradeRuleTests
{
    /// <summary>
    /// "max" needs every max sign together. Any max object, or an ad and coin sign both on or both
    /// off, gives "mixed". Otherwise the price kind is prefixed with "buy" when button, background
    /// and coin icon all show buyable, and with "grey" when all show unbuyable.
    /// </summary>
    static string Look(BuySetValue b)
    {
        if (b.m_MaxObj.activeSelf && !b.m_coinObj.activeSelf && !b.m_AdObj.activeSelf && !b.m_clickBtn.enabled && b.m_BgImag.sprite == b.m_NotCanBuySprite)
        {
            return "max";
        }
        if (b.m_MaxObj.activeSelf || b.m_AdObj.activeSelf == b.m_coinObj.activeSelf)
        {
            return "mixed";
        }
        string price = b.m_AdObj.activeSelf ? "ad" : "coins";
        if (b.m_clickBtn.enabled && b.m_BgImag.sprite == b.m_CanBuySprite && b.m_coinImage.sprite == b.m_coinColor)
        {
            return "buy " + price;
        }
        if (!b.m_clickBtn.enabled && b.m_BgImag.sprite == b.m_NotCanBuySprite && b.m_coinImage.sprite == b.m_coinHui)
        {
            return "grey " + price;
        }
        return "mixed " + price;
    }

    [Fact]
    public void ButtonsShowMaxBuyableOrGreyedAgainstTheCoins()
    {
        Play.Fresh("AllCoin", 2200, "DepthLevel", 10, "NetLevel", 60, "LostLevel", 11);
        UI_GameController ui = Rig.Ui;
        // Depth level 10 costs 228*2.72^2.232 ≈ 2127, which is at most 2200, so it is buyable.
        // Lost level 11 costs 2660, which is over 2200, so that button is grey.
        Assert.Equal("$2,127", ui.m_DepthNeedText.text);
        Assert.Equal("$2,660", ui.m_LostNeedText.text);
        Assert.Equal("buy coins", Look(ui.Depth_buySetValue));
        Assert.Equal("max", Look(ui.Net_buySetValue));
        Assert.Equal("grey coins", Look(ui.Lost_buySetValue));
        // From 150000 on, after three casts, an unaffordable upgrade is offered for an ad on 20 of 100 rolls.
        PlayerPrefs.SetInt("LostLevel", 30);
        // Three casts, and a level-30 price of about 228*2.72^6.696 ≈ 185,000, meet the offer
        // condition; only the roll then decides.
        ui.GameCount = 3;
        Rig.SeedRoll(0, 19);
        ui.SetTextNumber();
        Assert.Equal("buy ad", Look(ui.Lost_buySetValue));
        Rig.SeedRoll(20, 99);
        ui.SetTextNumber();
        Assert.Equal("grey coins", Look(ui.Lost_buySetValue));
        // Depth is still affordable, so the roll leaves it a coin purchase.
        Assert.Equal("buy coins", Look(ui.Depth_buySetValue));
    }
}
