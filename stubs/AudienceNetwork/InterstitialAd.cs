// Stand-in for Facebook's Audience Network SDK (AudienceNetwork.InterstitialAd), an ad service: a full-screen ad for one placement; loads answer at once, a shown ad is seen and closed.
using UnityEngine;

namespace AudienceNetwork
{
    public class InterstitialAd
    {
        public InterstitialAd(string placementId)
        {
            PlacementId = placementId;
        }

        public string PlacementId { get; private set; }

        public AdCallback InterstitialAdDidLoad;

        public AdErrorCallback InterstitialAdDidFailWithError;

        public AdCallback InterstitialAdWillLogImpression;

        public AdCallback InterstitialAdDidClick;

        public AdCallback InterstitialAdDidClose;

        private GameObject owner;

        private bool loaded;

        private bool disposed;

        /// <summary>Ties the ad's callbacks to the object that handles them.</summary>
        public void Register(GameObject gameObject)
        {
            owner = gameObject;
        }

        /// <summary>
        /// Requests an ad for the placement: answers InterstitialAdDidLoad, or
        /// InterstitialAdDidFailWithError when AudienceNetworkStandIn.LoadsFail is set.
        /// </summary>
        public void LoadAd()
        {
            if (disposed)
            {
                Debug.Log("AudienceNetwork: LoadAd on a disposed ad for " + PlacementId + " is ignored");
                return;
            }
            if (AudienceNetworkStandIn.LoadsFail)
            {
                loaded = false;
                if (InterstitialAdDidFailWithError != null)
                {
                    InterstitialAdDidFailWithError(AudienceNetworkStandIn.NoFillError);
                }
                return;
            }
            loaded = true;
            if (InterstitialAdDidLoad != null)
            {
                InterstitialAdDidLoad();
            }
        }

        /// <summary>
        /// Shows a loaded ad: it logs its impression and is seen, then closes. Returns false (and
        /// shows nothing) when no ad is loaded. Each loaded ad shows once.
        /// </summary>
        public bool Show()
        {
            if (!IsValid())
            {
                Debug.Log("AudienceNetwork: no loaded ad to show for " + PlacementId);
                return false;
            }
            loaded = false;
            Debug.Log("AudienceNetwork: showing interstitial " + PlacementId + ", seen and closed");
            if (InterstitialAdWillLogImpression != null)
            {
                InterstitialAdWillLogImpression();
            }
            if (InterstitialAdDidClose != null)
            {
                InterstitialAdDidClose();
            }
            return true;
        }

        /// <summary>Releases the ad: it can no longer load or show.</summary>
        public void Dispose()
        {
            disposed = true;
            loaded = false;
            owner = null;
        }

        /// <summary>True while a loaded ad is ready to show (not yet shown, not disposed).</summary>
        public bool IsValid()
        {
            return loaded && !disposed;
        }
    }
}
