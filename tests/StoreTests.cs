/*
 * Checks the PlayerPrefs-backed id-list stores. Each test starts from a reset engine and empty
 * prefs, then either saves through SaveTime or writes the pref key directly. It reads the list
 * back through GetDict to see which ids survive.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The comma-terminated id-list stores in PlayerPrefs.
/// </summary>
public class StoreTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so this reset runs before every test and no
    /// saved ids carry over from one test to the next.
    /// </summary>
    public StoreTests()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
    }

    [Fact]
    public void RodStoreReadsBackWhatWasSavedDroppingZerosAndKeepingRodOneFirst()
    {
        Assert.Equal(new List<int> { 1 }, FishRodSaveDB.Instance.GetDict());
        Assert.Equal(new List<int> { 1, 3, 5 }, FishRodSaveDB.Instance.SaveTime(new List<int> { 3, 0, 5 }));
        // Writing the raw key skips SaveTime. The non-numeric entry is dropped on read, while rod
        // 1 still comes first.
        PlayerPrefs.SetString(FishRodSaveDB.FishRodId, "4,x,");
        Assert.Equal(new List<int> { 1, 4 }, FishRodSaveDB.Instance.GetDict());
    }

    [Fact]
    public void NewFishStoreKeepsOnePlaceholderAndClearAllEmptiesIt()
    {
        NewFishDB.Instance.SaveTime(new List<int> { 0, 12, 0, 30 });
        Assert.Equal(new List<int> { 0, 12, 30 }, NewFishDB.Instance.GetDict());
        NewFishDB.Instance.ClearAll();
        Assert.Equal(new List<int> { 0 }, NewFishDB.Instance.GetDict());
    }

    [Fact]
    public void PlayerStoreDropsRodIdsAndKeepsPlayerSevenFirst()
    {
        PlayerPrefs.SetString(OwnPlayerDB.PlayerId, "3,8,");
        Assert.Equal(new List<int> { 7, 8 }, OwnPlayerDB.Instance.GetDict());
    }

    [Fact]
    public void BuyingAPlayerKeepsTheOwnedRods()
    {
        FishRodSaveDB.Instance.SaveTime(new List<int> { 1, 3 });
        OwnPlayerDB.Instance.SaveTime(new List<int> { 7, 8 });
        Assert.Contains(3, FishRodSaveDB.Instance.GetDict());
        // Player ids saved after the rods stay in the player store only and never appear in the
        // rod list.
        Assert.DoesNotContain(8, FishRodSaveDB.Instance.GetDict());
        FishRodSaveDB.Instance.ClearAll();
        Assert.Contains(8, OwnPlayerDB.Instance.GetDict());
    }
}
