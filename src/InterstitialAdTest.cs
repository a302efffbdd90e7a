/*
 * Loads an Audience Network interstitial for the given placement and shows it as soon as it has
 * loaded. Only one ad is held at a time: a new load disposes the previous ad, and closing disposes
 * the ad that was shown.
 */
using AudienceNetwork;
using UnityEngine;

/// <summary>
/// Audience Network 插屏广告：加载好就播放
/// </summary>
public class InterstitialAdTest : MonoBehaviour
{
    private InterstitialAd interstitialAd;

    //加载状态
    private bool isLoaded;

    public static InterstitialAdTest Instence = null;

    private void Awake()
    {
        Instence = this;
    }

    public void LoadInterstitial(string placementID)
    {
        //上一个还没释放的先释放
        if (interstitialAd != null)
        {
            interstitialAd.Dispose();
        }
        // This is cleared before the new request so that no show attempt can act on the state left
        // by the disposed ad.
        isLoaded = false;

        InterstitialAd ad = new InterstitialAd(placementID);
        interstitialAd = ad;
        ad.Register(this.gameObject);

        print(placementID + "插屏标记ID");

        ad.InterstitialAdDidLoad = delegate ()
        {
            Debug.Log("插屏广告加载完成+标记");
            isLoaded = true;
            // Show runs straight from the load callback, so every successful load is followed by
            // one show attempt.
            ShowInterstitial();
        };
        ad.InterstitialAdDidFailWithError = delegate (string error)
        {
            Debug.Log("插屏广告没有加载——错误+标记: " + error);
        };
        ad.InterstitialAdWillLogImpression = delegate ()
        {
            Debug.Log("Interstitial ad logged impression.+标记");
        };
        ad.InterstitialAdDidClick = delegate ()
        {
            Debug.Log("插屏广告点击+标记");
        };
        ad.InterstitialAdDidClose = delegate ()
        {
            Debug.Log("插屏广告关闭+标记");
            //关闭后释放
            ad.Dispose();
            // The field is cleared only if it still holds this ad, because a later
            // LoadInterstitial may already have put a newer ad there.
            if (interstitialAd == ad)
            {
                interstitialAd = null;
            }
        };

        ad.LoadAd();
    }

    private void ShowInterstitial()
    {
        if (isLoaded && interstitialAd != null)
        {
            // This is cleared before Show so that a loaded ad is shown at most once.
            isLoaded = false;
            interstitialAd.Show();
        }
    }

    void OnDestroy()
    {
        if (interstitialAd != null)
        {
            interstitialAd.Dispose();
        }
        Debug.Log("InterstitialAdTest was destroyed!");
    }
}
