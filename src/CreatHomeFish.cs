/*
 * Builds the fish home grid of UI_FishHomeData cells and runs the coin count-up popup. Start calls
 * FillLevel, which recreates one cell per id from IdStart to IdEnd. OnEnable calls FillLevel_Open
 * to reactivate and relabel the cells that exist and shows the stored coin total. Unity calls
 * OnEnable before Start on the first activation, so the first FillLevel_Open finds an empty list.
 * RepatingAddCoin saves a payout, then drives OneAddCoin on a repeating timer until the text
 * catches up, and finally SetNotShow hides the popup.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class CreatHomeFish : MonoBehaviour
{
    public static CreatHomeFish Instence = null;
    public UI_FishHomeData cellFishPrefab;
    public Transform cellLevelPrefabParent_1;
    [Tooltip("鱼购买框")]
    public GameObject ShowKuang;
    public GameObject m_FishDataPanel;
    public GameObject m_ZhiYinPanel;
    public GameObject JianTouObj;
    /// <summary>
    /// The value shown while the count-up runs, starting from the total read before saving.
    /// </summary>
    int CurrentAllCoinCount;
    /// <summary>
    /// Coins still to be shown; this can go below zero after the last tick.
    /// </summary>
    public int CurrentAddCoinCount;
    /// <summary>
    /// Coins added per tick, at least 1.
    /// </summary>
    int aveAddCoin;
    public Text m_CurrentCoinText; public Text m_MainCoinText;
    public GameObject m_FishHomeCoinObj;

    void Awake()
    {
        Instence = this;
    }

    public List<UI_FishHomeData> FishList = new List<UI_FishHomeData>();
    /// <summary>
    /// Replaced in Start by UI_GameController.Instence. ReturnBtn goes through this field, while
    /// ClickClose uses Instence directly.
    /// </summary>
    public UI_GameController UI_GameController = new UI_GameController();
    /// <summary>
    /// IdStart and IdEnd are inclusive, so the defaults give 40 cells.
    /// </summary>
    public int IdStart = 1;
    public int IdEnd = 40;
    void Start()
    {
        UI_GameController = UI_GameController.Instence;
        FillLevel();
    }
    void OnEnable()
    {
        FillLevel_Open();
        m_CurrentCoinText.text = string.Format("{0:C0}", PlayerAccountDB.GetAllCoin);
        m_FishHomeCoinObj.SetActive(false); 
    }


    public void FillLevel()
    {
        // Clearing first keeps repeated calls from stacking duplicate cells.
        DeleteAll();
        for (int i = IdStart; i <= IdEnd; i++)
        {
            UI_FishHomeData cell_0 = GameObject.Instantiate(cellFishPrefab);
            cell_0.gameObject.SetActive(true);
            cell_0.transform.SetParent(cellLevelPrefabParent_1);
            UI_FishHomeFreeMove cell_freemove = cell_0.GetComponent<UI_FishHomeFreeMove>();
            cell_0.transform.localScale = Vector3.one;
            // x runs from -320 to 319.
            int x = UnityEngine.Random.Range(-320, 320);
            // Cells stack 120 units apart: id 1 is at y -440, id 2 at -560 and id 40 at -5120.
            cell_0.transform.localPosition = new Vector3(x, -440 - (i - 1) * 120, 0);

            cell_0.name = string.Format("cell_{0}", i);

            // Ids above 44 are labelled from 201 up, so id 45 becomes 201. The default range of 1
            // to 40 never reaches this branch.
            if (i > 44)
                cell_0.SetLevelText(this, i - 44 + 200);
            else
                cell_0.SetLevelText(this, i);
            FishList.Add(cell_0);
        }
    }
    /// <summary>
    /// Reuses existing cells. List index 0 is id 1, and indexes above 43 map to 201 and up, so
    /// index 44 (id 45) becomes 201, as in FillLevel.
    /// </summary>
    public void FillLevel_Open()
    {
        for (int i = 0; i < FishList.Count; i++)
        {
           UI_FishHomeData cell_0 = FishList[i];
            cell_0.gameObject.SetActive(true);
             
            if (i > 43)
                cell_0.SetLevelText(this, i - 43 + 200);
            else
                cell_0.SetLevelText(this, i + 1);
        }
    }



    private void DeleteAll()
    {
        for (int i = 0; i < FishList.Count; i++)
        {
            UI_FishHomeData cell_0 = FishList[i];
            // Unity reports a destroyed object as null, so cells already destroyed elsewhere are
            // skipped.
            if (cell_0 != null)
            {
                GameObject.Destroy(cell_0.gameObject);
            }

        }
        FishList.Clear();
    }
    public void ClickClose()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        UI_GameController.Instence.SetTextNumber();
        m_FishDataPanel.SetActive(false);
    }
    public void ReturnBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        // The flag is raised to 1 only from 0; any other value is left alone.
        if (PlayerAccountDB.GetYetAddOffLineCoin == 0)
        {
            PlayerAccountDB.SetYetAddOffLineCoin(1);
        }
        UI_GameController.m_TXYuPiao.SetActive(true);
        UI_GameController.CheckHaveNew();
        UI_GameController.m_MainBgObj.SetActive (true);
        m_ZhiYinPanel.SetActive(false);
        gameObject.SetActive(false);
    }
   
    /// <summary>
    /// One tick of the count-up: adds a tenth of the payout per tick (the last tick only what is
    /// left). When nothing is left it shows the stored total and stops repeating.
    /// </summary>
    void OneAddCoin()
    {
        if (CurrentAddCoinCount > 0)
        {
            CurrentAllCoinCount += System.Math.Min(aveAddCoin, CurrentAddCoinCount);
            m_CurrentCoinText.text = string.Format("{0:C0}", CurrentAllCoinCount);
            
            // The full step is subtracted even on the final partial tick. For 25 coins the
            // remainder goes 1 then -1, and the next tick takes the final branch.
            CurrentAddCoinCount -= aveAddCoin;
        }
        else
        {
            // Ends on the stored total, so the shown value matches the saved one regardless of
            // rounding in the steps.
            m_CurrentCoinText.text = string.Format("{0:C0}",PlayerAccountDB.GetAllCoin);
            m_MainCoinText.text = string.Format("{0:C0}", PlayerAccountDB.GetAllCoin);
            Invoke("SetNotShow", 0.3f);
            CancelInvoke("OneAddCoin");
        }
    }
    public List<GameObject> AddCoinList = new List<GameObject>();
    /// <summary>
    /// Stores the coins at once and then only animates the text. Payouts under 10 use a step of 1,
    /// and 25 coins step by 2 (the last step 1). fishenum 1 and 2 pick the first two popups, and
    /// any other value picks the third.
    /// </summary>
    public void RepatingAddCoin(int num,int fishenum)
    {
        m_FishHomeCoinObj.SetActive(true);
        // Integer division applies. A payout of 0 also gets a step of 1, and its first tick goes
        // straight to the final branch because the remainder is already 0.
        aveAddCoin = num/10;
        if (aveAddCoin < 1)
        {
            aveAddCoin = 1;
        }
        // Read before SetAllCoin, so the count-up starts from the old total.
        CurrentAllCoinCount = PlayerAccountDB.GetAllCoin;
        PlayerAccountDB.SetAllCoin (num);
        CurrentAddCoinCount = num;
        GameObject newObj = null;
            if (fishenum == 1)
            {
                newObj = Instantiate(AddCoinList[0]);
            }
            else if(fishenum== 2)
            {
                newObj = Instantiate(AddCoinList[1]);
            }
            else
            {
                newObj = Instantiate(AddCoinList[2]);
            }
            newObj.transform.SetParent(m_FishHomeCoinObj.transform);
            newObj.transform.localPosition = Vector3.zero;
            newObj.transform.localScale = Vector3.one;
            newObj.SetActive(true);
            // The popup prefab needs a Text on its first child.
            newObj.transform.GetChild(0).gameObject.GetComponent<Text>().text = "+" + string.Format("{0:C0}", num);
      Destroy(newObj, 0.5f);
        VoiceContorller.Instence.PlayJiaQian();
        // The first tick comes after 0.3 s, then one every 0.05 s. For 25 coins, 13 ticks count up
        // and the 14th, at about 0.95 s, finishes.
        InvokeRepeating("OneAddCoin", 0.3f, 0.05f);
    }
    void SetNotShow()
    {
        m_FishHomeCoinObj.SetActive(false);
    }
}
