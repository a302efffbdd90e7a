/*
 * Runs one fishing round's main screen and its payout, as a Unity singleton reached through
 * Instence. A first tap on the panel starts a power meter that swings every 0.02 s. A second tap
 * grades the meter into a depth bonus and calls ClickStart, which hands the bonus to BgMove and
 * schedules the player poses. CloseYuXian, guarded by isOver, ends the round: CreatFinishCoin
 * chains repeating invokes CreatCoin, then CreatRate, then a final ShowCurrentCoinText(0) that
 * stores the earnings and opens the next panel. Upgrade buttons either spend coins or set adEnum
 * so the ad-finished event grants that upgrade, and ResetData on every OnEnable clears the round
 * state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class UI_GameController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; Close reaches CreatFinishCoin through it rather than through this.
    /// </summary>
    public static UI_GameController Instence = null;

    /// <summary>
    /// ChangeBgMusic switches between these three sources: the third plays at 0.5 while the hook is
    /// down, and the first two play at 0.5 otherwise.
    /// </summary>
    public AudioSource m_audioSourceBG1;
    public AudioSource m_AudioSouceBG2;
    public AudioSource m_AudioSouceBG3;
    public GameObject m_MainBgObj;

    [Tooltip("开始游戏")]
    public bool isStart = false;
    [Tooltip("UIpanel")]
    public GameObject m_UIObj;
    /// <summary>
    /// 角色列表
    /// </summary>
    [Tooltip("角色列表")]
    public List<GameObject> PlayerList = new List<GameObject>();
    public GameObject m_CD;
    [Tooltip("角色父物体，用于隐藏")]
    public GameObject m_Player;
    [Tooltip("鱼线和鱼钩")]
    public GameObject m_YuXianAndGou;
    /// <summary>
    /// 抛得最远的鱼们
    /// </summary>
    public List<int> FishList = new List<int>();
    /// <summary>
    /// 抛得最远的珍稀
    /// </summary>
    public List<int> SpecialFishList=new List<int>();
    /// <summary>
    /// 抛得最远的稀有鱼们
    /// </summary>
    public List<int> RateFishList = new List<int>();

    /// <summary>
    /// Direction of the power meter in AddEnemgy: true while rising, false while falling; ResetData
    /// sets it back to rising.
    /// </summary>
    private bool isAdd = true;
    /// <summary>
    /// 抓取的图片列表
    /// </summary>
    public List<GameObject> FishPicListObj = new List<GameObject>();

    [Tooltip("能量图")]
    public Image m_EnegyImage;
    /// <summary>
    /// 拥有的鱼ID
    /// </summary>
    public List<int> OwnFishList = new List<int>();
    /// <summary>
    /// 喜新鱼
    /// </summary>
    public List<int> NewFishList = new List<int>();
    /// <summary>
    /// 刚获得的新鱼
    /// </summary>
    public List<int> CurrentNewFishList = new List<int>();
    /// <summary>
    /// 临时的新鱼表
    /// </summary>
    public List<int> LinShiCurrentNewFishList = new List<int>();

    [Tooltip("开始抽取能量值")]
    public bool isStartChouQuEnegy;
    [Tooltip("能否点击背景开始游戏")]
    public bool NotCanClickPanel;
    [Tooltip("能量描述")]
    public Text m_text;
    [Tooltip("钓中鱼的数量比")]
    public Text m_FishCountText;
    /// <summary>
    /// 能量值
    /// </summary>
    [Tooltip("能量值")]
    private float number;
    /// <summary>
    /// The grade's depth bonus (50, 15, 0 or -15), passed to BgMove.LoadAd in ClickStart; 50 also
    /// selects pose index 2 and the perfect effect.
    /// </summary>
    [Tooltip("能量改变值")]
    private int lengthAddNum;

    /// <summary>
    /// 角色父物体集
    /// </summary>
    public List<GameObject> PlayerParentList = new List<GameObject>();
    public GameObject m_ShopPanel;
    public GameObject m_TaskPanel;
    public GameObject m_PicturePanel;
    public GameObject m_OpenBoxPanel;
    public GameObject m_OverPanel;
    public GameObject m_FishHomePanel;
    public GameObject m_ZhiYinPanel;
    public GameObject m_TXYuPiao;
    public bool isOver;

    public Animator m_PstFlyAnimator;



    public GameObject m_CoinPrefab;
    public GameObject m_SpecialFishCoinPrefab;
    public GameObject m_BestFishCoinPrefab;
    public GameObject currentCoinPrefab;
    public Transform m_CoinPansent;

    public Text m_getCoinText;
    public Animator m_CoinAnimator;
    //用来计算动画播放的钱跳动数值
    public int CurrentCoinNumber;
    /// <summary>
    /// Extra percentage added to CurrentCoinNumber in SortFishList, alongside FishRodAddCoin.
    /// </summary>
    public int CurrentAddRate;
    /// <summary>
    /// Running total shown in m_getCoinText during the payout; ShowCurrentCoinText clamps it to
    /// CurrentCoinNumber.
    /// </summary>
    private int AddNumber;
    /// <summary>
    /// Index of the next FishList entry CreatCoin turns into a coin; not the same as
    /// currentFishCount, which holds the clamped catch count.
    /// </summary>
    private int CurrentFishCount;
    private int CurrentRateFishCount;
    public Text m_CurrentCoinText;
    public Text m_DepthNeedText;
    public Text m_NetNeedText;
    public Text m_LostNeedText;
    public Text m_DepthNumText;
    public Text m_NetNumText;
    public Text m_LosNumText;
    /// <summary>
    /// Extra step size the meter gains above 40; each tick adds or removes 0.2 so the meter speeds
    /// up near the top and slows on the way down.
    /// </summary>
    private float AddSpeed;
    /// <summary>
    /// Index into PlayerList of the cast pose shown by ClickStart: 2 after a perfect grade,
    /// otherwise 1.
    /// </summary>
    private int currentPaoGanId;

    public BuySetValue Net_buySetValue;
    public BuySetValue Depth_buySetValue;
    public BuySetValue Lost_buySetValue;
    public Transform m_YuGou;
    public GameObject m_FishPictureObj;
    public GameObject m_RedPic;
    /// <summary>
    /// Percentage bonus applied with CurrentAddRate in SortFishList.
    /// </summary>
    [Tooltip("鱼竿增加金币比例")]
    public int FishRodAddCoin;

    public Transform m_Canvas;
    public Transform m_pansentCanvas;
    public Transform m_pansentBg;
    /// <summary>
    /// Upgrade costs recomputed by CheckNeedMoney; the click handlers compare against the values
    /// from the latest SetTextNumber call.
    /// </summary>
    private int NetNeedMoney;
    public int LengthNeedMoney;
    private int OffLineNeedMoney;

    /// <summary>
    /// Catch count set by ShowFishTest, already clamped to BgMove's canNetFish; RepatingAddCoin
    /// divides fish payouts by it.
    /// </summary>
    private int currentFishCount;
    //平摊的精灵图显示时间
    private int aveAddCoin;

    public Animator m_ZhaoXInagAnimator;

    public ZhiYinPlayer m_ZhiYinPlayer;
    //用来记录当前局赚到的总数值
    public int CurrentAllCoinCount = 0;
    //用来记录当前局剩余未减少的总数值
    public int CurrentAddCoinCount = 0;

    //完美评价特效物体
    public GameObject m_PerfactTx;
    /// <summary>
    /// 评级图
    /// </summary>
    public Image m_PowerImage;
    /// <summary>
    /// 评级动画
    /// </summary>
    public Animator m_PowerAnimator;
    /// <summary>
    /// 评级结果图(底)
    /// </summary>
    public List<Sprite> PowerResultSpriteList = new List<Sprite>();
    /// <summary>
    /// 评级id
    /// </summary>
    private int powerId;

    #region 商业化

    /// <summary>
    /// Counts rounds started through ClickStart; each granted ad upgrade resets it to 0.
    /// </summary>
    public int GameCount = 0;
    /// <summary>
    /// Upgrade waiting on an ad; OnEvent_ShowAD_Click applies it on a finished ad and then sets it
    /// back to None.
    /// </summary>
    public AdEnum adEnum;
    /// <summary>
    /// Makes ZhaoXiang act only once per round; ResetData sets it back to 0.
    /// </summary>
    private int zhaoxiangCount = 0;
    /// <summary>
    /// Earnings before the rate bonus, kept by SortFishList; CreatRate bases each rare-fish amount
    /// on it.
    /// </summary>
    private int DefaultCoinCount = 0;

    #endregion

    /// <summary>
    /// Levels at or above these show the upgrade as maxed in CheckNeedMoney.
    /// </summary>
    public int MaxLengthLevel=60;
    public int MaxStrengthLevel = 60;
    public int MaxOffLineLevel = 60;

    /// <summary>
    /// Interval between coins in CreatFinishCoin.
    /// </summary>
    [Tooltip("加金币时长")]
    private float timer;
    private void Awake()
    {
        Instence = this;
    }
   /// <summary>
   /// Runs the full reset each time the object is enabled, so returning to this screen starts a
   /// fresh round; the listener added here is removed in OnDisable so enable cycles do not stack
   /// handlers that would grant one ad reward several times.
   /// </summary>
   private void OnEnable()
    {
        ResetData();
        m_CurrentCoinText.text = string.Format("{0:C0}", PlayerAccountDB.GetAllCoin);
        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);
    }
    private void OnDisable()
    {
        SystemCommonEvent.Instance.GameUnityADEvent.RemoveListener(OnEvent_ShowAD_Click);
    }
    /// <summary>
    /// Only a finished ad grants anything; adEnum picks which level rises for free, and the costs
    /// and coin text are refreshed afterwards. Other results leave adEnum set.
    /// </summary>
    private void OnEvent_ShowAD_Click(ShowResult_Ad arg0)
    {
        if (arg0 == ShowResult_Ad.Finished)
        {
            print("广告成功");
            if (adEnum == AdEnum.AddLength)
            {
                GameCount = 0;
                PlayerAccountDB.SetDepthLevel();
                SetTextNumber();
                SetDownCoin();
            }
            else if (adEnum == AdEnum.AddStrength)
            {
                GameCount = 0;
                PlayerAccountDB.SetNetLevel();
                SetTextNumber();
                SetDownCoin();
            }
            else if (adEnum == AdEnum.AddOffline)
            {
                GameCount = 0;
                PlayerAccountDB.SetLostLevel();
                SetTextNumber();
                SetDownCoin();
            }
            // Cleared so a later finished ad with no new request grants nothing.
            adEnum = AdEnum.None;
        }
    }

    /// <summary>
    /// Restores the pre-round state: meter, flags, counters and the per-round fish lists. It then
    /// refreshes costs, puts the picture back on the hook, recomputes the new-fish badge and shows
    /// or hides the guide panel.
    /// </summary>
    public void ResetData()
    {
        m_UIObj.SetActive(true);
        isStartChouQuEnegy = false;
        NotCanClickPanel = false;
        m_EnegyImage.fillAmount = 0;
        isAdd = true;
        number = 0;
        AddSpeed = 0;
        isStart = false;
        isOver = false;
        m_PstFlyAnimator.enabled = false;
        m_CD.SetActive(true);
        m_EnegyImage.fillAmount = 0;
        CurrentAddRate = 0;
        CurrentCoinNumber = 0;
        AddNumber = 0;
        CurrentFishCount = 0;
        CurrentRateFishCount = 0;
        FishList.Clear();
        SpecialFishList.Clear();
        RateFishList.Clear();
        CurrentNewFishList.Clear();
        SetTextNumber();
        SetFishPicturePasent();
        CheckHaveNew();
        SetCurrentPlayerShow();
        ShowZhiYin();
        zhaoxiangCount = 0;
    }
    /// <summary>
    /// Ticks every 0.05 s from RepatingAddCoin. Each tick adds the smaller of the per-tick share
    /// and the remainder to the displayed total. Once the remainder is gone, or the share is 0, it
    /// shows the stored balance and stops.
    /// </summary>
    private void OneAddCoin()
    {
        if (CurrentAddCoinCount > 0 && aveAddCoin > 0)
        {
            CurrentAllCoinCount += System.Math.Min(aveAddCoin, CurrentAddCoinCount);
            m_CurrentCoinText.text = string.Format("{0:C0}", CurrentAllCoinCount);
            CurrentAddCoinCount -= aveAddCoin;
        }
        else
        {
            m_CurrentCoinText.text = string.Format("{0:C0}", PlayerAccountDB.GetAllCoin);
            CancelInvoke("OneAddCoin");
        }
    }
    /// <summary>
    /// The coins are credited at once through SetAllCoin, the same delta call the upgrade buttons
    /// make with a negative cost; only the display counts up. For a non-fish payout, 1000 gives 200
    /// per tick over five ticks. Any amount under 5 gives a share of 0, so the first tick just
    /// shows the stored balance.
    /// </summary>
    public void RepatingAddCoin(int num,bool isFish)
    {
        if (isFish)
        {
            if (num == 0 || currentFishCount == 0)
            {
                aveAddCoin = 0;
            }
            else
            {
                // Integer share per caught fish; the last tick adds only the remainder. For example,
                // 1000 over 3 fish gives 333 per tick and then 1, and the final OneAddCoin tick
                // replaces the text with the stored total.
                aveAddCoin = num / currentFishCount;

            }
        }
        else
        {
            aveAddCoin = num / 5;
        }
        // Read before crediting, so the count-up starts from the old balance.
        CurrentAllCoinCount = PlayerAccountDB.GetAllCoin;
        PlayerAccountDB.SetAllCoin(num);
        CurrentAddCoinCount = num;
        InvokeRepeating("OneAddCoin" , 0, 0.05f);

    }
    /// <summary>
    /// 拿新奖励图片
    /// </summary>
    private void SetFishPicturePasent()
    {
        // Clears only the list of references; the picture objects themselves are destroyed by
        // DestoryPicture. The picture is re-parented to the hook with an identity local transform
        // so it rides down with it.
        FishPicListObj.Clear();
        m_FishPictureObj.transform.SetParent(m_YuGou);
        m_FishPictureObj.transform.localPosition = new Vector3(0f, 0f, 0f);
        m_FishPictureObj.transform.localEulerAngles = Vector3.zero;
        m_FishPictureObj.transform.localScale = Vector3.one;
    }
    /// <summary>
    /// 在主页面的角色备份
    /// </summary>
    public void SetCurrentPlayerShow()
    {
    }
    /// <summary>
    /// The child index under tra must match the current rod id. The chosen rod's PlayerList
    /// replaces this one, and the pose loops below index it from 0 to 3, so it needs at least four
    /// entries.
    /// </summary>
    public void ShowFishRodPlayer(Transform tra)
    {
        m_Player.SetActive(false);
        m_Player = tra.GetChild(PlayerAccountDB.GetCurrentFishRodId).gameObject;
        PlayerList = m_Player.GetComponent<ControllerFishRod>().PlayerList;
        m_Player.SetActive(true);

    }
    /// <summary>
    /// 切换背景音乐
    /// </summary>
    private void ChangeBgMusic(bool isdown)
    {
        // The setting only enables or disables the sources; the volumes below decide which track
        // is heard, with isdown true while the hook is underwater.
        if (PlayerAccountDB.SettingMusic == 0)
        {
            m_audioSourceBG1.enabled = false;
            m_AudioSouceBG2.enabled = false;
            m_AudioSouceBG3.enabled = false;
        }
        else
        {
            m_audioSourceBG1.enabled = true;
            m_AudioSouceBG2.enabled = true;
            m_AudioSouceBG3.enabled = true;
        }
        if(isdown)
        {
            m_AudioSouceBG3.volume = 0.5f;
            m_audioSourceBG1.volume = 0f;
            m_AudioSouceBG2.volume = 0f;

        }
        else
        {
            m_AudioSouceBG3.volume = 0f;
            m_audioSourceBG1.volume = 0.5f;
            m_AudioSouceBG2.volume = 0.5f;
        }
    }
    /// <summary>
    /// Reloads the owned and new lists from storage. The stored flag, and with it the red badge, is
    /// set only when there is more than one new entry; one or none clears it.
    /// </summary>
    public void CheckHaveNew()
    {
        OwnFishList = OwnFisnIdDB.Instance.GetDict();
        NewFishList = NewFishDB.Instance.GetDict();

        if (NewFishList.Count>1)
        {
            PlayerAccountDB.SetHaveNewFish(1);
        }
        else
        {
            PlayerAccountDB.SetHaveNewFish(0);
        }
        if (PlayerAccountDB.GetHaveNewFish == 1)
        {
            m_RedPic.SetActive(true);

        }
        else
        {
            m_RedPic.SetActive(false);
        }
    }
    /// <summary>
    /// Runs every 0.02 s while the meter is active. Below 40 it moves 1 per tick. From 40 up the
    /// steps grow to 1.2, 1.4, 1.6 and so on, so after 19 such ticks it reads about 97, then about
    /// 102, which is clamped to 100 and reverses. Falling, the speed drops back by 0.2 per tick,
    /// giving about 95.2 and then 90.6. At 0 it restarts upward, so the perfect window above 95
    /// lasts only a few ticks per swing.
    /// </summary>
    private void AddEnemgy()
    {
        if (isStartChouQuEnegy)
        {
            if (isAdd)
            {
                if(number>=100)
                {
                    isAdd = false;
                    number = 100;
                }
               else if(number<40)
                {
                    number++;
                }
                else
                {
                    AddSpeed += 0.2f;
                    number += 1 + AddSpeed;
                }
            }
            else
            {
                
                if(number>=40)
                {
                    AddSpeed -= 0.2f;
                    if(AddSpeed<0)
                    {
                        AddSpeed = 0;
                    }
                    number -= 1 + AddSpeed;


                }
                else if (number > 0)
                {
                    number--;
                }
                else
                {
                    isAdd = true;
                    number = 0;
                    AddSpeed = 0;
                }

            }
            m_EnegyImage.fillAmount = number / 100f;


        }
       
    }
    public void SetDownCoin()
    {
        m_CurrentCoinText.text = string.Format("{0:C0}",PlayerAccountDB.GetAllCoin);
    }
    /// <summary>
    /// Costs are computed first because the cost texts use them. Depth shows 30 m at level 1 plus
    /// 10 m per level, and the net count shows 3 at level 1 plus one per level. The offline rate is
    /// 6.8·2.72^(0.2075·level) truncated, giving "+8$/Min" at level 1.
    /// </summary>
    public void SetTextNumber()
    {
        CheckNeedMoney();
        m_DepthNeedText.text = string.Format("{0:C0}", LengthNeedMoney);
        m_NetNeedText.text = string.Format("{0:C0}", NetNeedMoney);
        m_LostNeedText.text = string.Format("{0:C0}", OffLineNeedMoney);
        m_DepthNumText.text = (30 + (PlayerAccountDB.GetDepthLevel-1) * 10).ToString()+ "m";
        m_NetNumText.text = (3 + PlayerAccountDB.GetNetLevel-1).ToString()+"Fish";
        m_LosNumText.text ="+"+((int) (6.8f * Mathf.Pow(2.72f, 0.2075f *PlayerAccountDB.GetLostLevel))).ToString()+"$/Min";
    }
    /// <summary>
    /// Each cost is 228·2.72^(0.2232·level) truncated to int, so level 1 costs 285 and each level
    /// costs about 25% more. Each button then shows as maxed at its cap, as unaffordable when the
    /// cost exceeds the balance, or as buyable.
    /// </summary>
    private void CheckNeedMoney()
    {

        int depth = PlayerAccountDB.GetDepthLevel;
        int net = PlayerAccountDB.GetNetLevel;
        int Lost = PlayerAccountDB.GetLostLevel;
        LengthNeedMoney = (int)(228 * Mathf.Pow(2.72f, 0.2232f *depth));
        NetNeedMoney = (int)(228 * Mathf.Pow(2.72f, 0.2232f * net));
        OffLineNeedMoney= (int)(228 * Mathf.Pow(2.72f, 0.2232f * Lost));

        if (depth >= MaxLengthLevel)
        {
            Depth_buySetValue.CheckCanBuy(false,true,0);
        }
        else if (LengthNeedMoney > PlayerAccountDB.GetAllCoin)
        {
            Depth_buySetValue.CheckCanBuy(false,false,LengthNeedMoney);
        }
        else
        {
            Depth_buySetValue.CheckCanBuy(true,false, LengthNeedMoney);
        }
        if (net >= MaxStrengthLevel)
        {
            Net_buySetValue.CheckCanBuy(false, true, NetNeedMoney);
        }
        else if (NetNeedMoney > PlayerAccountDB.GetAllCoin)
        {
            Net_buySetValue.CheckCanBuy(false,false, NetNeedMoney);

        }
        else
        {
            Net_buySetValue.CheckCanBuy(true,false, NetNeedMoney);
        }
        if (Lost >= MaxOffLineLevel)
        {
            Lost_buySetValue.CheckCanBuy(false, true, OffLineNeedMoney);
        }
        else if (OffLineNeedMoney > PlayerAccountDB.GetAllCoin)
        {
            Lost_buySetValue.CheckCanBuy(false,false, OffLineNeedMoney);

        }
        else
        {
            Lost_buySetValue.CheckCanBuy(true,false, OffLineNeedMoney);
        }
    }
    /// <summary>
    /// Counts the round, loads the task and fish data and passes the grade bonus to BgMove before
    /// hiding the menu UI. It then shows the cast pose. CanStart raises isStart after 0.6 s, and
    /// ClosePlayer switches back to pose 0 after 1 s.
    /// </summary>
    public void ClickStart()
    {
        PlayerAccountDB.SetPlayAllGameCount();
        GameCount++;
        GameConTask. Instence.LoadTask();
        m_TXYuPiao.SetActive(false);
        ControllerCreatFish.Instence.LoadDB();
       BgMove. Instence.LoadAd(lengthAddNum);
        m_UIObj.SetActive(false);
        m_CD.SetActive(false);
        if(lengthAddNum == 50)
        {
            currentPaoGanId = 2;
            m_PerfactTx.SetActive(true);
        }
        else
        {
            currentPaoGanId = 1;
            m_PerfactTx.SetActive(false);

        }
        for (int i=0;i< 4;i++)
        {
            if (i == currentPaoGanId)
            {
                PlayerList[i].SetActive(true);

            }
            else
            {
                PlayerList[i].SetActive(false);
            }
        }
        Invoke("CanStart", 0.6f);
        Invoke("ClosePlayer", 1f);
     
    }
    private void CanStart()
    {
        isStart = true;

    }
    /// <summary>
    /// Shows the catch counter from 0, and gives BgMove a start position 800 units above this
    /// object's local position.
    /// </summary>
    private void ClosePlayer()
    {
        m_FishCountText.gameObject.SetActive(true);
        ShowFishTest(0);
        BgMove.Instence.m_DepthTextObj.SetActive(true);
        BgMove.Instence.startPst = this.transform.localPosition + new Vector3(0f, 800f, 0f);
        for (int i = 0; i < 4; i++)
        {
            if (i == 0)
            {
                PlayerList[i].SetActive(true);

            }
            else
            {
                PlayerList[i].SetActive(false);
            }
        }

    }
    /// <summary>
    /// The count is clamped to BgMove's canNetFish; for example 5 caught with a limit of 3 shows "3
    /// / 3" and stores 3 for the payout split.
    /// </summary>
    public void ShowFishTest(int count)
    {
        if (count > BgMove.Instence.canNetFish)
        {
            count = BgMove.Instence.canNetFish;
        }
       currentFishCount = count;
        m_FishCountText.text = count + " / " + BgMove.Instence.canNetFish ;
    }
    /// <summary>
    /// 掉在水面玩家去抓鱼
    /// </summary>
    public void ShowPlayer()
    {
        // Shows pose 3 when the hook reaches the surface, ends the round through CloseYuXian, and
        // returns to pose 0 after 2 s.
        VoiceContorller.Instence.PlayChushui();
        for (int i=0;i<4;i++)
        {
            if (i == 3)
            {
                PlayerList[i].SetActive(true);

            }
            else
            {
                PlayerList[i].SetActive(false);
            }
        }
        m_Player.SetActive(true);
        CloseYuXian();
        Invoke("ReturnIdle",2f);
    }
    /// <summary>
    /// 回到待机状态
    /// </summary>
    private void ReturnIdle()
    {
        for (int i = 0; i < 4; i++)
        {
            if (i == 0)
            {
   
                PlayerList[i].SetActive(true);

            }
            else
            {
                PlayerList[i].SetActive(false);
            }
        }

    }

    /// <summary>
    /// isOver makes the end sequence, with its repeating coin invokes, run only once per round;
    /// ResetData clears it.
    /// </summary>
    public void CloseYuXian()
    {
        if(!isOver)
        {
        isOver = true;
            m_PstFlyAnimator.enabled = true;
            m_YuXianAndGou.SetActive(false);
            Close();
        }
    }
    /// <summary>
    /// Moves the caught-fish picture from the hook onto the canvas before playing its fly
    /// animation, then starts the payout.
    /// </summary>
    private void Close()
    {
        m_FishPictureObj.transform.SetParent(m_Canvas);
        m_FishPictureObj.transform.localPosition = new Vector3(-20f, 60f, 0f);
        m_FishPictureObj.transform.localEulerAngles = Vector3.zero;
        m_FishPictureObj.transform.localScale = Vector3.one;
        m_FishPictureObj.GetComponent<Animator>().Play("PictureFly");
        Instence.CreatFinishCoin();
    }
    /// <summary>
    /// 设置线和钩到ui父物体
    /// </summary>
    /// <param name="isback"></param> 回到未开始模式
    /// 
    public void SetXianAndGouPansent(bool isback)
    {
        // isback true returns the line and hook to the background at y -840 with the surface
        // music. False switches to the underwater track, shows the line and turns the hook's box
        // collider off.
        ChangeBgMusic(!isback);
        if (isback)
        {
            m_YuXianAndGou.transform.SetParent(m_pansentBg);
            m_YuXianAndGou.transform.localScale = Vector3.one;
            m_YuXianAndGou.transform.localPosition = new Vector3(0, -840, 0f);
        }
        else
        {
            m_YuXianAndGou.SetActive(true);
            Gou.Instence.SetBoxCollider(false);
        }

    }
    /// <summary>
    /// Mirrors the background placement at y +840 under the canvas parent.
    /// </summary>
    public void SetCanvasParent()
    {
        m_YuXianAndGou.transform.SetParent(m_pansentCanvas);
        m_YuXianAndGou.transform.localScale = Vector3.one;
        m_YuXianAndGou.transform.localPosition = new Vector3(0, 840, 0f);
    }
    /// <summary>
    /// Uses the cost from the last SetTextNumber call. Without enough coins it records AddLength as
    /// pending and requests an ad, and the level rises later in OnEvent_ShowAD_Click. The upgrade
    /// sound plays in both cases.
    /// </summary>
    public void ClickAddDepth()
    {

        if (LengthNeedMoney <= PlayerAccountDB.GetAllCoin)
        {
            PlayerAccountDB.SetAllCoin(-LengthNeedMoney);
            PlayerAccountDB.SetDepthLevel();
            SetTextNumber();
            SetDownCoin();
        }
        else
        {
            adEnum = AdEnum.AddLength;
            AdmobModeCeShi.Instence.Jone();
            UI_UnityAds.Instance.CurrentAdEnum = AdEnum.AddLength;


        }
        VoiceContorller.Instence.PlayShengJi();
    }
    /// <summary>
    /// Same flow as ClickAddDepth for the net level, with AddStrength as the pending ad.
    /// </summary>
    public void ClickAddNet()
    {
        if (NetNeedMoney <= PlayerAccountDB.GetAllCoin)
        {
            PlayerAccountDB.SetAllCoin(-NetNeedMoney);
            PlayerAccountDB.SetNetLevel();
            SetTextNumber();
            SetDownCoin();
        }
        else
        {
            adEnum = AdEnum.AddStrength;
            AdmobModeCeShi.Instence.Jone();
            UI_UnityAds.Instance.CurrentAdEnum = AdEnum.AddStrength;


        }
        VoiceContorller.Instence.PlayShengJi();
    }
    /// <summary>
    /// Same flow for the offline level with AddOffline pending; here the sound plays before the
    /// check.
    /// </summary>
    public void ClickAddLostCoin()
    {
        VoiceContorller.Instence.PlayShengJi();

        if (OffLineNeedMoney <= PlayerAccountDB.GetAllCoin)
        {
            PlayerAccountDB.SetAllCoin(-OffLineNeedMoney);
            PlayerAccountDB.SetLostLevel();
            SetTextNumber();
            SetDownCoin();
        }
        else
        {
            adEnum = AdEnum.AddOffline;
            AdmobModeCeShi.Instence.Jone();
            UI_UnityAds.Instance.CurrentAdEnum = AdEnum.AddOffline;


        }
    }

    /// <summary>
    /// Ignored while the guide value GetFirstGetNewFish is 1. The first tap starts the meter, and
    /// CancelInvoke first keeps repeated taps from stacking invokes. The second tap stops the meter
    /// and locks the panel until ResetData, then grades it. The repeating invoke keeps firing but
    /// does nothing once isStartChouQuEnegy is false.
    /// </summary>
    public void ClickEnegy()
    {
        if (PlayerAccountDB.GetFirstGetNewFish  == 1)
        {
            return;
        }
        if (!NotCanClickPanel)
        {
            m_UIObj.SetActive(false);
            VoiceContorller.Instence.PlayDianjiBtn();
            if (!isStartChouQuEnegy)
            {
                isStartChouQuEnegy = true;
                CancelInvoke("AddEnemgy");

                InvokeRepeating("AddEnemgy", 0f, 0.02f);
            }
            else
            {

                isStartChouQuEnegy = false;
                NotCanClickPanel = true;


                // Grades by strict thresholds: above 95 gives +50 and powerId 0, above 80 gives
                // +15, above 25 gives 0, and anything else gives -15. A reading of 88 gives +15M
                // and powerId 1. PowerResultSpriteList needs four sprites for powerId 0 to 3.
                if (number > 95)
                {

                    m_text.text = "+50M";
                    lengthAddNum = 50;
                    m_EnegyImage.fillAmount = 1;
                    powerId = 0;
                    VoiceContorller.Instence.PlayPerfact();
                    if(GameConTask.Instence.m_TaskEnum ==  TaskEnum.PowerSliderPerfact)
                    {
                        GameConTask.Instence.CurrentFirstTaskFinishCount++;
                        GameConTask.Instence.CheckTaskRate();
                    }
                   
                }
                else if (number > 80)
                {
                    m_text.text = "+15M";
                    lengthAddNum = 15;
                    powerId = 1;
                    VoiceContorller.Instence.PlayGreat();

                }
                else if (number > 25)
                {
                    m_text.text = string.Empty;
                    lengthAddNum = 0;
                    powerId = 2;
                    VoiceContorller.Instence.PlayGood();

                }
                else
                {
                    m_text.text = "-15M";
                    lengthAddNum = -15;
                    powerId = 3;
                    VoiceContorller.Instence.PlayBad();

                }
                m_PowerImage.sprite = PowerResultSpriteList[powerId];
                if (powerId > 0)
                {
                    m_PowerAnimator.Play("Power1");
                }
                else
                {
                    m_PowerAnimator.Play("Power0");
                }
                ClickStart();
            }


        }
    }
    /// <summary>
    /// 生成钱
    /// </summary>
    public void CreatFinishCoin()
    {
        // The order matters: new fish are recorded before sorting, and the bonus is applied inside
        // SortFishList before any coin appears. The interval is (count/10 + 1)/count with integer
        // division in the numerator. For example, 5 fish gives 0.2 s and 25 fish gives 0.12 s, so
        // the coins take about count/10 + 1 seconds in total.
        Invoke("DestoryPicture", 1f);
        ControllerCreatFish.Instence.DeleteAll();
        CheckHaveNewFish(FishList);
        SortFishList();

       timer = (float)(FishList.Count / 10+1)/ FishList.Count;
        InvokeRepeating("CreatCoin", 1f,timer);
    }

    /// <summary>
    /// Keeps the base amount, then applies the percentages with multiplication before division. For
    /// example, 1000 with rates 15 and 10 gives 1000·125/100 = 1250. The three bubble sorts order
    /// each list by ascending fish id, which sets the order the coins appear in.
    /// </summary>
    private void SortFishList()
    {
        DefaultCoinCount = CurrentCoinNumber;
        CurrentCoinNumber = (CurrentCoinNumber)* (100 +CurrentAddRate + FishRodAddCoin) / 100;
        if (GameConTask.Instence.m_TaskEnum == TaskEnum.AllEarnToFishMoney)
        {
            GameConTask.Instence.CurrentFirstTaskFinishCount += CurrentCoinNumber;
            GameConTask.Instence.CheckTaskRate();
        }

        for (int i = 0; i < FishList.Count - 1; i++)
        {
            for (int j = 0; j<FishList.Count-1-i; j++)
            {
                if (FishList[j] > FishList[j+1])
                {
                    int minTemp = FishList[j + 1];
                    FishList[j + 1] = FishList[j];
                    FishList[j] = minTemp;

                }

            }
        }
        for (int i = 0; i < SpecialFishList.Count - 1; i++)
        {
            for (int j = 0; j < SpecialFishList.Count - 1 - i; j++)
            {
                if (SpecialFishList[j] > SpecialFishList[j + 1])
                {
                    int minTemp = SpecialFishList[j + 1];
                    SpecialFishList[j + 1] = SpecialFishList[j];
                    SpecialFishList[j] = minTemp;

                }

            }
        }
        for (int i = 0; i < RateFishList.Count - 1; i++)
        {
            for (int j = 0; j < RateFishList.Count - 1 - i; j++)
            {
                if (RateFishList[j] > RateFishList[j + 1])
                {
                    int minTemp = RateFishList[j + 1];
                    RateFishList[j + 1] = RateFishList[j];
                    RateFishList[j] = minTemp;

                }

            }
        }
    }

    /// <summary>
    /// A positive amount adds to the counter, capped at the final earnings. Zero ends the payout:
    /// it stores the earnings, then opens the new-fish photo, else the box panel (clearing its
    /// flag), else the over panel after 0.5 s.
    /// </summary>
    private void ShowCurrentCoinText(int coin)
    {
        if(coin>0)
        {
            AddNumber += coin;
            if(AddNumber>CurrentCoinNumber)
            {
                AddNumber = CurrentCoinNumber;
            }
            m_getCoinText.text = string.Format("{0:C0}", AddNumber);
            m_CoinAnimator.Play("CurrentText");
        }
        else
        {
            PlayerAccountDB.SetCurrentCoin(CurrentCoinNumber);
            AddNumber = CurrentCoinNumber;
            if ( CurrentNewFishList.Count > 0)
            {
                ZhaoXiang();
                 Invoke("ShowNewFishPicture",0.5f);
            }
            else
            {
                m_getCoinText.text = string.Empty;
                if (PlayerAccountDB.GetHaveBox == 1)
                {
                    m_OpenBoxPanel.SetActive(true);
                    PlayerAccountDB.SetHaveBox(0);
                }
                else
                {
                    Invoke("LoadOverScene", 0.5f);
                }
            }
            CancelInvoke("ShowCurrentCoinText");


        }

    }
    /// <summary>
    /// Runs 1 s after the payout starts, removing the caught-fish pictures gathered during the
    /// round.
    /// </summary>
    private void DestoryPicture()
    {
        for (int i = 0; i < FishPicListObj.Count; i++)
        {
            Destroy(FishPicListObj[i]);
        }
        FishPicListObj.Clear();
    }

    /// <summary>
    /// 按照抛出的角度来确定生成金币的位置
    /// </summary>
    private void CreatCoin()
    {
        // Makes one coin per tick. The ShoppingCart type uses the regular prefab and marks only
        // the first coin of each id that is new this round; LinShiCurrentNewFishList tracks the
        // ids already marked. With [4, 4, 7] and 4 new, only the first 4 is marked. SpecailFish
        // uses its own prefab, and other types keep the previous prefab.
        if (CurrentFishCount < FishList.Count)
        {
            VoiceContorller.Instence.PlayPuTongJieSuan();
            GameFishDataTableInfo info = LoadGameConfigDB.Instance.GetFishInfo(FishList[CurrentFishCount]);
            bool isnewF = false;
            if (info.m_FishEnum == FishEnum.ShoppingCart)
            {
                currentCoinPrefab = m_CoinPrefab;
                if (CurrentNewFishList.Contains(FishList[CurrentFishCount]))
                {
                    if (LinShiCurrentNewFishList.Contains(FishList[CurrentFishCount]))
                    {
                        isnewF = false;

                    }
                    else
                    {
                        isnewF = true;
                        LinShiCurrentNewFishList.Add(FishList[CurrentFishCount]);

                    }
                }
            }
            else if(info.m_FishEnum == FishEnum.SpecailFish)
            {
                    currentCoinPrefab = m_SpecialFishCoinPrefab ;
            }
            ShowCurrentCoinText(info.Valuable);
            GameObject obj = Instantiate(currentCoinPrefab, transform.position, Quaternion.identity);
            obj.GetComponent<ChangeImageToNum>().damage = "+$" + info.Valuable.ToString();
            obj.GetComponent<ChangeImageToNum>().isNew =isnewF;
            obj.GetComponent<ChangeImageToNum>().spr = info.m_NewFishSprite;
            obj.transform.SetParent(m_CoinPansent);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            CurrentFishCount++;

        }
        else
        {
            // Rare fish are checked for new ids only now, which also clears
            // LinShiCurrentNewFishList, before the rare-fish phase starts at 0.3 s per coin.
            CheckHaveNewFish(RateFishList);

            InvokeRepeating("CreatRate", 0f, 0.3f);
            CancelInvoke("CreatCoin");

        }
    }
    /// <summary>
    /// Each rare fish adds 115% of the base amount to the counter, for example 1150 when the base
    /// is 1000, though ShowCurrentCoinText caps the total at the final earnings. When the list is
    /// done, it finishes with amount 0 and hides the catch counter.
    /// </summary>
    private void CreatRate()
    {
        if (CurrentRateFishCount < RateFishList.Count)
        {

            GameFishDataTableInfo info = LoadGameConfigDB.Instance.GetFishInfo(RateFishList[CurrentRateFishCount]);
            VoiceContorller.Instence.PlayXiYouYu();
            GameObject obj = Instantiate(m_BestFishCoinPrefab, transform.position, Quaternion.identity);
            obj.GetComponent<ChangeImageToNum>().damage = "+$15%" ;
            obj.GetComponent<ChangeImageToNum>().spr = info.m_NewFishSprite;
            obj.transform.SetParent(m_CoinPansent);
            obj.transform.localScale = Vector3.one;

            ShowCurrentCoinText(DefaultCoinCount * 115/100);
            obj.transform.localPosition = Vector3.zero;
            CurrentRateFishCount++;

        }
        else
        {
            ShowCurrentCoinText(0);
            m_FishCountText.gameObject.SetActive(false);
            CancelInvoke("CreatRate");

        }
    }
    /// <summary>
    /// Reloads both stored lists, then adds each unowned id to the owned, new and current-round
    /// lists and saves both lists. A repeated id is added once, since its first pass puts it in the
    /// owned list.
    /// </summary>
    private void CheckHaveNewFish(List<int> fishidList)
    {
        OwnFishList = OwnFisnIdDB.Instance.GetDict();
        NewFishList = NewFishDB.Instance.GetDict();
        for (int i = 0; i < fishidList.Count; i++)
        {
            if (!OwnFishList.Contains(fishidList[i]))
            {
                PlayerAccountDB.SetHaveNewFish(1);
                OwnFishList.Add(fishidList[i]);
                NewFishList.Add(fishidList[i]);
                CurrentNewFishList.Add(fishidList[i]);
                OwnFisnIdDB.Instance.SaveTime(OwnFishList);
                NewFishDB.Instance.SaveTime(NewFishList);
            }
        }
        LinShiCurrentNewFishList.Clear();
    }
    /// <summary>
    /// Single-id form of CheckHaveNewFish; it returns true only for the first call with an unowned
    /// id.
    /// </summary>
    public bool CheckIsNewFish(int id)
    { 
        OwnFishList = OwnFisnIdDB.Instance.GetDict();
        NewFishList = NewFishDB.Instance.GetDict();
                if (!OwnFishList.Contains(id))
                {
                    PlayerAccountDB.SetHaveNewFish(1);
                    OwnFishList.Add(id);
                    NewFishList.Add(id);
                    CurrentNewFishList.Add(id);
                    OwnFisnIdDB.Instance.SaveTime(OwnFishList);
                    NewFishDB.Instance.SaveTime(NewFishList);
                    return true;
                }
        return false;
    }
    /// <summary>
    /// Plays the photo animation and shutter sound only when the round found a new fish. It also
    /// calls AddFirstGetNewFish, whose stored value gates ShowZhiYin and ClickEnegy. The counter
    /// rises even when nothing plays, so later calls in the round do nothing.
    /// </summary>
    public void ZhaoXiang()
    {
        if (zhaoxiangCount == 0)
        {
            if (CurrentNewFishList.Count > 0)
            {
                m_ZhaoXInagAnimator.Play("ZhaoXiang");

                VoiceContorller.Instence.PlayKaCha();
                PlayerAccountDB.AddFirstGetNewFish();
            }
            zhaoxiangCount++;
        }
      
    }

    /// <summary>
    /// 弹出抓到的奖励
    /// </summary>
    private void ShowNewFishPicture()
    {
           // Clears the count-up text that stayed on screen while the photo was scheduled.
           m_PicturePanel.SetActive(true);
        m_getCoinText.text = string.Empty;
    }

    private void CanShowOver()
    {
        AddNumber = CurrentCoinNumber;
    }
    /// <summary>
    /// Opens the end-of-round panel and sets the offline-coin flag to 1 if it was still 0.
    /// </summary>
    private void LoadOverScene()
    {
        m_TXYuPiao.SetActive(false);
        m_OverPanel.SetActive(true);
        if (PlayerAccountDB.GetYetAddOffLineCoin == 0)
        {
            PlayerAccountDB.SetYetAddOffLineCoin(1);

        }
    }
   

    /// <summary>
    /// Guide panel visibility follows the same stored value that blocks ClickEnegy.
    /// </summary>
    private void ShowZhiYin()
    {
        if (PlayerAccountDB.GetFirstGetNewFish == 1)
        {
            m_ZhiYinPanel.SetActive(true);
        }
        else
        {
            m_ZhiYinPanel.SetActive(false);
        }
    }
    
    /// <summary>
    /// Hides the main UI and background while the shop is open; the analytics call is skipped when
    /// no analytics instance is present.
    /// </summary>
    public void ClickShopBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        m_ShopPanel.SetActive(true);
        m_TXYuPiao.SetActive(false);
        m_UIObj.SetActive(false);
        m_CD.SetActive(false);
        m_MainBgObj.SetActive(false);
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.Open_Shop();
        }

    }
    /// <summary>
    /// 点击打开每日任务面板
    /// </summary>
    public void ClickTaskBtn()
    {
        m_TXYuPiao.SetActive(false);

        VoiceContorller.Instence.PlayDianjiBtn();
        m_TaskPanel.SetActive(true); 
    }

    /// <summary>
    /// 点击进入鱼图鉴
    /// </summary>
    public void ClickFishHomeBtn()
    {
        // In the guide state, it moves the guide to page index 1 before the fish collection opens,
        // and it also sets the offline-coin flag as LoadOverScene does.
        if ( PlayerAccountDB.GetFirstGetNewFish == 1)
        {
            m_ZhiYinPlayer.Index = 1;
            m_ZhiYinPlayer.OpenPage();

        }
        m_TXYuPiao.SetActive(false);
        VoiceContorller.Instence.PlayDianjiBtn();
        m_FishHomePanel.SetActive(true);
        m_MainBgObj.SetActive(false);
        if (PlayerAccountDB.GetYetAddOffLineCoin == 0)
        {
            PlayerAccountDB.SetYetAddOffLineCoin(1);

        }
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.Open_FishHome();
        }
    }

}
