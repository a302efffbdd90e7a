/*
 * Reads and writes every player value directly through PlayerPrefs under fixed string keys, and
 * each getter supplies its own default for a missing key. Nothing is cached, so each read returns
 * the last write. Counters and levels are read-modify-write: the setter reads the current value
 * through its getter and stores it plus one, or plus the argument for coins. The only state kept
 * outside PlayerPrefs is a static in-memory list of prefabs.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 玩家数据，全部存在PlayerPrefs里
/// </summary>
public static class PlayerAccountDB
{
    #region 金币

    //总金币
    public static int GetAllCoin
    {
        get { return PlayerPrefs.GetInt("AllCoin", 0); }
    }
    //加上传入的数量，花钱时传负数
    public static void SetAllCoin(int add)
    {
        // A negative add spends coins. Nothing stops the total from going below 0, and a sum past
        // int.MaxValue wraps because the addition is unchecked. For example, with 120 coins,
        // SetAllCoin(-50) stores 70.
        PlayerPrefs.SetInt("AllCoin", GetAllCoin + add);
    }
    //GameOver用的名字，同一个总金币
    public static int CoinCount
    {
        // This uses the same AllCoin key as GetAllCoin and SetAllCoin, so both pairs of names
        // change one balance.
        get { return GetAllCoin; }
    }
    public static void AddCoin(int add)
    {
        SetAllCoin(add);
    }
    //特殊金币
    public static int SpecailCoin
    {
        get { return PlayerPrefs.GetInt("SpecailCoin", 0); }
    }
    public static void AddSpecail(int add)
    {
        // Special coins are kept under their own key, separate from AllCoin.
        PlayerPrefs.SetInt("SpecailCoin", SpecailCoin + add);
    }
    //上一局赚的金币
    public static int GetCurrentCoin
    {
        get { return PlayerPrefs.GetInt("CurrentCoin", 0); }
    }
    public static void SetCurrentCoin(int coin)
    {
        // Replaces rather than adds: each call overwrites the amount from the previous round.
        PlayerPrefs.SetInt("CurrentCoin", coin);
    }

    #endregion

    #region 等级，从1开始，每次加1

    public static int GetDepthLevel
    {
        // A missing key reads as 1, so the first SetDepthLevel stores 2. NetLevel and LostLevel
        // work the same way.
        get { return PlayerPrefs.GetInt("DepthLevel", 1); }
    }
    /// <summary>
    /// Takes no argument; each call raises the level by exactly 1.
    /// </summary>
    public static void SetDepthLevel()
    {
        PlayerPrefs.SetInt("DepthLevel", GetDepthLevel + 1);
    }
    public static int GetNetLevel
    {
        get { return PlayerPrefs.GetInt("NetLevel", 1); }
    }
    public static void SetNetLevel()
    {
        PlayerPrefs.SetInt("NetLevel", GetNetLevel + 1);
    }
    public static int GetLostLevel
    {
        get { return PlayerPrefs.GetInt("LostLevel", 1); }
    }
    public static void SetLostLevel()
    {
        PlayerPrefs.SetInt("LostLevel", GetLostLevel + 1);
    }

    #endregion

    #region 当前选择

    //当前鱼竿，默认1（FishRodSaveDB总是拥有1）
    public static int GetCurrentFishRodId
    {
        get { return PlayerPrefs.GetInt("CurrentFishRodId", 1); }
    }
    public static void SetCurrentFishRodId(int id)
    {
        // Stores whatever Id is passed; ownership is not checked in this method.
        PlayerPrefs.SetInt("CurrentFishRodId", id);
    }
    //当前主角，默认7（OwnPlayerDB总是拥有7）
    public static int GetCurrentPlayerId
    {
        get { return PlayerPrefs.GetInt("CurrentPlayerId", 7); }
    }
    public static void SetCurrentPlayerId(int id)
    {
        PlayerPrefs.SetInt("CurrentPlayerId", id);
    }
    public static void SetCurrentSelectRoleGUID(int id)
    {
        PlayerPrefs.SetInt("CurrentSelectRoleGUID", id);
    }
    //加载的元素预制体，只在内存里
    private static List<GameObject> FishPrefabList = new List<GameObject>();
    /// <summary>
    /// The list is static, so it lasts across scene loads until ClearFishPrefabList empties it.
    /// AddFishPrefabList accepts duplicates and null.
    /// </summary>
    public static void ClearFishPrefabList()
    {
        FishPrefabList.Clear();
    }
    public static void AddFishPrefabList(GameObject prefab)
    {
        FishPrefabList.Add(prefab);
    }

    #endregion

    #region 计数

    //抛竿次数
    public static int GetPlayGameCount
    {
        get { return PlayerPrefs.GetInt("PlayGameCount", 0); }
    }
    public static void SetPlayAllGameCount()
    {
        // Each call adds one to PlayGameCount, which starts from 0.
        PlayerPrefs.SetInt("PlayGameCount", GetPlayGameCount + 1);
    }
    //0 还没钓到新鱼，1 指引中，2 指引完成
    public static int GetFirstGetNewFish
    {
        get { return PlayerPrefs.GetInt("FirstGetNewFish", 0); }
    }
    public static void AddFirstGetNewFish()
    {
        // Moves 0 to 1 to 2, one step per call. Nothing caps the value, so a third call stores 3.
        PlayerPrefs.SetInt("FirstGetNewFish", GetFirstGetNewFish + 1);
    }

    #endregion

    #region 标记

    //是否有宝箱
    public static int GetHaveBox
    {
        get { return PlayerPrefs.GetInt("HaveBox", 0); }
    }
    public static void SetHaveBox(int value)
    {
        PlayerPrefs.SetInt("HaveBox", value);
    }
    //1 已去广告
    public static int GetHaveAds
    {
        get { return PlayerPrefs.GetInt("HaveAds", 0); }
    }
    public static void SetHaveAds()
    {
        // Only ever writes 1; nothing in this class sets the flag back to 0. SetHaveShouShi and
        // SetGoComment behave the same way.
        PlayerPrefs.SetInt("HaveAds", 1);
    }
    //是否有新鱼
    public static int GetHaveNewFish
    {
        get { return PlayerPrefs.GetInt("HaveNewFish", 0); }
    }
    public static void SetHaveNewFish(int value)
    {
        PlayerPrefs.SetInt("HaveNewFish", value);
    }
    //1 已经拖动过钩子
    public static int GetHaveShouShi
    {
        get { return PlayerPrefs.GetInt("HaveShouShi", 0); }
    }
    public static void SetHaveShouShi()
    {
        PlayerPrefs.SetInt("HaveShouShi", 1);
    }
    public static int GetYetAddOffLineCoin
    {
        get { return PlayerPrefs.GetInt("YetAddOffLineCoin", 0); }
    }
    public static void SetYetAddOffLineCoin(int value)
    {
        PlayerPrefs.SetInt("YetAddOffLineCoin", value);
    }
    //默认1：启动时的OnApplicationPause(false)把它翻成0
    public static int GetEnterGame
    {
        get { return PlayerPrefs.GetInt("EnterGame", 1); }
    }
    public static void SetEnterGame(int value)
    {
        PlayerPrefs.SetInt("EnterGame", value);
    }
    public static int FirstEnter
    {
        get { return PlayerPrefs.GetInt("FirstEnter", 0); }
    }
    public static void SetFirstEnter(int value)
    {
        PlayerPrefs.SetInt("FirstEnter", value);
    }
    //1 已去评论
    public static int GetGoComment
    {
        get { return PlayerPrefs.GetInt("GoComment", 0); }
    }
    public static void SetGoComment()
    {
        PlayerPrefs.SetInt("GoComment", 1);
    }
    //1 音乐开
    public static int SettingMusic
    {
        // This class only reads the music, language and alert keys. Their defaults are 1, 0 and 0.
        get { return PlayerPrefs.GetInt("SettingMusic", 1); }
    }
    //0 英文
    public static int SettingLaunguage
    {
        get { return PlayerPrefs.GetInt("SettingLaunguage", 0); }
    }
    //0 可以提醒去评论
    public static int CanShowAlert
    {
        get { return PlayerPrefs.GetInt("CanShowAlert", 0); }
    }

    #endregion

    #region 任务

    //已完成的任务Id
    public static int GetFinishTaskId
    {
        get { return PlayerPrefs.GetInt("FinishTaskId", 0); }
    }
    public static void SetFinishTaskId()
    {
        // Increments rather than storing a given Id: from the default 0, the first call stores 1
        // and the next stores 2.
        PlayerPrefs.SetInt("FinishTaskId", GetFinishTaskId + 1);
    }
    //1 任务进行中，0 已完成
    public static int GetTaskGot
    {
        get { return PlayerPrefs.GetInt("TaskGot", 1); }
    }
    public static void SetTaskGot(int value)
    {
        PlayerPrefs.SetInt("TaskGot", value);
    }
    public static void SetFristFinishTaskCount(int count)
    {
        // These overwrite the saved progress counts for the first and second goals of the current
        // task.
        PlayerPrefs.SetInt("FristFinishTaskCount", count);
    }
    public static void SetSecondFinishTaskCount(int count)
    {
        PlayerPrefs.SetInt("SecondFinishTaskCount", count);
    }
    //GameOver的任务
    public static int TaskId
    {
        // Defaults to 1 when no task Id has been saved.
        get { return PlayerPrefs.GetInt("TaskId", 1); }
    }
    public static int CurrentTaskFinish
    {
        get { return PlayerPrefs.GetInt("CurrentTaskFinish", 0); }
    }
    public static void SetCurrentTaskFinish(int value)
    {
        PlayerPrefs.SetInt("CurrentTaskFinish", value);
    }
    //0 可以刷新任务（倒计时中）
    public static int TaskCannEW
    {
        get { return PlayerPrefs.GetInt("TaskCannEW", 0); }
    }
    public static void SetTaskCannEW(int value)
    {
        PlayerPrefs.SetInt("TaskCannEW", value);
    }
    //1 奖励还没领
    public static int AGetAward
    {
        get { return PlayerPrefs.GetInt("AGetAward", 1); }
    }
    public static void SetAGetAward(int value)
    {
        PlayerPrefs.SetInt("AGetAward", value);
    }
    //当前任务的奖励金币
    public static int GetCurrentTaskAwardCoin
    {
        // Falls back to 50 coins when no amount has been stored.
        get { return PlayerPrefs.GetInt("CurrentTaskAwardCoin", 50); }
    }

    #endregion

    #region GameOver记录

    //最长时间，毫秒
    public static int BestLongTime
    {
        get { return PlayerPrefs.GetInt("BestLongTime", 0); }
    }
    public static void SetBestLongTime(int time)
    {
        // Writes without comparing, so the caller has to check the new time against BestLongTime
        // first or a shorter time will replace the record.
        PlayerPrefs.SetInt("BestLongTime", time);
    }
    //当局时间，毫秒
    public static int CurrentLongTime
    {
        get { return PlayerPrefs.GetInt("CurrentLongTime", 0); }
    }
    public static int PlayerDieCount
    {
        get { return PlayerPrefs.GetInt("PlayerDieCount", 0); }
    }
    //0 输，1 赢
    public static int GetGameWinOrLose
    {
        get { return PlayerPrefs.GetInt("GameWinOrLose", 0); }
    }
    public static int GetWinCount
    {
        get { return PlayerPrefs.GetInt("WinCount", 0); }
    }

    #endregion
}
