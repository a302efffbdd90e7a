/*
 * Shop panel for fishing rods and player characters. Awake publishes the singleton; each OnEnable
 * sets the character view and arrows, picks the Y offset PstY from the ads flag, and FillLevel
 * rebuilds one rod cell per ID from IdStart to IdEnd, marking each as not owned, in use or owned,
 * then refreshes the state of the existing player cells. FillPlayer creates those player cells,
 * the left and right buttons switch between players 7 and 8, and the return button restores the
 * main game UI through the controller captured in Start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 商店面板
/// </summary>
public class UI_Shop : MonoBehaviour
{
    public static UI_Shop Instence = null;//全局调取商店

    public RectTransform RowBgTransform;//滚动视图
    public float LeftMax;//滑动最大最小距离
    public float RightMax;//滑动最右边距离
    public float TopMax;//滑动最大距离
    public float BottemMax;//滑动最大最小距离
    public float Width;//屏幕宽度
    float Height;//屏幕高度
    public float DownPoint;//解锁鱼的按钮下移
    public bool isDown;//是否拖拽
    public bool IsDrag;//ui商店的视图只有在拖拽时才按照当前鱼来显示
    public UI_FishRodData FishRodPrefab;//UI鱼竿预制体
    public PlayerData playerPrefab;//Ui玩家预制体
    public Transform FishRodTransformParent;//UI物体规定的父物体
    public Transform PlayerTransformParent;//UI商店人物规定的父物体

    public int IdStart = 1;//鱼竿ID开始
    public int PlayerIdEnd;
    private List<UI_FishRodData> levelList = new List<UI_FishRodData>();//UI生成的鱼Lis
    public List<PlayerData> PlayerlList = new List<PlayerData>();//UI生成的玩家list
    public List<int> OwnFishRodIdList = new List<int>();//每个已经拥有的鱼竿
    public List<int> OwnPlayerIdList = new List<int>();//每个已经拥有的玩家

    public int IdEnd = 14;//鱼竿ID结束

    public ControllerFishRod m_ControllerFishRod;//主要调取里面的鱼竿数组
    public Animator m_PlayerControllerAnimator;//玩家商店动画控制
    //默认显示男
    public List<GameObject> Player_1ShopList = new List<GameObject>();//商店玩家显示
    public List<GameObject> Player_2ShopList = new List<GameObject>();//商店玩家显示
    public GameObject RightBtn;//玩家画面控制按钮右移
    public GameObject LeftBtn;//玩家画面控制按钮左移
    public Text currentCoinText;//当前金币数量文字
    public int PstY;//居中后显示的Y值
    public ControllerPlayerCreat m_ControllerPlayerCreat;//玩家创造控制器
    public RectTransform m_WhiteBgRect;//白色背景底图（动态在鱼竿商店和人物商店之间切换）
    /// <summary>
    /// Replaced in Start by the global controller instance; ClickShopReturnBtn relies on that
    /// replacement having happened.
    /// </summary>
    public UI_GameController UI_GameController = new UI_GameController();//创造一个获得属性的类，这样才方便In_Shop静态知道状态

    GameElementDataTableInfo Info = new GameElementDataTableInfo();//鱼竿配置
    private void Awake()
    {
        Instence = this;
    }
    void OnEnable()
    {
        SetCurrentPlayerBg();
        // With GetHaveAds 0 the rod cells sit at Y 40, otherwise at Y 0; FillLevel reads PstY, so
        // it is set first.
        if (PlayerAccountDB.GetHaveAds == 0)
        {
            PstY = 40;//有广告时不需要移动
        }
        else
        {
            PstY = 0;//没有广告时需要右移BOX高度的1/2
        }
        FillLevel();
    }
    void Start()
    {
        ///获得屏幕宽度
        Height = Screen.height;
        // The global:: prefix is needed because the field UI_GameController hides the type of the
        // same name inside this class.
        this.UI_GameController = global::UI_GameController.Instence;
    }
    /// <summary>
    /// 设置当前玩家显示
    /// </summary>
    public void SetCurrentPlayerBg()
    {
        Debug.Log(PlayerAccountDB.GetCurrentPlayerId + "****");
        // Player 7 is the left view: animator state "0" with only the right arrow; any other ID
        // plays "1100" with only the left arrow, the same states ClickLeftBtn and ClickRightBtn
        // leave.
        if (PlayerAccountDB.GetCurrentPlayerId == 7)
        {
            m_PlayerControllerAnimator.Play("0");
            LeftBtn.SetActive(false);
            RightBtn.SetActive(true);
        }
        else
        {
            m_PlayerControllerAnimator.Play("1100");
            LeftBtn.SetActive(true);
            RightBtn.SetActive(false);
        }
    }

    /// <summary>
    /// 获得布局
    /// </summary>
    public void GetScreenSize()
    {
        Height = Screen.height;
        Width = Screen.width;
        // Height over width rounded to one decimal, e.g. 1920/1080 ≈ 1.78 becomes 1.8; the ratio
        // is only logged.
        float ratio = (float)System.Math.Round(Height / Width, 1);
        Debug.Log(ratio);
    }
    /// <summary>
    /// 设置当前金币显示数量
    /// </summary>
    private void SetCoinText()
    {
        currentCoinText.text = string.Format("{0:C0}", PlayerAccountDB.GetAllCoin);
    }
    /// <summary>
    /// 填鱼竿方法
    /// </summary>
    public void FillLevel()
    {
        // Shows the shop's player models with the current rod before the cells are rebuilt.
        ChangePlayerFishRod();
        // Old cells are destroyed and levelList emptied before refilling.
        DeleteAll();
        SetCoinText();
        // Ownership is re-read on each fill, so a rod bought since the last fill shows as owned.
        OwnFishRodIdList = FishRodSaveDB.Instance.GetDict();  //所有鱼竿List集合
        for (int i = IdStart; i <= IdEnd; i++)//商店枚举列表，id代表
        {
            UI_FishRodData levelDataItem = Instantiate(FishRodPrefab);
            levelDataItem.gameObject.SetActive(true);
            levelDataItem.transform.SetParent(FishRodTransformParent);
            levelDataItem.transform.localScale = Vector3.one;
            // Cells are 230 units apart starting at -250 for ID 1: ID 2 lands at -20 and ID 14 at
            // 2740.
            levelDataItem.transform.localPosition = new Vector3(-250 + (i - 1) * 230, PstY);
            levelDataItem.name = string.Format("cell_{0}", i);
            // Each cell receives this shop and its rod ID before its state is set below.
            levelDataItem.SetLevelText(this, i);
            levelList.Add(levelDataItem);
            //判断当前鱼竿是否没有解锁
            if (!OwnFishRodIdList.Contains(i))
            {
                levelDataItem.Unpurchased();

            }
            else if (i == PlayerAccountDB.GetCurrentFishRodId)
            {
                //如果是已经解锁，并且当前正在使用的鱼竿，需要直接显示出来
                levelDataItem.Use();
            }
            else
            {
                //已经解锁，但是非当前鱼竿
                levelDataItem.PurchasedNotUse();
            }
        }
        // Updates only cells already in PlayerlList, from FillPlayer or assigned beforehand,
        // against OwnPlayerIdList as last loaded; list index i stands for player ID i + 7, so
        // index 0 is player 7 and index 1 player 8.
        for (int i = 0; i < PlayerlList.Count; i++)
        {
            PlayerData levelDataItem = PlayerlList[i];
            levelDataItem.SetLevelText(this, i + 7);//播放人物预制体
                                                    //判断当前鱼竿是否没有解锁
            if (!OwnPlayerIdList.Contains(i + 7))
            {
                levelDataItem.Unpurchased();

            }
            else
            {
                if (PlayerAccountDB.GetCurrentPlayerId == i + 7)
                {
                    levelDataItem.Use();
                }
                else
                {
                    levelDataItem.AlardyBug();
                }

            }
        }
    }
    /// <summary>
    /// 填充玩家
    /// </summary>
    /// 
    public void FillPlayer()
    {
        DeletePlayerAll();
        // Reloads the owned-player list that FillLevel and ClickRightBtn also read.
        OwnPlayerIdList = OwnPlayerDB.Instance.GetDict();  //所有玩家List集合
        // Uses the rod range IdStart to IdEnd, so with the defaults IDs 1 to 14 each get a player
        // cell.
        for (int i = IdStart; i <= IdEnd; i++)//商店枚举列表，id代表
        {
            PlayerData levelDataItem = Instantiate(playerPrefab);
            levelDataItem.gameObject.SetActive(true);
            levelDataItem.transform.SetParent(PlayerTransformParent);
            levelDataItem.transform.localScale = Vector3.one;
            // Cells are 910 units apart with ID 6 at X 0: ID 7 at 910, ID 8 at 1820, ID 1 at
            // -4550.
            levelDataItem.transform.localPosition = new Vector3((i - 6) * 910, 250f);
            levelDataItem.name = string.Format("cell_{0}", i);
            levelDataItem.SetLevelText(this, i);
            PlayerlList.Add(levelDataItem);
            //判断当前玩家是否没有解锁
            if (!OwnPlayerIdList.Contains(i))
            {
                levelDataItem.Unpurchased();

            }
            else if (i == PlayerAccountDB.GetCurrentPlayerId)
            {
                levelDataItem.Use();
            }
            else
            {
                levelDataItem.AlardyBug();
            }
        }
    }
    /// <summary>
    /// 清空已有表格
    /// </summary>
    private void DeleteAll()
    {
        for (int i = 0; i < levelList.Count; i++)
        {
            UI_FishRodData temData = levelList[i];
            // Unity's overloaded null check also skips cells that were already destroyed
            // elsewhere.
            if (temData != null)
            {
                Destroy(temData.gameObject);
            }
        }
        // Emptying the list keeps destroyed cells out of the next rebuild.
        levelList.Clear();
    }

    /// <summary>
    /// 清空已有表格
    /// </summary>
    private void DeletePlayerAll()
    {
        for (int i = 0; i < PlayerlList.Count; i++)
        {
            PlayerData temData = PlayerlList[i];
            if (temData != null)
            {
                Destroy(temData.gameObject);
            }
        }
        PlayerlList.Clear();
    }
    /// <summary>
    /// 换游戏界面的鱼钩显示
    /// </summary>
    public void ChangePlayerFishRod()
    {
        /////玩家变鱼竿
        for (int i = 0; i < Player_1ShopList.Count; i++)
        {

            // Entry i is shown only for rod ID i + 1, so rod 1 shows entry 0; a rod ID with no
            // matching entry hides all of them.
            if (PlayerAccountDB.GetCurrentFishRodId == i + 1)
            {
                Player_1ShopList[i].SetActive(true);
            }
            else
            {
                Player_1ShopList[i].SetActive(false);
            }
        }
        for (int i = 0; i < Player_2ShopList.Count; i++)
        {
            if (PlayerAccountDB.GetCurrentFishRodId == i + 1)
            {
                Player_2ShopList[i].SetActive(true);
            }
            else
            {
                Player_2ShopList[i].SetActive(false);
            }
        }
    }

    public void ClickRightBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        m_PlayerControllerAnimator.Play("Right");
        // Player 8 becomes current only if owned, yet the view animation and arrow swap happen
        // either way.
        if (OwnPlayerIdList.Contains(8))
        {
            PlayerAccountDB.SetCurrentPlayerId(8);
        }

        LeftBtn.SetActive(true);
        RightBtn.SetActive(false);
    }
    public void ClickLeftBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        m_PlayerControllerAnimator.Play("Left");
        // Moving left picks player 7, which is always owned.
        PlayerAccountDB.SetCurrentPlayerId(7);
        LeftBtn.SetActive(false);
        RightBtn.SetActive(true);
    }
    public void ClickShopReturnBtn()
    {
        // The main UI objects are reactivated and the player recreated before this panel hides
        // itself.
        this.UI_GameController.m_TXYuPiao.SetActive(true);
        this.UI_GameController.m_UIObj.SetActive(true);
        this.UI_GameController.m_CD.SetActive(true);
        m_ControllerPlayerCreat.CreatPlayer();
        this.UI_GameController.m_MainBgObj.SetActive(true);
        gameObject.SetActive(false);
    }
}
