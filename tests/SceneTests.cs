/*
 * Plays whole scenes through Play's typed commands (tap, wait, touch, pause, resume, scene) and
 * checks the text Play.Show returns, in which each shown object appears as a "name: text" line.
 * Each test first sets stored prefs from key/value pairs with Play.Fresh, or with Play.FreshIn,
 * which also takes a scene and a seed. The helpers build on one another: Log captures console
 * output around commands, WaitFor polls the screen, RoundToResult casts and then uses WaitFor to
 * reach the result panel, and Watch and DeepestShown sample a label every frame. Outside effects
 * such as vibrations, Android calls, analytics events and shared links are read from static
 * recorders after the commands run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// One test for each thing the game does, played through the example's scenes with typed commands.
/// </summary>
public class SceneTests
{
    /// <summary>Runs the commands and returns what they wrote to the log (Debug.Log).</summary>
    static string Log(params string[] commands)
    {
        // Debug.Log output is read from Console.Out, so swapping the writer captures it. The
        // finally block puts the old writer back even when a command throws, so later output does
        // not land in this buffer.
        TextWriter old = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            Play.Do(commands);
        }
        finally
        {
            Console.SetOut(old);
        }
        return log.ToString();
    }

    /// <summary>Waits in 0.1 s steps (at most 20 s) until the screen shows one of the texts; returns the screen.</summary>
    static string WaitFor(params string[] texts)
    {
        // The screen is read before any wait, so a text that is already shown returns with no time
        // stepped.
        string s = Play.Show();
        // 200 steps of 0.1 s give the 20 s cap; texts.Any(s.Contains) holds once any one of the
        // texts is a substring of the screen.
        for (int i = 0; i < 200 && !texts.Any(s.Contains); i++)
        {
            Play.Do("wait 0.1");
            s = Play.Show();
        }
        // When the cap runs out, this fails the test on the last screen instead of returning it.
        Assert.Contains(texts, s.Contains);
        return s;
    }

    /// <summary>Casts, lets the round run and steps through the new-fish album to the result panel.</summary>
    static string RoundToResult(float hold = 0.3f)
    {
        Play.Cast(hold);
        // The album's continue button comes first when new fish were caught; otherwise the result
        // panel comes directly.
        string s = WaitFor("m_ContnueBtn", "m_OverCurrentCoinText");
        // Each tap closes one album page, so the loop keeps tapping while the continue button is
        // still shown.
        while (s.Contains("m_ContnueBtn"))
        {
            Play.Do("tap UI_NewPicture ClickContinueBtn", "wait 0.5");
            s = Play.Show();
        }
        return WaitFor("m_OverCurrentCoinText");
    }

    /// <summary>Steps 10 ms frames for at most the given time (or until the screen shows `until`) and returns the distinct texts the label showed, in order.</summary>
    static List<string> Watch(string label, float seconds, string until = "\u0000")
    {
        // The list keeps first-seen order and drops repeats, so a value that comes back later is
        // listed only once.
        List<string> seen = new List<string>();
        // seconds * 100 steps of 10 ms. The default until is a single NUL character, so unless the
        // screen contains it the loop runs the full time.
        for (int i = 0; i < seconds * 100 && !Play.Show().Contains(until); i++)
        {
            Play.Do("wait 0.01");
            // `.` does not match a newline, so only the rest of the label's line is captured.
            Match m = Regex.Match(Play.Show(), label + ": (.*)");
            if (m.Success && !seen.Contains(m.Groups[1].Value))
            {
                seen.Add(m.Groups[1].Value);
            }
        }
        return seen;
    }

    /// <summary>The deepest "-NM" the depth text shows within the given time.</summary>
    static int DeepestShown(float seconds)
    {
        // "-15M" is trimmed to 15; with nothing seen, DefaultIfEmpty gives 0 so Max does not
        // throw.
        return Watch("m_DepthTest", seconds).Select(t => int.Parse(t.Trim('-', 'M'))).DefaultIfEmpty(0).Max();
    }

    static bool Active(string name)
    {
        // GameObject.Find returns only active objects, so a null result also covers objects that
        // exist but are hidden.
        return GameObject.Find(name) != null;
    }

    [Fact]
    public void MainScreenShowsCoinsUpgradePricesLevelsAndTask()
    {
        // Each price follows 228*2.72^(0.2232*level): depth level 3 gives 228*1.954 ≈ 445, net
        // level 2 gives 356, and the default lost level 1 gives 285. The rate
        // (int)(6.8*2.72^0.2075) = 8 per minute.
        Play.Fresh("AllCoin", 1234, "DepthLevel", 3, "NetLevel", 2);
        string s = Play.Show();
        Assert.Contains("m_CurrentCoinText: $1,234", s);
        Assert.Contains("m_DepthNumText: 50m\nm_DepthNeedText: $445", s);
        Assert.Contains("m_NetNumText: 4Fish\nm_NetNeedText: $356", s);
        Assert.Contains("m_LosNumText: +8$/Min\nm_LostNeedText: $285", s);
        Assert.Contains("m_TaskText: Catch 3 fish", s);
        Assert.Contains("Idle: girl with rod 1", s);
    }

    [Fact]
    public void CastStopsThePowerBarAndSetsTheDepth()
    {
        Play.Fresh();
        // Stopping at 1.2 s is the perfect cast: +50 M on the base 30 gives the canDepth of 80
        // checked below.
        Play.Cast(1.2f);
        string s = Play.Show();
        Assert.Contains("m_text: +50M", s);
        Assert.Contains("m_PerfactTx: PERFECT!", s);
        Assert.Contains("PerfectCast: girl with rod 1", s);
        Assert.Equal(1f, Play.Get<UI_GameController>("UI_GameController").m_EnegyImage.fillAmount);
        Assert.False(Active("UI"));
        Play.Do("wait 1");
        Assert.Contains("m_FishCountText: 0 / 3", Play.Show());
        Assert.Equal(80, Play.Get<BgMove>("BgMove").canDepth);
        // Fish rows are spawned down to 40 m below the reachable depth (rows of 100 px).
        float deepestFish = Object.FindObjectsOfType<FishData>().Min(f => f.transform.localPosition.y);
        // Reachable 80 m plus 40 m is 120 m, and 120 rows of 100 px is 12000. A fish lower than
        // -8000 lies below the reachable depth.
        Assert.InRange(deepestFish, -12000f, -8001f);
    }

    [Fact]
    public void TheLineDivesToTheDepthThenComesBackUpAndTheHookDrags()
    {
        Play.Fresh();
        Play.Cast(0.3f);
        Assert.Contains("m_text: -15M", Play.Show());
        // A 0.3 s hold gives -15M, so the line reaches 15 m. The 540 to 1000 drag ends with the
        // hook's x at DragShopBg.Width.
        Play.Do("wait 1.4", "touch 540", "wait 0.05", "touch 1000", "wait 0.1", "touch up");
        Transform hook = GameObject.Find("RopeEnd").transform;
        float width = Play.Get<DragShopBg>("DragShopBg").Width;
        Assert.Equal(width, hook.localPosition.x);
        // Input is polled every 20 ms (two frames); after 60 ms the press's first frame falls
        // between two polls, and the drag still starts where the press was made.
        Play.Do("wait 0.06", "touch 100", "wait 0.02", "touch 60", "wait 0.05", "touch up");
        Assert.Equal(width - 100, hook.localPosition.x);
        // The hook keeps its y of -800 while it is dragged.
        Assert.Equal(-800f, hook.localPosition.y);
        Assert.Equal(15, DeepestShown(1));
        // Once the landing shows, the depth text is gone.
        Assert.DoesNotContain("m_DepthTest", WaitFor("Landing:"));
        Play.Do("wait 1");
        Assert.False(Active("YuXianAndGou"));
        // After landing, the line and hook are hidden and the background rests at y 386.
        Assert.Equal(386f, GameObject.Find("Bg").transform.localPosition.y);
    }

    [Fact]
    public void FishTouchedOnTheWayUpAreCaughtUntilTheNetIsFull()
    {
        Play.Fresh();
        Play.Cast(0.3f);
        WaitFor("m_FishCountText: 1 / 3");
        // One more 20 ms lets the popup and NEW tag show for the first catch.
        Play.Do("wait 0.02");
        string s = Play.Show();
        Assert.Contains("CoinPopup(Clone): +$11", s);
        Assert.Contains("m_New: NEW", s);
        FishPictureSet[] pictures = Object.FindObjectsOfType<FishPictureSet>();
        Assert.Single(pictures);
        Assert.StartsWith("PicturePst", pictures[0].transform.parent.name);
        WaitFor("m_FishCountText: 3 / 3");
        Assert.Equal(3, Object.FindObjectsOfType<FishPictureSet>().Length);
        // The recorder holds one 30 ms vibration for each of the three caught fish.
        Assert.Equal(new long[] { 30, 30, 30 }, CodX.Android.AndroidCommons.Vibrations);
        // With the net full the hook collider is off, so no further fish are caught.
        Assert.False(Play.Get<Gou>("Gou").m_GouBoxCollider.enabled);
        // Fish that left the camera are no longer drawn.
        Assert.Contains(Object.FindObjectsOfType<FishData>(), f => !f.GetComponent<Image>().enabled);
    }

    [Fact]
    public void PayoutCountsTheCoinsRecordsNewFishAndShowsTheAlbum()
    {
        Play.Fresh();
        Play.Cast(0.3f);
        // The label counts up by the round's coins in steps of 11; sampling stops once the album's
        // continue button shows.
        Assert.Equal(new[] { "$11", "$22", "$33" }, Watch("m_getCoinText", 15, "m_ContnueBtn"));
        string s = WaitFor("m_ContnueBtn");
        Assert.Contains("Title: new fish!", s);
        // Both records are stored as comma-terminated id lists.
        Assert.Equal("2,", PlayerPrefs.GetString(OwnFisnIdDB.OwnFishIdKey));
        Assert.Equal("0,2,", PlayerPrefs.GetString(NewFishDB.levelTimeKey));
        Play.Do("tap UI_NewPicture ClickContinueBtn", "wait 0.2");
        Assert.False(Active("UI_NewPicture"));
        Assert.Contains("m_OverCurrentCoinText: $33", Play.Show());
        // CurrentCoin holds the round's 33, which the result panel shows.
        Assert.Equal(33, PlayerPrefs.GetInt("CurrentCoin"));
    }

    [Fact]
    public void CollectingX3ThroughAnAdPaysTheRoundAndRound8AsksForARating()
    {
        // The stored count starts at 7, so this round is round 8, which asks for a rating after
        // collecting.
        Play.Fresh("PlayGameCount", 7);
        string s = RoundToResult();
        Assert.Contains("m_OverCurrentCoinText: $33", s);
        Assert.Contains("m_ThreeCoin: x3 (ad)", s);
        Play.Do("tap UI_OverScript ClickThreeBtn", "wait 1");
        s = Play.Show();
        // x3 of the round's 33 gives 99 on top of the starting 0.
        Assert.Contains("m_CurrentCoinText: $99", s);
        Assert.Contains("m_CD: tap to cast", s);
        Assert.False(Active("UI_OverScript"));
        Assert.Contains("Rate: enjoying the game? rate us", s);
        Play.Do("tap GooglePlayComment Commennt");
        Assert.False(Active("GooglePlayComment"));
        // GoComment 1 marks the game as rated, and the store page was started through an Android
        // startActivity call.
        Assert.Equal(1, PlayerPrefs.GetInt("GoComment"));
        Assert.Contains(AndroidJavaObject.Calls, c => c.Contains("startActivity"));
    }

    [Fact]
    public void ACaughtChestOpensTheBoxPanelAndAnAdOpensIt()
    {
        // Seed 11: the chest roll of the first cast is under 5; more than 20 rounds played.
        Play.FreshIn("MainScene", 11, "PlayGameCount", 20);
        Play.Cast(0.3f);
        string s = WaitFor("CloseBox", "m_OverCurrentCoinText");
        Assert.Contains("CloseBox: closed chest", s);
        Assert.Contains("m_LookAd: watch an ad to open", s);
        Play.Do("tap UI_ControllerBox ClickLookAdOpenBox", "wait 1");
        s = Play.Show();
        Assert.Contains("GongXi: Congratulations!", s);
        Assert.Contains("Award: net +1 fish", s);
        // The net award is stored right away as NetLevel 2.
        Assert.Equal(2, PlayerPrefs.GetInt("NetLevel"));
        Play.Do("tap UI_ControllerBox ClickToOver", "wait 0.5");
        Assert.False(Active("UI_ControllerBox"));
        Assert.Contains("m_OverCurrentCoinText", Play.Show());
        // HaveBox is cleared once the box panel closes.
        Assert.Equal(0, PlayerPrefs.GetInt("HaveBox"));
    }

    [Fact]
    public void UpgradesAreBoughtWithCoinsOrAnAdAndMaxedOnesShowMax()
    {
        // 300 coins buy depth level 1 at 285, leaving 15 and showing the level-2 price of 356. At
        // 15 coins the net button is disabled.
        Play.Fresh("AllCoin", 300, "LostLevel", 60);
        Assert.Contains("m_MaxObj: MAX", Play.Show());
        Play.Do("tap UI_GameController ClickAddDepth");
        string s = Play.Show();
        Assert.Contains("m_CurrentCoinText: $15", s);
        Assert.Contains("m_DepthNumText: 40m\nm_DepthNeedText: $356", s);
        Assert.False(Play.Get<BuySetValue>("Net_buySetValue").m_clickBtn.enabled);
        Play.Do("tap UI_GameController ClickAddNet", "wait 0.1");
        s = Play.Show();
        Assert.Contains("m_NetNumText: 4Fish", s);
        // The net still goes up a level while the coins stay at 15, so it was not paid from coins.
        Assert.Contains("m_CurrentCoinText: $15", s);
    }

    [Fact]
    public void ARodBoughtAndUsedInTheShopAppliesToTheNextCast()
    {
        Play.Fresh("AllCoin", 600);
        Play.Do("tap UI_GameController ClickShopBtn", "wait 0.1");
        string s = Play.Show();
        // Rod 2 costs $500, leaving 600 - 500 = 100.
        Assert.Contains("m_PriceText: $500", s);
        Assert.Contains("m_PriceText: Treasure Box", s);
        Play.Do("tap cell_2 ClickBuyBtn", "wait 0.1");
        Assert.Contains("currentCoinText: $100", Play.Show());
        Assert.Contains("2", PlayerPrefs.GetString(FishRodSaveDB.FishRodId));
        Play.Do("tap cell_2 ClickUseBtn", "wait 0.1");
        Assert.Contains("m_FunText: +5m depth, +5% coins", Play.Show());
        Play.Do("tap UI_Shop ClickShopReturnBtn", "wait 0.1");
        Assert.Contains("Idle: girl with rod 2", Play.Show());
        Play.Cast(0.6f);
        // A 0.6 s hold stops in the no-bonus band, so the base 30 m plus the rod's 5 m gives 35.
        Assert.Equal(35, DeepestShown(3));
    }

    [Fact]
    public void TheBoughtPlayerIsPickedAndShownOnTheMainScreenAndResultPanel()
    {
        Play.Fresh("AllCoin", 6000);
        Play.Do("tap UI_GameController ClickShopBtn", "wait 0.1", "tap UI_Shop ClickRightBtn");
        // The default of 7 also passes when no player id is stored yet.
        Assert.Equal(7, PlayerPrefs.GetInt("CurrentPlayerId", 7));
        Play.Do("tap PlayerData_8 ClickBuyBtn", "wait 0.1");
        // Player 8 costs 5000, taking 6000 down to 1000.
        Assert.Contains("currentCoinText: $1,000", Play.Show());
        Assert.Equal(new List<int> { 7, 8 }, OwnPlayerDB.Instance.GetDict());
        Play.Do("tap PlayerData_8 ClickUseBtn", "tap PlayerData_7 ClickUseBtn", "tap UI_Shop ClickRightBtn", "tap UI_Shop ClickLeftBtn");
        // Browsing between owned players switches the stored player id to the one browsed to, as
        // the next step checks.
        Assert.Equal(7, PlayerPrefs.GetInt("CurrentPlayerId"));
        Play.Do("tap UI_Shop ClickRightBtn");
        Assert.Equal(8, PlayerPrefs.GetInt("CurrentPlayerId"));
        Play.Do("tap UI_Shop ClickShopReturnBtn", "wait 0.1");
        Assert.Contains("Idle: boy with rod 1", Play.Show());
        RoundToResult();
        Assert.True(Active("OverBoy"));
        Assert.False(Active("OverGirl"));
    }

    [Fact]
    public void TheAquariumShowsCaughtUnseenAndNewFishAndPaysForANewOne()
    {
        Play.Fresh(OwnFisnIdDB.OwnFishIdKey, "1,2,", NewFishDB.levelTimeKey, "0,2,");
        Play.Do("tap UI_GameController ClickFishHomeBtn", "wait 0.1");
        // Fish 2 appears in both the owned list and the new list, so exactly one NEW badge shows.
        Assert.Single(Regex.Matches(Play.Show(), "m_NewRed: NEW"));
        UI_FishHomeData[] cells = Object.FindObjectsOfType<UI_FishHomeData>();
        Assert.True(cells.First(c => c.FishId == 1).SelfImage.color.r > 0);
        // An owned fish is drawn in color, while unowned fish 3 has a red channel of 0.
        Assert.Equal(0f, cells.First(c => c.FishId == 3).SelfImage.color.r);
        Play.Do("tap FishCell(Clone)#2 ClickFish", "wait 1");
        string s = Play.Show();
        Assert.Contains("m_NameText: Fish 2", s);
        Assert.DoesNotContain("m_NewRed", s);
        // Opening the new fish clears its badge and pays 88 from 0.
        Assert.Equal(88, PlayerPrefs.GetInt("AllCoin"));
        Assert.Contains("m_CurrentCoinText: $88", s);
        Play.Do("tap CreatHomeFish ReturnBtn", "wait 0.1");
        Assert.False(Active("CreatHomeFish"));
        Assert.True(Active("MainBg"));
        // Filled again with ids past 44 (shown as 201 and up), then reopened: the same cells and ids.
        CreatHomeFish.Instence.IdEnd = 47;
        Play.Do("tap UI_GameController ClickFishHomeBtn", "tap CreatHomeFish FillLevel", "wait 0.1",
            "tap CreatHomeFish ReturnBtn", "tap UI_GameController ClickFishHomeBtn", "wait 0.1");
        // 44 cells keep ids 1..44, and the three past them show as 201..203; after reopening the
        // list is unchanged, not doubled.
        Assert.Equal(Enumerable.Range(1, 44).Concat(new[] { 201, 202, 203 }), CreatHomeFish.Instence.FishList.Select(c => c.FishId));
    }

    [Fact]
    public void APerfectCastCompletesThePerfectCastTaskWhichShowsTicked()
    {
        // The task needs one more perfect cast, so a single perfect cast completes it.
        Play.Fresh("FinishTaskId", 1, TaskBarDB.NeedAddKey, 1);
        string s = Play.Show();
        Assert.Contains("m_LvQuan: [ ] task running\nm_TaskText: Make 2 perfect casts", s);
        Play.Cast(1.2f);
        s = Play.Show();
        Assert.Contains("m_LvGou: [x] task done\nm_TaskText: Make 2 perfect casts", s);
        Assert.Equal(0, PlayerPrefs.GetInt("TaskGot"));
        // Completion leaves TaskGot at 0 and moves FinishTaskId on to the next task.
        Assert.Equal(2, PlayerPrefs.GetInt("FinishTaskId"));
    }

    [Fact]
    public void TimeAwayOffersMinutesTimesRateCappedAt120Minutes()
    {
        Play.Fresh();
        Play.Do("pause");
        // 10 minutes at level 1's 8 a minute gives $80.
        PlayerPrefs.SetString(PlayerLevelTimeDB.UseEnegyDateKey, DateTime.Now.AddMinutes(-10).Ticks.ToString());
        Play.Do("resume", "wait 0.1");
        Assert.Contains("m_OffLinePanel: welcome back! offline earnings\nm_AddLineCoinText: +$80", Play.Show());
        Play.Do("tap OffLine ClickCollectBtn", "wait 0.5");
        Assert.False(Active("m_OffLinePanel"));
        Assert.Contains("m_CurrentCoinText: $80", Play.Show());
        Play.Do("pause");
        // 300 minutes are capped at 120, so 120 * 8 = 960, and doubling collects 1920.
        PlayerPrefs.SetString(PlayerLevelTimeDB.UseEnegyDateKey, DateTime.Now.AddMinutes(-300).Ticks.ToString());
        Play.Do("resume", "wait 0.1");
        Assert.Contains("m_AddLineCoinText: +$960", Play.Show());
        Play.Do("tap OffLine ClickCollectDouble", "wait 0.5");
        Assert.False(Active("m_OffLinePanel"));
        Assert.Equal(80 + 1920, PlayerPrefs.GetInt("AllCoin"));
        Assert.Contains("m_CurrentCoinText: $2,000", Play.Show());
    }

    [Fact]
    public void TheGuideStepsThroughItsPagesBlocksCastingAndTheArrowHidesOnceTheHookMoves()
    {
        Play.Fresh("FirstGetNewFish", 1);
        Assert.Contains("Page1: guide 1/5", Play.Show());
        Play.Cast(0.3f);
        // While the guide is open the cast is blocked, so no depth bonus text shows.
        Assert.DoesNotContain("m_text", Play.Show());
        Play.Do("tap UI_GameController ClickFishHomeBtn", "wait 0.1");
        Assert.Contains("Page2: guide 2/5", Play.Show());
        Play.Do("tap ZhiYinPlayer ClickPanelBtn", "tap ZhiYinPlayer ClickPanelBtn", "tap ZhiYinPlayer ClickPanelBtn");
        Assert.Contains("Page5: guide 5/5", Play.Show());
        Play.Do("tap ZhiYinPlayer ClickPanelBtn", "tap CreatHomeFish ReturnBtn", "wait 0.1");
        Assert.False(Active("ZhiYinPlayer"));
        // After the fifth page, FirstGetNewFish moves from 1 to 2.
        Assert.Equal(2, PlayerPrefs.GetInt("FirstGetNewFish"));
        Play.Cast(0.3f);
        bool arrowSeen = false;
        // Polls every 10 ms for up to 2 s, because the arrow shows only briefly during the cast.
        for (int i = 0; i < 200 && !arrowSeen; i++)
        {
            Play.Do("wait 0.01");
            arrowSeen = Play.Show().Contains("jiantou: <- drag the hook ->");
        }
        Assert.True(arrowSeen);
        Play.Do("wait 0.1");
        Assert.DoesNotContain("jiantou", Play.Show());
        // HaveShouShi 1 records that the arrow was shown, once it is hidden.
        Assert.Equal(1, PlayerPrefs.GetInt("HaveShouShi"));
    }

    [Fact]
    public void AFailedAudienceNetworkLoadFallsBackToAdMobAndInterstitialsShow()
    {
        Play.Fresh();
        // With loads failing, the net upgrade's rewarded video comes from AdMob and the upgrade
        // still applies.
        AudienceNetwork.AudienceNetworkStandIn.LoadsFail = true;
        Play.Do("scene MainScene", "wait 0.1");
        string log = Log("tap UI_GameController ClickAddNet", "wait 0.1");
        Assert.Contains("AdMob: showing rewarded video YOUR_ADMOB_REWARDED_AD_UNIT_ID_1", log);
        Assert.Contains("m_NetNumText: 4Fish", Play.Show());
        AudienceNetwork.AudienceNetworkStandIn.LoadsFail = false;
        // With loads working again, the interstitial comes from Audience Network.
        Assert.Contains("AudienceNetwork: showing interstitial YOUR_INTERSTITIAL_PLACEMENT_ID_1", Log("tap ModeCeShi COne"));
    }

    [Fact]
    public void TheRemoveAdsPurchaseGrantsNothingUnpaidAndRemovesAdsWhenPaid()
    {
        System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("127.0.0.1", 9);
        Play.Fresh();
        Play.Do("tap IapVerifyTest butBtnP1");
        // An unpaid purchase leaves HaveAds at 0 and the remove-ads button in place.
        Assert.Equal(0, PlayerPrefs.GetInt("HaveAds"));
        Assert.Contains("m_BuyBtnObj: remove ads", Play.Show());
        // The next purchase is paid, so HaveAds becomes 1, the banner is removed, a Pay event is
        // reported and the button hides.
        UnityEngine.Purchasing.PurchasingStandIn.PayNextPurchase();
        string log = Log("tap IapVerifyTest butBtnP1");
        Assert.Equal(1, PlayerPrefs.GetInt("HaveAds"));
        Assert.Contains("banner YOUR_ADMOB_BANNER_AD_UNIT_ID removed", log);
        Assert.Contains("Pay:6:AppStore:6", Umeng.Analytics.Reported);
        Assert.False(Active("m_BuyBtnObj"));
    }

    [Fact]
    public void SharingFromTheAlbumSharesTheStoreLink()
    {
        Play.Fresh();
        Play.Cast(0.3f);
        WaitFor("m_ContnueBtn");
        string log = Log("tap UI_NewPicture ClickShare");
        // Exactly one link is shared, and it points to the Play Store page.
        Uri link = Assert.Single(Facebook.Unity.FB.SharedLinks);
        Assert.StartsWith("https://play.google.com/store/apps/details?id=", link.ToString());
        Assert.Contains("ShareLink success!", log);
        Assert.Contains("Event:Click_Share", Umeng.Analytics.Reported);
    }

    [Fact]
    public void ShopAquariumOfflineX2AndPurchaseClicksAreReported()
    {
        Play.Fresh();
        Play.Do("tap UI_GameController ClickShopBtn", "wait 0.1", "tap UI_Shop ClickShopReturnBtn",
            "tap UI_GameController ClickFishHomeBtn", "wait 0.1", "tap CreatHomeFish ReturnBtn",
            "tap OffLine ClickCollectDouble", "tap IapVerifyTest butBtnP1");
        // The events follow the order of the taps, after the StartLevel report from loading.
        Assert.Equal(new[] { "StartLevel:LoadLogo", "Event:Open_Shop", "Event:Open_FishHome", "Event:CollectX2_Offline", "Event:Click_NoAds" },
            Umeng.Analytics.Reported);
    }

    [Fact]
    public void GameOverShowsTimesANewRecordAndCountsTheTaskAwardUp()
    {
        Play.FreshIn("GameOver", 7, "CurrentLongTime", 75300, "BestLongTime", 5000, "AllCoin", 100,
            "CurrentTaskFinish", 1, "PlayerDieCount", 5);
        string s = Play.Show();
        // 75300 ms is shown as 01:15:300. It beats the best of 5000, so the best becomes the
        // current time and NEW RECORD shows.
        Assert.Contains("BestText: 01:15:300\nCurrentTimeText: 01:15:300", s);
        Assert.Contains("NewTimeLong: NEW RECORD", s);
        Assert.Contains("GetAwargObj: get the award", s);
        Assert.Matches(@"DaoJiShiText: 00:\d\d+:\d\d", s);
        // The fifth death asks for a rating (not iOS: the free alert) and remembers when.
        Assert.True(PlayerPrefs.HasKey(PlayerTimeCtrl.CommentDateKey));
        Play.Do("tap GameOver GetSingleAward", "wait 1");
        // After 1 s the 50-coin award is only partly counted up from 100; after 5 s more the full
        // 150 shows.
        Assert.InRange(PlayerPrefs.GetInt("AllCoin"), 101, 149);
        Play.Do("wait 5");
        Assert.Contains("CoinText: 150", Play.Show());
        Play.Do("tap GameOver ShareClick");
        // The share text gives the time in whole seconds, 75300 ms as 75s.
        Assert.Contains("75s", Play.Get<GameOver>("GameOver").ShareDirc);
        Play.Do("tap GameOver OneMoreClick", "wait 0.1");
        Assert.True(Active("UI_GameController"));
    }

    [Fact]
    public void TheSpineCharacterIdlesPlaysADefeatOnceAndTheShopSceneIsAskedFor()
    {
        Play.FreshIn("GameOver", 7);
        Spine.AnimationState state = Play.Get<Spine.Unity.SkeletonAnimation>("PlayAnimRabbit").state;
        // Track 0 starts on the looping "daiji" idle.
        Assert.Equal("daiji", state.GetCurrent(0).Animation.Name);
        Assert.True(state.GetCurrent(0).Loop);
        Play.Do("tap PlayAnimRabbit Player_DieBoss");
        Assert.Equal("die2", state.GetCurrent(0).Animation.Name);
        Play.Do("wait 0.05");
        // "die2" plays once, and after that track 0 is empty.
        Assert.Null(state.GetCurrent(0));
        // After 1.2 s the log shows that the Level_Shop scene was asked for.
        Assert.Contains("Level_Shop", Log("wait 1.2"));
    }
}
