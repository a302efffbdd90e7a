using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The task rules (Gou.CheckTask, BgMove.LoadAd, GameConTask.CheckTaskRate). PlayerPrefs
/// "FinishTaskId" n makes task row n + 1 the current one.
/// </summary>
public class TaskTests
{
    static void Done(bool done, int row)
    {
        Assert.Equal(done ? 0 : 1, PlayerAccountDB.GetTaskGot);
        Assert.Equal(done ? row : row - 1, PlayerAccountDB.GetFinishTaskId);
    }

    /// <summary>All catches but the last give that progress; the last one completes the task.</summary>
    [Theory]
    [InlineData(1, TaskEnum.CaughtFishCount, "1,4,2,3", 2, 0)]
    [InlineData(6, TaskEnum.SingleFishAllCount, "2,1,2,2", 2, 0)]
    [InlineData(10, TaskEnum.DoubleFishAllCount, "3,1,3,5,5", 2, 1)]
    [InlineData(3, TaskEnum.FishTypeDifferentCount, "1,2,1,3", 0, 0)]
    [InlineData(5, TaskEnum.RubbishCount, "4,1,11", 1, 0)]
    [InlineData(8, TaskEnum.SpecailFishCount, "101,1,4,102", 1, 0)]
    public void EachCatchTaskCountsItsOwnCatches(int row, TaskEnum kind, string catches, int first, int second)
    {
        Play.Fresh("FinishTaskId", row - 1);
        GameConTask task = GameConTask.Instence;
        Assert.Equal(kind, task.m_TaskEnum);
        int[] ids = catches.Split(',').Select(int.Parse).ToArray();
        Rig.Hook();
        Rig.Catch(ids.Take(ids.Length - 1).ToArray());
        Assert.Equal(first, task.CurrentFirstTaskFinishCount);
        Assert.Equal(second, task.CurrentSecondTaskFinishCount);
        Done(false, row);
        Rig.Catch(ids.Last());
        Done(true, row);
    }

    [Fact]
    public void APerfectCastCountsAndIsKeptWhileOtherCastsDoNotCount()
    {
        // Task 2, "Make 2 perfect casts" (the scene test completes it), keeps its progress between runs.
        Play.Fresh("FinishTaskId", 1);
        Play.Cast(1.16f);
        Assert.Equal(1, GameConTask.Instence.CurrentFirstTaskFinishCount);
        Play.Restart();
        Play.Cast(1.12f);
        Assert.Equal(1, GameConTask.Instence.CurrentFirstTaskFinishCount);
        Done(false, 2);
    }

    [Fact]
    public void TheNoFishTaskNeedsTheFirstFishAfterItsSeconds()
    {
        // Task 9: no fish for 3 s on the way up (BgMove.timer); rubbish does not end the wait.
        Play.Fresh("FinishTaskId", 8);
        Rig.Hook();
        BgMove.Instence.timer = 2.9f;
        Rig.Catch(1);
        Done(false, 9);
        BgMove.Instence.timer = 3.1f;
        Rig.Catch(4);
        Done(false, 9);
        Rig.Catch(2);
        Done(true, 9);
        Assert.Equal(-1, BgMove.Instence.timer);
    }

    [Fact]
    public void TheDiveTaskAddsEachCastsReachableDepth()
    {
        // Task 4: 100 m in all. Depth level 3 and rod 2 (+5 m) reach 55 m, a bad cast 40 m.
        Play.Fresh("FinishTaskId", 3, "DepthLevel", 3, "CurrentFishRodId", 2);
        BgMove.Instence.LoadAd(-15);
        Assert.Equal(40, GameConTask.Instence.CurrentFirstTaskFinishCount);
        BgMove.Instence.LoadAd(0);
        Assert.Equal(95, GameConTask.Instence.CurrentFirstTaskFinishCount);
        Done(false, 4);
        BgMove.Instence.LoadAd(0);
        Done(true, 4);
    }
}
