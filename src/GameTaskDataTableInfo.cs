/*
 * One row of the task table, which LoadGameConfigDB keys by Id. Each task has two goals, and each
 * goal pairs a target count with the Id of a fish or a rubbish item.
 */
using UnityEngine;

/// <summary>
/// 任务表的一行（GameTaskDataTable）
/// </summary>
[System.Serializable]
public class GameTaskDataTableInfo
{
    [Tooltip("任务Id")]
    public int Id;

    [Tooltip("英文描述")]
    public string EnDirection;

    [Tooltip("是否需要保存进度")]
    public bool IsNeedSave;

    [Tooltip("任务类型")]
    public TaskEnum m_TaskEnum;

    [Tooltip("第一个任务需要完成")]
    public int FristNeedFinishTaskCount;

    [Tooltip("第二个任务需要完成")]
    public int SecondNeedFinishTaskCount;

    [Tooltip("第一个任务是鱼或者垃圾对应的Id")]
    public int FristNeedFinishTaskID;

    [Tooltip("第二个任务是鱼或者垃圾对应的Id")]
    public int SecondNeedFinishTaskID;
}
