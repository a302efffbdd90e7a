// Stand-in for Google's AdMob SDK (GoogleMobileAds.Api), an ad service: a rewarded video that loads at once and is watched to the end when shown, and a banner that logs being shown and removed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class AdMobStandIn
    {
        /// <summary>
        /// Set only by a test: while true, RewardBasedVideoAd.LoadAd answers OnAdFailedToLoad
        /// (no ad to fill) instead of OnAdLoaded. Default false.
        /// </summary>
        public static bool LoadsFail;
    }

    /// <summary>What an ad load asks for; made with AdRequest.Builder.</summary>
    public class AdRequest
    {
        private AdRequest()
        {
        }

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    /// <summary>What the user earned by watching a rewarded video to the end.</summary>
    public class Reward : EventArgs
    {
    }

    /// <summary>The one rewarded video of the app.</summary>
    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        private RewardBasedVideoAd()
        {
        }

        public event EventHandler<EventArgs> OnAdLoaded;

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public event EventHandler<Reward> OnAdRewarded;

        public event EventHandler<EventArgs> OnAdClosed;

        private bool loaded;

        private string loadedAdUnitId;

        /// <summary>
        /// Requests a video of adUnitId: answers OnAdLoaded, or OnAdFailedToLoad when
        /// AdMobStandIn.LoadsFail is set.
        /// </summary>
        public void LoadAd(AdRequest request, string adUnitId)
        {
            if (AdMobStandIn.LoadsFail)
            {
                loaded = false;
                if (OnAdFailedToLoad != null)
                {
                    OnAdFailedToLoad(this, new AdFailedToLoadEventArgs());
                }
                return;
            }
            loaded = true;
            loadedAdUnitId = adUnitId;
            if (OnAdLoaded != null)
            {
                OnAdLoaded(this, EventArgs.Empty);
            }
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>
        /// Shows the loaded video: it is watched to the end, so on the next frame OnAdRewarded
        /// then OnAdClosed are raised, and a new load is needed. Without a loaded
        /// video nothing is shown.
        /// </summary>
        public void Show()
        {
            if (!loaded)
            {
                Debug.Log("AdMob: no loaded rewarded video to show");
                return;
            }
            loaded = false;
            Debug.Log("AdMob: showing rewarded video " + loadedAdUnitId + ", watched to the end");
            Engine.Later(() =>
            {
                if (OnAdRewarded != null)
                {
                    OnAdRewarded(this, new Reward());
                }
                if (OnAdClosed != null)
                {
                    OnAdClosed(this, EventArgs.Empty);
                }
            });
        }
    }

    public class AdSize
    {
        /// <summary>The standard 320 x 50 banner.</summary>
        public static readonly AdSize Banner = new AdSize(320, 50);

        private AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; private set; }

        public int Height { get; private set; }

        public override string ToString()
        {
            return Width + "x" + Height;
        }
    }

    public enum AdPosition
    {
        Bottom
    }

    /// <summary>A banner of adUnitId at a screen edge.</summary>
    public class BannerView
    {
        private readonly string adUnitId;

        private readonly AdSize size;

        private readonly AdPosition position;

        private bool destroyed;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.size = size;
            this.position = position;
        }

        /// <summary>Loads the banner and shows it.</summary>
        public void LoadAd(AdRequest request)
        {
            if (destroyed)
            {
                Debug.Log("AdMob: LoadAd on a destroyed banner " + adUnitId + " is ignored");
                return;
            }
            Debug.Log("AdMob: showing " + size + " banner " + adUnitId + " at the " + position.ToString().ToLowerInvariant());
        }

        /// <summary>Removes the banner from the screen for good.</summary>
        public void Destroy()
        {
            if (destroyed)
            {
                return;
            }
            destroyed = true;
            Debug.Log("AdMob: banner " + adUnitId + " removed");
        }
    }
}
