/*
 * Grants coins for time spent away. Each OnApplicationPause call flips the EnterGame flag. A call
 * that sets it to 1 saves the time through PlayerLevelTimeDB, and the next call sets it back to 0,
 * reads the seconds away and, after the very first entry, may open the offline panel with the
 * reward. ClickCollectBtn pays the amount, and ClickCollectDouble starts an ad whose finished
 * event pays twice the amount.
 */
using UnityEngine.UI;
using System.Text;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
public class OffLine : MonoBehaviour
{
    public GameObject m_OffLinePanel;
    public Text m_AddLineCoinText;
    public int AddCoinCount;

    public Text mLogTxt;
    public AdEnum adEnum;
   
    private StringBuilder m_sLog = new StringBuilder();
    void Start()
    {
        Application.targetFrameRate =60;
        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);

    }
	 private void OnEvent_ShowAD_Click(ShowResult_Ad arg0)
    {
        if (arg0 == ShowResult_Ad.Finished)
        {
            print("广告成功");
            // Only a finished ad started by ClickCollectDouble pays double and closes the panel;
            // any finished ad resets adEnum to None.
            if (adEnum == AdEnum.CollectX2_Offline)
            {
                UI_GameController.Instence.RepatingAddCoin(AddCoinCount * 2, false);
                m_OffLinePanel.SetActive(false);
            }
            adEnum = AdEnum.None;
        }

    }
    private void ShowMsg(string msg)
    {
        // Each line is stamped with Time.time, and the whole log is rewritten to mLogTxt when it
        // is set.
        m_sLog.AppendLine(string.Format("{0}  {1}", Time.time, msg));
        if (mLogTxt != null)
        {
            mLogTxt.text = m_sLog.ToString();
        }
       
    }
    void OnApplicationPause()
    {
        SaveDate();
    }

    // Update is called once per frame
    void Update()
    {

    }
    void SaveDate()
    {
	    if (PlayerAccountDB.GetEnterGame == 0)
        {

            PlayerAccountDB.SetEnterGame(1);
            if (PlayerAccountDB.GetYetAddOffLineCoin == 1)
            {
                PlayerAccountDB.SetYetAddOffLineCoin(0);
            }
        }
        else
        {

            PlayerAccountDB.SetEnterGame(0);
        }
        if (PlayerAccountDB.GetEnterGame == 0)
        {
            
            if (PlayerAccountDB.FirstEnter==0)
            {
                PlayerAccountDB.SetFirstEnter(1);
            }
	    else
{
            int secondsAway = PlayerLevelTimeDB.Instance.GetAddEnegy();

            if (secondsAway >= 20)//正式20
            {

            }
            // Integer minutes: under 120 seconds gives 0 or 1, and the method returns without
            // showing the panel.
            if ((secondsAway / 60) <= 1)
            {
             
                return;
            }

            m_OffLinePanel.SetActive(true);
            // Time away is capped at 120 minutes (7200 seconds) for the reward.
            if ((secondsAway / 60) >= 120)
            {
                secondsAway = 7200;
            }
            // The reward is whole minutes times a per-minute rate that grows with GetLostLevel,
            // and the rate is cut to an int. Level 0 gives 6 per minute, so 10 minutes pay 60.
            // Level 10 gives 54 per minute, so 10 minutes pay 540.
            AddCoinCount = (secondsAway / 60) * (int)(6.8f * Mathf.Pow(2.72f, 0.2075f * PlayerAccountDB.GetLostLevel));
            // Currency format with no decimals.
            m_AddLineCoinText.text = "+" + string.Format("{0:C0}", AddCoinCount);
}

        }
        else
        {
            PlayerLevelTimeDB.Instance.SaveUseEnegyDate();
        }
    }
    public void ClickCollectBtn()
    {
       VoiceContorller.Instence.PlayDianjiBtn();
        // Adds the single amount, refreshes the coin text and closes the panel.
        UI_GameController.Instence.RepatingAddCoin(AddCoinCount, false);
        if (UI_GameController.Instence != null)
        {
            UI_GameController.Instence.SetTextNumber();
        }
        m_OffLinePanel.SetActive(false);
    }
    public void ClickCollectDouble()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
            // The double payout comes later from the ad's finished event, which matches on this
            // adEnum.
            adEnum = AdEnum.CollectX2_Offline;
            AdmobModeCeShi.Instence.Jone();
            UI_UnityAds.Instance.CurrentAdEnum = AdEnum.CollectX2_Offline;
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.Collect_OfflineX2();
        }
    }

    
}
