/*
 * Wraps Google Mobile Ads to load and show banner, interstitial and rewarded video ads. Start
 * hooks logging handlers onto the shared rewarded-video singleton. Each Request method builds an
 * ad object, attaches its logging handlers and loads it with the common request from
 * createAdRequest. The Show methods display an ad only once the SDK reports it loaded.
 * Interstitials alternate between two ad unit IDs: RequestInterstitial reads the ADname PlayerPref
 * and ShowInterstitial flips it after each show.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;
using UnityEngine.UI;

public class AD : MonoBehaviour {
    /// <summary>
    /// Assigned only in RequestBanner, and each call replaces it with a new view.
    /// </summary>
    private BannerView bannerView;
    /// <summary>
    /// Assigned only in RequestInterstitial, so that call must have run before ShowInterstitial or
    /// this is still null.
    /// </summary>
    private InterstitialAd interstitial;
    /// <summary>
    /// Taken from RewardBasedVideoAd.Instance in Start, so RequestRewardBasedVideo and
    /// ShowRewardBasedVideo depend on Start having run.
    /// </summary>
    private RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// Smoothed frame time, updated once per frame in Update.
    /// </summary>
    private float deltaTime = 0.0f;
    private static string outputMessage = string.Empty;

    public static string OutputMessage
    {
        set { outputMessage = value; }
    }

    /// <summary>
    /// The rewarded-video object is a process-wide singleton, so these handlers attach to the
    /// shared instance. Every AD component that runs Start adds another set, and each event then
    /// prints once per set.
    /// </summary>
    void Start() {

        // Get singleton reward based video ad reference.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        // Rewarded video ad event handlers.
        rewardBasedVideo.OnAdLoaded +=
                new EventHandler<EventArgs>(this.HandleRewardBasedVideoLoaded);
        rewardBasedVideo.OnAdFailedToLoad +=
                new EventHandler<AdFailedToLoadEventArgs>(
                    this.HandleRewardBasedVideoFailedToLoad);
        rewardBasedVideo.OnAdOpening +=
                new EventHandler<EventArgs>(this.HandleRewardBasedVideoOpened);
        rewardBasedVideo.OnAdStarted +=
                new EventHandler<EventArgs>(this.HandleRewardBasedVideoStarted);
        rewardBasedVideo.OnAdRewarded +=
                new EventHandler<Reward>(this.HandleRewardBasedVideoRewarded);
        rewardBasedVideo.OnAdClosed +=
                new EventHandler<EventArgs>(this.HandleRewardBasedVideoClosed);
        rewardBasedVideo.OnAdLeavingApplication +=
                new EventHandler<EventArgs>(
                    this.HandleRewardBasedVideoLeftApplication);

    }

    void Update() {
        // Moving average that gives the newest frame a 10% weight. Starting from 0 with 0.016 s
        // frames, it reads 0.0016 after one frame and nears 0.016 after a few dozen frames.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    /// <summary>
    /// Loading starts as soon as LoadAd is called, so the handlers are attached first and no load
    /// or failure event is missed.
    /// </summary>
    private void RequestBanner() {
        string adUnitId = "INSERT_ANDROID_BANNER_AD_UNIT_ID_HERE";

        // Create a smart banner at the top of the screen.
        this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);

        // Called when an ad request has successfully loaded.
        this.bannerView.OnAdLoaded += this.HandleAdLoaded;
        // Called when an ad request failed to load.
        this.bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
        this.bannerView.OnAdOpening += this.HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        this.bannerView.OnAdClosed += this.HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        this.bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;

        // Create an ad request.
        AdRequest request = createAdRequest();
        // Load the banner with the request.
        this.bannerView.LoadAd(request);
    }

    public void RequestInterstitial() {

        // ADname picks which of two interstitial unit IDs to load: "SG" selects the first, and
        // anything else, including an unset key, selects the second.
        string adUnitId = PlayerPrefs.GetString("ADname");

        if(adUnitId == "SG") {
            adUnitId = "YOUR_FIRST_INTERSTITIAL_AD_UNIT_ID";
        } else {
            adUnitId = "YOUR_SECOND_INTERSTITIAL_AD_UNIT_ID";
        }

        // Each call destroys and replaces the stored instance, so ShowInterstitial always checks
        // the one built last.
        if (this.interstitial != null) { this.interstitial.Destroy(); }
        this.interstitial = new InterstitialAd(adUnitId);

        // Called when an ad request has successfully loaded.
        this.interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
        // Called when an ad request failed to load.
        this.interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
        // Called when an ad is shown.
        this.interstitial.OnAdOpening += this.HandleInterstitialOpened;
        // Called when the ad is closed.
        this.interstitial.OnAdClosed += this.HandleInterstitialClosed;
        // Called when the ad click caused the user to leave the application.
        this.interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;

        // Create an ad request.
        AdRequest request = createAdRequest();
        // Load the interstitial with the request.
        this.interstitial.LoadAd(request);
    }

    private AdRequest createAdRequest() {

        // Every ad type shares this request. It registers the simulator and one device as test
        // devices, adds a keyword and targeting fields, marks the request as not child-directed
        // and passes an extra keyed color_bg.
        AdRequest request = new AdRequest.Builder()
                .AddTestDevice(AdRequest.TestDeviceSimulator)
                .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
                .AddKeyword("game")
                .SetGender(Gender.Male)
                .SetBirthday(new DateTime(1985, 1, 1))
                .TagForChildDirectedTreatment(false)
                .AddExtra("color_bg", "9B30FF")
                .Build();


        return request;
    }


    /// <summary>
    /// Unlike the other ad types, the unit ID goes to LoadAd together with the request, because the
    /// shared singleton is not built with an ID.
    /// </summary>
    private void RequestRewardBasedVideo() {
        string adUnitId = "INSERT_ANDROID_REWARD_BASED_VIDEO_AD_UNIT_ID_HERE";

        // Create an ad request.
        AdRequest request = createAdRequest();
        // Load the rewarded video ad with the request.
        this.rewardBasedVideo.LoadAd(request, adUnitId);
    }
   
    public void ShowInterstitial() {
        // When the SDK has not finished loading, nothing is shown and the call only logs, so a
        // caller can simply try again later.
        if (this.interstitial.IsLoaded()) {
            this.interstitial.Show();

            // Flipping ADname after a successful show alternates the units. With an unset key the
            // first load uses the second ID; the show then sets "SG", so the next load uses the
            // first ID; the next show sets "Priralio", and the cycle repeats.
            string adName = PlayerPrefs.GetString("ADname");

            if (adName == "SG") {
                PlayerPrefs.SetString("ADname", "Priralio");
            }
            else {
                PlayerPrefs.SetString("ADname", "SG");
            }
        } else {
            print("Interstitial is not ready yet.");
        }

        
    }

    private void ShowRewardBasedVideo() {
        // Same guard as ShowInterstitial: without a finished load the call only logs.
        if (rewardBasedVideo.IsLoaded()) {
            rewardBasedVideo.Show();
        } else {
            print("Reward based video ad is not ready yet.");
        }
    }

    #region Banner callback handlers

    /// <summary>
    /// All banner, interstitial and rewarded callbacks in this class only print to the console;
    /// they keep no state and start no follow-up request.
    /// </summary>
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: "
                            + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
        print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }

    #endregion

    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        print("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleInterstitialFailedToLoad event received with message: "
                            + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        print("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }

    #endregion
    #region RewardBasedVideo callback handlers

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLoaded event received.");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleRewardBasedVideoFailedToLoad event received with message: "
                            + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoClosed event received");
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // Type and Amount describe the reward reported for the ad unit; they are only logged, so
        // no in-game reward is granted here.
        string type = args.Type;
        double amount = args.Amount;
        print(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLeftApplication event received");
    }

    #endregion

}
