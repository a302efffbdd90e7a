/*
 * Fills one rod entry in the shop. SetLevelText stores the rod id and the owning UI_Shop, reads
 * the rod's element config, and shows its name, description, and either its price or "Treasure
 * Box". Unpurchased, PurchasedNotUse and Use set the buttons for the three ownership states.
 * ClickBuyBtn spends the price when the balance covers it, and ClickUseBtn makes the rod current;
 * both then call the shop's FillLevel to redraw the entries.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 鱼竿的属性界面的数据脚本
/// </summary>
public class UI_FishRodData : MonoBehaviour
{
    public int RodId;

    public int m_StateOpen;

    public Text m_NameText;
    public Text m_PropUpText;
    public Text m_PriceText;
    public Image m_RodImage;
    public GameObject m_PurchasedNotUseBtn;
    public GameObject m_UnpurchasedBtn;
    public GameObject m_NotHaveMoneyPic;
    public GameObject m_BoxHuode;

    public Animator m_FunAnimator;
    public Text m_FunText;

    UI_Shop bo;
    GameElementDataTableInfo Info = new GameElementDataTableInfo();

    void Start()
    {
      
    }

    public void SetLevelText(UI_Shop pbo,int level)
    {
        RodId = level;
        bo = pbo;
       
        Info = LoadGameConfigDB.Instance.GetElementInfo(RodId);

        m_NameText.text = Info.Name;
        m_PropUpText.text = Info.Driction;
        // Only rods with this condition are sold for coins. All other rods come from the treasure
        // box.
        if (Info.getCondition == GetFishRodCondition.专属对话鱼涨亲密度)
        {
            m_PriceText.text = string.Format("{0:C0}", Info.Price);
        }
        else
        {
            m_PriceText.text = "Treasure Box";
        }
        m_RodImage.sprite = Info.m_RodSprite;

    }
    public void ClickBuyBtn()
    {
        // With a balance of 500 and a price of 300, the purchase goes through and leaves 200. With
        // a balance of 299, nothing happens.
        if (PlayerAccountDB.GetAllCoin >= Info.Price)
        {
            VoiceContorller.Instence.PlayGouMai();

            // The rod is added to the owned list only once.
            if (bo!=null&&!bo.OwnFishRodIdList.Contains(RodId))
            {
                bo.OwnFishRodIdList.Add(RodId);

                FishRodSaveDB.Instance.SaveTime(bo.OwnFishRodIdList);
            }
            PlayerAccountDB.SetAllCoin(-Info.Price);

            UI_GameController.Instence.m_CurrentCoinText.text = string.Format("{0:C0}", PlayerAccountDB.GetAllCoin);

            bo.FillLevel();
        }
    }

    public void ClickUseBtn()
    {
        PlayerAccountDB.SetCurrentFishRodId(RodId);
        VoiceContorller.Instence.PlayDianjiBtn();
        m_FunText.text = Info.Driction;

        // The rod's description is shown through the FunctionText animation.
        m_FunAnimator.Play("FunctionText");
        bo.FillLevel();
    }


    public void Unpurchased()
    {
        m_PurchasedNotUseBtn.SetActive(false);
        if (Info.getCondition == GetFishRodCondition.专属对话鱼涨亲密度)
        {
            m_UnpurchasedBtn.SetActive(true);
            m_BoxHuode.SetActive(false);

            // The not-enough-money overlay is shown while the balance is below the price.
            if (PlayerAccountDB.GetAllCoin >= Info.Price)
            {
                m_NotHaveMoneyPic.SetActive(false);
            }
            else
            {
                m_NotHaveMoneyPic.SetActive(true);
            }
        }
        else
        {
            // Box-only rods show the box marker instead of a buy button.
            m_BoxHuode.SetActive(true);
            m_UnpurchasedBtn.SetActive(false);
        }
        
    }
    public void PurchasedNotUse()
    {
        m_UnpurchasedBtn.SetActive(false);
        m_PurchasedNotUseBtn.SetActive(true);
        m_NotHaveMoneyPic.SetActive(false);
    }
    /// <summary>
    /// The rod in use shows none of the three controls.
    /// </summary>
    public void Use()
    {
        m_UnpurchasedBtn.SetActive(false);
        m_PurchasedNotUseBtn.SetActive(false);
        m_NotHaveMoneyPic.SetActive(false);
    }
 
}
