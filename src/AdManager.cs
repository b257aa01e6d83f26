/*
 * The rewarded-video manager: loads a rewarded video and shows it for a second chance; a video
 * watched to the end sets isgetReward, and its close brings the HUD back and requests the next one.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;

public class AdManager : MonoBehaviour
{
    private string appId = "YOUR_ADMOB_APP_ID";
    private string rewardedVideoID = "YOUR_ADMOB_REWARDED_VIDEO_UNIT_ID";

    RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// In this class it is set only by the rewarded event and read when the video closes to decide
    /// on the second chance.
    /// </summary>
    public bool isgetReward;

    /// <summary>
    /// Shared handle to the live manager; the close handler reaches UIManager the same way through
    /// its own instance field.
    /// </summary>
    public static AdManager instance;
    /// <summary>
    /// Keeps a single instance: a later duplicate destroys only this component, leaving its
    /// GameObject in place.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(this);
        }
    }

    /// <summary>
    /// The handlers are attached before the first request, so events from that first load reach
    /// them.
    /// </summary>
    void Start()
    {
        MobileAds.Initialize(appId);
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;
        this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        this.RequestRewardedVideoAd();
    }

    // The video is one for the whole app: a manager that goes with its scene lets go of it.
    void OnDestroy()
    {
        if (this.rewardBasedVideo != null)
        {
            this.rewardBasedVideo.OnAdLoaded -= this.HandleRewardBasedVideoLoaded;
            this.rewardBasedVideo.OnAdFailedToLoad -= this.HandleRewardBasedVideoFailedToLoad;
            this.rewardBasedVideo.OnAdOpening -= this.HandleRewardBasedVideoOpened;
            this.rewardBasedVideo.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
            this.rewardBasedVideo.OnAdClosed -= this.HandleRewardBasedVideoClosed;
        }
    }

    public void RequestRewardedVideoAd()
    {
        // Every request is built the same way; the close handler calls this again so a video can
        // be ready for the next show.
        AdRequest request = new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID").Build();
        // Load the rewarded video with the request.
        this.rewardBasedVideo.LoadAd(request, rewardedVideoID);
    }

    public void ShowRewardedVideoAd()
    {
        // When no video has loaded, nothing is shown and the call only logs.
        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }
        else
        {
            Debug.Log("Rewarded video not loaded..");
        }
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    /// <summary>
    /// Amount and Type are only logged; any reward just sets the flag.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoRewarded event received for " + args.Amount + " " + args.Type);
        isgetReward = true;
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
        // Only a rewarded viewing resumes play through UIManager; an early close skips it, yet
        // either way the next video is requested.
        if (isgetReward)
        {
            UIManager.instance.playGameAfterChance();
        }
        this.RequestRewardedVideoAd();
    }
}
