/*
 * Backs one fish entry on the collection screen. SetLevelText stores FishId and the owning
 * CreatHomeFish, then loads the new and owned id lists and refreshes the markers and tint. Start
 * loads this fish's config, and for ids under 45 also the config at FishId+100 as its special
 * form. It reads FishId, so the id should already be set by then. An id in the new list marks an
 * unseen fish: FishId for the base form, FishId+100 for the special one. ClickFish clears those
 * marks, saves, pays coins through the owner, and fills the detail view.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 鱼类收集界面用的数据脚本
/// </summary>
public class UI_FishHomeData : MonoBehaviour
{
    public string name = string.Empty;

    public int FishId;


    [Tooltip("鱼的图片")]
    public Sprite m_Sprite;

    public GameObject m_NewRed;
    public GameObject m_Tanhao;
    public GameObject DirctionBg;
    public Image m_FishImage;
    public Text m_NameText;
    public Image SelfImage;
    public Image m_SpecailImage;

    GameFishDataTableInfo configInfo = new GameFishDataTableInfo();
    GameFishDataTableInfo SpecialConfigInfo = new GameFishDataTableInfo();

    public List<int> NewFishList = new List<int>();
    public List<int> OwnFishList = new List<int>();

    private CreatHomeFish m_bo;

    void Start()
    {
       

       StartLoadAB();
    }

    public void SetLevelText(CreatHomeFish bo ,int level)
    {
        FishId = level;
        m_bo = bo;

        LoadAD();
    }

    void StartLoadAB()
    {
        configInfo = LoadGameConfigDB.Instance.GetFishInfo(FishId);
        if(FishId<45)
        {
            SpecialConfigInfo = LoadGameConfigDB.Instance.GetFishInfo(FishId + 100);
        }
        else
        {
            SpecialConfigInfo = null;
        }
        m_Sprite = configInfo.m_Sprite;
        SelfImage.sprite = m_Sprite;
        SelfImage.SetNativeSize();

        // m_NewRed is replaced by the second child whatever the inspector assigned.
        m_NewRed = transform.GetChild(1).gameObject;

        name = configInfo.ChFishName;
    }

    void LoadAD()
    {
        NewFishList = NewFishDB.Instance.GetDict();
        OwnFishList = OwnFisnIdDB.Instance.GetDict();

        CheckCurrentHaveNew();
    }

    void CheckCurrentHaveNew()
    {
        // A new base fish shows the red marker in preference to the special form's exclamation
        // mark.
        if (NewFishList.Contains(FishId))
        {
            m_NewRed.SetActive(true);
            m_Tanhao.SetActive(false);
        }
        else if (NewFishList.Contains(FishId+100))
        {
            m_NewRed.SetActive(false);
            m_Tanhao.SetActive(true);
        }
        else
        {
            m_NewRed.SetActive(false);
            m_Tanhao.SetActive(false);
        }

        SetSelfImageColor();
    }

    /// <summary>
    /// 设置灰度
    /// </summary>
    void SetSelfImageColor()
    {
        // The fish is drawn white only when it is owned and no longer new. New or unowned fish
        // show as a black silhouette.
        if (!NewFishList.Contains(FishId)&&OwnFishList.Contains(FishId))
        {
            SelfImage.color = new Color(255, 255, 255, 255);
        }
        else
        {
            SelfImage.color = new Color(0,0,0, 255);
        }
    }

    public void ClickFish()
    {
        NewFishList = NewFishDB.Instance.GetDict();
        VoiceContorller.Instence.PlayDianjiBtn();
        if (NewFishList.Contains(FishId) )
        {
            NewFishList.Remove(FishId);
            NewFishDB.Instance.SaveTime(NewFishList);
            // For example, with Valuable 10, fish 30 passes 80 with 1, while fish 60 or above
            // passes 10 with 3.
            if (FishId < 60)
            {
                m_bo.RepatingAddCoin(configInfo.Valuable*8, 1);
            }
            else
            {
                m_bo.RepatingAddCoin(configInfo.Valuable, 3);
            }
        }
        if (NewFishList.Contains(FishId + 100))
        {
            NewFishList.Remove(FishId + 100);
            NewFishDB.Instance.SaveTime(NewFishList);
            // The special-form reward of Valuable×5 follows 0.3 s later.
            Invoke("SpecailAddCoin", 0.3f);
        }
        // This checks the owned list loaded by LoadAD; it is not reloaded on click.
        if ( OwnFishList.Contains(FishId + 100))
        {
            m_SpecailImage.sprite = SpecialConfigInfo.m_Sprite;
            m_SpecailImage.gameObject.SetActive(true);
            m_SpecailImage.SetNativeSize();
        }
        else
        {
            m_SpecailImage.gameObject.SetActive(false);
        }

        CheckCurrentHaveNew();

        DirctionBg.SetActive(true);
        m_FishImage.sprite = this.m_Sprite;
        m_FishImage.SetNativeSize();
        m_NameText.text = this.name;

        // The list is reloaded so it matches what was just saved.
        NewFishList = NewFishDB.Instance.GetDict();
    }
    void SpecailAddCoin()
    {
        m_bo.RepatingAddCoin(SpecialConfigInfo.Valuable * 5, 2);
    }
}
