/*
 * Drives the end-of-round screen. Start runs SetOverValue, which plays the win or lose result and
 * reads times and coin totals from PlayerAccountDB. It may also trigger the forced-ad or rating
 * prompt, then fills the time, coin and task panels; Start then subscribes to the ad result event.
 * Rewards share one path: CreatAward spawns a prefab, and after 0.8 s AddCoin ticks every 0.1 s,
 * moving one unit into the account per tick until AwardCoin reaches 0. adEnum records the pending
 * ad reward.
 */
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// 游戏结束
/// </summary>
public class GameOver : MonoBehaviour
{
    public static GameOver Instence = null;
    [Tooltip("最高时长文本")]
    public Text BestText;
    [Tooltip("最高时长")]
    public int BestTime;
    [Tooltip("当局时长文本")]
    public Text CurrentTimeText;
    [Tooltip("当局游戏时长，毫秒")]
    public int CurrentTime;
    [Tooltip("一般金币数量")]
    public int CoinCount;
    [Tooltip("金币文本")]
    public Text CoinText;
    [Tooltip("特殊金币数量")]
    public int SpecailCoinCount;
    [Tooltip("特殊金币文本")]
    public Text SpecailCoinText;
    [Tooltip("奖励金币数")]
    public int AwardCoin;
    [Tooltip("奖励文本")]
    public Text AwardText;
    public Text DaoJiShiText;
    /// <summary>
    /// 添加金币或者奖励组件
    /// </summary>
    public List<GameObject> AddCoinAndSpecailPrafabs = new List<GameObject>();
    [Tooltip("看广告加金币")]
    public GameObject LookAdAddCoinObj;
    /// <summary>
    /// Set by CreatAward and read by AddCoin on each tick; true credits ordinary coins, false
    /// credits special coins.
    /// </summary>
    public bool IsCoin = true;
    public Transform CoinObj;
    public Transform SpecailObj;
    public Transform m_Canvas;
    public GameObject TaskTextObj;
    public GameObject DoubleAwardObj;
    public GameObject GetAwargObj;
    public GameObject JingDuObj;
    public GameObject LoseObj;
    public GameObject GotAwardObj;
    public GameObject NewTimeLong;
    public GameObject ShareObject;
    public Text JingDuText;
    public Text TaskText;
    public GameObject NewFishCanGet;
    public GameObject TaoShengJiangliKuang;
    public GameObject AwardFishObj;
    public GameObject AwardSpecailCoinObj;
    private void Awake()
    {
        Instence = this;
    }
    private void Start()
    {
        SetOverValue();
        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);
    }
    /// <summary>
    /// 广告是否完成了
    /// </summary>
    /// <param name="arg0">Arg0.</param>
    void OnEvent_ShowAD_Click(ShowResult_Ad arg0)
    {
        // Skipped counts the same as Finished, so a skipped ad still grants its reward.
        if (arg0 == ShowResult_Ad.Finished || arg0 == ShowResult_Ad.Skipped)
        {
            print("广告完成");
            //广告获取完了
            if (adEnum == AdEnum.AddCoin)
            {
                LookAdAddCoinObj.SetActive(false);
                // The integer Random.Range excludes 11, giving 5 to 10 coins.
                AwardCoin = Random.Range(5, 11);
                CreatAward(0);
            }
            else if (adEnum == AdEnum.OneMore)
            {
            }
            else if (adEnum == AdEnum.FinishTaskAward)
            {
                //双倍获得了奖励
                AwardCoin = PlayerAccountDB.GetCurrentTaskAwardCoin;
                // Pays the task award again through prefab 1 and switches the panel to the
                // received state, so together with GetSingleAward the task award is paid twice.
                CreatAward(1);
                JingDuObj.SetActive(false);
                DoubleAwardObj.SetActive(false);
                GetAwargObj.SetActive(false);
                LoseObj.SetActive(false);
                GotAwardObj.SetActive(true);
                TaskTextObj.SetActive(false);
                JugdeTaskFlash();

            }
        }
        // This runs for every result, failed ads included: the coin text is refreshed from the
        // account and adEnum returns to None, so a later event with nothing pending grants
        // nothing.
        CoinCount = PlayerAccountDB.CoinCount;
        CoinText.text = CoinCount.ToString();
        adEnum = AdEnum.None;
    }
    /// <summary>
    /// 更新数值
    /// </summary>
    void SetOverValue()
    {
        // TaoShengJiangLi runs before the stored values are read, so its immediate 30 special
        // coins on a win are already in SpecailCoinCount.
        TaoShengJiangLi();
        BestTime = PlayerAccountDB.BestLongTime;
        CurrentTime = PlayerAccountDB.CurrentLongTime;
        CoinCount = PlayerAccountDB.CoinCount;
        SpecailCoinCount = PlayerAccountDB.SpecailCoin;
        Debug.Log(PlayerAccountDB.PlayerDieCount);
        // Die counts divisible by 4, including 0, take this branch first: 20 goes here, while 15
        // goes to the rating branch, which also needs GetCommentDate to return 1.
        if (PlayerAccountDB.PlayerDieCount % 4 == 0)//广告强制弹出来
        {
            LookAdOneMoreClick();
            Debug.Log("强制广告");
        }
        else if (PlayerAccountDB.PlayerDieCount % 5 == 0 && PlayerTimeCtrl.Instace.GetCommentDate() == 1)
        {
            if (UnityStoreKitMgr.Instance.IOSSystemVersion())//强制去评论
            {
                UnityStoreKitMgr.Instance.GoToCommnet();
            }
            else if (PlayerAccountDB.CanShowAlert == 0)//提醒去评论
            {
                UnityStoreKitMgr.Instance.ShowFreeAlert();
            }
            // The date is saved even when neither prompt call is made.
            PlayerTimeCtrl.Instace.SaveConmentDate();
        }
        AwardCoin = Random.Range(5, 11);
        ShowNewTimeCard();
        ShowText();
    }
    /// <summary>
    /// 判断如果出现新的最高记录，那么显示！
    /// </summary>
    void ShowNewTimeCard()
    {
        // A tie is not a new record; only a strictly longer time updates BestTime and the stored
        // best and shows the share button.
        if (BestTime < CurrentTime)
        {
            BestTime = CurrentTime;
            PlayerAccountDB.SetBestLongTime(PlayerAccountDB.CurrentLongTime);
            NewTimeLong.SetActive(true);
            ShareObject.SetActive(true);
        }
        else
        {
            NewTimeLong.SetActive(false);
            ShareObject.SetActive(false);
        }

    }
    /// <summary>
    /// 更新显示文本
    /// </summary>
    void ShowText()
    {
        SetTimeStyle(BestTime, BestText);
        SetTimeStyle(CurrentTime, CurrentTimeText);
        CoinText.text = CoinCount.ToString();
        SpecailCoinText.text = SpecailCoinCount.ToString();
        JudgeTask();
        //显示双倍
        DoubleAwardObj.SetActive(false);
        JugdeTaskFlash();
    }
    public void JugdeTaskFlash()
    {
        // Cancelling first keeps repeated calls, such as the one after a double award, from
        // stacking countdowns; a new countdown only starts while TaskCannEW is 0.
        CancelInvoke("TaskDaoJishi");
        if (PlayerAccountDB.TaskCannEW == 0)//可以刷新任务了
        {
            InvokeRepeating("TaskDaoJishi", 0.0f, 1f);
        }
    }
    void TaskDaoJishi()
    {
        string timer = string.Empty;
        int secondsLeft = PlayerTimeCtrl.Instace.GetTaskFlashdown();
        if (secondsLeft <= 0)
        {
            // At zero the task is flagged refreshable and finished; the repeat keeps running and
            // keeps showing 00:00:00.
            PlayerAccountDB.SetTaskCannEW(1);
            PlayerAccountDB.SetCurrentTaskFinish(1);
            timer = "00:00:00";
        }
        else
        {
            // secondsLeft 125 gives 02 minutes and 05 seconds, shown as "00:02:05".
            // The hours field is always "00".
            int minutes = secondsLeft / 60;
            int seconds = secondsLeft % 60;
            // Minutes are not folded into hours, so 3700 seconds shows 00:61:40.
            if (minutes < 10 || seconds < 10)
            {
                if (minutes < 10 && seconds < 10)
                {
                    timer = "00:0" + minutes + ":0" + seconds;
                }
                else if (minutes < 10)
                {
                    timer = "00:0" + minutes + ":" + seconds;
                }
                else
                {
                    timer = "00:" + minutes + ":0" + seconds;
                }

            }
            else
            {
                timer = "00:" + minutes + ":" + seconds;
            }
        }
        DaoJiShiText.text = timer;
    }
    void JudgeTask()
    {
        GotAwardObj.SetActive(false);
        TaskTextObj.SetActive(true);
        // The task is read by PlayerAccountDB.TaskId, not by the finish id that GameConTask uses.
        GameTaskDataTableInfo Info = LoadGameConfigDB.Instance.GetTaskInfo(PlayerAccountDB.TaskId);
        if (PlayerAccountDB.SettingLaunguage == 0)
        {
            TaskText.text = Info.EnDirection;
        }
        else
        {
            TaskText.text = Info.EnDirection;
        }
        // There are four panel states: finished with AGetAward 1 offers collection, finished
        // otherwise shows the award as taken, unfinished saved tasks show progress, and unfinished
        // unsaved tasks show the lose panel.
        if (PlayerAccountDB.CurrentTaskFinish == 1)
        {
            if (PlayerAccountDB.AGetAward == 1)//完成了任务
            {
                JingDuObj.SetActive(false);
                DoubleAwardObj.SetActive(false);
                GetAwargObj.SetActive(true);
                LoseObj.SetActive(false);
                TaskTextObj.SetActive(true);
                GotAwardObj.SetActive(false);
            }
            else//已经得到双倍了
            {
                JingDuObj.SetActive(false);
                DoubleAwardObj.SetActive(false);
                GetAwargObj.SetActive(false);
                LoseObj.SetActive(false);
                TaskTextObj.SetActive(false);
                GotAwardObj.SetActive(true);//已经领取了任务奖励
            }
            //成功了
            //获得双倍奖励界面以及分享获取一倍界面
        }
        else
        {
            if (Info.IsNeedSave)
            {
                JingDuObj.SetActive(true);
                DoubleAwardObj.SetActive(false);
                GetAwargObj.SetActive(false);
                LoseObj.SetActive(false);
                TaskTextObj.SetActive(true);
                GotAwardObj.SetActive(false);
            }
            else
            {
                JingDuObj.SetActive(false);
                DoubleAwardObj.SetActive(false);
                GetAwargObj.SetActive(false);
                LoseObj.SetActive(true);
                TaskTextObj.SetActive(true);
                GotAwardObj.SetActive(false);
            }
            //否还没有完成
            //不用保存就直接显示失败界面
            //如果需要保存继续完成的话就显示继续完成界面
        }
    }
    /// <summary>
    /// 时间显示格式化
    /// </summary>
    void SetTimeStyle(int timer, Text timertext)
    {
        string Mmin = "00";
        string Ssec = "00";
        string Msec = "00";
        // timer is in milliseconds: 75300 gives minutes 01 and seconds 15. The last field is timer
        // % 1000 padded to three digits, giving "01:15:300", and 5 ms shows as "005".
        if (timer / 1000 / 60 < 10)
        {
            //分钟
            Mmin = "0" + timer / 1000 / 60;
        }
        else
        {
            Mmin = (timer / 1000 / 60).ToString();
        }
        //秒
        if ((timer - timer / 1000 / 60 * 1000 * 60) / 1000 < 10)
        {
            Ssec = "0" + (timer - timer / 1000 / 60 * 1000 * 60) / 1000;
        }
        else
        {
            Ssec = ((timer - timer / 1000 / 60 * 1000 * 60) / 1000).ToString();
        }
        //毫秒
        Msec = (timer % 1000).ToString("000");
        //最终显示
        timertext.text = Mmin + ":" + Ssec + ":" + Msec;
    }
    /// <summary>
    /// 创建奖励
    /// </summary>
    /// <param name="index">Index.</param>
    public void CreatAward(int index)
    {
        // index picks the prefab: 0 is the ad coin reward, 1 is the task reward, 2 is the win
        // special-coin reward. Only the win award ticks special coins.
        IsCoin = index != 2;
        // SetParent keeps world scale, hence the scale reset below; anchors of 0 and 1 stretch the
        // prefab over m_Canvas, and the index must lie within AddCoinAndSpecailPrafabs.
        GameObject award = Instantiate(AddCoinAndSpecailPrafabs[index], this.transform.position, Quaternion.identity);
        award.transform.SetParent(m_Canvas);
        RectTransform rect = award.GetComponent<RectTransform>();
        rect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0, 0);
        rect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0, 0);
        rect.anchorMin = Vector2.zero;
        rect.anchorMax = Vector2.one;
        award.transform.localScale = Vector3.one;
        //改变金钱
        AddAllCoin();
        // The prefab is destroyed after 5 s, independently of the tick-up it started.
        Destroy(award, 5);
    }
    /// <summary>
    /// 如果是新手存储提醒的
    /// </summary>
    void TaoShengJiangLi()
    {
        // GameWinOrLose 0 plays the lose sound and hides the win frame; any other value counts as
        // a win.
        if (PlayerAccountDB.GetGameWinOrLose == 0)
        {
            VoiceContorller.Instence.PlayBianPangOrLose();
            TaoShengJiangliKuang.SetActive(false);
        }
        else
        {
            VoiceContorller.Instence.PlayBianShouOrWin();
            TaoShengJiangliKuang.SetActive(true);
            // Only from the second win on does a win grant special coins: 30 are added to the
            // account at once and IsCoin is set false. The first win shows the fish award instead.
            if (PlayerAccountDB.GetWinCount > 1)
            {
                CreatAward(2);
                AwardCoin = 30;
                IsCoin = false;
                PlayerAccountDB.AddSpecail(30);
                AwardSpecailCoinObj.SetActive(true);
                AwardFishObj.SetActive(false);
            }
            else
            {
                AwardSpecailCoinObj.SetActive(false);
                AwardFishObj.SetActive(true);
            }
        }
    }
    /// <summary>
    /// 排行榜的点击
    /// </summary>
    public void RankListClick()
    {
        VoiceContorller.Instence.PlayDiJi();
        Debug.Log("查看排行榜");
    }
    /// <summary>
    /// 分享你的游戏
    /// </summary>
    public string ShareDirc;
    public string Title;
    public void ShareClick()
    {
        VoiceContorller.Instence.PlayDiJi();
        if (PlayerAccountDB.SettingLaunguage == 1)
        {
            // BestTime is in milliseconds, and integer division gives whole seconds, so 75300 is
            // shared as 75s; this method only fills ShareDirc and Title.
            ShareDirc = "我在《海底逃亡》中走位风骚，成功躲开重重危机，生存时间超过了" + BestTime / 1000 + "s ，快来挑战我吧！";
            Title = "海底逃亡";
        }
        else
        {
            ShareDirc = "I have survived more than " + BestTime / 1000 + "s in <Running Fish> games! Welcome everyone to challenge";
            Title = "RunningFish";
        }
    }
    /// <summary>
    /// 返回主界面
    /// </summary>
    public void ReturnMainClick()
    {
        VoiceContorller.Instence.PlayDiJi();
        SceneManager.LoadScene("Level_01");
    }
    /// <summary>
    /// 打开我的鱼箱
    /// </summary>
    public void FishBoxClick()
    {
        VoiceContorller.Instence.PlayDiJi();
        SceneManager.LoadScene("Level_Shop");
    }
    /// <summary>
    /// 看广告加金币
    /// </summary>
    public void LookAdAddCoin()
    {
        VoiceContorller.Instence.PlayDiJi();
        Debug.Log("看广告加金币");

    }
    public AdEnum adEnum;
    /// <summary>
    /// 强制再来一局
    /// </summary>
    public void LookAdOneMoreClick()
    {
    }
    /// <summary>
    /// 再来一局
    /// </summary>
    public void OneMoreClick()
    {
        VoiceContorller.Instence.PlayDiJi();
        SceneManager.LoadScene("MainScene");
    }
    /// <summary>
    /// 广告获得双倍奖励
    /// </summary>
    public void LookAdGetDouble()
    {
        VoiceContorller.Instence.PlayDiJi();
    }
    /// <summary>
    /// 获得单倍奖励
    /// </summary>
    public void GetSingleAward()
    {
        VoiceContorller.Instence.PlayDiJi();
        // Pays the task award once through prefab 1. Setting AGetAward to 0 makes the next
        // JudgeTask show the award as taken, and the double-award ad button is offered.
        AwardCoin = PlayerAccountDB.GetCurrentTaskAwardCoin;
        CreatAward(1);
        PlayerAccountDB.SetAGetAward(0);//已经获取了奖励
        JingDuObj.SetActive(false);
        DoubleAwardObj.SetActive(true);
        GetAwargObj.SetActive(false);
        LoseObj.SetActive(false);
    }
    /// <summary>
    /// 增加金币
    /// </summary>
    public void AddAllCoin()
    {
        // If this is called again before AwardCoin runs out, a second AddCoin repeat runs
        // alongside the first until the first CancelInvoke stops both.
        Invoke("AddCoinAdSucc", 0.8f);
    }
    /// <summary>
    /// 增加金币
    /// </summary>
    public void AddCoin()
    {
        // AwardCoin 7 credits one unit on each of the first 7 calls, 0.1 s apart, and the eighth
        // call, finding 0, cancels the repeat.
        if (AwardCoin > 0)
        {
            if (IsCoin)
            {
                PlayerAccountDB.AddCoin(1);
                CoinText.text = PlayerAccountDB.CoinCount.ToString();
                AwardCoin--;
                VoiceContorller.Instence.PlayCoin();
            }
            else
            {
                PlayerAccountDB.AddSpecail(1);
                SpecailCoinText.text = PlayerAccountDB.SpecailCoin.ToString();
                AwardCoin--;
                VoiceContorller.Instence.PlaySPecailCoin();
            }
        }
        else
        {
            CancelInvoke("AddCoin");
        }
    }
    public void AddCoinAdSucc()
    {
        // The first tick fires immediately, then every 0.1 s.
        InvokeRepeating("AddCoin", 0.0f, 0.1f);
    }
}
