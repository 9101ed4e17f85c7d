using UnityEngine;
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
}
