// Stand-in for Facebook's Audience Network SDK (AudienceNetwork.RewardedVideoAd), an ad service: a rewarded video for one placement; loads answer at once, a shown video is watched to the end and closes on the next frame.
using UnityEngine;

namespace AudienceNetwork
{
    public class RewardedVideoAd
    {
        public RewardedVideoAd(string placementId)
        {
            PlacementId = placementId;
        }

        public string PlacementId { get; private set; }

        public AdCallback RewardedVideoAdDidLoad;

        public AdErrorCallback RewardedVideoAdDidFailWithError;

        public AdCallback RewardedVideoAdWillLogImpression;

        public AdCallback RewardedVideoAdDidClick;

        public AdCallback RewardedVideoAdDidClose;

        private GameObject owner;

        private bool loaded;

        private bool disposed;

        /// <summary>Ties the ad's callbacks to the object that handles them.</summary>
        public void Register(GameObject gameObject)
        {
            owner = gameObject;
        }

        /// <summary>
        /// Requests an ad for the placement: answers RewardedVideoAdDidLoad, or
        /// RewardedVideoAdDidFailWithError when AudienceNetworkStandIn.LoadsFail is set.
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
                if (RewardedVideoAdDidFailWithError != null)
                {
                    RewardedVideoAdDidFailWithError(AudienceNetworkStandIn.NoFillError);
                }
                return;
            }
            loaded = true;
            if (RewardedVideoAdDidLoad != null)
            {
                RewardedVideoAdDidLoad();
            }
        }

        /// <summary>
        /// Shows a loaded ad: it logs its impression, is watched to the end, then closes on the next frame. Returns false (and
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
            Debug.Log("AudienceNetwork: showing rewarded video " + PlacementId + ", watched to the end");
            if (RewardedVideoAdWillLogImpression != null)
            {
                RewardedVideoAdWillLogImpression();
            }
            Engine.Later(() =>
            {
                if (RewardedVideoAdDidClose != null)
                {
                    RewardedVideoAdDidClose();
                }
            });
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
