// Stand-in for Facebook's Audience Network SDK (AudienceNetwork.InterstitialAd), an ad service: a full-screen ad for one placement; loads answer at once, a shown ad is seen and closed.
namespace AudienceNetwork
{
    public class InterstitialAd : AdStandIn
    {
        public InterstitialAd(string placementId) : base(placementId)
        {
        }

        public AdCallback InterstitialAdDidLoad;

        public AdErrorCallback InterstitialAdDidFailWithError;

        public AdCallback InterstitialAdWillLogImpression;

        public AdCallback InterstitialAdDidClick;

        public AdCallback InterstitialAdDidClose;

        protected override AdCallback DidLoad => InterstitialAdDidLoad;

        protected override AdErrorCallback DidFailWithError => InterstitialAdDidFailWithError;

        /// <summary>Shows a loaded ad: it logs its impression and is seen, then closes. False when none is loaded.</summary>
        public bool Show()
        {
            if (!TakeForShow("interstitial"))
            {
                return false;
            }
            InterstitialAdWillLogImpression?.Invoke();
            InterstitialAdDidClose?.Invoke();
            return true;
        }
    }
}
