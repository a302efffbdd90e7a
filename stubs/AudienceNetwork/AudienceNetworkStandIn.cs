// Stand-in for Facebook's Audience Network SDK (AudienceNetwork), an ad service: the test switch that makes ad loads fail, the callback types of its ads, and what its two ad kinds share.
using UnityEngine;

namespace AudienceNetwork
{
    /// <summary>An ad callback without arguments (loaded, impression, click, close).</summary>
    public delegate void AdCallback();

    /// <summary>An ad callback that carries the error text of a failed load.</summary>
    public delegate void AdErrorCallback(string error);

    public static class AudienceNetworkStandIn
    {
        /// <summary>
        /// Set only by a test: while true, every RewardedVideoAd/InterstitialAd LoadAd answers
        /// DidFailWithError (no ad to fill) instead of DidLoad. Default false.
        /// </summary>
        public static bool LoadsFail;

        internal const string NoFillError = "No fill";
    }

    /// <summary>One placement's ad: loads answer at once, a loaded ad shows once, a disposed one does nothing.</summary>
    public abstract class AdStandIn
    {
        private bool loaded;

        private bool disposed;

        protected AdStandIn(string placementId)
        {
            PlacementId = placementId;
        }

        public string PlacementId { get; private set; }

        protected abstract AdCallback DidLoad { get; }

        protected abstract AdErrorCallback DidFailWithError { get; }

        /// <summary>Ties the ad's callbacks to the object that handles them (the stand-in raises them directly).</summary>
        public void Register(GameObject gameObject)
        {
        }

        /// <summary>Requests an ad for the placement: answers DidLoad, or DidFailWithError when AudienceNetworkStandIn.LoadsFail is set.</summary>
        public void LoadAd()
        {
            if (disposed)
            {
                Debug.Log("AudienceNetwork: LoadAd on a disposed ad for " + PlacementId + " is ignored");
                return;
            }
            loaded = !AudienceNetworkStandIn.LoadsFail;
            if (!loaded)
            {
                DidFailWithError?.Invoke(AudienceNetworkStandIn.NoFillError);
                return;
            }
            DidLoad?.Invoke();
        }

        /// <summary>Takes the loaded ad for showing; false (and nothing shown) when none is loaded.</summary>
        protected bool TakeForShow(string kind)
        {
            if (!IsValid())
            {
                Debug.Log("AudienceNetwork: no loaded ad to show for " + PlacementId);
                return false;
            }
            loaded = false;
            Debug.Log("AudienceNetwork: showing " + kind + " " + PlacementId);
            return true;
        }

        /// <summary>Releases the ad: it can no longer load or show.</summary>
        public void Dispose()
        {
            disposed = true;
            loaded = false;
        }

        /// <summary>True while a loaded ad is ready to show (not yet shown, not disposed).</summary>
        public bool IsValid()
        {
            return loaded && !disposed;
        }
    }
}
