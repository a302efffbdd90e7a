/*
 * Tracks the current task. LoadTask, run from Start, first reads the task definition into the
 * target fields through SetTaskText. It then restores or clears progress in LoadSave, which
 * depends on the IsNeedSave value SetTaskText has just set. Other code raises the counters and
 * calls CheckTaskRate, which completes the task when both counters reach their targets, advances
 * the stored task id and persists progress. For saved tasks, TaskBarDB keeps the first counter and
 * the list of distinct fish ids.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 左下角的任务
/// </summary>
public class GameConTask : MonoBehaviour
{

    public static GameConTask Instence = null;
    [Tooltip("任务类型")]
    public TaskEnum m_TaskEnum;
    [Tooltip("描述")]
    public string Direction;
    [Tooltip("总的要求情况")]
    public int NeedFinishCount;
    [Tooltip("是否需要保存")]
    public bool IsNeedSave;

    public GameObject m_LvGou;
    public GameObject m_LvQuan;
    public Animator m_TaskFishAnimator;
    public int TaskId = 1;
    public bool IsNeedShow = true;
    [Tooltip("第一个任务进度，多少个")]
    public int CurrentFirstTaskFinishCount;
    [Tooltip("第二个任务进度，多少个")]
    public int CurrentSecondTaskFinishCount;
    [Tooltip("第一个任务需要完成")]
    public int FristNeedFinishTaskCount;
    [Tooltip("第二个任务需要完成")]
    public int SecondNeedFinishTaskCount;
    [Tooltip("第一个任务是鱼或者垃圾对应的Id")]
    public int FristNeedFinishTaskID;
    [Tooltip("第二个任务是鱼或者垃圾对应的Id")]
    public int SecondNeedFinishTaskID;
    public Text m_TaskText;
    GameTaskDataTableInfo Info = new GameTaskDataTableInfo();
    public List<int> AllFishIdDiffice = new List<int>();
    public bool IsFinishTask;
    private void Awake()
    {
        Instence = this;
    }
    private void Start()
    {
        LoadTask();
    }
    public void LoadTask()
    {
        SetTaskText();
        LoadSave();
    }
    /// <summary>
    /// 根据任务完成情况显示
    /// </summary>
    public void SetTaskText()
    {
        // TaskGot 0 loads the task at GetFinishTaskId and shows m_LvGou with the kuang animation;
        // any other value loads the next id, plus 1, and shows m_LvQuan with Not instead.
        if (PlayerAccountDB.GetTaskGot == 0)
        {
            Info = LoadGameConfigDB.Instance.GetTaskInfo(PlayerAccountDB.GetFinishTaskId);
            m_LvGou.SetActive(true);
            m_LvQuan.SetActive(false);
            m_TaskFishAnimator.Play("kuang");
        }
        else
        {
            Info = LoadGameConfigDB.Instance.GetTaskInfo(PlayerAccountDB.GetFinishTaskId + 1);
            m_LvGou.SetActive(false);
            m_LvQuan.SetActive(true);
            m_TaskFishAnimator.Play("Not");
        }
        // The targets copied here are what CheckTaskRate compares the counters against.
        m_TaskText.text = Info.EnDirection;
        IsNeedSave = Info.IsNeedSave;
        m_TaskEnum = Info.m_TaskEnum;
        FristNeedFinishTaskCount = Info.FristNeedFinishTaskCount;
        SecondNeedFinishTaskCount = Info.SecondNeedFinishTaskCount;
        FristNeedFinishTaskID = Info.FristNeedFinishTaskID;
        SecondNeedFinishTaskID = Info.SecondNeedFinishTaskID;
    }
    /// <summary>
    /// 从本地读取
    /// </summary>
    void LoadSave()
    {
        // Unsaved tasks start from zero on each load and write -10 to TaskBarDB.
        if (IsNeedSave)
        {
            //重新加载已经完成的情况
            CurrentFirstTaskFinishCount = TaskBarDB.GetNeedAdd;
            AllFishIdDiffice = TaskBarDB.Instence.GetDict();
        }
        else
        {
            CurrentFirstTaskFinishCount = 0;
            CurrentSecondTaskFinishCount = 0;
            TaskBarDB.SetNeedAdd(-10);
        }
    }
    /// <summary>
    /// 完成任务
    /// </summary>
    public void CheckTaskRate()
    {
        //进度没有满，每次都检查进度情况
        if (PlayerAccountDB.GetTaskGot == 1)//任务还没完
        {
            // For the distinct-fish task the first counter is set to its full target whenever the
            // list of distinct ids is at least as long as that target.
            if (m_TaskEnum == TaskEnum.FishTypeDifferentCount && AllFishIdDiffice.Count >= FristNeedFinishTaskCount)
            {
                CurrentFirstTaskFinishCount = FristNeedFinishTaskCount;
            }
            // Completion needs both counters, so a task whose second target is 0 completes on the
            // first counter alone. On completion TaskGot goes to 0, the id list is cleared and the
            // counters are clamped, so a first count of 4 against a target of 3 is stored as 3.
            if (CurrentFirstTaskFinishCount >= FristNeedFinishTaskCount && CurrentSecondTaskFinishCount >= SecondNeedFinishTaskCount)
            {
                //成就完成
                PlayerAccountDB.SetFinishTaskId();
                PlayerAccountDB.SetTaskGot(0);
                TaskBarDB.SetNeedAdd(-10);
                AllFishIdDiffice.Clear();
                CurrentFirstTaskFinishCount = FristNeedFinishTaskCount;
                CurrentSecondTaskFinishCount = SecondNeedFinishTaskCount;
            }
            else
            {
            }
            // The counters are written whether or not the task completed; when TaskGot is not 1,
            // this block is skipped and only SaveData follows.
            PlayerAccountDB.SetFristFinishTaskCount(CurrentFirstTaskFinishCount);
            PlayerAccountDB.SetSecondFinishTaskCount(CurrentSecondTaskFinishCount);
        }

        //保存进度
        SaveData();
    }
    /// <summary>
    /// 保存回本地
    /// </summary>
    void SaveData()
    {
        // TaskBarDB only receives the first counter and the id list; the second counter is kept
        // through PlayerAccountDB alone.
        if (IsNeedSave)
        {
            TaskBarDB.SetNeedAdd(CurrentFirstTaskFinishCount);
            TaskBarDB.Instence.SaveId(AllFishIdDiffice);
        }
    }
}
