using UnityEngine;
using System;
using GoogleMobileAds.Api;

/// <summary>
/// The ad helper that CALVILIO_AdManager finds or creates on a "Singletons" object: it keeps one
/// interstitial and one rewarded video loading, says whether each is ready, and shows them. A
/// finished video pays out through rewarded and the ad manager's reward handling.
/// </summary>
public class GalriTraUtils : MonoBehaviour
{
    public static GalriTraUtils THIS;

    public bool isFullLoaded;
    public bool isVideoLoaded;
    public Action<string, double> rewarded;

    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;
    private string interstitialAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    private string rewardedAdUnitId = "YOUR_REWARDED_AD_UNIT_ID";

    void Awake()
    {
        // The ad manager clones the object it creates; only the first helper is kept.
        if (THIS != null && THIS != this)
        {
            Destroy(gameObject);
            return;
        }
        THIS = this;
        DontDestroyOnLoad(gameObject);

        interstitial = new InterstitialAd(interstitialAdUnitId);
        interstitial.OnAdLoaded += (sender, args) => isFullLoaded = true;
        interstitial.OnAdFailedToLoad += (sender, args) => { isFullLoaded = false; Debug.Log("Interstitial not loaded: " + args.Message); };
        interstitial.OnAdClosed += (sender, args) => { isFullLoaded = false; interstitial.LoadAd(new AdRequest.Builder().Build()); };
        interstitial.LoadAd(new AdRequest.Builder().Build());

        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdLoaded += (sender, args) => isVideoLoaded = true;
        rewardBasedVideo.OnAdFailedToLoad += (sender, args) => { isVideoLoaded = false; Debug.Log("Rewarded video not loaded: " + args.Message); };
        rewardBasedVideo.OnAdRewarded += (sender, reward) =>
        {
            if (rewarded != null)
                rewarded(reward.Type, reward.Amount);
            CALVILIO_GameView.pAds.handleReward();
        };
        rewardBasedVideo.OnAdClosed += (sender, args) => { isVideoLoaded = false; rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), rewardedAdUnitId); };
        rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), rewardedAdUnitId);
    }

    public void ShowAdsInterstitial()
    {
        if (interstitial.IsLoaded())
            interstitial.Show();
    }

    public void CallShowVideoReward()
    {
        if (rewardBasedVideo.IsLoaded())
            rewardBasedVideo.Show();
    }
}
