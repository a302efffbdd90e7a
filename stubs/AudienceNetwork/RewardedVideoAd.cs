// Stand-in for Facebook's Audience Network SDK (AudienceNetwork.RewardedVideoAd), an ad service: a rewarded video for one placement; loads answer at once, a shown video is watched to the end and closes on the next frame.
using UnityEngine;

namespace AudienceNetwork
{
    public class RewardedVideoAd : AdStandIn
    {
        public RewardedVideoAd(string placementId) : base(placementId)
        {
        }

        public AdCallback RewardedVideoAdDidLoad;

        public AdErrorCallback RewardedVideoAdDidFailWithError;

        public AdCallback RewardedVideoAdWillLogImpression;

        public AdCallback RewardedVideoAdDidClick;

        public AdCallback RewardedVideoAdDidClose;

        protected override AdCallback DidLoad => RewardedVideoAdDidLoad;

        protected override AdErrorCallback DidFailWithError => RewardedVideoAdDidFailWithError;

        /// <summary>Shows a loaded video: it logs its impression, is watched to the end, then closes on the next frame. False when none is loaded.</summary>
        public bool Show()
        {
            if (!TakeForShow("rewarded video"))
            {
                return false;
            }
            RewardedVideoAdWillLogImpression?.Invoke();
            Engine.Later(() => RewardedVideoAdDidClose?.Invoke());
            return true;
        }
    }
}
