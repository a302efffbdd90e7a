/*
 * Button handlers that each ask the FacebookAdsMessage singleton to show an interstitial or
 * rewarded video ad, passing their own fixed placement string.
 */
using UnityEngine;

public class ModeCeShi : MonoBehaviour
{
	public void COne()
	{
		FacebookAdsMessage.Instence.InterstitialADSShow("YOUR_INTERSTITIAL_PLACEMENT_ID_1");
	}

	public void CTwo()
	{
		FacebookAdsMessage.Instence.InterstitialADSShow("YOUR_INTERSTITIAL_PLACEMENT_ID_2");
	}

	public void JOne()
	{
		FacebookAdsMessage.Instence.RewardedVideoADSShow("YOUR_REWARDED_PLACEMENT_ID_1");
	}

	public void JTwo()
	{
		FacebookAdsMessage.Instence.RewardedVideoADSShow("YOUR_REWARDED_PLACEMENT_ID_2");
	}

	public void JThree()
	{
		FacebookAdsMessage.Instence.RewardedVideoADSShow("YOUR_REWARDED_PLACEMENT_ID_3");
	}
}
