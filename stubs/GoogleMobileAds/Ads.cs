/*
 * Stand-in for the Google Mobile Ads Unity plugin (no network): the banner, the interstitial and
 * the rewarded video. A load succeeds unless the device is offline; a shown full-screen ad prints
 * what the user sees, is watched to the end and closed, and is used up until the next load.
 */
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public abstract class AdBase
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        // Nobody taps through to leave the app here, so this one is never raised.
        public event EventHandler<EventArgs> OnAdLeavingApplication { add { } remove { } }

        protected string unitId;
        protected bool loaded;

        protected void Load()
        {
            loaded = Application.internetReachability != NetworkReachability.NotReachable;
            if (loaded)
            {
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "Network Error" });
            }
        }

        // Prints the line, then opens, runs whileOpen and closes, as a viewer who watches through.
        protected void ShowFullScreen(string line, Action whileOpen)
        {
            if (!loaded)
            {
                return;
            }
            loaded = false;
            Console.WriteLine(line);
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            whileOpen?.Invoke();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView : AdBase
    {
        AdPosition position;

        public BannerView(string unitId, AdSize size, AdPosition position)
        {
            this.unitId = unitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            Load();
        }

        public void Show()
        {
            if (loaded)
            {
                Console.WriteLine("[ad] banner " + unitId + " shown at the " + position);
            }
        }

        public void Hide()
        {
            Console.WriteLine("[ad] banner " + unitId + " hidden");
        }

        public void Destroy()
        {
            loaded = false;
            Console.WriteLine("[ad] banner " + unitId + " destroyed");
        }

        public void SetPosition(AdPosition position)
        {
            this.position = position;
            Console.WriteLine("[ad] banner " + unitId + " moved to the " + position);
        }
    }

    public class InterstitialAd : AdBase
    {
        public InterstitialAd(string unitId)
        {
            this.unitId = unitId;
        }

        public void LoadAd(AdRequest request)
        {
            Load();
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            ShowFullScreen("[ad] interstitial " + unitId + " shown full screen", null);
        }

        public void Destroy()
        {
            loaded = false;
            Console.WriteLine("[ad] interstitial " + unitId + " destroyed");
        }
    }

    public class RewardBasedVideoAd : AdBase
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        public event EventHandler<Reward> OnAdRewarded;

        RewardBasedVideoAd()
        {
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            unitId = adUnitId;
            Load();
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            ShowFullScreen("[ad] rewarded video " + unitId + " watched to the end",
                () => OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 }));
        }
    }
}
