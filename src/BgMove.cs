/*
 * Moves a background RectTransform up during a descent phase and back down during a return phase.
 * ResetData starts BackGroundMove on a 0.02 s repeat, and Down raises the background's local y by
 * BgSpeed each tick until dis, which is y minus 1100, reaches canDepth metres of 100 units each.
 * After that it schedules ComeBack, which sets isBack. From then on each tick lowers y by 14, plus
 * a growing extra when IsAddSpeed is set, until y clamps at 386 and UI_GameController.isStart is
 * cleared. LoadAd sets canDepth, canNetFish and the bonus box before a dive.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 背景控制
/// </summary>
public class BgMove : MonoBehaviour
{
    /// <summary>
    /// Overwritten by each instance's Awake, so other scripts reach whichever instance awoke last.
    /// </summary>
    public static BgMove Instence = null;
    [Tooltip("背景")]
    public RectTransform m_bg;
    [Tooltip("深度文本")]
    public Text m_DepthTest;
    [Tooltip("回走")]
    public bool isBack;
    [Tooltip("当前距离")]
    public float dis;
    [Tooltip("UI")]
    public UI_GameController m_UI_GameController;
    [Tooltip("移动速度")]
    public float moveSpeed = 1;
    public int BGAddSpeed = 20;
    public int BgSpeed = 20;
    public int StartSpeed = 50;
    /// <summary>
    /// 回走时底部的递减值
    /// </summary>
    float GouHuiAddSpeed;
    [Tooltip("开始的位置")]
    public Vector3 startPst = new Vector3(0, 1846, 0);
    [Tooltip("可以下沉多少")]
    public int canDepth = 30;
    [Tooltip("可以网几条鱼")]
    public int canNetFish = 3;
    public bool IsAddSpeed;
    public bool IsStop;
    public bool IsCanControllerDrag;
    public GameObject m_DepthTextObj;
    [Tooltip("到底后计时")]
    public float timer;
    public bool IsLengthAdd;
    public bool IsLengthDown;
    public bool IsReturnCenter;
    public float downTimer;
    private void Awake()
    {
        Instence = this;
    }
    void Start()
    {
        m_UI_GameController = UI_GameController.Instence;
        ResetData();
    }
    public void ResetData()
    {
        // downTimer, timer, BgSpeed and IsStop are not reset here and carry their values into the
        // next round.
        isBack = false;
        dis = 0;
        IsLengthAdd = false; GouHuiAddSpeed = 0; IsAddSpeed = false;
        IsCanControllerDrag = false; IsLengthAdd = false; IsLengthDown = false;
        IsReturnCenter = false;
        startPst = new Vector3(0, 1846, 0);
        m_DepthTextObj.SetActive(false);
        // Cancelling first keeps repeated ResetData calls from stacking several BackGroundMove
        // repeats, which would multiply the scroll speed.
        CancelInvoke("BackGroundMove");
        InvokeRepeating("BackGroundMove", 0, 0.02f);
    }
    private void BackGroundMove()
    {
        if (m_UI_GameController.isStart)
        {
            // Descent continues while depth in metres is below canDepth; with canDepth 30 it stops
            // once dis reaches 3000, that is local y 4100.
            if ((dis / 100f) < canDepth)
            {
                downTimer++;
                //背景向下移动
                Down();
            }
            else if (isBack)
            {
                m_DepthTextObj.SetActive(false);
                timer += Time.deltaTime;
                // Both checks repeat on every tick once their mark is crossed: at or below 1540
                // IsLengthDown is raised and SetXianAndGouPansent(true) is sent, and below 1000
                // ShowPlayer is also called and IsReturnCenter set.
                if (m_bg.transform.localPosition.y < 1000)
                {
                    m_UI_GameController.ShowPlayer();
                    IsReturnCenter = true;
                }
                if (m_bg.transform.localPosition.y <= 1540)
                {
                    IsLengthDown = true;
                    UI_GameController.Instence.SetXianAndGouPansent(true);
                }
                if (m_bg.transform.localPosition.y > 386)
                {

                    // With IsAddSpeed the step grows by 3 per tick, giving 17, 20, 23 and so on;
                    // while IsStop is set the background holds still, and only ResetData clears
                    // GouHuiAddSpeed.
                    if (IsAddSpeed)
                    {
                        if (!IsStop)
                        {
                            GouHuiAddSpeed += 3;
                            m_bg.transform.localPosition = new Vector3(m_bg.transform.localPosition.x, m_bg.localPosition.y - 14 - GouHuiAddSpeed, 0);
                        }
                    }
                    else
                    {
                        m_bg.transform.localPosition = new Vector3(m_bg.transform.localPosition.x, m_bg.localPosition.y - 14, 0);
                    }
                }
                else
                {
                    // Snapping to exactly 386 discards any overshoot from a large step, and
                    // clearing isStart stops all movement until isStart is set again.
                    m_bg.transform.localPosition = new Vector3(m_bg.transform.localPosition.x, 386, 0);
                    m_UI_GameController.isStart = false;
                }
            }
            else
            {
                // Every 0.02 s tick in this state schedules another ComeBack, about ten before the
                // first fires; ComeBack cancels the rest, and once isBack is true no more are
                // scheduled.
                Invoke("ComeBack", 0.2f);
            }
        }
        else
        {
            // Between rounds the background is pinned at 386, the same y the return phase ends on.
            m_bg.transform.localPosition = new Vector3(m_bg.transform.localPosition.x, 386, 0);
        }
    }
    /// <summary>
    /// 背景向下移动
    /// </summary>
    private void Down()
    {
        // BgSpeed is recomputed by SetSpeed after the move, so each step uses the speed chosen on
        // the previous tick.
        m_bg.transform.localPosition = new Vector3(m_bg.transform.localPosition.x, m_bg.localPosition.y + BgSpeed, 0);
        // These marks match the ones the return phase tests on the way down: from 1000 up
        // SetXianAndGouPansent(false) and IsLengthAdd, from 1540 up SetCanvasParent, both resent
        // every tick above them.
        if (m_bg.transform.localPosition.y >= 1000)
        {
            UI_GameController.Instence.SetXianAndGouPansent(false);
            IsLengthAdd = true;
        }
        if (m_bg.transform.localPosition.y >= 1540)
        {
            UI_GameController.Instence.SetCanvasParent();
        }
        //显示背景距离
        dis = m_bg.localPosition.y - 1100;
        SetSpeed();
    }
    /// <summary>
    /// 到顶端的停止,钩子碰到后钓起鱼的时候停止，此为一瞬间
    /// </summary>
    public void SetStopBgMove()
    {
        // Only the IsAddSpeed branch of the return phase honours IsStop; the plain 14-unit step
        // keeps moving. SetNotStop clears the flag 0.6 s later and plays a sound.
        IsStop = true;
        IsReturnCenter = true;
        Invoke("SetNotStop", 0.6f);
    }
    private void SetNotStop()
    {
        VoiceContorller.Instence.PlayJuanXian();
        IsStop = false;
    }
    void SetSpeed()
    {

        // Speed is only recalculated once y is above 1100; before that the previous BgSpeed, whose
        // field default is 20, stays in use.
        if (dis > 0)
        {
            ShowDepth();
            if (canDepth <= 50)
            {
                // The first 5 m run at 123 and the last 5 m before canDepth at 40; the first test
                // wins when both hold, which happens when canDepth is 10 or less.
                if ((dis / 100f) < 5f)
                {
                    BgSpeed = 123;
                }
                else if (canDepth - (dis / 100f) <= 5)
                {
                    BgSpeed = 40;
                }
                else
                {
                    // canDepth 30 gives (30 - 10) * 100 / 20 = 100; integer division truncates.
                    BgSpeed = (canDepth - 10) * 100 / 20;
                }
            }
            else
            {
                if ((dis / 100f) < 5f)
                {
                    BgSpeed = 123;
                }
                else if (canDepth - (dis / 100f) <= 5)
                {
                    BgSpeed = 40;
                }
                else
                {
                    // Deeper limits divide by 40 instead: canDepth 60 gives 50 * 100 / 40 = 125,
                    // and canDepth 53 gives 4300 / 40 = 107.
                    BgSpeed = (canDepth - 10) * 100 / 40;
                }
            }
        }
    }
    void ComeBack()
    {
        CancelInvoke("ComeBack");
        isBack = true;
        IsLengthAdd = false;
        m_DepthTextObj.SetActive(false);
        Gou.Instence.SetBoxCollider(true);
        m_UI_GameController.m_PerfactTx.SetActive(false);
    }
    void ShowDepth()
    {
        IsCanControllerDrag = true;
        m_DepthTest.gameObject.SetActive(true);
        // The cast truncates, so dis 1299 shows -12M.
        m_DepthTest.text = "-" + (int)(dis / 100f) + "M";
    }
    public void LoadAd(int depth)
    {
        GameElementDataTableInfo ElementInfo = LoadGameConfigDB.Instance.GetElementInfo(PlayerAccountDB.GetCurrentFishRodId);
        // DepthLevel 3, depth 0 and AddLength 5 give 30 + 20 + 0 + 5 = 55.
        canDepth = 30 + (PlayerAccountDB.GetDepthLevel - 1) * 10 + depth + ElementInfo.AddLength;
        canNetFish = 3 + PlayerAccountDB.GetNetLevel - 1 + ElementInfo.AddStrength;
        m_UI_GameController.FishRodAddCoin = ElementInfo.AddCoinRate;
        // For a total-depth task each dive credits its full canDepth up front and the task is
        // checked at once.
        if (GameConTask.Instence.m_TaskEnum == TaskEnum.AllDepthCount)
        {
            GameConTask.Instence.CurrentFirstTaskFinishCount += canDepth;
            GameConTask.Instence.CheckTaskRate();
        }
        //生成大宝箱
        int RandBoxPos = Random.Range(-260, 260);
        m_BoxPst = new Vector3(RandBoxPos, -canDepth * 100 - 500, 0);
        CheckBoxShow();
    }
    public GameObject m_Box;
    public Vector3 m_BoxPst;
    /// <summary>
    /// 判断是否可以显示
    /// </summary>
    public void CheckBoxShow()
    {
        int chance = Random.Range(0, 100);
        // The box appears on 5 of 100 draws, and only after more than 20 games; otherwise it is
        // hidden so it does not carry over from an earlier dive.
        if (chance < 5 && PlayerAccountDB.GetPlayGameCount > 20)
        {
            m_Box.SetActive(true);
            m_Box.transform.localPosition = m_BoxPst;
        }
        else
        {
            m_Box.SetActive(false);
        }
    }
}
