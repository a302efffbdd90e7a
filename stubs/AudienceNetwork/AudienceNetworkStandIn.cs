// Stand-in for Facebook's Audience Network SDK (AudienceNetwork), an ad service: the test switch that makes ad loads fail, and the callback types of its ads.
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
}
