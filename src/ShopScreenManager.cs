/*
 * Runs the shop screen: four tabs (store, combo deals, boosts and free rewards) whose rows are
 * filled from the hero's purchase-item lists, plus counters for lives, keys and coins. Awake
 * caches the UI references into static fields. OnEnable reloads reward amounts and cooldowns from
 * remote config, clamps them and rebuilds the row texts. Update then polls shared
 * CALVILIO_GameView flags every frame to animate the counters, play the tab scroll tweens and
 * drive the free-tab cooldown labels. Button handlers read the clicked row's parent name as an
 * index and start a store purchase, spend currency on a boost upgrade, or launch a video, share,
 * lucky wheel, more-games or like action.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Firebase.RemoteConfig;
using TMPro;
using UnityEngine.EventSystems;

//id 999 only for 100 coins for soc media in free tab
public class ShopScreenManager : MonoBehaviour
{
    private static Text LaterTxt, StoreTxt;
    /// <summary>
    /// Content roots of the four tabs. The tab handlers, OnEnable and AlertStoreBtnEvent each set
    /// one of them active and the other three inactive.
    /// </summary>
    private static GameObject storeContent, comboContent, boostContent, freeContent;
    private static GameObject notEnoughAlert;
    private static Text notEnoughAlert_Heading, notEnoughAlert_Description;
    private static Animation notEnoughAlertAnim;
    /// <summary>
    /// Records which currency canUpgrade last checked: 0 for coins, 1 for keys, 2 for lives.
    /// AlertStoreBtnEvent reads it to choose where the store list scrolls to.
    /// </summary>
    private int showItemInShopVal;
    /// <summary>
    /// Counter labels. OnEnable and Update refresh them every frame, and the count-up animations in
    /// Update overwrite them with in-between values.
    /// </summary>
    private static Text lifeCountObj, keyCountObj, coinCountObj;
    /// <summary>
    /// Counter icon transforms, used in ShopBtnClick as end points for the collection animation
    /// that flies from a boost row's price button.
    /// </summary>
    private static RectTransform lifeCountRT, keyCountRT, coinCountRT;
    /// <summary>
    /// Scrolled Content transforms of each tab. The tween in Update writes their local y position
    /// directly.
    /// </summary>
    private static RectTransform StoreScrollRT, ComboScrollRT, BoostScrollRT, FreeScrollRT;
    private static ScrollRect StoreScrollBar, ComboScrollBar, BoostScrollBar, FreeScrollBar;
    /// <summary>
    /// Selected tab: 0 store, 1 combo, 2 boost, 3 free. It is static, so it survives the shop being
    /// hidden, and OnEnable reopens the same tab. setScrollValInTab and SetCurrentTab also write
    /// it, and Update skips all free-tab cooldown work unless it is 3.
    /// </summary>
    private static int currentTab;
    /// <summary>
    /// Found by the Player tag in Awake. It supplies the Facebook login callbacks, the share
    /// success callbacks and the handler that closes the no-internet alert.
    /// </summary>
    private static CALVILIO_GameView gameViewShopObj;
    private static GameObject BlinkerText;
    /// <summary>
    /// Collection animation component on this object. It is hidden whenever the shop opens or
    /// closes, a tab changes or a row is clicked, so an animation never carries over.
    /// </summary>
    private static CALVILIO_CollectionAnim pCoinAnim;

    /// <summary>
    /// Description labels of free rows 0, 2, 4, 5 and 6. Update rewrites them every frame to show
    /// either the offer text or a coins-added or processing message.
    /// </summary>
    private static TextMeshProUGUI watchvideoHeading2Txt, moregamesHeading2Txt, whatsappHeading2Txt, msgHeading2Txt, mailHeading2Txt;

    /// <summary>
    /// Price-button labels of the free rows. While a row is cooling down, they show a countdown
    /// instead of the price.
    /// </summary>
    private static TextMeshProUGUI moreGamesText, watchVideoText, fbText, whatsappPriceTxt, msgPriceTxt, mailPriceTxt;
    private static GameObject fbDesc;

    /// <summary>
    /// Price-button images of the free rows. They are enabled with alpha 1 when the action is
    /// available, and disabled with alpha 0.3 while it is cooling down.
    /// </summary>
    private static Image moreGamesBtnImg, watchVideoBtnImg, whatsappBtnImg, mailBtnImg, msgBtnImg;
    //all images in shop and btns in shop
    public TMP_FontAsset moreGamesGetitFont, moreGamesLEDFont;
    private static GameObject ShopBackButton;
    /// <summary>
    /// OnEnable picks one of these for the free tab's Facebook row icon, depending on whether login
    /// has succeeded.
    /// </summary>
    public Sprite fbConnectImg, fbInviteImg;
    private Image freeTabFBimg;

    /// <summary>
    /// Elapsed seconds of each count-up animation in Update. Each is reset to 0 only when its
    /// counter reaches the target value.
    /// </summary>
    private float lifetimer, keytimer, cointimer;
    private static GameObject  storeHeadingOBJ, comboHeadingOBJ, boostHeadingOBJ, freeHeadingOBJ;
    public static GameObject likeWebView;
    /// <summary>
    /// Tween state shared by setScrollValInTab, which starts a tween, and Update, which advances
    /// it. Only one tab's list can be tweened at a time.
    /// </summary>
    private static bool isScrolling = false;
    private static float srcY, destY, scrollTimer, scrollDuration;
    private static int scrollInTabVal;
    private static GameObject terrain;
    /// <summary>
    /// Set by getRewardedVideoTimeIntervelInShop when the cooldown has run out, and cleared in
    /// ShopBtnClick once a video is shown. It gates the watch-video button.
    /// </summary>
    public static bool bRewardedVideoTimeUpShop = false;
    /// <summary>
    /// Video cooldowns in minutes. getRewardedVideoTimeIntervelInShop subtracts elapsed seconds
    /// divided by 60 from them. They are clamped in OnEnable.
    /// </summary>
    private static int SHOP_REWARD_VIDEO_TOTAL_TIME = 0, SHOP_REWARD_VIDEO_CANCEL_TOTAL_TIME = 0;

    private float timeVal;
    private double timeValSeconds;
    /// <summary>
    /// Share and more-games cooldowns in seconds, since OnEnable multiplies the remote minutes by
    /// 60; for example, a remote value of 30 becomes 1800. They are compared against
    /// CALVILIO_GameView.currentTimeSecs differences.
    /// </summary>
    private float moreGameInterVal, whatsAppInterval, mailInterval, smsInterval, twitterInterval;
    /// <summary>
    /// Coin rewards read from remote config, truncated to int and clamped by FirebaseValueChecking.
    /// They are substituted for the 999 placeholder in the row descriptions.
    /// </summary>
    private int whatsAppcoins, mailcoins, smscoins, twittercoins, videocoins;
    private static int moregamescoins;
    /// <summary>
    /// Set when a rewarded video is started from the free tab and cleared in OnDisable.
    /// </summary>
    public static bool rewardVideoFromShop = false;
    /// <summary>
    /// Mirrors the playerPref_rewardvidstatus preference. A value of 1 selects the full video
    /// cooldown; any other value selects the cancel cooldown.
    /// </summary>
    public static int didRewardVideoWatch = 0;
    /// <summary>
    /// One object per tab. The object for the selected tab is hidden and the other three are shown.
    /// </summary>
    public static GameObject Brw_Store, Brw_Combo, Brw_Boost, Brw_free; 
    /// <summary>
    /// Caches every UI reference once, by hierarchy path. Renaming or reordering these children,
    /// including the free rows named 0 to 6, breaks the lookups here and the index parsing in
    /// ShopBtnClick.
    /// </summary>
    void Awake()
    {
        // The terrain object is hidden in OnEnable while the shop is open and shown again in
        // OnDisable.
        terrain = GameObject.Find("Terrian").gameObject;
        currentTab = 0;
        // On first run, the preference is written as 0 so that the read in OnEnable always finds a
        // stored value.
        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_rewardvidstatus))
        {
            didRewardVideoWatch = CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_rewardvidstatus, 0);
        }
        else
        {
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_rewardvidstatus, 0);
            didRewardVideoWatch = 0;
        }
        storeHeadingOBJ = transform.Find("StoreHeading").gameObject;
        comboHeadingOBJ = transform.Find("ComboHeading").gameObject;
        boostHeadingOBJ = transform.Find("BoostHeading").gameObject;
        freeHeadingOBJ = transform.Find("FreeHeading").gameObject;

        storeContent = transform.Find("StoreTab_Content").gameObject;
        // Every tab shares the Scroll View/Viewport/Content layout. InitPricesAndValues and
        // ChangeShopLanguage rely on it too, and walk the children of Content in order.
        StoreScrollRT = storeContent.transform.Find("Scroll View/Viewport/Content").GetComponent<RectTransform>();
        StoreScrollBar = storeContent.GetComponentInChildren<ScrollRect>();
        storeContent.SetActive(true);

        comboContent = transform.Find("ComboTab_Content").gameObject;
        ComboScrollRT = comboContent.transform.Find("Scroll View/Viewport/Content").GetComponent<RectTransform>();
        ComboScrollBar = comboContent.GetComponentInChildren<ScrollRect>();
        comboContent.SetActive(false);

        boostContent = transform.Find("BoostTab_Content").gameObject;
        BoostScrollRT = boostContent.transform.Find("Scroll View/Viewport/Content").GetComponent<RectTransform>();
        BoostScrollBar = boostContent.GetComponentInChildren<ScrollRect>();
        boostContent.SetActive(false);

        freeContent = transform.Find("FreeTab_Content").gameObject;
        FreeScrollRT = freeContent.transform.Find("Scroll View/Viewport/Content").GetComponent<RectTransform>();
        FreeScrollBar = freeContent.GetComponentInChildren<ScrollRect>();
        freeContent.SetActive(false);

        lifeCountRT = transform.Find("LifeImgBtn").transform.Find("LifeImg").GetComponent<RectTransform>();
        keyCountRT = transform.Find("KeyImgBtn").transform.Find("KeyImg").GetComponent<RectTransform>();
        coinCountRT = transform.Find("CoinImgBtn").transform.Find("CoinImg").GetComponent<RectTransform>();

        lifeCountObj = transform.Find("LifeImgBtn").GetComponentInChildren<Text>();
        keyCountObj = transform.Find("KeyImgBtn").GetComponentInChildren<Text>();
        coinCountObj = transform.Find("CoinImgBtn").GetComponentInChildren<Text>();

        Brw_Store = transform.Find("Brown_Store").gameObject;
        Brw_Combo = transform.Find("Brown_Combo").gameObject;
        Brw_Boost = transform.Find("Brown_Boost").gameObject;
        Brw_free = transform.Find("Brown_Free").gameObject;
        //not enough popup
        notEnoughAlert = transform.Find("NotEnoughAlert").gameObject;
        notEnoughAlert_Heading = notEnoughAlert.transform.Find("Heading").GetComponent<Text>();
        notEnoughAlert_Description = notEnoughAlert.transform.Find("Description").GetComponent<Text>();
        LaterTxt = notEnoughAlert.transform.Find("LaterBtn/Text").GetComponent<Text>();
        StoreTxt = notEnoughAlert.transform.Find("StoreBtn/Text").GetComponent<Text>();

        notEnoughAlertAnim = notEnoughAlert.GetComponent<Animation>();
        notEnoughAlert.SetActive(false);
        //Blinker text for not buying remove ads
        BlinkerText = transform.Find("BlinkerText").gameObject;
        
        // Hides the shop once everything is cached. It stays hidden until another screen activates
        // it.
        gameObject.SetActive(false);

        pCoinAnim = GetComponent<CALVILIO_CollectionAnim>();
        // Requires a Player-tagged object carrying CALVILIO_GameView to exist when Awake runs.
        gameViewShopObj = GameObject.FindGameObjectWithTag("Player").GetComponent<CALVILIO_GameView>();

        // Free rows are looked up by their numeric names: 0 video, 1 Facebook, 2 more games, 4
        // WhatsApp, 5 mail, 6 message.
        watchVideoText = FreeScrollRT.gameObject.transform.Find("0/PriceButton").GetComponentInChildren<TextMeshProUGUI>();
        whatsappPriceTxt = FreeScrollRT.gameObject.transform.Find("4/PriceButton").GetComponentInChildren<TextMeshProUGUI>();
        mailPriceTxt = FreeScrollRT.gameObject.transform.Find("5/PriceButton").GetComponentInChildren<TextMeshProUGUI>();
        msgPriceTxt = FreeScrollRT.gameObject.transform.Find("6/PriceButton").GetComponentInChildren<TextMeshProUGUI>();

        fbText = FreeScrollRT.gameObject.transform.Find("1/Heading1").GetComponent<TextMeshProUGUI>();
        fbDesc = FreeScrollRT.gameObject.transform.Find("1/Heading2").gameObject;
        moreGamesText = FreeScrollRT.gameObject.transform.Find("2/PriceButton").GetComponentInChildren<TextMeshProUGUI>();
        moreGamesBtnImg = FreeScrollRT.gameObject.transform.Find("2/PriceButton").GetComponent<Image>();

        watchVideoBtnImg = FreeScrollRT.gameObject.transform.Find("0/PriceButton").GetComponent<Image>();
        whatsappBtnImg = FreeScrollRT.gameObject.transform.Find("4/PriceButton").GetComponent<Image>();
        mailBtnImg = FreeScrollRT.gameObject.transform.Find("5/PriceButton").GetComponent<Image>();
        msgBtnImg = FreeScrollRT.gameObject.transform.Find("6/PriceButton").GetComponent<Image>();

        freeTabFBimg = FreeScrollRT.gameObject.transform.Find("1/Icon").GetComponent<Image>();

        watchvideoHeading2Txt = FreeScrollRT.gameObject.transform.Find("0/Heading2").GetComponent<TextMeshProUGUI>();
        moregamesHeading2Txt = FreeScrollRT.gameObject.transform.Find("2/Heading2").GetComponent<TextMeshProUGUI>();
        whatsappHeading2Txt = FreeScrollRT.gameObject.transform.Find("4/Heading2").GetComponent<TextMeshProUGUI>();
        msgHeading2Txt = FreeScrollRT.gameObject.transform.Find("6/Heading2").GetComponent<TextMeshProUGUI>();
        mailHeading2Txt = FreeScrollRT.gameObject.transform.Find("5/Heading2").GetComponent<TextMeshProUGUI>();

        ShopBackButton = transform.Find("ShopBackButton").gameObject;
        ShopBackButton.SetActive(false);

        likeWebView = transform.Find("LikePageView").gameObject;
        likeWebView.SetActive(false);


    }

    /// <summary>
    /// Runs each time the shop opens. It reloads remote values and clamps them, refills every row,
    /// restores the last tab, and sets the remove-ads blinker and the Facebook icon. The remote
    /// values stay fixed until the next time the shop is opened.
    /// </summary>
    void OnEnable()
    {
        if (terrain != null)
        {
            if (terrain.activeInHierarchy)
            { terrain.SetActive(false); }
        }
        if (pCoinAnim != null)
        {
            pCoinAnim.HideCanvas();
        }
        // Re-read on every opening because the stored status can change while the shop is hidden.
        didRewardVideoWatch = CALVILIO_Preference.getInstance()._Get(CALVILIO_Constants.playerPref_rewardvidstatus, 0);
        lifeCountObj.text = CALVILIO_GameView.pHero.pCalviLio_LifeCalc.getCurrentLifeCount().ToString();
        keyCountObj.text = CALVILIO_Constants.nTotKeysCount.ToString();
        coinCountObj.text = CALVILIO_Constants.nTotNoOfCoins.ToString();

        // DoubleValue is scaled to seconds before clamping, so the clamp bounds in
        // FirebaseValueChecking are compared with second values.
        moreGameInterVal = (float)FirebaseRemoteConfig.GetValue("shop_moregames_interval").DoubleValue * 60;
        whatsAppInterval = (float)FirebaseRemoteConfig.GetValue("shop_whatsapp_interval").DoubleValue * 60;
        smsInterval = (float)FirebaseRemoteConfig.GetValue("shop_msg_interval").DoubleValue * 60;
        mailInterval = (float)FirebaseRemoteConfig.GetValue("shop_mail_interval").DoubleValue * 60;
        twitterInterval = (float)FirebaseRemoteConfig.GetValue("shop_twitter_interval").DoubleValue * 60;

        // The cast truncates, so a remote 12.9 becomes 12 coins before clamping.
        whatsAppcoins = (int)FirebaseRemoteConfig.GetValue("shop_whatsapp_coins").DoubleValue;
        twittercoins = (int)FirebaseRemoteConfig.GetValue("shop_twitter_coins").DoubleValue;
        smscoins = (int)FirebaseRemoteConfig.GetValue("shop_msg_coins").DoubleValue;
        mailcoins = (int)FirebaseRemoteConfig.GetValue("shop_mail_coins").DoubleValue;
        moregamescoins = (int)FirebaseRemoteConfig.GetValue("shop_moregames_coins").DoubleValue;

        videocoins = (int)FirebaseRemoteConfig.GetValue("shop_video_coins").DoubleValue;
        // Not multiplied by 60, unlike the share intervals, because
        // getRewardedVideoTimeIntervelInShop works in minutes.
        SHOP_REWARD_VIDEO_TOTAL_TIME = (int)FirebaseRemoteConfig.GetValue("shop_video_interval").DoubleValue;
        SHOP_REWARD_VIDEO_CANCEL_TOTAL_TIME = (int)FirebaseRemoteConfig.GetValue("shop_video_cancel_interval").DoubleValue;

        // Clamps the remote value into the min..max range from CALVILIO_Constants, so a missing or
        // out-of-range remote value cannot produce a zero or huge cooldown.
        if(SHOP_REWARD_VIDEO_TOTAL_TIME < CALVILIO_Constants.FireBase_shop_video_interval_min)
        {
            SHOP_REWARD_VIDEO_TOTAL_TIME = CALVILIO_Constants.FireBase_shop_video_interval_min;
        }else if (SHOP_REWARD_VIDEO_TOTAL_TIME > CALVILIO_Constants.FireBase_shop_video_interval_max)
        {
            SHOP_REWARD_VIDEO_TOTAL_TIME = CALVILIO_Constants.FireBase_shop_video_interval_max;
        }

        if (SHOP_REWARD_VIDEO_CANCEL_TOTAL_TIME < CALVILIO_Constants.FireBase_shop_video_cancel_interval_min)
        {
            SHOP_REWARD_VIDEO_CANCEL_TOTAL_TIME = CALVILIO_Constants.FireBase_shop_video_cancel_interval_min;
        } else if (SHOP_REWARD_VIDEO_CANCEL_TOTAL_TIME > CALVILIO_Constants.FireBase_shop_video_cancel_interval_max)
        {
            SHOP_REWARD_VIDEO_CANCEL_TOTAL_TIME = CALVILIO_Constants.FireBase_shop_video_cancel_interval_max;
        }
        // Must run before the two calls below, because they write the clamped coin counts into the
        // row descriptions.
        FirebaseValueChecking();

        // ChangeShopLanguage runs second. Where both methods write the same label (free-row price
        // buttons, Heading2 of rows 4 to 6), its text is what shows until Update rewrites it.
        InitPricesAndValues();
        ChangeShopLanguage();
        // Restores the content and the overlays for the saved tab. Heading scales are left as the
        // tab handlers last set them.
        if (currentTab == 0)
        {
            storeContent.SetActive(true);
            comboContent.SetActive(false);
            boostContent.SetActive(false);
            freeContent.SetActive(false);

            Brw_Store.SetActive(false);
            Brw_Combo.SetActive(true);
            Brw_Boost.SetActive(true);
            Brw_free.SetActive(true);
        }
        else if (currentTab == 1)
        {
            storeContent.SetActive(false);
            comboContent.SetActive(true);
            boostContent.SetActive(false);
            freeContent.SetActive(false);

            Brw_Store.SetActive(true);
            Brw_Combo.SetActive(false);
            Brw_Boost.SetActive(true);
            Brw_free.SetActive(true);
        }
        else if (currentTab == 2)
        {
            storeContent.SetActive(false);
            comboContent.SetActive(false);
            boostContent.SetActive(true);
            freeContent.SetActive(false);

            Brw_Store.SetActive(true);
            Brw_Combo.SetActive(true);
            Brw_Boost.SetActive(false);
            Brw_free.SetActive(true);
        }
        else if (currentTab == 3)
        {
            storeContent.SetActive(false);
            comboContent.SetActive(false);
            boostContent.SetActive(false);
            freeContent.SetActive(true);

            Brw_Store.SetActive(true);
            Brw_Combo.SetActive(true);
            Brw_Boost.SetActive(true);
            Brw_free.SetActive(false);
        }

        // The remove-ads blinker shows only while the hero has not removed ads. Update keeps it in
        // sync afterwards.
        if (!CALVILIO_GameView.pHero.bRemoveAds)
        {
            BlinkerText.SetActive(true);
            BlinkerText.GetComponent<Text>().text = CALVILIO_Constants.RemoveAds;
        }else
        {
            BlinkerText.SetActive(false);
        }
        // The more-games canvas is closed on every opening, so the shop never opens with the web
        // view already on top.
        CALVILIO_GameView.MoreGamesCanvas.SetActive(false);
        if (!CALVILIO_GameView.pFacebook.isFBLoginSucess())
        {
            freeTabFBimg.sprite = fbInviteImg;
        }else
        {
            freeTabFBimg.sprite = fbConnectImg;
        }

        // Resets the counter scale, in case a count-up animation stopped while the counter was
        // enlarged to 1.1.
        lifeCountObj.transform.parent.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        keyCountObj.transform.parent.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        coinCountObj.transform.parent.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        whatsappHeading2Txt.text = CALVILIO_Constants.whatsAppText;
        mailHeading2Txt.text = CALVILIO_Constants.mailText;
        msgHeading2Txt.text = CALVILIO_Constants.smsText;

        LaterTxt.text = CALVILIO_Constants.Later;
        StoreTxt.text = CALVILIO_Constants.StoreLableName;
    }
    /// <summary>
    /// Undoes OnEnable: it clears the video-from-shop flag, hides the animation and the not-enough
    /// alert, and shows the terrain again.
    /// </summary>
    void OnDisable()
    {
        rewardVideoFromShop = false;
        if (pCoinAnim != null)
        {
            pCoinAnim.HideCanvas();
        }
       notEnoughAlert.SetActive(false);
        if (terrain != null)
        {
            if (!terrain.activeInHierarchy)
            { terrain.SetActive(true); }
        }
    }

    /// <summary>
    /// Each frame, updates the free-row labels, counters and blinker, advances the scroll tween,
    /// handles Escape and runs the three count-up animations. Only on the free tab does it go on to
    /// turn share cooldowns into availability and style the free-row buttons.
    /// </summary>
    void Update()
    {
        timeVal = CALVILIO_GameView.currentTimeSecs();
        // Three states for each share row: available shows the offer text, a pending share shows
        // Processing, and otherwise the coins-added message with the reward is shown.
        if (CALVILIO_GameView.canwhatsappShare)
        {
            // The descriptions carry the placeholder 999, which ReplaceWord is given together with
            // the remote coin count.
            CALVILIO_Constants.whatsAppText = CALVILIO_GameView.ReplaceWord(CALVILIO_GameView.pHero.pPurchaseItemsData_Free[4].ProductDescription, "999", whatsAppcoins.ToString());
        }
        else if (CALVILIO_GameView.isPendingwhatsappShare == 1)
        {
            CALVILIO_Constants.whatsAppText = CALVILIO_Constants.Processing;
        }
        else
        {
            CALVILIO_Constants.whatsAppText = CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.CoinAdded, "999", whatsAppcoins.ToString());
        }

        if (CALVILIO_GameView.canmailShare)
        {
            CALVILIO_Constants.mailText = CALVILIO_GameView.ReplaceWord(CALVILIO_GameView.pHero.pPurchaseItemsData_Free[6].ProductDescription, "999", mailcoins.ToString());
        }
        else if (CALVILIO_GameView.isPendingmailShare == 1)
        {
            CALVILIO_Constants.mailText = CALVILIO_Constants.Processing;
        }
        else
        {
            CALVILIO_Constants.mailText = CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.CoinAdded, "999", mailcoins.ToString());
        }

        if (CALVILIO_GameView.cansmsShare)
        {
            CALVILIO_Constants.smsText = CALVILIO_GameView.ReplaceWord(CALVILIO_GameView.pHero.pPurchaseItemsData_Free[5].ProductDescription, "999", smscoins.ToString());
        }
        else if (CALVILIO_GameView.isPendingsmsShare == 1)
        {
            CALVILIO_Constants.smsText = CALVILIO_Constants.Processing;
        }
        else
        {
            CALVILIO_Constants.smsText = CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.CoinAdded, "999", smscoins.ToString());
        }

        whatsappHeading2Txt.text = CALVILIO_Constants.whatsAppText;
        mailHeading2Txt.text = CALVILIO_Constants.mailText;
        msgHeading2Txt.text = CALVILIO_Constants.smsText;
        // The more-games label follows the same rule: the offer text while the button may be used,
        // the coins-added text otherwise.
        if (CALVILIO_GameView.canEnableMoreGamesButtonInPurchaseWindow())
        {
            moregamesHeading2Txt.text = CALVILIO_GameView.ReplaceWord(CALVILIO_GameView.pHero.pPurchaseItemsData_Free[2].ProductDescription, "999", moregamescoins.ToString());
        }
        else
        {
            moregamesHeading2Txt.text = CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.CoinAdded, "999", moregamescoins.ToString());
        }

        // getRewardedVideoTimeIntervelInShop also updates bRewardedVideoTimeUpShop as a side
        // effect. The first branch needs its exact "00:00" result, which it returns only when the
        // minutes have run out.
        if (bRewardedVideoTimeUpShop && string.Equals(getRewardedVideoTimeIntervelInShop(), "00:00"))
        {
            watchvideoHeading2Txt.text = CALVILIO_GameView.ReplaceWord(CALVILIO_GameView.pHero.pPurchaseItemsData_Free[0].ProductDescription, "999", videocoins.ToString());
        }else if (bRewardedVideoTimeUpShop || didRewardVideoWatch == 1)
        {
            watchvideoHeading2Txt.text = CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.CoinAdded, "999", videocoins.ToString());
        }
        else
        {
            watchvideoHeading2Txt.text = CALVILIO_GameView.ReplaceWord(CALVILIO_GameView.pHero.pPurchaseItemsData_Free[0].ProductDescription, "999", videocoins.ToString());
        }
        // Plain counter values first. Any count-up animation running below overwrites them later
        // in the same frame.
        lifeCountObj.text = CALVILIO_GameView.pHero.pCalviLio_LifeCalc.getCurrentLifeCount().ToString();
        keyCountObj.text = CALVILIO_Constants.nTotKeysCount.ToString();
        coinCountObj.text = CALVILIO_Constants.nTotNoOfCoins.ToString();

        if (!CALVILIO_GameView.pHero.bRemoveAds && !BlinkerText.activeInHierarchy)
        {
            BlinkerText.SetActive(true);
        }
        else if (CALVILIO_GameView.pHero.bRemoveAds && BlinkerText.activeInHierarchy)
        {
            BlinkerText.SetActive(false);
        }

        // Linear tween of the content's y position. For example, from 570 to 0 over 0.6 s, at 0.3
        // s t is 0.5 and y is 285.
        if (isScrolling)
        {
            scrollTimer += Time.deltaTime;
            float t = scrollTimer / scrollDuration;
            float transY = Mathf.Lerp(srcY, destY, t);
            if (scrollInTabVal == 0)
            {
                StoreScrollRT.transform.localPosition = new Vector2(StoreScrollRT.transform.localPosition.x, transY);
            }
            else if (scrollInTabVal == 1)
            {
                ComboScrollRT.transform.localPosition = new Vector2(ComboScrollRT.transform.localPosition.x, transY);
            }
            else if (scrollInTabVal == 2)
            {
                BoostScrollRT.transform.localPosition = new Vector2(BoostScrollRT.transform.localPosition.x, transY);
            }
            else if (scrollInTabVal == 3)
            {
                FreeScrollRT.transform.localPosition = new Vector2(FreeScrollRT.transform.localPosition.x, transY);
            }
            // The test is strictly greater than 1. Mathf.Lerp clamps t, so the frame where t first
            // passes 1 still places the content exactly at destY, and the tween stops then.
            if (t > 1.0f)
            {
                isScrolling = false;
                scrollTimer = 0f;
            }
        }
        // Escape closes the topmost layer first: no-internet alert, then more-games view, then
        // not-enough alert, then like view. With none open it leaves the shop. It does nothing
        // while the achievement alert is visible.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (CALVILIO_GameView.AchievementAlertCanvas.activeInHierarchy != true)
            {
                if (CALVILIO_GameView.NoInternetConnectionAlert.activeInHierarchy)
                {
                    gameViewShopObj.HS_CloseNoInternetAlert();
                }
                else if (CALVILIO_GameView.MoreGamesCanvas.activeInHierarchy)
                {
                    MoreGamesClose(false);
                }
                else if (notEnoughAlert.activeInHierarchy)
                {
                    CloseNotEnoughAlert();
                }
                else if (likeWebView.activeInHierarchy)
                {
                    LikeWebViewClose();
                }
                else
                {
                    ShopBackBtnEvent(false);
                }
            }

        }


        // Count-up for lives, started elsewhere by setting the flag and the source and target
        // values.
        if (CALVILIO_GameView.bPurchaseWindow_LifeAdd)
        {
            // A target not above the source clears the flag. Because this is a return, the rest of
            // Update is skipped for this frame.
            if (CALVILIO_GameView.nPurchaseWindow_Anim_Life_Src >= CALVILIO_GameView.nPurchaseWindow_Anim_Life_Des)
            {
                CALVILIO_GameView.bPurchaseWindow_LifeAdd = false;
                return;
            }
            // Runs over 1 second. For example, from 3 to 8 at 0.5 s, transVal is (int)5.5, which
            // is 5. The scale rises from 1 to 1.1 during the first 0.1 s and then stays at 1.1.
            int time = 1;
            lifetimer += Time.deltaTime;
            float t = lifetimer / (float)time;
            int transVal = (int)Mathf.Lerp(CALVILIO_GameView.nPurchaseWindow_Anim_Life_Src, CALVILIO_GameView.nPurchaseWindow_Anim_Life_Des, t);
            float tScale = lifetimer / 0.1f;            
            float transScale = Mathf.Lerp(1f, 1.1f, tScale);
            if (transVal == CALVILIO_GameView.nPurchaseWindow_Anim_Life_Des)
            {
                lifetimer = 0;
                // On reaching the target, lives are committed through forceAddLifeCount with the
                // difference, so 3 to 8 adds 5. Keys and coins below are instead stored as
                // absolute totals.
                CALVILIO_GameView.pHero.pCalviLio_LifeCalc.forceAddLifeCount(CALVILIO_GameView.nPurchaseWindow_Anim_Life_Des - CALVILIO_GameView.nPurchaseWindow_Anim_Life_Src);
                transScale = 1f;
                CALVILIO_GameView.bPurchaseWindow_LifeAdd = false;
            }
            lifeCountObj.text = transVal.ToString();
            lifeCountObj.transform.parent.gameObject.transform.localScale = new Vector3(transScale, transScale, transScale);
        }

        if (CALVILIO_GameView.bPurchaseWindow_KeyAdd)
        {
            if (CALVILIO_GameView.nPurchaseWindow_Anim_Key_Src >= CALVILIO_GameView.nPurchaseWindow_Anim_Key_Des)
            {
                CALVILIO_GameView.bPurchaseWindow_KeyAdd = false;
                return;
            }
            int time = 1;
            keytimer += Time.deltaTime;
            float t = keytimer / (float)time;
            
            float tScale = keytimer / 0.1f;
            float transScale = Mathf.Lerp(1f, 1.1f, tScale);
            int transVal = (int)Mathf.Lerp(CALVILIO_GameView.nPurchaseWindow_Anim_Key_Src, CALVILIO_GameView.nPurchaseWindow_Anim_Key_Des, t);
            if (transVal == CALVILIO_GameView.nPurchaseWindow_Anim_Key_Des)
            {
                // Keys and coins become the target value and are saved immediately. A shop closed
                // mid-animation leaves the flag set, so the animation finishes on the next open.
                CALVILIO_Constants.nTotKeysCount = CALVILIO_GameView.nPurchaseWindow_Anim_Key_Des;
                CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_TotKeyCount, CALVILIO_Constants.nTotKeysCount);
                CALVILIO_Preference.getInstance()._SaveAll();
                keytimer = 0;
                transScale = 1f;
                CALVILIO_GameView.bPurchaseWindow_KeyAdd = false;
            }
            keyCountObj.text = transVal.ToString();
            keyCountObj.transform.parent.gameObject.transform.localScale = new Vector3(transScale, transScale, transScale);
        }

      

        if (CALVILIO_GameView.bPurchaseWindow_coinAdd)
        {
            if (CALVILIO_GameView.nPurchaseWindow_Anim_Coin_Src >= CALVILIO_GameView.nPurchaseWindow_Anim_Coin_Des)
            {
                CALVILIO_GameView.bPurchaseWindow_coinAdd = false;
                return;
            }
            int time = 1;
            cointimer += Time.deltaTime;
            float t = cointimer / (float)time;
            float tScale = cointimer / 0.1f;
            float transScale = Mathf.Lerp(1f, 1.1f, tScale);
            int transVal = (int)Mathf.Lerp(CALVILIO_GameView.nPurchaseWindow_Anim_Coin_Src, CALVILIO_GameView.nPurchaseWindow_Anim_Coin_Des, t);
            if (transVal == CALVILIO_GameView.nPurchaseWindow_Anim_Coin_Des)
            {
                CALVILIO_Constants.nTotNoOfCoins = CALVILIO_GameView.nPurchaseWindow_Anim_Coin_Des;
                CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);
                CALVILIO_Preference.getInstance()._SaveAll();
                cointimer = 0;
                transScale = 1f;
                CALVILIO_GameView.bPurchaseWindow_coinAdd = false;
            }
            coinCountObj.text = transVal.ToString();
            coinCountObj.transform.parent.gameObject.transform.localScale = new Vector3(transScale, transScale, transScale);
        }

        // Everything below runs only on the free tab, so share cooldowns are noticed only while
        // this tab is shown.
        if (currentTab != 3)
        {
            return;
        }
        timeVal = CALVILIO_GameView.currentTimeSecs();
        
        // A cooldown is over once the seconds since the last share reach the interval. Only then
        // is the flag set back to true; this method never sets it to false.
        if ((timeVal - CALVILIO_GameView.whatsappShareTime >= whatsAppInterval) && CALVILIO_GameView.canwhatsappShare == false)
        {
            CALVILIO_GameView.canwhatsappShare = true;
            CALVILIO_Constants.whatsAppText = CALVILIO_GameView.ReplaceWord(CALVILIO_GameView.pHero.pPurchaseItemsData_Free[4].ProductDescription, "999", whatsAppcoins.ToString());
        }

        if ((timeVal - CALVILIO_GameView.smsShareTime >= smsInterval) && CALVILIO_GameView.cansmsShare == false)
        {
            CALVILIO_GameView.cansmsShare = true;
            CALVILIO_Constants.smsText = CALVILIO_GameView.ReplaceWord(CALVILIO_GameView.pHero.pPurchaseItemsData_Free[5].ProductDescription, "999", smscoins.ToString());
        }

        if ((timeVal - CALVILIO_GameView.mailShareTime >= mailInterval) && CALVILIO_GameView.canmailShare == false)
        {
            CALVILIO_GameView.canmailShare = true;
            CALVILIO_Constants.mailText = CALVILIO_GameView.ReplaceWord(CALVILIO_GameView.pHero.pPurchaseItemsData_Free[6].ProductDescription, "999", mailcoins.ToString());
        }

        // Computed before the branch because the call also refreshes bRewardedVideoTimeUpShop,
        // which the branch tests.
        string remainLuckTime = getRewardedVideoTimeIntervelInShop();
         if (bRewardedVideoTimeUpShop)
        {
            if (watchVideoBtnImg.enabled == false)
            {
                watchVideoBtnImg.enabled = true;
            }
            // Available buttons show the item's DefaultPrice in black with the getit font.
            // Cooling-down buttons are dimmed to alpha 0.3 and show a white countdown in the LED
            // font.
            watchVideoBtnImg.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            watchVideoText.text = CALVILIO_GameView.pHero.pPurchaseItemsData_Free[0].DefaultPrice;
            watchVideoText.color = Color.black;
            watchVideoText.font = moreGamesGetitFont;
        }
        else
        {
            if (watchVideoBtnImg.enabled == true)
            {
                watchVideoBtnImg.enabled = false;
            }
            watchVideoBtnImg.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.3f);
            watchVideoText.text = remainLuckTime;
            watchVideoText.color = Color.white;
            watchVideoText.font = moreGamesLEDFont;
        }

        if (CALVILIO_GameView.canwhatsappShare)
        {
            if (whatsappBtnImg.enabled == false)
            {
                whatsappBtnImg.enabled = true;
            }
            whatsappBtnImg.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            whatsappPriceTxt.text = CALVILIO_GameView.pHero.pPurchaseItemsData_Free[4].DefaultPrice;
            whatsappPriceTxt.color = Color.black;
            whatsappPriceTxt.font = moreGamesGetitFont;
        }
        else
        {
            if (whatsappBtnImg.enabled == true)
            {
                whatsappBtnImg.enabled = false;
            }
            whatsappBtnImg.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.3f);
            // The countdown is built from the interval and the seconds elapsed since the last
            // WhatsApp share; see getgetTimeStringFromMinutes.
            whatsappPriceTxt.text = getgetTimeStringFromMinutes(whatsAppInterval, (CALVILIO_GameView.currentTimeSecs() - CALVILIO_GameView.whatsappShareTime));
            whatsappPriceTxt.color = Color.white;
            whatsappPriceTxt.font = moreGamesLEDFont;
        }

        if (CALVILIO_GameView.canmailShare)
        {
            if (mailBtnImg.enabled == false)
            {
                mailBtnImg.enabled = true;
            }
            mailBtnImg.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            mailPriceTxt.text = CALVILIO_GameView.pHero.pPurchaseItemsData_Free[5].DefaultPrice;
            mailPriceTxt.color = Color.black;
            mailPriceTxt.font = moreGamesGetitFont;
        }
        else
        {
            if (mailBtnImg.enabled == true)
            {
                mailBtnImg.enabled = false;
            }
            mailBtnImg.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.3f);
            mailPriceTxt.text = getgetTimeStringFromMinutes(mailInterval, (CALVILIO_GameView.currentTimeSecs() - CALVILIO_GameView.mailShareTime));
            mailPriceTxt.color = Color.white;
            mailPriceTxt.font = moreGamesLEDFont;
        }

        if (CALVILIO_GameView.cansmsShare)
        {
            if (msgBtnImg.enabled == false)
            {
                msgBtnImg.enabled = true;
            }
            msgBtnImg.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            msgPriceTxt.text = CALVILIO_GameView.pHero.pPurchaseItemsData_Free[6].DefaultPrice;
            msgPriceTxt.color = Color.black;
            msgPriceTxt.font = moreGamesGetitFont;
        }
        else
        {
            if (msgBtnImg.enabled == true)
            {
                msgBtnImg.enabled = false;
            }
            msgBtnImg.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.3f);
            msgPriceTxt.text = getgetTimeStringFromMinutes(smsInterval, (CALVILIO_GameView.currentTimeSecs() - CALVILIO_GameView.smsShareTime));
            msgPriceTxt.color = Color.white;
            msgPriceTxt.font = moreGamesLEDFont;
        }

        // Recomputed every frame. ShopBtnClick, InitPricesAndValues and MoreGamesButtonEvents read
        // this shared flag.
        CALVILIO_GameView.bMoreGameEnableInPurchaseWindow = CALVILIO_GameView.canEnableMoreGamesButtonInPurchaseWindow();

        if (CALVILIO_GameView.bMoreGameEnableInPurchaseWindow)
        {
            if (moreGamesBtnImg.enabled == false)
            {
                moreGamesBtnImg.enabled = true;
            }
            moreGamesText.text = CALVILIO_GameView.pHero.pPurchaseItemsData_Free[2].DefaultPrice;
            moreGamesText.color = Color.black;
            moreGamesText.font = moreGamesGetitFont;
        }
        else
        {
            if (moreGamesBtnImg.enabled == true)
            {
                moreGamesBtnImg.enabled = false;
            }
            moreGamesText.color = Color.white;
            moreGamesText.text = getgetTimeStringFromMinutes(moreGameInterVal, (CALVILIO_GameView.currentTimeSecs() - CALVILIO_GameView.dMoregamesLastShownIntervalTimeSec));
            moreGamesText.font = moreGamesLEDFont;
        }

    }

    /// <summary>
    /// Fills the prices, fill bars and free-row texts. In each tab, Content children are matched by
    /// position to the hero's item list, so a tab with more rows than list entries fails on the
    /// index.
    /// </summary>
    public void InitPricesAndValues()
    {
        //for coins
        GameObject itemList = storeContent.transform.Find("Scroll View/Viewport/Content").gameObject;
        int index = 0;

        // Tab headings use the localized label constants each time the shop opens.
        storeHeadingOBJ.GetComponent<Text>().text = CALVILIO_Constants.StoreLableName;
        comboHeadingOBJ.GetComponent<Text>().text = CALVILIO_Constants.ComboLableName;
        boostHeadingOBJ.GetComponent<Text>().text = CALVILIO_Constants.BoostLableName;
        freeHeadingOBJ.GetComponent<Text>().text = CALVILIO_Constants.FreeLableName;
        foreach (Transform child in itemList.transform)
        {
            // Store prices come from the IAP helper, keyed by each item's Google Play product id.
            string price = CALVILIO_GameView.pHero.pCALVILIO_IAPManagerAssist.GetPriceforEachProduct(CALVILIO_GameView.pHero.pPurchaseItemsData_Store[index].ProductID_GooglePlayStore);
            child.transform.Find("PriceButton").GetComponentInChildren<TextMeshProUGUI>().text = price;
           
            index++;
        }

        //for deals
        index = 0;
        itemList = comboContent.transform.Find("Scroll View/Viewport/Content").gameObject;
        foreach (Transform child in itemList.transform)
        {
            // Deal rows 4 and 5 are greyed out when their offer flag is 0. The button is disabled,
            // the image alpha is set to 0.4 and the price is hidden; their price is never looked
            // up.
            if ((index == 4 && CALVILIO_GameView.pHero.nDealComboOffer_1 == 0) || (index == 5 && CALVILIO_GameView.pHero.nDealComboOffer_2 == 0))
            {
                child.transform.Find("Button").GetComponent<Button>().enabled = false;
                Color priceIMgcol = child.transform.Find("Button").GetComponent<Image>().color;
                child.transform.Find("Button").GetComponent<Image>().color = new Color(priceIMgcol.r, priceIMgcol.g, priceIMgcol.b, 0.4f);
                child.transform.Find("PriceButton").gameObject.SetActive(false);

                index++;
            }
            else
            {
                string price = CALVILIO_GameView.pHero.pCALVILIO_IAPManagerAssist.GetPriceforEachProduct(CALVILIO_GameView.pHero.pPurchaseItemsData_Deals[index].ProductID_GooglePlayStore);
                child.transform.Find("PriceButton").GetComponentInChildren<TextMeshProUGUI>().text = price;
                
                index++;
            }
        }

        //for boost 
        index = 0;
        itemList = boostContent.transform.Find("Scroll View/Viewport/Content").gameObject;
        foreach (Transform child in itemList.transform)
        {
            // The fill shows the upgrade level out of 5; for example, level 3 gives 0.6. At level
            // 5 the price button is hidden.
            child.transform.Find("HeadingFilledImg").GetComponent<Image>().fillAmount = CALVILIO_GameView.pHero.pPurchaseItemsData_Boost[index].nCurUpgradeState / 5f;
            if (CALVILIO_GameView.pHero.pPurchaseItemsData_Boost[index].nCurUpgradeState < 5)
            {
                if (CALVILIO_GameView.pHero.pPurchaseItemsData_Boost[index].nCurUpgradeState > 0)
                {
                    child.transform.Find("HeadingFilledImg").GetComponent<Image>().fillAmount = (float)CALVILIO_GameView.pHero.pPurchaseItemsData_Boost[index].nCurUpgradeState / 5f;
                }
                // The price shown is the Amount of the upgrade-data entry at the current level,
                // which is the cost of the next level. The list needs at least five entries.
                child.transform.Find("PriceButton").GetComponentInChildren<TextMeshProUGUI>().text = CALVILIO_GameView.pHero.pPurchaseItemsData_Boost[index].pCALVILIO_UpgradeData.ElementAt(CALVILIO_GameView.pHero.pPurchaseItemsData_Boost[index].nCurUpgradeState).Amount;
            }
            else
            {
                child.transform.Find("PriceButton").gameObject.SetActive(false);
            }
            index++;
        }

        index = 0;
        itemList = freeContent.transform.Find("Scroll View/Viewport/Content").gameObject;

        // Free rows are handled by position: 0 video, 1 lucky wheel title, 2 more games, 3
        // Facebook like, 4 WhatsApp, 5 mail, 6 message.
        foreach (Transform child in itemList.transform)
        {
            if (index == 0)
            {
                // The video row shows the price once the cooldown is over, and otherwise the
                // remaining time in white.
                if (bRewardedVideoTimeUpShop)
                {
                    GameObject priceBtnChild = child.transform.Find("PriceButton").gameObject;
                    priceBtnChild.GetComponentInChildren<TextMeshProUGUI>().text = CALVILIO_GameView.pHero.pPurchaseItemsData_Free[index].DefaultPrice;
                    priceBtnChild.GetComponentInChildren<TextMeshProUGUI>().color = Color.black;
                }
                else
                {
                    string remainLuckTime = getRewardedVideoTimeIntervelInShop();
                    GameObject priceBtnChild = child.transform.Find("PriceButton").gameObject;
                    priceBtnChild.GetComponentInChildren<TextMeshProUGUI>().text = remainLuckTime;
                    priceBtnChild.GetComponentInChildren<TextMeshProUGUI>().color = Color.white;
                }
            }
            else if (index == 1)
            {
                child.transform.Find("Heading2").gameObject.SetActive(false);
                child.transform.Find("Heading1").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.pHero.pPurchaseItemsData_Free[index].ProductTitle;
            }
            else if (index == 2)
            {
                // The more-games row reads the flag that Update last computed. On the first
                // opening this can lag one frame.
                if (CALVILIO_GameView.bMoreGameEnableInPurchaseWindow)
                {
                    GameObject priceBtnChild = child.transform.Find("PriceButton").gameObject;
                    priceBtnChild.GetComponent<Image>().enabled = true;
                    priceBtnChild.GetComponentInChildren<TextMeshProUGUI>().text = CALVILIO_GameView.pHero.pPurchaseItemsData_Free[index].DefaultPrice;
                    priceBtnChild.GetComponentInChildren<TextMeshProUGUI>().color = Color.black;
                }
                else
                {
                    GameObject priceBtnChild = child.transform.Find("PriceButton").gameObject;
                    priceBtnChild.GetComponent<Image>().enabled = false;
                    priceBtnChild.GetComponentInChildren<TextMeshProUGUI>().text = CALVILIO_GameView.getMoreGamesIntervalinFreeTab();
                    priceBtnChild.GetComponentInChildren<TextMeshProUGUI>().color = Color.white;
                }

            }
            else if (index == 3)
            {
                child.transform.Find("Heading1").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.pHero.pPurchaseItemsData_Free[index].ProductTitle;
                child.transform.Find("PriceButton").GetComponentInChildren<TextMeshProUGUI>().text = CALVILIO_Constants.Like;
               
            }
            else if (index == 4)
            {
                child.transform.Find("Heading1").GetComponent<TextMeshProUGUI>().text = "Whatsapp";
                child.transform.Find("Heading2").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.ReplaceWord(CALVILIO_GameView.pHero.pPurchaseItemsData_Free[4].ProductDescription, "999", whatsAppcoins.ToString());
            }
            else if (index == 5)
            {
                child.transform.Find("Heading1").GetComponent<TextMeshProUGUI>().text = CALVILIO_Constants.Mail;
                child.transform.Find("Heading2").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.ReplaceWord(CALVILIO_GameView.pHero.pPurchaseItemsData_Free[6].ProductDescription, "999", mailcoins.ToString());
            }
            else if (index == 6)
            {
                child.transform.Find("Heading1").GetComponent<TextMeshProUGUI>().text = CALVILIO_Constants.Message;
                child.transform.Find("Heading2").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.ReplaceWord(CALVILIO_GameView.pHero.pPurchaseItemsData_Free[5].ProductDescription, "999", smscoins.ToString());
            }
            index++;
        }

    }
    /// <summary>
    /// Switches to the store tab, unless it is already selected. The content tween runs from 570 to
    /// 0 over 0.6 s, and the selected heading is scaled to 1.1.
    /// </summary>
    public void StorebtnEvent()
    {
        if(currentTab == 0)
        {
            return;
        }
        if (pCoinAnim != null)
        {
            pCoinAnim.HideCanvas();
        }
        CALVILIO_GameView.pHero.playSound((int)CALVILIO_GameView.SOUNDS.SOUND_BUTTON, 1.0f, false);
        StoreScrollRT.transform.localPosition = new Vector3(0, -300, 0);
        StoreScrollBar.elasticity = 0.2f;
        storeContent.SetActive(true);
        comboContent.SetActive(false);
        boostContent.SetActive(false);
        freeContent.SetActive(false);

        Brw_Store.SetActive(false);
        Brw_Combo.SetActive(true);
        Brw_Boost.SetActive(true);
        Brw_free.SetActive(true);
        storeHeadingOBJ.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        comboHeadingOBJ.transform.localScale = new Vector3(1f, 1f, 1f);
        boostHeadingOBJ.transform.localScale = new Vector3(1f, 1f, 1f);
        freeHeadingOBJ.transform.localScale = new Vector3(1f, 1f, 1f);

        // setScrollValInTab also sets currentTab, so the assignment below repeats the same value.
        setScrollValInTab(570f, 0f, 0.6f, 0);

        currentTab = 0;
    }
    /// <summary>
    /// Same steps as StorebtnEvent for the combo tab, with a tween starting at 79.
    /// </summary>
    public void CombobtnEvent()
    {
        if (currentTab == 1)
        {
            return;
        }
        if (pCoinAnim != null)
        {
            pCoinAnim.HideCanvas();
        }
        setScrollValInTab(79f, 0f, 0.6f, 1);
        CALVILIO_GameView.pHero.playSound((int)CALVILIO_GameView.SOUNDS.SOUND_BUTTON, 1.0f, false);
        storeContent.SetActive(false);
        comboContent.SetActive(true);
        boostContent.SetActive(false);
        freeContent.SetActive(false);

        Brw_Store.SetActive(true);
        Brw_Combo.SetActive(false);
        Brw_Boost.SetActive(true);
        Brw_free.SetActive(true);

        storeHeadingOBJ.transform.localScale = new Vector3(1f, 1f, 1f);
        comboHeadingOBJ.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        boostHeadingOBJ.transform.localScale = new Vector3(1f, 1f, 1f);
        freeHeadingOBJ.transform.localScale = new Vector3(1f, 1f, 1f);
        currentTab = 1;
    }

    /// <summary>
    /// Lets other classes read the selected tab, for example to know whether the free tab is
    /// showing.
    /// </summary>
    public static int getCurrentTab()
    {
        return currentTab;
    }
    /// <summary>
    /// Same steps for the boost tab. bSound lets callers switch tabs silently.
    /// </summary>
    public void BoostbtnEvent(bool bSound = true)
    {
        if(currentTab == 2)
        {
            return;
        }
        if (pCoinAnim != null)
        {
            pCoinAnim.HideCanvas();
        }
        setScrollValInTab(299f, 0f, 0.6f, 2);
        if (bSound)
        {
            CALVILIO_GameView.pHero.playSound((int)CALVILIO_GameView.SOUNDS.SOUND_BUTTON, 1.0f, false);
        }
        
        storeContent.SetActive(false);
        comboContent.SetActive(false);
        boostContent.SetActive(true);
        freeContent.SetActive(false);

        Brw_Store.SetActive(true);
        Brw_Combo.SetActive(true);
        Brw_Boost.SetActive(false);
        Brw_free.SetActive(true);

        storeHeadingOBJ.transform.localScale = new Vector3(1f, 1f, 1f);
        comboHeadingOBJ.transform.localScale = new Vector3(1f, 1f, 1f);
        boostHeadingOBJ.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        freeHeadingOBJ.transform.localScale = new Vector3(1f, 1f, 1f);

        currentTab = 2;
    }

    /// <summary>
    /// Same steps for the free tab. Selecting it also enables the cooldown work at the end of
    /// Update.
    /// </summary>
    public void FreebtnEvent()
    {
        if(currentTab == 3)
        {
            return;
        }
        if (pCoinAnim != null)
        {
            pCoinAnim.HideCanvas();
        }
        setScrollValInTab(30f, 0f, 0.6f, 3);
        CALVILIO_GameView.pHero.playSound((int)CALVILIO_GameView.SOUNDS.SOUND_BUTTON, 1.0f, false);

        storeContent.SetActive(false);
        comboContent.SetActive(false);
        boostContent.SetActive(false);
        freeContent.SetActive(true);

        Brw_Store.SetActive(true);
        Brw_Combo.SetActive(true);
        Brw_Boost.SetActive(true);
        Brw_free.SetActive(false);

        storeHeadingOBJ.transform.localScale = new Vector3(1f, 1f, 1f);
        comboHeadingOBJ.transform.localScale = new Vector3(1f, 1f, 1f);
        boostHeadingOBJ.transform.localScale = new Vector3(1f, 1f, 1f);
        freeHeadingOBJ.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);

        currentTab = 3;
    }

    /// <summary>
    /// Changes only the stored tab. Content and overlays are not switched until the next OnEnable
    /// or tab handler runs.
    /// </summary>
    public static void SetCurrentTab(int val)
    {
        currentTab = val;
    }

    /// <summary>
    /// Hides the shop and returns to the previous screen, chosen by nPrevScreenMode. The
    /// multiplayer, multi-home, pause and running cases each return straight away.
    /// </summary>
    public void ShopBackBtnEvent(bool canplaysound = true)
    {
        if (canplaysound)
        {
            CALVILIO_GameView.pHero.playSound((int)CALVILIO_GameView.SOUNDS.SOUND_BUTTON, 1.0f, false);
        }
        CALVILIO_GameView.ShopScreenCanvas.SetActive(false);
        if (CALVILIO_GameView.nPrevScreenMode == CALVILIO_GameView.SCREEN_MODE.MODE_MULTIPLAYER)
        {
            CALVILIO_GameView.MultiplayerButtonEvent();
            return;
        }
        else if (CALVILIO_GameView.nPrevScreenMode == CALVILIO_GameView.SCREEN_MODE.MODE_MULTIHOMESCREEN)
        {
            CALVILIO_GameView.setScreenMode(CALVILIO_GameView.nPrevScreenMode);
            return;
        }
        else if (CALVILIO_GameView.nPrevScreenMode == CALVILIO_GameView.SCREEN_MODE.MODE_PAUSE || CALVILIO_Hero.bPauseButton)
        {
            CALVILIO_GameView.PauseAlertCanvas.SetActive(true);
            CALVILIO_GameView.setScreenMode(CALVILIO_GameView.SCREEN_MODE.MODE_PAUSE);
            CALVILIO_GameView.LuckyWheel_Setup(false);
            return;
        }
        else if (CALVILIO_GameView.nPrevScreenMode == CALVILIO_GameView.SCREEN_MODE.MODE_RUNNING && CALVILIO_GameView.nScreenMode == CALVILIO_GameView.SCREEN_MODE.MODE_RUNNING && !CALVILIO_Hero.bPauseButton)
        {
            CALVILIO_GameView.setScreenMode(CALVILIO_GameView.SCREEN_MODE.MODE_HOMESCREEN);
            CALVILIO_GameView.HomeScreenCanvas.SetActive(true);
            return;
        }
        else
        {
            // When the previous mode equals the current one, switching to it would change nothing,
            // so the mode from before that is used.
            if (CALVILIO_GameView.nPrevScreenMode == CALVILIO_GameView.nScreenMode)
            {
                CALVILIO_GameView.setScreenMode(CALVILIO_GameView.nBeforePrevScreenMode);
            }
            else
            {
                CALVILIO_GameView.setScreenMode(CALVILIO_GameView.nPrevScreenMode);
            }

            // An active lucky wheel takes priority: the screen goes home, the wheel is reopened
            // and this object is hidden.
            if (CALVILIO_GameView.bLuckyWheel)
            {
                CALVILIO_GameView.setScreenMode(CALVILIO_GameView.SCREEN_MODE.MODE_HOMESCREEN);
                CALVILIO_LuckyWheel.setLuckyWheelActive(true);
                CALVILIO_GameView.LuckyWheel_Setup(true);
                gameObject.SetActive(false);
            }
            else if (CALVILIO_GameView.nScreenMode == CALVILIO_GameView.SCREEN_MODE.MODE_HOMESCREEN)
            { 
                CALVILIO_GameView.homeScreenButtonEvents();
            }
            else if (CALVILIO_GameView.nScreenMode == CALVILIO_GameView.SCREEN_MODE.MODE_MENUSCREEN)
            { 
                CALVILIO_GameView.MenuScreenCanvas.SetActive(true);
            }
        }

        // Reached only from the final else branch, because every earlier branch returns before
        // this point.
        CALVILIO_GameView.pHero.setActivitySpinner(false);
        CALVILIO_GameView.pHero.pBezierAnimation_Group.Clear();

    }

    /// <summary>
    /// Writes the localized titles and descriptions of every row. Rows are matched by position to
    /// the item lists, as in InitPricesAndValues.
    /// </summary>
    private void ChangeShopLanguage()
    {
        GameObject itemList = storeContent.transform.Find("Scroll View/Viewport/Content").gameObject;
        int index = 0;
        foreach (Transform child in itemList.transform)
        {
            child.transform.Find("Heading1").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.pHero.pPurchaseItemsData_Store[index].ProductTitle;
            child.transform.Find("Heading2").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.pHero.pPurchaseItemsData_Store[index].ProductDescription;
            index++;
        }

        //for deals
        index = 0;
        itemList = comboContent.transform.Find("Scroll View/Viewport/Content").gameObject;
        foreach (Transform child in itemList.transform)
        {
            child.transform.Find("Heading1").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.pHero.pPurchaseItemsData_Deals[index].ProductTitle;
            child.transform.Find("Heading2").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.pHero.pPurchaseItemsData_Deals[index].ProductDescription;
            index++;
        }
        index = 0;

        itemList = boostContent.transform.Find("Scroll View/Viewport/Content").gameObject;
        foreach (Transform child in itemList.transform)
        {
            child.transform.Find("Heading1").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.pHero.pPurchaseItemsData_Boost[index].ProductTitle;
            // Fully upgraded boosts, at level 5, hide their description instead of reading past
            // the last upgrade entry.
            if (CALVILIO_GameView.pHero.pPurchaseItemsData_Boost[index].nCurUpgradeState < 5)
            {
                child.transform.Find("Heading2").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.pHero.pPurchaseItemsData_Boost[index].pCALVILIO_UpgradeData.ElementAt(CALVILIO_GameView.pHero.pPurchaseItemsData_Boost[index].nCurUpgradeState).Description;
            }
            else
            {
                child.transform.Find("Heading2").gameObject.SetActive(false);
            }
            index++;
        }

        index = 0;
        itemList = freeContent.transform.Find("Scroll View/Viewport/Content").gameObject;
        
        foreach (Transform child in itemList.transform)
        {
            // Row 4 keeps the heading set in InitPricesAndValues. Row 3 gets only its title,
            // keeping the Like label on its price button.
            if (index != 4)
            {
                child.transform.Find("Heading1").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.pHero.pPurchaseItemsData_Free[index].ProductTitle;
            }
            if (index != 3)
            {
                // Row 4 shows the Invite label. Its final description is the offer text with the
                // WhatsApp reward put in place of 999.
                if (index == 4)
                {
                    child.transform.Find("PriceButton").GetComponentInChildren<TextMeshProUGUI>().text = CALVILIO_Constants.Invite;
                    child.transform.Find("Heading2").GetComponent<TextMeshProUGUI>().text = CALVILIO_Constants.whatsAppText;

                    if (index == 4)
                    {
                        child.transform.Find("Heading2").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.ReplaceWord(CALVILIO_GameView.pHero.pPurchaseItemsData_Free[index].ProductDescription, "999", whatsAppcoins.ToString());
                    }
                }
                else
                {
                    child.transform.Find("PriceButton").GetComponentInChildren<TextMeshProUGUI>().text = CALVILIO_GameView.pHero.pPurchaseItemsData_Free[index].DefaultPrice;

                    // Rows 0, 2, 5 and 6 have their reward substituted into the description; other
                    // rows take their description unchanged.
                    if (index == 0)
                    {
                        child.transform.Find("Heading2").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.ReplaceWord(CALVILIO_GameView.pHero.pPurchaseItemsData_Free[index].ProductDescription, "999", videocoins.ToString());
                    }
                    else if (index == 2)
                    {
                        child.transform.Find("Heading2").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.ReplaceWord(CALVILIO_GameView.pHero.pPurchaseItemsData_Free[index].ProductDescription, "999", moregamescoins.ToString());
                    }
                    else if (index == 5)
                    {
                        child.transform.Find("Heading2").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.ReplaceWord(CALVILIO_GameView.pHero.pPurchaseItemsData_Free[index].ProductDescription, "999", mailcoins.ToString());
                    }
                    else if (index == 6)
                    {
                        child.transform.Find("Heading2").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.ReplaceWord(CALVILIO_GameView.pHero.pPurchaseItemsData_Free[index].ProductDescription, "999", smscoins.ToString());
                    }
                    else
                    {
                        child.transform.Find("Heading2").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.pHero.pPurchaseItemsData_Free[index].ProductDescription;
                    }
                }
            }
            index++;
        }
    }

    /// <summary>
    /// Spends the currency for the next boost level and returns true if the player has enough. On
    /// failure, nothing is spent and the alert text shows the shortfall. Indices 1 and 4 to 7 cost
    /// coins, 0 and 8 cost keys, 2 and 3 cost lives; any other index returns false.
    /// </summary>
    bool canUpgrade(int idx)
    {
        bool bret = false;
        string p = CALVILIO_GameView.pHero.pPurchaseItemsData_Boost[idx].pCALVILIO_UpgradeData.ElementAt(CALVILIO_GameView.pHero.pPurchaseItemsData_Boost[idx].nCurUpgradeState).Amount;
        // Amount strings may contain thousands separators, so "1,500" becomes 1500. Any other
        // non-digit text makes int.Parse throw.
        p = p.Replace(",", string.Empty);
        p.Trim();

        int need = int.Parse(p);
        switch (idx)
        {
            case 1:
            case 4:
            case 5:
            case 6:
            case 7:
                {
                    // On success, the new coin total is set in preferences but saved later, when
                    // ShopBtnClick calls _SaveAll.
                    if (CALVILIO_Constants.nTotNoOfCoins >= need)
                    {
                        CALVILIO_Constants.nTotNoOfCoins -= need;
                        CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);
                        bret = true;
                    }
                    showItemInShopVal = 0;
                    // The shortfall is computed after any deduction. On failure with a need of 500
                    // and 320 coins, the heading reads Need 180 Coins, with 180 in yellow bold.
                    notEnoughAlert_Heading.text = CALVILIO_Constants.Need + "<color=\"yellow\"><b> " + (need - CALVILIO_Constants.nTotNoOfCoins) + " </b></color>" + CALVILIO_Constants.Coins;
                    notEnoughAlert_Description.text = CALVILIO_Constants.GetMore + "?";
                }
                break;
            case 0:
            case 8:
                {
                    if (CALVILIO_Constants.nTotKeysCount >= need)
                    {
                        CALVILIO_Constants.nTotKeysCount -= need;
                        CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_TotKeyCount, CALVILIO_Constants.nTotKeysCount);
                        bret = true;
                    }
                    showItemInShopVal = 1;
                    notEnoughAlert_Heading.text = CALVILIO_Constants.Need + "<color=\"yellow\"><b> " + (need - CALVILIO_Constants.nTotKeysCount) + " </b></color>" + CALVILIO_Constants.Keys;
                     notEnoughAlert_Description.text = CALVILIO_Constants.GetMore + "?";

                }
                break;
            case 2:
            case 3:
                {
                    // Lives are removed through the life calculator rather than a stored total.
                    if (CALVILIO_GameView.pHero.pCalviLio_LifeCalc.getCurrentLifeCount() >= need)
                    {
                        CALVILIO_GameView.pHero.pCalviLio_LifeCalc.decreaseLifeCount(need);
                        bret = true;
                        // Calls setLastLifeAddedTime whenever the count drops below
                        // getTotalGivenLifeCount.
                        if(CALVILIO_GameView.pHero.pCalviLio_LifeCalc.getCurrentLifeCount() < CALVILIO_GameView.pHero.pCalviLio_LifeCalc.getTotalGivenLifeCount())
                        {
                            CALVILIO_GameView.pHero.pCalviLio_LifeCalc.setLastLifeAddedTime();
                        }
                    }
                    showItemInShopVal = 2;
                    notEnoughAlert_Heading.text = CALVILIO_Constants.Need + "<color=\"yellow\"><b> " + (need - CALVILIO_GameView.pHero.pCalviLio_LifeCalc.getCurrentLifeCount()) + " </b></color>" + CALVILIO_Constants.Lives;
                    notEnoughAlert_Description.text = CALVILIO_Constants.GetMore + "?";
                }
                break;
        }
        return bret;
    }

    /// <summary>
    /// Handles a click on any row's button. The row index is the clicked object's parent name, so
    /// each row must be named by its number.
    /// </summary>
    public void ShopBtnClick()
    {
        int index = int.Parse(EventSystem.current.currentSelectedGameObject.transform.parent.name);
        if (pCoinAnim != null)
        {
            pCoinAnim.HideCanvas();
        }
        // The last two deal rows do nothing while their offer flag is 0.
        if (currentTab == 1)
        {
            if ((CALVILIO_GameView.pHero.nDealComboOffer_1 == 0 && index == CALVILIO_GameView.pHero.pPurchaseItemsData_Deals.Count - 2) || (CALVILIO_GameView.pHero.nDealComboOffer_2 == 0 && index == CALVILIO_GameView.pHero.pPurchaseItemsData_Deals.Count - 1))
            {
                return;
            }
        }
        // Boost upgrades are spent with in-game currency, so they skip the internet check. Rows
        // already at level 5 ignore the click.
        if (currentTab == 2)
        {
            if (CALVILIO_GameView.pHero.pPurchaseItemsData_Boost.ElementAt(index).nCurUpgradeState < 5)
            {

                CALVILIO_GameView.pHero.playSound((int)CALVILIO_GameView.SOUNDS.SOUND_BUTTON, 1.0f, false);
                if (canUpgrade(index))
                {
                    // The level is capped at 5, then written to CALVILIO_Constants and preferences
                    // by index, and saved with the currency change from canUpgrade.
                    CALVILIO_GameView.pHero.pPurchaseItemsData_Boost.ElementAt(index).nCurUpgradeState += 1;
                    if (CALVILIO_GameView.pHero.pPurchaseItemsData_Boost.ElementAt(index).nCurUpgradeState > 5)
                    {
                        CALVILIO_GameView.pHero.pPurchaseItemsData_Boost.ElementAt(index).nCurUpgradeState = 5;
                    }
                    CALVILIO_Constants.nUpgrade_CurState[index] = CALVILIO_GameView.pHero.pPurchaseItemsData_Boost.ElementAt(index).nCurUpgradeState;
                    CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_Upgrade_CurStateKey[index], CALVILIO_Constants.nUpgrade_CurState[index]);
                    CALVILIO_Preference.getInstance()._SaveAll();

                    // Lets the hero refresh whatever depends on the upgrade levels.
                    CALVILIO_GameView.pHero.update_UpgradeInfo();

                    EventSystem.current.currentSelectedGameObject.transform.parent.transform.Find("Heading1").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.pHero.pPurchaseItemsData_Boost[index].ProductTitle;
                    if (CALVILIO_GameView.pHero.pPurchaseItemsData_Boost[index].nCurUpgradeState < 5)
                    {
                        EventSystem.current.currentSelectedGameObject.transform.parent.transform.Find("Heading2").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.pHero.pPurchaseItemsData_Boost[index].pCALVILIO_UpgradeData.ElementAt(CALVILIO_GameView.pHero.pPurchaseItemsData_Boost[index].nCurUpgradeState).Description;
                    }
                    else
                    {
                        EventSystem.current.currentSelectedGameObject.transform.parent.transform.Find("Heading2").gameObject.SetActive(false);
                    }

                    EventSystem.current.currentSelectedGameObject.transform.parent.transform.Find("HeadingFilledImg").GetComponent<Image>().fillAmount = CALVILIO_GameView.pHero.pPurchaseItemsData_Boost[index].nCurUpgradeState / 5f;
                    // Below level 5, the counters, the next price and a collection animation are
                    // updated. At level 5, the price button is hidden instead.
                    if (CALVILIO_GameView.pHero.pPurchaseItemsData_Boost.ElementAt(index).nCurUpgradeState < 5)
                    {
                        lifeCountObj.text = CALVILIO_GameView.pHero.pCalviLio_LifeCalc.getCurrentLifeCount().ToString();
                        keyCountObj.text = CALVILIO_Constants.nTotKeysCount.ToString();
                        coinCountObj.text = CALVILIO_Constants.nTotNoOfCoins.ToString();
                        // The icons fly from the row's price image to a point beside the matching
                        // counter: 40 left and 30 below for keys and lives, 100 left and 30 below
                        // for coins.
                        Vector2 src = EventSystem.current.currentSelectedGameObject.transform.parent.transform.Find("PriceButton/Image").gameObject.transform.position;
                        Vector2 des = Vector2.zero;
                        Vector2 pos = Vector2.zero;
                        Sprite img = CALVILIO_GameView.pHero.Coin_Img;
                        if (index == 0 || index == 8)
                        {
                            pos = keyCountRT.transform.position;
                            des = new Vector2(pos.x - 40, pos.y - 30);
                            img = CALVILIO_GameView.pHero.Key_Img;
                        }
                        else if (index == 2 || index == 3)
                        {
                            pos = lifeCountRT.transform.position;
                            des = new Vector2(pos.x - 40, pos.y - 30);
                            img = CALVILIO_GameView.pHero.Life_Img;
                        }
                        else if ((index == 1 || index == 4 || index == 5 || index == 6 || index == 7))
                        {
                            pos = coinCountRT.transform.position;
                            des = new Vector2(pos.x - 100, pos.y - 30);
                            img = CALVILIO_GameView.pHero.Coin_Img;
                        }
                        EventSystem.current.currentSelectedGameObject.transform.parent.transform.Find("PriceButton").GetComponentInChildren<TextMeshProUGUI>().text = CALVILIO_GameView.pHero.pPurchaseItemsData_Boost[index].pCALVILIO_UpgradeData.ElementAt(CALVILIO_GameView.pHero.pPurchaseItemsData_Boost[index].nCurUpgradeState).Amount;
                        pCoinAnim.SetCanvas_CollectionAnimData(pos, des, src, 1.0f, 0.2f, img, 35, 35, 10, 0);
                    }
                    else if (CALVILIO_GameView.pHero.pPurchaseItemsData_Boost.ElementAt(index).nCurUpgradeState >= 5)
                    {
                        EventSystem.current.currentSelectedGameObject.transform.parent.transform.Find("PriceButton").gameObject.SetActive(false);
                    }
                }
                else
                    ShowNotEnoughAlert();
            }
        }
        else if (CALVILIO_GameView.pHero.isConnectedInternet() == false && !(currentTab == 3 && (index == 1 || index == 6 || (index == 0 && !bRewardedVideoTimeUpShop))))
        {
            // Offline, the alert is shown only for rows that would otherwise act; inactive free
            // rows return silently. Lucky wheel, message and a not-ready video skip this check and
            // reach the switch below.
            if (currentTab != 3 || index == 0 || index == 3 || (index == 2 && CALVILIO_GameView.bMoreGameEnableInPurchaseWindow) || (index == 4 && CALVILIO_GameView.canwhatsappShare) || (index == 5 && CALVILIO_GameView.canmailShare) || (index == 6 && CALVILIO_GameView.cansmsShare))
            {
                CALVILIO_GameView.pHero.playSound((int)CALVILIO_GameView.SOUNDS.SOUND_BUTTON, 1.0f, false);
                CALVILIO_GameView.HS_ShowNoInternetAlert();
            }
            return;
        }

        // Store and combo rows start a real-money purchase by product id. The boost tab was fully
        // handled above.
        switch (currentTab)
        {
            case 0:
                CALVILIO_GameView.pHero.playSound((int)CALVILIO_GameView.SOUNDS.SOUND_BUTTON, 1.0f, false);
                CALVILIO_GameView.pHero.StartPurchase(CALVILIO_GameView.pHero.pPurchaseItemsData_Store[index].ProductID_GooglePlayStore);
                break;
            case 1:
                CALVILIO_GameView.pHero.playSound((int)CALVILIO_GameView.SOUNDS.SOUND_BUTTON, 1.0f, false);
                CALVILIO_GameView.pHero.StartPurchase(CALVILIO_GameView.pHero.pPurchaseItemsData_Deals[index].ProductID_GooglePlayStore);
                break;
            case 2:
                break;
            case 3:
                switch (index)
                {
                    // Nothing happens while the video is cooling down. When it is ready but no ad
                    // is loaded, a new ad is requested and a toast is shown.
                    case 0:
                        //Rwards video
                        if (bRewardedVideoTimeUpShop)
                        {
                            
                            if (CALVILIO_GameView.pAds.isRewardBasedVideoAvailable() == true)
                            {
                                CALVILIO_GameView.pAds.adStartedTime = CALVILIO_GameView.currentTimeSecs();
                                rewardVideoFromShop = true;
                                CALVILIO_GameView.pHero.playSound((int)CALVILIO_GameView.SOUNDS.SOUND_BUTTON, 1.0f, false);
                                CALVILIO_GameView.pAds.ShowRewardBasedVideo();
                                // Cleared at once, so the button returns to its cooldown look on
                                // the next frame.
                                ShopScreenManager.bRewardedVideoTimeUpShop = false;
                                CALVILIO_GameView.pHero.post_Analytics_PopupWithDetails("Name", "Free Tab", "ID", "Watch Video");
                            }
                            else
                            {
                                CALVILIO_GameView.pAds.RequestRewardBasedVideo();
                                CALVILIO_GameView.Start_Toast(CALVILIO_Constants.NoVideoAvailable);
                            }
                        }
                        break;
                    case 1:
                        //LuckyWheel
                        CALVILIO_LuckyWheel.cameFromShop = true;
                        CALVILIO_GameView.pHero.playSound((int)CALVILIO_GameView.SOUNDS.SOUND_BUTTON, 1.0f, false);
                        CALVILIO_GameView.ShopScreenCanvas.SetActive(false);
                        CALVILIO_LuckyWheel.setLuckyWheelActive(true);
                        CALVILIO_GameView.LuckyWheel_Setup(true);
                        CALVILIO_GameView.pHero.post_Analytics_Screen_Button_Datas("LuckyWheel", "", false);
                        break;
                    case 2:
                        //more games
                        if (CALVILIO_GameView.bMoreGameEnableInPurchaseWindow)
                        {
                            MoreGamesButtonEvents();
                            CALVILIO_GameView.pHero.post_Analytics_PopupWithDetails("Name", "Free Tab", "ID", "More Game");

                        }
                        break;
                    case 3:
                        //facebook
                        CALVILIO_GameView.pHero.playSound((int)CALVILIO_GameView.SOUNDS.SOUND_BUTTON, 1.0f, false);
                        CALVILIO_GameView.bLikeReGamePage = true;
                        CALVILIO_GameView.pHero.post_Analytics_PopupWithDetails("Name", "Free Tab", "ID", "FB LIke");

                        // Without a Facebook login, a login is started with the game view's
                        // callbacks. Otherwise the page like is opened, and LikePageOpened shows
                        // the view on success.
                        if (CALVILIO_GameView.pFacebook.isFBLoginSucess() == false)
                        {
                            CALVILIO_GameView.pFacebook.FBLogin(gameViewShopObj.FBLoginCompleted, gameViewShopObj.FBLoginFailed);
                        }
                        else
                        {
                            CALVILIO_GameView.pFacebook.FBLike(CALVILIO_Constants.gamePageID, CALVILIO_Constants.gamePageName, LikePageOpened);
                        }
                        break;
                    case 4:
                        //Whatsaap 
                        if (CALVILIO_GameView.canwhatsappShare)
                        {
                            CALVILIO_GameView.pHero.playSound((int)CALVILIO_GameView.SOUNDS.SOUND_BUTTON, 1.0f, false);
                            if (CALVILIO_GameView.pHero.isConnectedInternet())
                            {
                                CALVILIO_GameView.pHero.post_Analytics_PopupWithDetails("Name", "Free Tab", "ID", "WhatsApp");
                                // The foreground-ad flag is cleared before handing off to the
                                // share call. The shares are rewarded through the game view's
                                // success callbacks.
                                CALVILIO_GameView.pHero.bCanShowAdOnForeGround = false;
                                gameViewShopObj.pSocialShare.shareToWhatsApp(CALVILIO_GameView.shareTitle, CALVILIO_GameView.shareMsg, CALVILIO_GameView.whatappShareUrl, gameViewShopObj.shareWhatsAppSucess);
                            }
                            else
                            {
                                CALVILIO_GameView.HS_ShowNoInternetAlert();
                            }
                        }
                        break;
                    case 5:
                        //mail
                        if (CALVILIO_GameView.canmailShare)
                        {
                            CALVILIO_GameView.pHero.playSound((int)CALVILIO_GameView.SOUNDS.SOUND_BUTTON, 1.0f, false);
                            if (CALVILIO_GameView.pHero.isConnectedInternet())
                            {
                                CALVILIO_GameView.pHero.post_Analytics_PopupWithDetails("Name", "Free Tab", "ID", "Mail");
                                CALVILIO_GameView.pHero.bCanShowAdOnForeGround = false;
                                gameViewShopObj.pSocialShare.shareToMail("", CALVILIO_GameView.shareTitle, "Hi, " + "\n\n" + CALVILIO_GameView.shareMsg + "\n\n" + CALVILIO_GameView.mailShareUrl, gameViewShopObj.shareMailSucess);
                            }
                            else
                            {
                                CALVILIO_GameView.HS_ShowNoInternetAlert();
                            }
                        }
                        break;
                    case 6:
                        //sms
                        if (CALVILIO_GameView.cansmsShare)
                        {
                            CALVILIO_GameView.pHero.playSound((int)CALVILIO_GameView.SOUNDS.SOUND_BUTTON, 1.0f, false);
                            CALVILIO_GameView.pHero.post_Analytics_PopupWithDetails("Name", "Free Tab", "ID", "SMS");
                            CALVILIO_GameView.pHero.bCanShowAdOnForeGround = false;
                            gameViewShopObj.pSocialShare.shareToMessage("", CALVILIO_GameView.shareMsg + " " + CALVILIO_GameView.smsShareUrl, gameViewShopObj.shareSMSSucess);
                        }
                        break;
                }
                break;
            default:
                break;
        }
    }
    private void ShowNotEnoughAlert()
    {
        notEnoughAlert.SetActive(true);
    }
    /// <summary>
    /// Plays the closing animation and hides the alert 1.1 s later. Invoke finds
    /// closeAlertAfterTime by its name string, so renaming that method breaks this call.
    /// </summary>
    public void CloseNotEnoughAlert()
    {
        CALVILIO_GameView.pHero.playSound((int)CALVILIO_GameView.SOUNDS.SOUND_BUTTON, 1.0f, false);
        notEnoughAlertAnim.Play("AlertDisappearToRight");
        Invoke("closeAlertAfterTime", 1.1f);
    }
    private void closeAlertAfterTime()
    {
        notEnoughAlert.SetActive(false);
    }

    /// <summary>
    /// Opens the store tab and scrolls the list from 570 to a target that depends on
    /// showItemInShopVal. Heading scales are not changed here.
    /// </summary>
    public void AlertStoreBtnEvent()
    {
        CALVILIO_GameView.pHero.playSound((int)CALVILIO_GameView.SOUNDS.SOUND_BUTTON, 1.0f, false);
        notEnoughAlert.SetActive(false);
        if (showItemInShopVal == 0)
        {
            setScrollValInTab(570f, 0f, 0.6f, 0);
            SetCurrentTab(0);
        }
        else if (showItemInShopVal == 1)
        {
            setScrollValInTab(570f, 322.5917f, 0.6f, 0);
            SetCurrentTab(0);
        }
        else if (showItemInShopVal == 2)
        {
            setScrollValInTab(570f, 502.1296f, 0.6f, 0);
            SetCurrentTab(0);
        }
        storeContent.SetActive(true);
        comboContent.SetActive(false);
        boostContent.SetActive(false);
        freeContent.SetActive(false);

        Brw_Store.SetActive(false);
        Brw_Combo.SetActive(true);
        Brw_Boost.SetActive(true);
        Brw_free.SetActive(true);
    }

	// opens the web view with more games link
	private static void MoreGamesButtonEvents()
	{
        // Opens the more-games web view when online and marks it active in bHS_moregames, which
        // MoreGamesClose checks before giving any reward. Offline, the alert appears only while
        // the button is enabled. The sound and analytics fire in either case.
        Debug.Log("ALEX-----MoreGamesButtonEvents");
        if (CALVILIO_GameView.pHero.isConnectedInternet())
		{
			CALVILIO_GameView.bHS_moregames = true;
			string url = "https://www.google.com/";
			Coroutiner.StartCoroutine(CALVILIO_GameView.pMoregame.LoadUrl(url));
			CALVILIO_GameView.MoreGamesCanvas.SetActive(true);
		}
		else if (CALVILIO_GameView.bMoreGameEnableInPurchaseWindow == true)
		{
			CALVILIO_GameView.HS_ShowNoInternetAlert();
		}
		CALVILIO_GameView.pHero.playSound((int)CALVILIO_GameView.SOUNDS.SOUND_BUTTON, 1.0f, false);
		CALVILIO_GameView.pHero.post_Analytics_Screen_Button_Datas("HomeScreen", "MoreGames", true);
	}


	/// <summary>
	/// Closes the more-games view. The coin reward is given only under the condition below; the
	/// close and cleanup run in every case.
	/// </summary>
	public void MoreGamesClose(bool sound = true)
    {
        if (sound)
        {
            CALVILIO_GameView.pHero.playSound((int)CALVILIO_GameView.SOUNDS.SOUND_BUTTON, 1.0f, false);
        }
        // Rewards only if more than 2 s have passed since the click, the view was opened by
        // MoreGamesButtonEvents and the screen mode is running. On reward, it restarts the
        // more-games cooldown and records the click.
        if (Time.time - CALVILIO_GameView.fMoreGamesClickedTime > 2.0f && CALVILIO_GameView.bHS_moregames && CALVILIO_GameView.nScreenMode == CALVILIO_GameView.SCREEN_MODE.MODE_RUNNING)
        {
            CALVILIO_Constants.nTotNoOfCoins += moregamescoins;
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);

            CALVILIO_GameView.bMoreGameEnableInPurchaseWindow = false;
            CALVILIO_GameView.dMoregamesLastShownIntervalTimeSec = CALVILIO_GameView.currentTimeSecs();
            // The time is cast to int before being stored as a float, so fractional seconds are
            // dropped.
            CALVILIO_Preference.getInstance()._Set<float>(CALVILIO_Constants.playerPref_MoregamesLastShow, (int)CALVILIO_GameView.dMoregamesLastShownIntervalTimeSec);
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_didClickMoreGames, 1);
            CALVILIO_GameView.didClickMoreGames = 1;

        }
        CALVILIO_GameView.pMoregame.OnClose();
        CALVILIO_GameView.bHS_moregames = false;
        CALVILIO_GameView.MoreGamesCanvas.SetActive(false);
    }

    /// <summary>
    /// Callback for FBLike. The like view is shown only when the page was opened.
    /// </summary>
    private void LikePageOpened(bool islikeOpened)
    {
        if (islikeOpened)
        {
            likeWebView.SetActive(true);
        }
    }
    
    /// <summary>
    /// Closes the web view through the same helper as the more-games view.
    /// </summary>
    public void LikeWebViewClose()
    {
        CALVILIO_GameView.pMoregame.OnClose();
        likeWebView.SetActive(false);
    }


    /// <summary>
    /// Starts a y-position tween in the given tab that Update carries out, and selects that tab. A
    /// new call replaces any tween in progress.
    /// </summary>
    public static void setScrollValInTab(float src, float dest, float duration = 0.6f, int tabVal = 0)
    {
        isScrolling = true;
        scrollTimer = 0f;
        srcY = src;
        destY = dest;
        scrollInTabVal = tabVal;
        scrollDuration = duration;
        currentTab = tabVal;
    }
    

    /// <summary>
    /// Returns the remaining video cooldown as "MM : SS", or "00:00" when it is over. It also sets
    /// bRewardedVideoTimeUpShop and may request a new ad, so calling it has side effects.
    /// </summary>
    public string getRewardedVideoTimeIntervelInShop()
    {
        int reterivedTIme = 0;
        if (didRewardVideoWatch == 1)
        {
            reterivedTIme = SHOP_REWARD_VIDEO_TOTAL_TIME; // Firebase Value
        }
        else
        {
            reterivedTIme = SHOP_REWARD_VIDEO_CANCEL_TOTAL_TIME; // Firebase Value
        }
        // Minutes come from the cooldown minus elapsed minutes. With 10 minutes and 150 s elapsed,
        // 10 minus 2.5 is 7.5, shown as 07; with 720 s elapsed the result is -2, which counts as
        // over.
        double remainMin = (reterivedTIme - (CALVILIO_GameView.currentTimeSecs() - CALVILIO_GameView.dRewardedVideoLastShowIntervelSecShop) / 60) % reterivedTIme;
        // Seconds come from dRewardedVideoLastShowTimeIntervelSec minus the elapsed seconds modulo
        // 60, taken modulo 60 again.
        double remainSec = (CALVILIO_GameView.dRewardedVideoLastShowTimeIntervelSec - (CALVILIO_GameView.currentTimeSecs() - CALVILIO_GameView.dRewardedVideoLastShowIntervelSecShop) % 60) % 60;
        if (remainSec == 60)
        {
            remainSec = 0;
        }
        // With about one minute left and no ad loaded, an ad request is made ahead of time.
        if (remainMin == 1 && remainSec == 0 && CALVILIO_GameView.pAds.isRewardBasedVideoAvailable() == false)
        {
            CALVILIO_GameView.pAds.RequestRewardBasedVideo();
        }

        if (remainMin <= 0 && remainSec <= 0)
        {
            bRewardedVideoTimeUpShop = true;
            if (CALVILIO_GameView.pAds.isRewardBasedVideoAvailable() == false)
            {
                CALVILIO_GameView.pAds.RequestRewardBasedVideo();
            }
        }else
        {
            bRewardedVideoTimeUpShop = false;
        }
        // Once the minutes reach zero, the flag is set and the exact "00:00" string is returned.
        // Update compares against this string.
        if (remainMin <= 0)
        {
            remainMin = 0;
            bRewardedVideoTimeUpShop = true;
            return  "00:00";
        }


        // The normal result has spaces around the colon, so it can never equal "00:00".
        return Mathf.Floor((float)remainMin).ToString("00") + " : " + Mathf.Floor((float)remainSec).ToString("00");

    }



    /// <summary>
    /// Formats a cooldown as "HH : MM : SS" from the interval and the elapsed time, both in
    /// seconds. For example, an interval of 7200 with 1830 elapsed leaves 5370 s, giving hours 01,
    /// minutes 29 and seconds 60 minus 30, which is 30.
    /// </summary>
    public string getgetTimeStringFromMinutes(double refInterval, double secondsVal)
    {
        double remainHrs = (refInterval - secondsVal) / 3600;
        double remainMin = ((refInterval - secondsVal) / 60) % 60;
        // Seconds use ToString("00") without Floor, so fractional values are rounded when
        // formatted.
        double remainSec = 60 - secondsVal % 60;
        if (remainSec == 60)
        {
            remainSec = 0;
        }
        if (remainHrs <= 0)
        {
            remainHrs = 0;
        }

        // Returns all zeros only when hours, minutes and seconds are all non-positive.
        if (remainMin <= 0 && remainHrs <= 0 && remainSec <= 0)
        {
            remainMin = 0;
            return  "00 : 00 : 00";
        }
        return Mathf.Floor((float)remainHrs).ToString("00") + " : " +
               Mathf.Floor((float)remainMin).ToString("00") + " : " + remainSec.ToString("00");
    }


    /// <summary>
    /// Clamps each remote coin reward and each share interval into its min..max range from
    /// CALVILIO_Constants. This must run after the intervals are multiplied by 60, because the bounds
    /// are compared against the scaled values.
    /// </summary>
    private void FirebaseValueChecking()
    {
        // Each value is checked with if and else-if, so it is either raised to its minimum or
        // lowered to its maximum, and values inside the range are left as they are. A negative
        // remote reward, for example, becomes the minimum.
        if (whatsAppcoins < CALVILIO_Constants.FireBase_shop_whatsapp_coins_min)
        {
            whatsAppcoins = CALVILIO_Constants.FireBase_shop_whatsapp_coins_min;
        }
        else if (whatsAppcoins > CALVILIO_Constants.FireBase_shop_whatsapp_coins_max)
        {
            whatsAppcoins = CALVILIO_Constants.FireBase_shop_whatsapp_coins_max;
        }

        //1
        if (twittercoins < CALVILIO_Constants.FireBase_shop_twitter_coins_min)
        {
            twittercoins = CALVILIO_Constants.FireBase_shop_twitter_coins_min;
        }
        else if (twittercoins > CALVILIO_Constants.FireBase_shop_twitter_coins_max)
        {
            twittercoins = CALVILIO_Constants.FireBase_shop_twitter_coins_max;
        }

        //1
        if (smscoins < CALVILIO_Constants.FireBase_shop_msg_coins_min)
        {
            smscoins = CALVILIO_Constants.FireBase_shop_msg_coins_min;
        }
        else if (smscoins > CALVILIO_Constants.FireBase_shop_msg_coins_max)
        {
            smscoins = CALVILIO_Constants.FireBase_shop_msg_coins_max;
        }

        //1
        if (mailcoins < CALVILIO_Constants.FireBase_shop_mail_coins_min)
        {
            mailcoins = CALVILIO_Constants.FireBase_shop_mail_coins_min;
        }
        else if (mailcoins > CALVILIO_Constants.FireBase_shop_mail_coins_max)
        {
            mailcoins = CALVILIO_Constants.FireBase_shop_mail_coins_max;
        }

        //1
        if (moregamescoins < CALVILIO_Constants.FireBase_shop_moregames_coins_min)
        {
            moregamescoins = CALVILIO_Constants.FireBase_shop_moregames_coins_min;
        }
        else if (moregamescoins > CALVILIO_Constants.FireBase_shop_moregames_coins_max)
        {
            moregamescoins = CALVILIO_Constants.FireBase_shop_moregames_coins_max;
        }

        //1
        if (videocoins < CALVILIO_Constants.FireBase_shop_video_coins_min)
        {
            videocoins = CALVILIO_Constants.FireBase_shop_video_coins_min;
        }
        else if (videocoins > CALVILIO_Constants.FireBase_shop_video_coins_max)
        {
            videocoins = CALVILIO_Constants.FireBase_shop_video_coins_max;
        }


        //2
        if (whatsAppInterval < CALVILIO_Constants.FireBase_shop_whatsapp_interval_min)
        {
            whatsAppInterval = CALVILIO_Constants.FireBase_shop_whatsapp_interval_min;
        }
        else if (whatsAppInterval > CALVILIO_Constants.FireBase_shop_whatsapp_interval_max)
        {
            whatsAppInterval = CALVILIO_Constants.FireBase_shop_whatsapp_interval_max;
        }

        //2
        if (twitterInterval < CALVILIO_Constants.FireBase_shop_twitter_interval_min)
        {
            twitterInterval = CALVILIO_Constants.FireBase_shop_twitter_interval_min;
        }
        else if (twitterInterval > CALVILIO_Constants.FireBase_shop_twitter_interval_max)
        {
            twitterInterval = CALVILIO_Constants.FireBase_shop_twitter_interval_max;
        }

        //2
        if (smsInterval < CALVILIO_Constants.FireBase_shop_msg_interval_min)
        {
            smsInterval = CALVILIO_Constants.FireBase_shop_msg_interval_min;
        }
        else if (smsInterval > CALVILIO_Constants.FireBase_shop_msg_interval_max)
        {
            smsInterval = CALVILIO_Constants.FireBase_shop_msg_interval_max;
        }

        //2
        if (mailInterval < CALVILIO_Constants.FireBase_shop_mail_interval_min)
        {
            mailInterval = CALVILIO_Constants.FireBase_shop_mail_interval_min;
        }
        else if (mailInterval > CALVILIO_Constants.FireBase_shop_mail_interval_max)
        {
            mailInterval = CALVILIO_Constants.FireBase_shop_mail_interval_max;
        }

        //2
        if (moreGameInterVal < CALVILIO_Constants.FireBase_shop_moregames_interval_min)
        {
            moreGameInterVal = CALVILIO_Constants.FireBase_shop_moregames_interval_min;
        }
        else if (moreGameInterVal > CALVILIO_Constants.FireBase_shop_moregames_interval_max)
        {
            moreGameInterVal = CALVILIO_Constants.FireBase_shop_moregames_interval_max;
        }
    }

}
