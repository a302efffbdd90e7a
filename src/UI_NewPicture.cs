using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 解锁图鉴界面界面
/// </summary>
public class UI_NewPicture : MonoBehaviour
{
    //当前的鱼索引
    private int ShowIndex;

    //鱼ID
    public int FishId;
    //鱼图片
    public Image m_FishImage;
    //女的图片
    public Sprite m_Nv;
    //男的图片
    public Sprite m_Nan;
    //玩家图片
    public Image m_PlayerPicImage;
    //鱼的名字
    public Text m_NameText;
    //继续和分享按钮
    public GameObject m_ContnueBtn;
    //图片动画
    public Animator m_PictureAnimator;
    //解锁鱼的集合
    public List<int> CurrentNewFishList = new List<int>();
    //解锁鱼的配置
    GameFishDataTableInfo configInfo = new GameFishDataTableInfo();

    void OnEnable()
    {
        VoiceContorller.Instence.PlayXinTuPian();
        m_ContnueBtn.SetActive(true);
        SetCurrentPlayerPic();
        // The list is shared with UI_GameController rather than copied, so the pages always
        // reflect its current contents.
        CurrentNewFishList = UI_GameController.Instence.CurrentNewFishList;
        // Both counters restart on every enable so a reopened album begins at the first new fish.
        ShowIndex = 0;
        FishId = 0;
        ShowNewPicture();
    }

    /// <summary>
    /// 设置当前人物图片
    /// </summary>
    private void SetCurrentPlayerPic()
    {
        // Player id 7 uses the female picture; every other id uses the male one.
        if (PlayerAccountDB.GetCurrentPlayerId == 7)
        {
            m_PlayerPicImage.sprite = m_Nv;
        }
        else
        {
            m_PlayerPicImage.sprite = m_Nan;
        }
    }
    /// <summary>
    /// Shows the fish at ShowIndex; callers keep ShowIndex inside the list.
    /// </summary>
    private void ShowNewPicture()
    {
        // Throws if the list is empty, because index 0 is read before any count check.
        FishId = CurrentNewFishList[ShowIndex];
        LoadNewFishDB();
    }
    /// <summary>
    /// 加载解锁的鱼信息
    /// </summary>
    private void LoadNewFishDB()
    {
        configInfo = LoadGameConfigDB.Instance.GetFishInfo(FishId);
        m_FishImage.sprite = configInfo.m_NewFishSprite;
    }
    /// <summary>
    /// 点击继续按钮
    /// </summary>
    public void ClickContinueBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        // Advance first, then compare, so the last fish is shown before the panel closes.
        ShowIndex++;
        if (ShowIndex < CurrentNewFishList.Count)
        {
            ShowNewPicture();
        }
        else
        {
            m_ContnueBtn.SetActive(false);
            // Deactivating this object does not cancel the Invoke below: Invokes keep running on
            // an inactive object, so the result panel still opens after SetActive(false) here.
            gameObject.SetActive(false);
            // A pending box takes priority over the result screen; the flag is reset so the box
            // opens only once.
            if (PlayerAccountDB.GetHaveBox == 1)
            {
                UI_GameController.Instence.m_OpenBoxPanel.SetActive(true);
                PlayerAccountDB.SetHaveBox(0);//宝箱复位到0
            }
            else
            {
                //显示结算界面
                Invoke("LoadOverScene", 0.1f);
            }
        }
    }
    private void CloseGameObject()
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// 点击分享
    /// </summary>
    public void ClickShare()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        LoginOut.Instance.FacebookShare();
        if (UmengAnalytics.Instence != null)
        {
            //友盟统计点击按钮次数
            UmengAnalytics.Instence.Click_Share();
        }
    }
    /// <summary>
    /// 加载结算场景
    /// </summary>
    private void LoadOverScene()
    {
        UI_GameController.Instence.m_OverPanel.SetActive(true);
    }
}
