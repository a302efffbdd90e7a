using UnityEngine;
using UnityEngine.UI;
public class PlayerData : MonoBehaviour {
    public int RodId;
    public Text m_NameText;
    public Text m_PriceText;
    public GameObject m_UnpurchasedBtn;
    public GameObject m_NotHaveMoneyPic;
    public GameObject m_EquipObj;
    public UI_Shop bo;

	private GameElementDataTableInfo  Info=new GameElementDataTableInfo();
	 void OnEnable()
    {
		  
	}
    /// <summary>
    /// Binds this row to a player id, refreshes the shop's owned list from storage and shows the
    /// player's name and price.
    /// </summary>
    public void SetLevelText(UI_Shop pbo, int level)
    {
       
        RodId = level;
        bo = pbo;
        bo.OwnPlayerIdList = OwnPlayerDB.Instance.GetDict();
        Info = LoadGameConfigDB.Instance.GetElementInfo(RodId);
        m_NameText.text = Info.Name;
        m_PriceText.text = string.Format("{0:C0}", Info.Price);
    }

    /// <summary>
    /// A purchase goes ahead only when the total coins cover the price. The player is stored once
    /// even if already owned, but the price is still deducted. FillLevel runs on every click to refresh
    /// the rows.
    /// </summary>
    public void ClickBuyBtn()
    {
        if (PlayerAccountDB.GetAllCoin >= Info.Price)
        {
            VoiceContorller.Instence.PlayGouMai();
            if (bo != null && !bo.OwnPlayerIdList.Contains(RodId))
            {
                bo.OwnPlayerIdList.Add(RodId);
                OwnPlayerDB.Instance.SaveTime(bo.OwnPlayerIdList);
            }
            // SetAllCoin is given a negative amount here to deduct the price.
            PlayerAccountDB.SetAllCoin(-Info.Price);
            UI_GameController.Instence.m_CurrentCoinText.text = string.Format("{0:C0}", PlayerAccountDB.GetAllCoin);
            bo.currentCoinText.text= string.Format("{0:C0}", PlayerAccountDB.GetAllCoin);
        }
        bo.FillLevel();
    }
    public void ClickUseBtn()
    {
        PlayerAccountDB.SetCurrentPlayerId(RodId);
        bo.FillLevel();
    }

    public void Unpurchased()
    {

        m_UnpurchasedBtn.SetActive(true);
        if (PlayerAccountDB.GetAllCoin >= Info.Price)
        {
            m_NotHaveMoneyPic.SetActive(false);
        }
        else
        {
            m_NotHaveMoneyPic.SetActive(true);
        }
        m_EquipObj.SetActive(false);
       
    }
    public void Use()
    {
        m_UnpurchasedBtn.SetActive(false);
        m_NotHaveMoneyPic.SetActive(false);
        m_EquipObj.SetActive(false);
    }
    public void AlardyBug()
    {
        m_UnpurchasedBtn.SetActive(false);
        m_NotHaveMoneyPic.SetActive(false);
        m_EquipObj.SetActive(true);
    }
}
