/*
 * Sets a shop upgrade entry's look and clickability from three inputs: maxed out, affordable, or
 * neither. A maxed entry shows the max marker with a grey, disabled button. An affordable entry
 * shows the coin price in colour with the button enabled. An unaffordable entry is grey and
 * disabled, except that an expensive one can instead appear as a clickable ad offer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
/// <summary>
/// 商城购买等级提示文本
/// </summary>
public class BuySetValue : MonoBehaviour
{
    public UnityEngine.UI.Image m_BgImag;
    public UnityEngine.UI.Image m_coinImage;
    public Sprite m_CanBuySprite;
    public Sprite m_NotCanBuySprite;
    public Sprite m_coinColor;
    public Sprite m_coinHui;
    public int id = 1;
    public Text m_ValueText;
    public Text m_NeedCoinText;
    public Button m_clickBtn;

    public GameObject m_MaxObj;

    public GameObject m_AdObj;
    public GameObject m_coinObj;
    public Color m_MeiHongColor = new Color();
    public Color m_HuiColor = new Color();
    public Color m_GreenColor = new Color();

    private void Start()
    {

    }

    public void CheckCanBuy(bool isCanBuy, bool isMax, int needCoin)
    {
        // isMax takes priority, so isCanBuy and needCoin are ignored for a maxed entry; the coin
        // sprite is left as it was because the coin object is hidden.
        if (isMax == true)//最高
        {

            m_coinObj.SetActive(false);
            m_AdObj.SetActive(false);
            m_MaxObj.SetActive(true);
            m_BgImag.sprite = m_NotCanBuySprite;
            m_clickBtn.enabled = false;
            m_ValueText.color = m_HuiColor;
            m_NeedCoinText.color = m_HuiColor;
        }
        else//不是最高值
        {
            if (isCanBuy == true)//能买
            {
                m_coinObj.SetActive(true);
                m_AdObj.SetActive(false);
                m_MaxObj.SetActive(false);
                m_BgImag.sprite = m_CanBuySprite;
                m_clickBtn.enabled = true;
                m_ValueText.color = m_GreenColor;
                m_NeedCoinText.color = m_MeiHongColor;
                m_coinImage.sprite = m_coinColor;

            }
            else//不能买
            {
                //判断需要的金币
                if (needCoin >= 150000 && UI_GameController.Instence.GameCount >= 3)
                {
                    //可以置灰
                    int chance = Random.Range(0, 100);
                    // The ad offer is only possible when needCoin is at least 150000 and GameCount
                    // is 3 or more; chance runs 0 to 99, so values of 20 and up, 80 in 100, keep
                    // the grey disabled look.
                    if (chance >= 20)
                    {
                        m_coinObj.SetActive(true);
                        m_AdObj.SetActive(false);
                        m_MaxObj.SetActive(false);
                        m_BgImag.sprite = m_NotCanBuySprite;
                        m_clickBtn.enabled = false;
                        m_ValueText.color = m_HuiColor;
                        m_NeedCoinText.color = m_HuiColor;
                        m_coinImage.sprite = m_coinHui;
                    }
                    else
                    {
                        // The other 20 in 100 swap the price for the ad object and enable the
                        // button with the buyable colours. The draw is repeated on every call, so
                        // refreshing the entry can switch between the two looks.
                        m_coinObj.SetActive(false);
                        m_AdObj.SetActive(true);
                        m_MaxObj.SetActive(false);
                        m_BgImag.sprite = m_CanBuySprite;
                        m_clickBtn.enabled = true;
                        m_ValueText.color = m_GreenColor;
                        m_NeedCoinText.color = m_MeiHongColor;
                        m_coinImage.sprite = m_coinColor;
                    }

                }
                else
                {
                    // Unaffordable entries below the price or game-count threshold are always
                    // greyed and disabled.
                    m_coinObj.SetActive(true);
                    m_AdObj.SetActive(false);
                    m_MaxObj.SetActive(false);
                    m_BgImag.sprite = m_NotCanBuySprite;
                    m_clickBtn.enabled = false;
                    m_ValueText.color = m_HuiColor;
                    m_NeedCoinText.color = m_HuiColor;
                    m_coinImage.sprite = m_coinHui;
                }

            }
        }
    }

}
