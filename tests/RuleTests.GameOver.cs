using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The task countdown of the second game's result screen (GameOver.TaskDaoJishi,
/// PlayerTimeCtrl.GetTaskFlashdown): it runs to the end of the day it started on.
/// </summary>
public class GameOverRuleTests
{
    [Fact]
    public void ACountdownStartedYesterdayHasRunOutAndFinishesTheTask()
    {
        Play.FreshIn("GameOver", 7, PlayerTimeCtrl.TaskFlashDateKey, DateTime.Today.AddDays(-1).AddHours(12).Ticks.ToString(),
            "CurrentTaskFinish", 0);
        Assert.Contains("DaoJiShiText: 00:00:00", Play.Show());
        Assert.Equal(1, PlayerAccountDB.CurrentTaskFinish);
        Assert.Equal(1, PlayerAccountDB.TaskCannEW);
        // The next countdown starts from the day it is next asked.
        Assert.False(PlayerPrefs.HasKey(PlayerTimeCtrl.TaskFlashDateKey));
    }
}
