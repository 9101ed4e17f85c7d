/*
 * Runs a revive offer: the player spends keys, watches a rewarded video or declines, and a
 * key-pack panel appears when keys run short. OnEnable resets the panel and stamps
 * useKeyLifeStartTime. Update then grows the red fills from the seconds since that stamp, swaps
 * the button layout by video availability and, in multiplayer, counts down and auto-closes the
 * key-pack panel. Declining goes through HS_surviveClosebtn, which the multiplayer timeout also
 * reaches.
 */
using UnityEngine.UI;
using UnityEngine;
using System;
using TMPro;

public class SaveMeScript:MonoBehaviour
{
    Image SaveMeGreenImg, SaveMeRedImg, SmileyRedImg;
    GameObject SaveMeTxtObj, NotEnoughKeys, UseKeyBtnOne, UseKeyBtn, WatchVideoBtn;
    Animation SaveMeAnimationObj;
    GameObject SaveMeBg, TimeValObj;
    Text  SaveMeTxt, WatchVideoTxt, NotEnoughKeysTxt, KeyCount, priceVal1, priceVal2, priceVal3, UseKeyCountText, UseKeyCountOneText;
    TextMeshProUGUI TimeValTxt;
    /// <summary>
    /// Static, so all instances share it and it keeps its value across openings. Update offers the
    /// video only while it is true.
    /// </summary>
    public static bool canShowWatchVideoOnce = true;
    static CALVILIO_GameView gameViewObj;
   
    /// <summary>
    /// Start of the multiplayer key-pack countdown, set in HS_NotEnoughKeys.
    /// </summary>
    double dNotEnoughKeysStartTime;

	/// <summary>
	/// Optional buttons and the timer start hidden, so Update and OnEnable decide what appears.
	/// </summary>
	void Awake()
	{
		GameObject Parent = transform.Find ("ParentObj").gameObject;
		SaveMeBg = Parent.transform.Find ("SaveMeBG").gameObject;
		SaveMeRedImg = SaveMeBg.transform.Find ("SaveMeRed").gameObject.GetComponent<Image> ();
		SaveMeGreenImg = SaveMeBg.transform.Find ("SaveMeGreen").gameObject.GetComponent<Image> ();
		SmileyRedImg = SaveMeBg.transform.Find ("SmileyRed").gameObject.GetComponent<Image> ();
		SaveMeTxtObj = SaveMeBg.transform.Find ("SaveMeTxt").gameObject;
		UseKeyBtnOne = SaveMeBg.transform.Find ("UseKeyBtnOne").gameObject;
		UseKeyBtn = SaveMeBg.transform.Find ("UseKeyBtn").gameObject;
		UseKeyCountText = UseKeyBtn.GetComponentInChildren<Text>();
		UseKeyCountOneText = UseKeyBtnOne.GetComponentInChildren<Text>();
		WatchVideoBtn = SaveMeBg.transform.Find ("WatchVideoBtn").gameObject;
		KeyCount = SaveMeBg.transform.Find ("CornerBtn").gameObject.GetComponentInChildren<Text>();

		SaveMeTxt = SaveMeTxtObj.GetComponent<Text>();
		WatchVideoTxt = WatchVideoBtn.GetComponentInChildren<Text>();
		NotEnoughKeys = Parent.transform.Find ("NotEnoughKeys").gameObject;
		NotEnoughKeysTxt = NotEnoughKeys.transform.Find ("NotEnoughKeysTitle").gameObject.GetComponent<Text> ();
		TimeValObj = NotEnoughKeys.transform.Find ("Time_Bg").gameObject;
		TimeValTxt = NotEnoughKeys.transform.Find ("Time_Bg").transform.Find ("Time_Txt").gameObject.GetComponent<TextMeshProUGUI> ();

		NotEnoughKeys.SetActive (false);
		UseKeyBtnOne.SetActive (false);
		UseKeyBtn.SetActive (false);
		WatchVideoBtn.SetActive (false);
		TimeValObj.SetActive (false);

		priceVal1 = NotEnoughKeys.transform.Find ("1").transform.Find ("BtnTxt").gameObject.GetComponent<Text>();
		priceVal2 = NotEnoughKeys.transform.Find ("2").transform.Find ("BtnTxt").gameObject.GetComponent<Text>();
		priceVal3 = NotEnoughKeys.transform.Find ("3").transform.Find ("BtnTxt").gameObject.GetComponent<Text>();

		SaveMeAnimationObj = this.SaveMeBg.GetComponent<Animation>();
		// gameViewObj is static and comes from the object tagged Player, which must carry
		// CALVILIO_GameView.
		gameViewObj = GameObject.FindGameObjectWithTag("Player").GetComponent<CALVILIO_GameView>();

	}
    void OnDisable()
    {

    }
    void OnEnable()
    {
		if (!SaveMeBg.activeInHierarchy) {
			SaveMeBg.SetActive (true);
		}
		NotEnoughKeys.SetActive (false);
        SaveMeRedImg.fillAmount = 0.0f;
        SmileyRedImg.fillAmount = 0.0f;
		
		if(CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
		{
			TimeValObj.SetActive (true);
		}
		else
			TimeValObj.SetActive (false);

		// English shows the image title whose red fill Update animates. Other languages hide those
		// images and show translated text.
		if (CALVILIO_GameView.bIsEnglishLanguage) {
			SaveMeTxtObj.SetActive (false);
			SaveMeRedImg.enabled = true;
			SmileyRedImg.enabled = true;
			SaveMeGreenImg.enabled = true;
		}
		else 
		{
			SaveMeTxtObj.GetComponent<Text> ().text = CALVILIO_Constants.SaveMe;
			SaveMeTxtObj.SetActive (true);
			SaveMeRedImg.enabled = false;
			SaveMeGreenImg.enabled = false;
		}

        // Stamping the start time restarts the fills from zero. WatchVideo and
        // HS_CloseNotEnoughKeys reset it the same way.
        CALVILIO_Constants.useKeyLifeStartTime = Time.time;
      		// Without the hero or its purchase helper, the prices and key-cost labels keep their
      		// previous text.
      		if (CALVILIO_GameView.pHero == null || CALVILIO_GameView.pHero.pCALVILIO_IAPManagerAssist == null)
				return;

		if (CALVILIO_GameView.pHero != null && CALVILIO_GameView.pHero.pCALVILIO_IAPManagerAssist != null) {
			// Store items 5, 6 and 7 fill the three price labels, matching the indices HS_BuyKeys
			// buys for buttons 1, 2 and 3.
			priceVal1.text = CALVILIO_GameView.pHero.pCALVILIO_IAPManagerAssist.GetPriceforEachProduct (CALVILIO_GameView.pHero.pPurchaseItemsData_Store [5].ProductID_GooglePlayStore);
			priceVal2.text = CALVILIO_GameView.pHero.pCALVILIO_IAPManagerAssist.GetPriceforEachProduct (CALVILIO_GameView.pHero.pPurchaseItemsData_Store [6].ProductID_GooglePlayStore);
			priceVal3.text = CALVILIO_GameView.pHero.pCALVILIO_IAPManagerAssist.GetPriceforEachProduct (CALVILIO_GameView.pHero.pPurchaseItemsData_Store [7].ProductID_GooglePlayStore);
		}
		UseKeyCountOneText.text = CALVILIO_Constants.nNoOfKeysToRevive.ToString ();
		UseKeyCountText.text = CALVILIO_Constants.nNoOfKeysToRevive.ToString ();
    }
    void Update()
    {
		if (SaveMeBg.activeInHierarchy)
        {
			KeyCount.text = CALVILIO_Constants.nTotKeysCount.ToString();
		}

		// Back is ignored while the panel animation plays. Otherwise it closes the topmost layer,
		// without sound: the no-internet alert first, then the key-pack panel, else the whole
		// offer.
		if (Input.GetKeyUp (KeyCode.Escape) && !SaveMeAnimationObj.isPlaying)
		{

			if (CALVILIO_GameView.NoInternetConnectionAlert.activeInHierarchy) {
				gameViewObj.HS_CloseNoInternetAlert ();
			}
			else if (NotEnoughKeys.activeInHierarchy) {
				HS_CloseNotEnoughKeys (false);
			}
			else {
				HS_surviveClosebtn (false);
			}
		}

		if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode && NotEnoughKeys.activeInHierarchy) 
		{
			// Counts down 5 seconds. After 2.3 seconds, 5 − 2.3 = 2.7 truncates to 2 and shows
			// "2". After 4.2 seconds the result is 0, below 1, so the panel closes, and in
			// multiplayer that also declines the offer.
			double nCurTime = (int)(5.0 - (Time.time -  dNotEnoughKeysStartTime));
			TimeValTxt.text = string.Empty + (int)nCurTime;
			if (nCurTime < 1) {
				HS_CloseNotEnoughKeys (false);
			}
		}

        // The elapsed seconds, with 0, 1 and useKeyTotLifeTime, drive both fill amounts.
        CALVILIO_GameView.fSaveMeTextFillingCurTime = Time.time - CALVILIO_Constants.useKeyLifeStartTime;

		if (CALVILIO_GameView.bIsEnglishLanguage) {
			SaveMeRedImg.fillAmount = CALVILIO_EaseFunction.Linear_ease (CALVILIO_GameView.fSaveMeTextFillingCurTime, 0.0f, 1.0f, CALVILIO_Constants.useKeyTotLifeTime); 
		}
		SmileyRedImg.fillAmount = CALVILIO_EaseFunction.Linear_ease(CALVILIO_GameView.fSaveMeTextFillingCurTime, 0.0f, 1.0f, CALVILIO_Constants.useKeyTotLifeTime);


        // The video is offered only when canShowWatchVideoOnce is set, a rewarded video is
        // available and the interval text is exactly "00:00". Then UseKeyBtn and WatchVideoBtn
        // replace UseKeyBtnOne. Guards change only differing states.
        if (canShowWatchVideoOnce && CALVILIO_GameView.bSuriviveRewardedVideoAvailable && 
			(string.Equals(gameViewObj.getRewardedVideoTimeIntervel(), "00:00")))
        {
            if (UseKeyBtnOne.activeInHierarchy) {
                UseKeyBtnOne.SetActive(false);
            }

			if (!UseKeyBtn.activeInHierarchy) {
                UseKeyBtn.SetActive(true);
            }

			if (CALVILIO_GameView.bIsEnglishLanguage) {
				WatchVideoTxt.text = "Watch";
			}
			else 
			{
				WatchVideoTxt.text = CALVILIO_Constants.WatchVideo;
			}

			if (!WatchVideoBtn.activeInHierarchy) {
				WatchVideoBtn.SetActive (true);
			}
        }
        else
        {
            if (WatchVideoBtn.activeInHierarchy) {
                WatchVideoBtn.SetActive(false);
            }
            if (UseKeyBtn.activeInHierarchy) {
                UseKeyBtn.SetActive(false);
            }
			if (!UseKeyBtnOne.activeInHierarchy) {
                UseKeyBtnOne.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Restarts the fill timer and records the ad start time before requesting the video. Offline,
    /// a toast shows instead. Analytics posts in both cases.
    /// </summary>
    public void WatchVideo()
    {	
        CALVILIO_GameView.pHero.playSound(6, 1.0f, false); 
        CALVILIO_Constants.useKeyLifeStartTime = Time.time;

        if (CALVILIO_GameView.pHero.isConnectedInternet()) {
            CALVILIO_GameView.pAds.adStartedTime = CALVILIO_GameView.currentTimeSecs();
            CALVILIO_GameView.pAds.ShowRewardBasedVideo();
        }
        else {
            CALVILIO_GameView.Start_Toast(CALVILIO_Constants.NoInternet);
        }
        CALVILIO_GameView.pHero.post_Analytics_Screen_Button_Datas("Survive", "WatchVideo", true);

    }
    /// <summary>
    /// With 3 keys and a cost of 2, 3 − 2 = 1 ≥ 0, so the offer hides and UsekeyButEvent(true)
    /// runs. With 1 key the key-pack panel opens. The key count is not changed here.
    /// </summary>
    public void UseKey()
    {
        CALVILIO_GameView.pHero.playSound(6, 1.0f, false);  

        if (CALVILIO_Constants.nTotKeysCount - CALVILIO_Constants.nNoOfKeysToRevive >= 0) {
            this.gameObject.SetActive(false);
            CALVILIO_GameView.UsekeyButEvent(true);
        }
        else {
            HS_NotEnoughKeys();
        }
    }

    /// <summary>
    /// Declining marks the level failed and sets nGameOverAnimFinshd to 0. Escape and the
    /// multiplayer timeout pass false to skip the sound.
    /// </summary>
    public void HS_surviveClosebtn(bool sound = true)
    {
        if (sound)
            CALVILIO_GameView.pHero.playSound(6, 1.0f, false); 
		  
        CALVILIO_GameView.SaveMeAlertCanvas.SetActive(false);
        CALVILIO_Hero.bLevelFailed = true;
        CALVILIO_AnimStatesCntrler.nGameOverAnimFinshd = 0;
        
    }
    /// <summary>
    /// Swaps the offer for the key-pack panel. The countdown start is recorded only in multiplayer,
    /// where Update reads it.
    /// </summary>
    public void HS_NotEnoughKeys()
    {
		CALVILIO_GameView.pHero.playSound(6, 1.0f, false); 

        SaveMeBg.SetActive(false);
        CALVILIO_GameView.setScreenMode(16);

        NotEnoughKeysTxt.text = CALVILIO_Constants.NotEnoughKeys;

        NotEnoughKeys.SetActive(true);

        CALVILIO_GameView.pHero.post_Analytics_Popup("NotEnoughKeys");
		if(CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
		{
			dNotEnoughKeysStartTime = Time.time;
		}
    }

    /// <summary>
    /// Restores the offer with zeroed fills and a fresh start time, then returns to
    /// nPrevScreenMode. In multiplayer it then declines, so closing the key-pack panel ends the
    /// revive.
    /// </summary>
    public void HS_CloseNotEnoughKeys(bool sound = true)
    {
        if (sound)
            CALVILIO_GameView.pHero.playSound(6, 1.0f, false);

        CALVILIO_GameView.pHero.playSound(6, 1.0f, false);

        SaveMeRedImg.fillAmount = 0.0f;
        SmileyRedImg.fillAmount = 0.0f;
        CALVILIO_Constants.useKeyLifeStartTime = Time.time;
        SaveMeBg.SetActive(true);
        NotEnoughKeys.SetActive(false);
        
        CALVILIO_GameView.setScreenMode(CALVILIO_GameView.nPrevScreenMode);

		if(CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
		{
			HS_surviveClosebtn (false);
		}
    }

    public void HS_BuyKeys()
    {
        CALVILIO_GameView.pHero.playSound(6, 1.0f, false);

		// Button names 1 to 3 select store items 5 to 7. Another number does nothing, and a
		// non-numeric name makes int.Parse throw.
		int val = int.Parse (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);
        
		if (val == 1) {
			gameViewObj.checkAlertScreens_Purchase_for_GivenIDs(0, 5);
        }
		else if (val == 2) {
			gameViewObj.checkAlertScreens_Purchase_for_GivenIDs(0, 6);
        }
		else if (val == 3) {
			gameViewObj.checkAlertScreens_Purchase_for_GivenIDs(0, 7);
        }
    }

}
