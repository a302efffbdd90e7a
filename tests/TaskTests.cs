using UnityEngine;
using Xunit;

/// <summary>
/// The task rules of GameConTask.
/// </summary>
public class TaskTests
{
    public TaskTests()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
    }

    static GameConTask Task(TaskEnum kind, int first, int second)
    {
        GameObject go = new GameObject("GameConTask");
        go.SetActive(false);
        GameConTask task = go.AddComponent<GameConTask>();
        task.m_TaskEnum = kind;
        task.IsNeedSave = true;
        task.FristNeedFinishTaskCount = first;
        task.SecondNeedFinishTaskCount = second;
        return task;
    }

    [Fact]
    public void DifferentFishTaskCompletesOnlyAtItsTarget()
    {
        GameConTask task = Task(TaskEnum.FishTypeDifferentCount, 3, 0);
        task.AllFishIdDiffice.Add(5);
        task.CheckTaskRate();
        Assert.Equal(1, PlayerAccountDB.GetTaskGot);
        task.AllFishIdDiffice.Add(6);
        task.AllFishIdDiffice.Add(7);
        task.CheckTaskRate();
        Assert.Equal(0, PlayerAccountDB.GetTaskGot);
        Assert.Equal(1, PlayerAccountDB.GetFinishTaskId);
    }
}
