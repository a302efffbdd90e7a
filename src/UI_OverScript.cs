/*
 * Runs the end-of-round results panel: on enable it shows total and round coins, the task hint,
 * one of the X2 or X3 reward buttons chosen at random, and the player model with the current rod.
 * A collect click pays the round coins at once; X2 and X3 clicks set adEnum and start a rewarded
 * ad, and those coins are paid in OnEvent_ShowAD_Click when the ad event reports Finished. Paying
 * through AddCoin resets the round, schedules the rating panel and hides this panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 结算场景
/// </summary>
public class UI_OverScript : MonoBehaviour
{
    public Text m_OverAllCoinText;//所有金币
    public Text m_OverCurrentCoinText;//本场获的金币

    private int CurrentCoinNumber;//当前场景获得的金币
    public GameObject m_Player;//玩家
    public Text m_TaskText;//任务提示
    public GameObject m_TaskPage;//任务提示面板
    public GameObject m_DoubleCoin;//翻倍点击按钮
    public GameObject m_ThreeCoin;//3倍动画按钮
    public GameObject m_MainPageTskPanel;//进入主页静态提示面板

    public ControllerPlayerCreat m_ControllerPlayerCreat;//主页玩家控制
    public GameObject m_StarPanel;//评价界面

    /// <summary>
    /// Kept between enables, so when no new task hint is loaded the text of the last loaded task,
    /// or of the default-constructed info, is shown.
    /// </summary>
    private GameTaskDataTableInfo Info = new GameTaskDataTableInfo();//任务提示文本配置
    public List<GameObject> PlayerParentList = new List<GameObject>();//切换玩家list

    public AdEnum adEnum;//当前广告的类型
    private void OnEnable()
    {
        // ShowText must run first: it sets CurrentCoinNumber, which AddCoin later multiplies.
        ShowText();
        ShoeTaskDirction();
        SetCurrentPlayerShow();
        m_MainPageTskPanel.SetActive(false);
    }
    /// <summary>
    /// The ad listener is added once here and not removed, so it stays attached across every enable
    /// and disable of the panel.
    /// </summary>
    private void Start()
    {
        //监听事件
        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);
    }
    /// <summary>
    /// 监听播放广告后的响应事件
    /// </summary>
    /// <param name="arg0"></param>
    private void OnEvent_ShowAD_Click(ShowResult_Ad arg0)
    {
        if (arg0 == ShowResult_Ad.Finished)
        {
            print("广告成功");//这里应该见面播放广告（X2，X3）的调取
            // Only the X2 and X3 types pay here; for Collect_Over a Finished event only resets
            // adEnum, since ClickCollect pays through AddCoin(1) itself.
            if (adEnum == AdEnum.CollectX2_Over)
            {
                AddCoin(2);
            }
            else if (adEnum == AdEnum.CollectX3_Over)
            {
                AddCoin(3);
            }

            // Reset so that a later Finished event cannot pay the same multiplier a second time.
            adEnum = AdEnum.None;
        }
    }
    /// <summary>
    /// 显示任务方向指示
    /// </summary>
    private void ShoeTaskDirction()
    {
        // A task hint is loaded and its page shown only when GetTaskGot is 0.
        if (PlayerAccountDB.GetTaskGot == 0)
        {
            Info = LoadGameConfigDB.Instance.GetTaskInfo(PlayerAccountDB.GetFinishTaskId);
            m_TaskPage.SetActive(true);
        }
        else
        {
            m_TaskPage.SetActive(false);
        }

        m_TaskText.text = Info.EnDirection;
        // Range with int bounds returns 0 to 99, so 31 to 99 (69 of 100) shows the X2 button and 0
        // to 30 (31 of 100) the X3 button.
        int chance = UnityEngine.Random.Range(0, 100);
        if (chance > 30)//按百分比来
        {
            m_DoubleCoin.SetActive(true);
            m_ThreeCoin.SetActive(false);
        }
        else
        {
            m_DoubleCoin.SetActive(false);
            m_ThreeCoin.SetActive(true);
        }
        UI_GameController.Instence.m_UIObj.SetActive(true);
    }
    /// <summary>
    /// 设置当前玩家显示
    /// </summary>
    public void SetCurrentPlayerShow()
    {
        // Player 7 uses the first parent in PlayerParentList; every other ID uses the second.
        if (PlayerAccountDB.GetCurrentPlayerId == 7)
        {
            PlayerParentList[0].SetActive(true);
            PlayerParentList[1].SetActive(false);
            ShowFishRodPlayer(PlayerParentList[0].transform);
        }
        else
        {
            PlayerParentList[0].SetActive(false);
            PlayerParentList[1].SetActive(true);
            ShowFishRodPlayer(PlayerParentList[1].transform);
        }
    }
    /// <summary>
    /// 这是鱼竿控制显示
    /// </summary>
    /// <param name="tra"></param>
    private void ShowFishRodPlayer(Transform tra)//传父物体的tran
    {
        // The previously shown model is hidden before m_Player is reassigned, so only one rod
        // model stays visible.
        m_Player.SetActive(false);
        // The rod ID is used directly as the child index, e.g. rod 3 selects child 3, the fourth
        // child.
        m_Player = tra.GetChild(PlayerAccountDB.GetCurrentFishRodId).gameObject;//获取当前鱼竿
        m_Player.SetActive(true);
    }

    /// <summary>
    /// 文本显示
    /// </summary>
    private void ShowText()
    {
        CurrentCoinNumber = PlayerAccountDB.GetCurrentCoin;
        // C0 is currency format with no decimals in the current culture, e.g. 1234 becomes $1,234
        // under en-US.
        m_OverAllCoinText.text = string.Format("{0:C0}", PlayerAccountDB.GetAllCoin);//数据导入文本
        m_OverCurrentCoinText.text = string.Format("{0:C0}", CurrentCoinNumber);
    }
    /// <summary>
    /// 点击普通领取
    /// </summary>
    public void ClickCollect()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        //umeng+Admod
        adEnum = AdEnum.Collect_Over;
        // Ads are considered only after more than 10 games; then, with GetHaveAds 0, values 41 to
        // 99 (59 of 100) call Cone, otherwise a Finished ad event is sent at once.
        if (PlayerAccountDB.GetPlayGameCount > 10)
        {
            int chance = UnityEngine.Random.Range(0, 100);
            if (PlayerAccountDB.GetHaveAds == 0 && chance > 40)
            {
                AdmobModeCeShi.Instence.Cone();
            }
            else
            {
                SendCommonEvent.Instance.SendEvent_AD(ShowResult_Ad.Finished);
            }
        }

        // Paid whichever ad branch ran above.
        AddCoin(1);

    }
    /// <summary>
    /// 点击X2按钮
    /// </summary>
    public void ClickDoubleBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        adEnum = AdEnum.CollectX2_Over;
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.Collect_OverX2();
        }
        print("标记1+激励视频方法触发");
        AdmobModeCeShi.Instence.Jone();//通过计数方式触发激励视频广告
        UI_UnityAds.Instance.CurrentAdEnum = AdEnum.CollectX2_Over;
    }
    public void ClickThreeBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        adEnum = AdEnum.CollectX3_Over;
        AdmobModeCeShi.Instence.Jone();
        UI_UnityAds.Instance.CurrentAdEnum = AdEnum.CollectX3_Over;
    }
    /// <summary>
    /// 添加金币的方法
    /// </summary>
    /// <param name="rate"></param>
    private void AddCoin(int rate)
    {
        // e.g. 150 round coins at rate 3 become 450, which is credited and also kept in
        // CurrentCoinNumber.
        CurrentCoinNumber = CurrentCoinNumber * rate;
        UI_GameController.Instence.RepatingAddCoin(CurrentCoinNumber, true);
        m_MainPageTskPanel.SetActive(true);
        GameConTask.Instence.LoadTask();
        if (PlayerAccountDB.GetYetAddOffLineCoin == 0)
        {
            PlayerAccountDB.SetYetAddOffLineCoin(1);
        }
        UI_GameController.Instence.m_TXYuPiao.SetActive(true);
        ResatData();   //进入新场景后要执行的操作后执行，并优化流程
        // Scheduled before this object is hidden on the next line.
        Invoke("ShowStarPanel", 0.5f);
        this.gameObject.SetActive(false);
    }
    private void ResatData()
    {
        m_ControllerPlayerCreat.CreatPlayer();
        BgMove.Instence.ResetData();
        UI_GameController.Instence.ResetData();
    }
    /// <summary>
    /// 评价第一次出现 ，在游戏第8局和第30局，而且没有评价过
    /// </summary>
    private void ShowStarPanel()
    {
        // The rating panel shows at game 8 always and at game 30 only if GetGoComment is 0; any
        // other count hides it.
        if (PlayerAccountDB.GetPlayGameCount == 8)
        {
            m_StarPanel.SetActive(true);
        }
        else if (PlayerAccountDB.GetPlayGameCount == 30)
        {
            if (PlayerAccountDB.GetGoComment == 0)
            {
                m_StarPanel.SetActive(true);
            }
        }
        else
        {
            m_StarPanel.SetActive(false);
        }

    }
}
