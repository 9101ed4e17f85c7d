using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using TMPro;
using UnityEngine.Networking;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using DG.Tweening;

public partial class CALVILIO_GameView : MonoBehaviour {
   
    string sAndInterID ="ca-app-pub-3940256099942544/1033173712";
    string sIOSInterID = "ca-app-pub-3940256099942544/1033173712";
    string sIOSRewardID = "/6499/example/rewarded-video";
    string sAndRewardID = "/6499/example/rewarded-video";

    private int nReqLimitLifeCount = 25;
    private double timeDifference = 2;

    string fbAppInviteUri = "https://facebook.com";

    string sGameUrl= "https://www.google.com";
    string sGpluseSignInTxt = "Please sign in  to use \n Google Play Game services !";

    Vector2 prevTouchPos = Vector2.zero;
    float adjX = CALVILIO_UIcommonFunc.ScaleX(41);
    float adjY = CALVILIO_UIcommonFunc.ScaleY(25);
    int levNum = 10;

    void Awake() {
        // Tuning strings are '~'-separated numbers; assigning them here, before anything else,
        // supplies defaults that later code can override.
        sMP_RoomProb = "50~30~20";
        sMP_GameTimeProb = "35~50~15";
        sMp_LeagueCoin = "100~250~300~300~400~400~500~500~500";
        sMp_RoomWaitingTime = "25~20";
        sMp_ModeProbData = "17~22~8~7~5~7~21~13";
        // Two values: the minimum and the maximum.
        sMastercheckTime = "1~2"; // min_max
        sMP_GameTime = "90~120~180";
        sMP_Coin_GameTime = "60~90~120";

        // Set the static instance before building helpers, so code run from here onward can reach
        // this view through it.
        inst = this;

        pMultiplayerManager = new CALVILIO_MultiplayerManager();
        pFacebook = new lib_FaceBook("StreetChaser1.db",fbAppActivatedSucess);
        pFacebook.setProfilePicSize(100);
        // Throws if no object tagged "Player" exists or it lacks CALVILIO_Hero.
        pHero = GameObject.FindGameObjectWithTag("Player").GetComponent<CALVILIO_Hero>();

        // Restore is enabled only for platform codes 1 and 2.
        if (nGetCurrentPlatform() == 1 || nGetCurrentPlatform() == 2) {
            bRestoreEnabled = true;
        } else {
            bRestoreEnabled = false;
        }
        // The saved nickname is used only when the availability flag is 1 and the key exists;
        // otherwise the current value stays.
        if (CALVILIO_Preference.getInstance()._Get<int>(kNickNameAvailable, 0) == 1 && PlayerPrefs.HasKey(kGetNickName)) {
            strNickName = PlayerPrefs.GetString(kGetNickName,strNickName);
        }
        InstantiateCanvasPrefabs();
    }
    private void cnvasEnable(GameObject gameObj) {
        // Skips SetActive when the object is already active in the hierarchy.
        if (!gameObj.activeInHierarchy) {
            gameObj.SetActive(true);
        }
    }


    // Facebook answered that the app is activated.
    void fbAppActivatedSucess() {
        bProcessDeleteAppReqCall = false;
    }

    // After a login the friends are fetched again; a login asked for by an invite goes on to the
    // invite.
    public void FBLoginCompleted() {
        isFbFriendListCompleted = false;
        pFacebook.GetFriendsInfo(getfrndListCompleted, null, null, null);
        if (bInviteReLogin && pFacebook.HaveFrndListPermission) {
            bInviteReLogin = false;
            pFacebook.inviteAppRequest(CALVILIO_Constants.AllShare, shareMsg + " " + shareURL, "Data", AppInviteSucess, AppInviteFailed);
        }
        getScoreFromInternet((int)ePlayMode.FB);
    }

    public void FBLoginFailed() {
        bInviteReLogin = false;
        Start_Toast(CALVILIO_Constants.ConnectionFailed);
    }

    public void AppInviteSucess(string result) {
        Start_Toast(CALVILIO_Constants.Invite);
    }

    public void AppInviteFailed(string error) {
        Start_Toast(CALVILIO_Constants.ConnectionFailed);
    }

    // Lives were asked of these friends.
    public void askSucess(List<string> friendIDs) {
        for (int i = 0; i < listAskLife.Count; i++) {
            listAskLife[i].bCheckbox = false;
        }
        Start_Toast(CALVILIO_Constants.AskedLife);
    }

    public void askFailed(int error) {
        Start_Toast(CALVILIO_Constants.ConnectionFailed);
    }

    // The friend list came: the friends to ask lives of are every friend but the player.
    void getfrndListCompleted() {
        isFbFriendListCompleted = true;
        timeTorRefreshFBlistDict = currentTimeSecs();
        if (pFacebook.UserFrndsInfo != null) {
            fbList = pFacebook.UserFrndsInfo;
        }
        listAskLife.Clear();
        foreach (var item in fbList) {
            if (!item.Value.userName.Equals("Me")) {
                MailBoxAskSendInfo info = new MailBoxAskSendInfo();
                info.userID = item.Key;
                info.bCheckbox = false;
                listAskLife.Add(info);
            }
        }
    }

    // The friend list is fetched again once it is older than the refresh interval.
    public void refreshFBListIfneeded() {
        if (pFacebook.isFBLoginSucess() && (currentTimeSecs() - timeTorRefreshFBlistDict) >= LEADERBOARD_UPDATE_INTERVAL) {
            timeTorRefreshFBlistDict = currentTimeSecs();
            pRefreshFBlistAction(pGetCompleted, null, null, null);
        }
    }

    // The mail box requests were processed.
    public static void ProcessAppRequestComplete() {
        dMailBoxisLoading = false;
        processAppReqDataHandling(false);
    }

    // The mail box lists one row per friend who asked for a life or sent one.
    public static void processAppReqDataHandling(bool bLoading) {
        dMailBoxisLoading = bLoading && pFacebook.isFBLoginSucess();
        listAskSend.Clear();
        foreach (string id in dictAskReqID.Keys) {
            MailBoxAskSendInfo info = new MailBoxAskSendInfo();
            info.userID = id;
            listAskSend.Add(info);
        }
        foreach (string id in dictSendReqID.Keys) {
            MailBoxAskSendInfo info = new MailBoxAskSendInfo();
            info.userID = id;
            listAskSend.Add(info);
        }
    }

    /// <summary>
    /// A feed story (type 0 a mission level reached, 1 a chase score): the game flags it, and the
    /// result screen's call then posts it when Facebook is logged in, counting the share.
    /// </summary>
    public static void postFeedStory(int type, string levelNum, string chaseScore) {
        if (!canpostFeedStory) {
            feedType = type;
            feedLeveld = levelNum;
            feedChaseScore = feedString = chaseScore;
            canpostFeedStory = true;
            return;
        }
        canpostFeedStory = false;
        if (pFacebook.isFBLoginSucess()) {
            feedShareTime = (long)currentTimeSecs();
            CALVILIO_Preference.getInstance()._Set<float>(CALVILIO_Constants.playerPref_feedLastShareTime, feedShareTime);
            CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_feedShareCount, CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_feedShareCount, 0) + 1);
        }
    }
}
