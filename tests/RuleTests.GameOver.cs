using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The second game's result screen: the task countdown (GameOver.TaskDaoJishi,
/// PlayerTimeCtrl.GetTaskFlashdown) runs to the end of the day it started on; the task text and the
/// coin kind of each award (GameOver.JudgeTask, CreatAward).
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

    [Fact]
    public void AfterARepeatWinTheTaskAwardStillPaysCoinsAndTheTaskShowsInAnyLanguage()
    {
        Play.FreshIn("GameOver", 7, "GameWinOrLose", 1, "WinCount", 2, "CurrentTaskFinish", 1, "SettingLaunguage", 1);
        Assert.Contains("TaskText: Catch 3 fish", Play.Show());
        Play.Do("wait 3", "tap GameOver GetSingleAward", "wait 7");
        Assert.Equal(50, PlayerAccountDB.CoinCount);
    }
}
