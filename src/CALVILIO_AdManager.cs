/*
 * Wraps Google Mobile Ads interstitial and rewarded-video handling for the game. Availability
 * checks and the gated show methods go through the GalriTraUtils component reached as
 * GalriTraUtils.THIS. The constructor loads cached ad settings from PlayerPrefs and, when given a
 * URL, starts a coroutine that replaces them with values fetched from that URL. initInterAdIDs
 * creates the interstitial object, so it must run before any interstitial call; initRewardAdIDs
 * must likewise run before RequestRewardBasedVideo. The Handle methods receive ad events
 * (initInterAdIDs subscribes the interstitial ones), drive the delegateAdView and rewarded-video
 * delegates, and request the next ad after one closes.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;





public class CALVILIO_AdManager{
    /// <summary>
    /// delegateRewardedVideoAd receives the reward type and amount from handleReward.
    /// delegateRewardedVideoAdClosed receives true or false to say whether a reward was earned.
    /// </summary>
    private Action<string, double> delegateRewardedVideoAd;
    private Action<bool> delegateRewardedVideoAdClosed;
    /// <summary>
    /// Called with true when an interstitial or rewarded video opens, and with false when it
    /// closes.
    /// </summary>
    private Action<bool> delegateAdView;
    
    /// <summary>
    /// PlayerPrefs keys that cache the settings fetched in geturlData, so the next launch starts
    /// from the last fetched values instead of the DEF_ defaults.
    /// </summary>
    string kInetrShowIntervel = "kInetrShowIntervel";
    string kInetrStartupAdShow = "kInetrStartupAdShow";
    string kFBEnabled = "kisFBEnabled";
    
    private const int DEF_INTERSHOWINTERVAL = 3;
    private const int DEF_STARTUPAD = 1;
    private const int DEF_STARTUPFB = 0;

    
    private int interShowIntervel = DEF_INTERSHOWINTERVAL;
    private int startupAd = DEF_STARTUPAD;
    public int firstFBCheck = DEF_STARTUPFB;
    public int rateITVal = 0;
    
    public int php_canShowGDPR = 0;
    
    public bool bDisabledAd{get;set;}
    
    private string iosBannerAdID;
    private string iosInterAdID;
    private string andBannerAdID;
    private string andInterAdID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    
    private string iosRewardedAdID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    private string andRewardedAdID = "YOUR_REWARDED_AD_UNIT_ID";
    

    private string iosPanelAdUrl;
    private string andPanelAdUrl;
    private static string outputMessage = string.Empty;
    
    public webView pWebViewObj;
    /// <summary>
    /// Delay in seconds between requesting the startup interstitial and trying to show it in
    /// ShowStartupInter, which gives the load time to finish.
    /// </summary>
    private float fStartupAdTime = 3.0f;

    public GoogleMobileAds.Api.BannerView bannerView;
    
    private GoogleMobileAds.Api.InterstitialAd interstitial;
    
    private GoogleMobileAds.Api.RewardBasedVideoAd rewardBasedVideo;

    /// <summary>
    /// bRewardedVideoCompleted is cleared when a rewarded video opens and set when a reward
    /// arrives, so at close it tells whether this viewing earned the reward.
    /// </summary>
    private bool bRewardedVideoCompleted = false;
    private bool bRewardedVideoAdLoaded = false;
    

    /// <summary>
    /// Milliseconds from currentTimeMillis, stamped at construction and whenever a rewarded video
    /// opens or closes.
    /// </summary>
    private double lastIntetAdShown = 0;
    public double adStartedTime;
    
    System.DateTime Jan1st2017 = new System.DateTime(2017, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);

    #region Ctor
    public CALVILIO_AdManager(string timeInterUrl = null, GoogleMobileAds.Api.AdPosition _adPos = GoogleMobileAds.Api.AdPosition.Bottom){

        // The availability and show methods read GalriTraUtils.THIS, so a GalriTraUtils component
        // is created here when the scene has none.
        if(GameObject.FindObjectOfType<GalriTraUtils>() == null) {
			GameObject go = new GameObject("Singletons");
			go.AddComponent<GalriTraUtils>();
			GameObject he =GameObject.Instantiate(go) as GameObject;
		}
        
        bDisabledAd = false;
        bRewardedVideoCompleted = false;
        bRewardedVideoAdLoaded = false;
        
        // A value cached by an earlier fetch takes priority; without one, the DEF_ constant is
        // used.
        if(PlayerPrefs.HasKey(kInetrStartupAdShow)) {
            startupAd = PlayerPrefs.GetInt(kInetrStartupAdShow, DEF_STARTUPAD);
        }
        else {
            startupAd = DEF_STARTUPAD;
        }
        
        if(PlayerPrefs.HasKey(kInetrShowIntervel)) {
            interShowIntervel = PlayerPrefs.GetInt(kInetrShowIntervel, DEF_INTERSHOWINTERVAL);
        }
        else {
            interShowIntervel = DEF_INTERSHOWINTERVAL;
        }

        if(PlayerPrefs.HasKey(kFBEnabled)) {
            firstFBCheck = PlayerPrefs.GetInt(kFBEnabled, DEF_STARTUPFB);
        }
        else {
            firstFBCheck = DEF_STARTUPFB;
        }
        php_canShowGDPR = 0;
        // The fetch runs asynchronously. Calls made before it completes, such as ShowStartupAd
        // from initInterAdIDs, still see the cached or default values.
        if(timeInterUrl != null) {

            Coroutiner.StartCoroutine(geturlData(new WWW(timeInterUrl)));

        }

        
        // The web view is used by ShowPanelAds and OnClosePanelAdView, so it must exist before
        // either is called.
        pWebViewObj = new webView(null, null);
        pWebViewObj.setWebViewMargins(25, 50, 25, 20);


        lastIntetAdShown = currentTimeMillis();

    }

    #endregion


    /// <summary>
    /// This method has an empty body, so every Log call in this class produces no output; only the
    /// Debug.Log lines print.
    /// </summary>
    public void Log(string str) {
    }
    public static string OutputMessage {
        set {outputMessage = value;}
    }
    
    public void setAdViewDelegate(Action<bool> _delegateAdView) {
        delegateAdView = _delegateAdView;
    }

    public void setRewardedVideoAdDelegate(Action<string, double> _methodInfo, Action<bool> _delegateClosed = null) {
        delegateRewardedVideoAd = _methodInfo;
        delegateRewardedVideoAdClosed = _delegateClosed;
    }
    
    public bool isInstalledApp(string bundleID) {
        return pWebViewObj.isInstalledApp(bundleID);
    }

    /// <summary>
    /// Expects space-separated integers. For example, "1 3 30 0 1 1" gives startupAd 1 and
    /// interShowIntervel 3, passes 30 to CALVILIO_GameView.setRewardVideoTimeFromPhp, and sets
    /// firstFBCheck 0, rateITVal 1 and php_canShowGDPR 1. The first two fields are read without a
    /// length check, so the text needs at least two numbers; the later fields are optional.
    /// </summary>
    System.Collections.IEnumerator geturlData(WWW timeInterUrl) {
        yield return timeInterUrl;
        // On a network error nothing changes, and the cached or default values stay in force.
        if(timeInterUrl.error == null) {
            string[] arrValues = timeInterUrl.text.Split(' ');

            
            startupAd = Convert.ToInt32(arrValues[0]);
            PlayerPrefs.SetInt(kInetrStartupAdShow, startupAd);
            
            interShowIntervel = Convert.ToInt32(arrValues[1]);
            PlayerPrefs.SetInt(kInetrShowIntervel, interShowIntervel);

            if(arrValues.Length >= 3) {
                CALVILIO_GameView.setRewardVideoTimeFromPhp(Convert.ToInt32(arrValues[2]));
            }
            if(arrValues.Length >= 4) {
                firstFBCheck = Convert.ToInt32(arrValues[3]);
            }
            // This is saved even when the fourth field is missing, in which case the current value
            // is written back unchanged.
            PlayerPrefs.SetInt(kFBEnabled, firstFBCheck);

            // rateITVal falls back to 0 when the response has fewer than five fields.
            // php_canShowGDPR keeps the 0 set by the constructor when the sixth field is missing.
            rateITVal = 0;
            if(arrValues.Length >= 5) {
                rateITVal = Convert.ToInt32(arrValues[4]);
            }

            if(arrValues.Length >= 6) {
                php_canShowGDPR = Convert.ToInt32(arrValues[5]);
            }
        }
    }
    /// <summary>
    /// Milliseconds elapsed since the fixed UTC epoch held in Jan1st2017, returned as a double.
    /// </summary>
    double currentTimeMillis(){
        return (System.DateTime.UtcNow - Jan1st2017).TotalMilliseconds;
    }
    
    #region IDs
    
    public void initInterAdIDs(string _iosInterAdID, string _andInterAdID) {
        iosInterAdID = _iosInterAdID;
        andInterAdID = _andInterAdID;
        Debug.Log("QUATABEX-----initInterAdIDs-----ios:-" + _iosInterAdID + "and:-" + _andInterAdID);

        string text = andInterAdID = _andInterAdID;
        Debug.Log("QUATABEX-----initInterAdIDs:-text:" + text);

        // Initialize an InterstitialAd.
        
        interstitial = new GoogleMobileAds.Api.InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
        
        // Handlers are attached before the first load so that the load result and later open and
        // close events reach this class. HandleInterstitialClosed depends on this to queue the
        // next ad.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.OnAdOpening += HandleInterstitialOpened;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
        // Load an interstitial ad.
        RequestInterstitial();
        
        // This can only run after the interstitial exists, because ShowStartupAd calls
        // RequestInterstitial, which dereferences it.
        ShowStartupAd();

    }
    public void initRewardAdIDs(string _iosRewardedAdID, string _andRewardedAdID) {
        iosRewardedAdID = _iosRewardedAdID;
        andRewardedAdID = "YOUR_REWARDED_AD_UNIT_ID";
        string text = andRewardedAdID;
        Debug.Log("QUATABEX-----initRewardAdIDs-----ios:-" + _iosRewardedAdID + "-----and:-" + _andRewardedAdID + "-----text:-" + text);
        // RequestRewardBasedVideo calls LoadAd on this shared instance, so this method must run
        // first.
        rewardBasedVideo = GoogleMobileAds.Api.RewardBasedVideoAd.Instance;
    }
    
    public void initPanelAdURL(string _iosPanelAdUrl, string _andPanelAdUrl, string closeBtn = null) {
        iosPanelAdUrl = _iosPanelAdUrl;
        andPanelAdUrl = _andPanelAdUrl;
    }
    
    #endregion
    
    #region Banner
    public void showBannerAd(){}
    public void hideBannerAd(){
        
    }
    
    /// <summary>
    /// bannerView is public and must be assigned before this is called.
    /// </summary>
    public void destroyBannerAd() {
        bannerView.Destroy();
        
    }

    private void RequestBanner() {
        // Every request method returns early once bDisabledAd is set, so setting it stops all
        // further loads.
        if(bDisabledAd)
            return;
        
        // Load a banner ad.
        bannerView.LoadAd(createAdRequest());
    }
    #endregion
    
    #region Interstitial
    public void RequestInterstitial() {
        if(bDisabledAd)
            return;
        
        // The request is skipped while an ad is already loaded, so the several callers (startup,
        // the close handler, testShowInterstial) never replace a ready ad.
        if(!interstitial.IsLoaded()){
            GoogleMobileAds.Api.AdRequest request = createAdRequest();
            
            interstitial.LoadAd(request);
        }
    }
    /// <summary>
    /// Builds a request with no extra targeting; each load gets a fresh one.
    /// </summary>
    GoogleMobileAds.Api.AdRequest createAdRequest() {
        
        GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder()
            .Build();

        return request;
    }
    #endregion
    
    #region Reward
    
    public void RequestRewardBasedVideo() {
        if(bDisabledAd)
            return;
        
        string text = andRewardedAdID = "YOUR_REWARDED_AD_UNIT_ID";
        Debug.Log("QUATABEX-----RequestRewardBasedVideo:--" + text);

        // Availability comes from GalriTraUtils.THIS.isVideoLoaded, not from
        // bRewardedVideoAdLoaded. No load is started while that component reports a video as
        // ready.
        if(!isRewardBasedVideoAvailable()){
            GoogleMobileAds.Api.AdRequest request = createAdRequest();
            rewardBasedVideo.LoadAd(request, andRewardedAdID);

        }
    }

    /// <summary>
    /// Reports the GalriTraUtils loaded flag, not the state of the interstitial object created in
    /// initInterAdIDs.
    /// </summary>
    public bool isInterstitialAdAvailable() {

        return GalriTraUtils.THIS.isFullLoaded;
    }
    public bool isRewardBasedVideoAvailable() {

        return GalriTraUtils.THIS.isVideoLoaded;
    }

    public void loadReqRewardBasedVideo() {   
        if(!isRewardBasedVideoAvailable()) {
            RequestRewardBasedVideo();
        }    
    }

    #endregion
    #region ShowAD
    
    public void ShowStartupAd() {
        if(bDisabledAd)
            return;
        
        // The startup ad is shown only when startupAd is exactly 1; a fetched or cached 0 turns it
        // off.
        if(startupAd == 1) {
            RequestInterstitial();
            Coroutiner.StartCoroutine(ShowStartupInter());
        }
    }

    IEnumerator ShowStartupInter() {
        yield return new WaitForSeconds(fStartupAdTime);
        
        // After the delay, the ad is shown only if the RemoveAds preference is still 0,
        // CanIgnoreAdOnFirstInstall returns true, and all three alert flags are false.
        if(CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_RemoveAds, 0) == 0)
            if(CALVILIO_GameView.CanIgnoreAdOnFirstInstall())
                if(CALVILIO_GameView.bIsShowGPluseLoginAlert == false && CALVILIO_GameView.bInappAlert==false && CALVILIO_GameView.bGameUpdateAlert == false)
                    ShowInterstitial(true);
    }
    /// <summary>
    /// Always false on CALVILIO_WIN7_PLATFORM. On other platforms it is true only for LAN or
    /// carrier-data reachability.
    /// </summary>
    private bool isConnectedInternet() {
        return (CALVILIO_GameView.nGetCurrentPlatform() != CALVILIO_WinPlatform.CALVILIO_WIN7_PLATFORM ) 
            && (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork
            || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) ;
    }
    
    /// <summary>
    /// Uses the local interstitial directly and skips GalriTraUtils and the connection and
    /// foreground checks. When nothing is loaded, it starts a load so that a later call can show
    /// the ad.
    /// </summary>
    public void testShowInterstial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            RequestInterstitial();
        }
    }
    
    public void ShowInterstitial(bool bStartup = false) {
        // All three gates must pass. After that the ad is shown only if GalriTraUtils reports one
        // as loaded; if none is loaded, the method returns without requesting one.
        if(bDisabledAd|| !isConnectedInternet() || !CALVILIO_GameView.pHero.bCanShowAdOnForeGround) {
            return;
        }

        if(!bDisabledAd && GalriTraUtils.THIS.isFullLoaded) {

            GalriTraUtils.THIS.ShowAdsInterstitial();
        }
    }
    
    public void ShowRewardBasedVideo() {
        // Unlike ShowInterstitial, this has no foreground check. With no video loaded it simply
        // returns.
        if(bDisabledAd||!isConnectedInternet()) {
            return;
        }


        if(GalriTraUtils.THIS.isVideoLoaded) {
            Log("Reward based video ad is Loaded..");
            GalriTraUtils.THIS.CallShowVideoReward();
        }
    }
    

    
    public void ShowPanelAds()
    {
        // Loads only the Android panel URL stored by initPanelAdURL, through the web view created
        // in the constructor.
        Coroutiner.StartCoroutine(pWebViewObj.LoadUrl(andPanelAdUrl));
    }
    
    public void OnClosePanelAdView()
    {
        pWebViewObj.OnClose();
    }
    
    #endregion
    #region EventHandle
    #region Banner CallBack
    public void HandleAdLoaded(object sender, EventArgs args) {
        Log("HandleAdLoaded event received.");
    }
    public void HandleAdFailedToLoad(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args) {
        Log("HandleFailedToReceiveAd event received with message: "+ args.Message);
    }
    
    public void HandleAdOpened(object sender, EventArgs args){
        Log("HandleAdOpened event received");
    }
    void HandleAdClosing(object sender, EventArgs args) {
        Log("HandleAdClosing event received");
    }
    
    public void HandleAdClosed(object sender, EventArgs args) {
        Log("HandleAdClosed event received");
    }
    
    public void HandleAdLeftApplication(object sender, EventArgs args) {
        Log("HandleAdLeftApplication event received");
    }
    #endregion
    #region Interstitial CallBack
    public void HandleInterstitialLoaded(object sender, EventArgs args) {
        Log("HandleInterstitialLoaded event received.");
    }
    
    public void HandleInterstitialFailedToLoad(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args) {
        Log("HandleInterstitialFailedToLoad event received with message: "+ args.Message);
    }
    public void HandleInterstitialOpened(object sender, EventArgs args) {
        Log("HandleInterstitialOpened event received");
        // This call with true, paired with the call with false in HandleInterstitialClosed,
        // brackets the time the ad is on screen.
        if(delegateAdView != null) {
            delegateAdView(true);
        }

        
    }
    void HandleInterstitialClosing(object sender, EventArgs args) {
        Log("HandleInterstitialClosing event received");
    }
    
    public void HandleInterstitialClosed(object sender, EventArgs args) {
        if(delegateAdView != null) {
            delegateAdView(false);
        }

        Log("HandleInterstitialClosed event received");

        // Starts loading the next interstitial as soon as one closes.
        RequestInterstitial();
    }
    
    public void HandleInterstitialLeftApplication(object sender, EventArgs args) {
        Log("HandleInterstitialLeftApplication event received");
    }
    #endregion
    
    
    #region RewardBasedVideo callback
    
    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        Log("HandleRewardBasedVideoLoaded event received.");
        bRewardedVideoAdLoaded = true;
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args )
    {
        Log("HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
        bRewardedVideoAdLoaded = false;
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        Log("HandleRewardBasedVideoOpened event received");
        // Clears the completed flag left by any earlier viewing, so the close handler reports only
        // on this one.
        bRewardedVideoCompleted = false;
        if(delegateAdView != null) {
            delegateAdView(true);
        }

        

        lastIntetAdShown = currentTimeMillis();
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        Log("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        Log("HandleRewardBasedVideoClosed event received");
        lastIntetAdShown = currentTimeMillis();
        // A new video is requested as soon as one closes.
        RequestRewardBasedVideo();
        bRewardedVideoAdLoaded = false;
        
        if(delegateAdView != null) {
            delegateAdView(false);
        }

        // The closed delegate receives true if HandleRewardBasedVideoRewarded or handleReward ran
        // since the video opened, and false otherwise.
        if(delegateRewardedVideoAdClosed != null && bRewardedVideoCompleted) {
            delegateRewardedVideoAdClosed(true);
        }
        else if(delegateRewardedVideoAdClosed != null) {
            delegateRewardedVideoAdClosed(false);
        }
    }

    public void HandleRewardBasedVideoRewarded(object sender, GoogleMobileAds.Api.Reward  args)
    {
        string type = args.Type;
        double amount = args.Amount;
        Debug.Log("QUATABEX-----HandleRewardBasedVideoRewarded");
        Log(
            "HandleRewardBasedVideoRewarded event received for " + amount.ToString () + " " + type);
        bRewardedVideoCompleted = true;

        // The reward is forwarded to GalriTraUtils.THIS.rewarded here, while handleReward reports
        // to delegateRewardedVideoAd instead.
        if (GalriTraUtils.THIS.rewarded != null) {
            GalriTraUtils.THIS.rewarded(type, amount);
        }
        
        // When bRewardedVideoAdLoaded is false, the closed delegate is called with true here.
        // HandleRewardBasedVideoClosed then calls it with true again, so listeners may see two
        // calls.
        if(delegateRewardedVideoAdClosed != null && !bRewardedVideoAdLoaded) {
			delegateRewardedVideoAdClosed(true);
		}
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        Log("HandleRewardBasedVideoLeftApplication event received");
        bRewardedVideoAdLoaded = false;
    }
    /// <summary>
    /// The same reward path, driven from code instead of an ad event. It reports an empty type and
    /// zero amount to delegateRewardedVideoAd and sets the completed flag so the close handler
    /// reports true.
    /// </summary>
    public void handleReward() {
        string type = "";
        double amount = 0;
        Debug.Log("QUATABEX-----HandleRewardBasedVideoRewarded");
        Log(
            "HandleRewardBasedVideoRewarded event received for " + amount.ToString () + " " + type);
        bRewardedVideoCompleted = true;

        
		if(delegateRewardedVideoAd != null) {
			delegateRewardedVideoAd(type, amount);
		}
        
        if(delegateRewardedVideoAdClosed != null && !bRewardedVideoAdLoaded) {
			delegateRewardedVideoAdClosed(true);
		}
        
    }
    #endregion
    #endregion
}
