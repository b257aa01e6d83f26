/*
 * Initialises the Google Mobile Ads SDK and manages one bottom banner and one interstitial ad.
 * Awake keeps the first instance in the static bannerInstance field. Start initialises the SDK and
 * then requests both ads. The banner is shown only from its loaded callback. The interstitial is
 * shown on demand if it has loaded, and after it closes it is destroyed and a fresh one is
 * requested, so a new ad is loading for the next call. The other callbacks only log.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;
using UnityEngine.UI;

public class InitialAdManager : MonoBehaviour
{
    private string appId= "YOUR_ADMOB_APP_ID";
    private string bannerId = "YOUR_ADMOB_BANNER_UNIT_ID";
    private string interstitialID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";


    BannerView bannerView;
    InterstitialAd interstitialAd;

    /// <summary>
    /// Static reference to the first instance, so other scripts can reach the ad calls without a
    /// scene lookup.
    /// </summary>
    public static InitialAdManager bannerInstance;
    void Awake()
    {
        if (bannerInstance == null)
        {
            bannerInstance = this;
        }
        else
        {
            // Destroy(this) removes only this component; the duplicate's GameObject stays in the
            // scene.
            Destroy(this);
        }
    }

    void Start()
    {
        // The SDK is initialised before either request is built.
        MobileAds.Initialize(appId);
        this.RequestBannerAd();
        this.RequestInterstitialAd();
    }
    public void RequestBannerAd()
    {
        // A new BannerView is created and assigned on each call, and the handlers are attached
        // before LoadAd so no callback is missed.
        this.bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
        this.bannerView.OnAdLoaded += this.HandleOnAdLoadedBanner;
        this.bannerView.OnAdFailedToLoad += this.HandleOnAdFailedToLoadBanner;
        this.bannerView.OnAdOpening += this.HandleOnAdOpenedBanner;
        this.bannerView.OnAdClosed += this.HandleOnAdClosedBanner;
        this.bannerView.OnAdLeavingApplication += this.HandleOnAdLeavingApplicationBanner;

        AdRequest request = new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID").Build();

        // Load the banner with the request.
        this.bannerView.LoadAd(request);
    }
    /// <summary>
    /// Requires that RequestBannerAd has already run, since bannerView is only assigned there.
    /// </summary>
    public void HideBannerAd()
    {
        // Hide the banner view from display.
        this.bannerView.Hide();
    }
    public void DestroyBannerAd()
    {
        // Destroy the banner.
        this.bannerView.Destroy();
    }
    public void RequestInterstitialAd()
    {
        this.interstitialAd = new InterstitialAd(interstitialID);
        this.interstitialAd.OnAdLoaded += this.HandleOnAdLoadedInterstitial;
        this.interstitialAd.OnAdFailedToLoad += this.HandleOnAdFailedToLoadInterstitial;
        this.interstitialAd.OnAdOpening += this.HandleOnAdOpenedInterstitial;
        this.interstitialAd.OnAdClosed += this.HandleOnAdClosedInterstitial;
        this.interstitialAd.OnAdLeavingApplication += this.HandleOnAdLeavingApplicationInterstitial;

        AdRequest request = new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID").Build();
        // Load the interstitial with the request.
        this.interstitialAd.LoadAd(request);
    }
    public void ShowInterstitialAd()
    {
        // If the ad has not loaded, the call only logs; it starts no new request.
        if (this.interstitialAd.IsLoaded())
        {
            this.interstitialAd.Show();
        }
        else
        {
            Debug.Log("InitialScene interstitialAd not loaded..");
        }
    }




    public void HandleOnAdLoadedBanner(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleOnAdLoadedBanner event received");
        // To show the banner, wait for the OnAdLoaded callback, then call Show. This prevents the ad view 
        // from displaying if an ad wasn't successfully retrieved.
        this.bannerView.Show();
    }

    public void HandleOnAdFailedToLoadBanner(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleOnAdFailedToLoadBanner event received with message: " + args.Message);
    }

    public void HandleOnAdOpenedBanner(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleOnAdOpenedBanner event received");
    }

    public void HandleOnAdClosedBanner(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleOnAdClosedBanner event received");
    }

    public void HandleOnAdLeavingApplicationBanner(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleOnAdLeavingApplicationBanner event received");
    }








    public void HandleOnAdLoadedInterstitial(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleOnAdLoadedInterstitial event received");
    }

    public void HandleOnAdFailedToLoadInterstitial(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleOnAdFailedToLoadInterstitial event received with message: " + args.Message);
    }

    public void HandleOnAdOpenedInterstitial(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleOnAdOpenedInterstitial event received");
    }

    public void HandleOnAdClosedInterstitial(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleOnAdClosedInterstitial event received");
        // Puts the banner back at the bottom after the full-screen ad closes.
        this.bannerView.SetPosition(AdPosition.Bottom);

        // An interstitial can be shown only once, so the spent one is destroyed and a new request
        // starts at once.
        this.interstitialAd.Destroy();
        this.RequestInterstitialAd();
    }

    public void HandleOnAdLeavingApplicationInterstitial(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleOnAdLeavingApplicationInterstitial event received");
    }
    public void CheckInternetConnection()
    {
        // Any state other than NotReachable, whether carrier data or local network, counts as
        // connected; the method only logs the result.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("No Internet Connection..");
        }
        else
        {
            Debug.Log("Internet Connection..");
        }
    }
}
