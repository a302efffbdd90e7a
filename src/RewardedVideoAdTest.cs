using AudienceNetwork;
using UnityEngine;
using UnityEngine.SceneManagement;


public class RewardedVideoAdTest : MonoBehaviour
{
	private RewardedVideoAd rewardedVideoAd;

    //加载状态
    private bool isLoaded;

    /// <summary>
    /// Set in Awake so other scripts can reach this loader; the last instance to wake replaces it.
    /// </summary>
    public static RewardedVideoAdTest Instence = null;

    private void Awake()
    {
        Instence = this;
    }

    // Load RewardedVideo Button handler
    public void LoadRewardedVideo(string placementID)
	{
		// Each call releases the previous ad and builds a fresh one for the placement, and the
		// handlers below are bound to this object.
		if (rewardedVideoAd != null)
		{
			rewardedVideoAd.Dispose();
		}
		rewardedVideoAd = new RewardedVideoAd(placementID);
			// Register OnLoad and OnClose handlers
		rewardedVideoAd.Register(this.gameObject);

        print(placementID + "标记ID");

        // Sets the flag that ShowRewardedVideo checks before calling Show.
        rewardedVideoAd.RewardedVideoAdDidLoad = delegate ()
        {
            Debug.Log("激励广告加载完成.+标记");
            isLoaded = true;

            AdmobModeCeShi.Instence.isRewardedAdReady = true;
        };

        // Only the three listed placements have a matching unit on the other network; any other ID
        // just logs the error.
        rewardedVideoAd.RewardedVideoAdDidFailWithError = delegate (string error)
        {
            Debug.Log("奖励视频广告没有加载——错误+标记: " + error);

            //根据广告单位，查询该单位下的Admob ID
            if (placementID == "YOUR_AUDIENCE_NETWORK_PLACEMENT_ID_1")
            {
                AdmobADSMessage.Instence.RewardedVideoADSShow("YOUR_ADMOB_REWARDED_AD_UNIT_ID_1");
            }
            else if (placementID == "YOUR_AUDIENCE_NETWORK_PLACEMENT_ID_2")
            {
                AdmobADSMessage.Instence.RewardedVideoADSShow("YOUR_ADMOB_REWARDED_AD_UNIT_ID_2");
            }
            else if (placementID == "YOUR_AUDIENCE_NETWORK_PLACEMENT_ID_3")
            {
                AdmobADSMessage.Instence.RewardedVideoADSShow("YOUR_ADMOB_REWARDED_AD_UNIT_ID_3");
            }
        };
        rewardedVideoAd.RewardedVideoAdWillLogImpression = delegate ()
        {
            Debug.Log("RewardedVideo ad logged impression.+标记");
        };
        rewardedVideoAd.RewardedVideoAdDidClick = delegate ()
        {
            Debug.Log("激励广告点击.+标记");
        };
        rewardedVideoAd.RewardedVideoAdDidClose = delegate ()
        {
            Debug.Log("激励视频完成关闭.+标记");

            //播放奖励广告的事件上报
            SendCommonEvent.Instance.SendEvent_AD(ShowResult_Ad.Finished);

            // Dispose of the ad when finished
            if (rewardedVideoAd != null)

            {
                rewardedVideoAd.Dispose();
            }		
        };
        // Initiate the request to load the ad.
        rewardedVideoAd.LoadAd();
	}

	// Show RewardedVideo Button
	public void ShowRewardedVideo()
	{
        print("播放Facebook广告标记2");

        // The flag is cleared after showing, so each later show needs another LoadRewardedVideo
        // call and its load callback first.
        if (isLoaded)
        {
            rewardedVideoAd.Show();
            isLoaded = false;
        }
        else
        {
            print("Facebook广告没有准备，准备播放Google广告标记2");
            UI_GoogleADShow.Instence.ShowRewardBasedVideo();
        }
    }

	void OnDestroy()
	{
	    // Dispose of rewardedVideo ad when the scene is destroyed
	    if (rewardedVideoAd != null)
	    {
	        rewardedVideoAd.Dispose();
	    }
	    Debug.Log("RewardedVideoAdTest was destroyed!");
	}

    public void NextScene()
	{
		SceneManager.LoadScene("InterstitialAdScene");//调转到场景InterstitialAdScene
	}
}
