/*
 * Part of the hero class that mirrors analytics events to both Unity Analytics and Firebase,
 * places blob-shadow projectors under the hero or the AI runner, schedules and cancels local
 * notifications, and resets power-up state. It also handles app pause and resume, where a life may
 * be held back and given back, a foreground interstitial may be shown, and a Facebook refresh is
 * throttled. At startup, getSavedDatas reads every persisted preference, writing a default for any
 * key that is missing so later runs find it. The same method rebuilds the caught-details list,
 * which is stored as one string of '~'-separated JSON objects.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using Facebook.Unity;
using UnityEngine.Purchasing; 
using UnityEngine.Analytics;
using Firebase.Analytics;
using Firebase.RemoteConfig;

public partial class CALVILIO_Hero : MonoBehaviour, CALVILIO_PurchaseFlowListner {

	/// <summary>
	/// Sends one "BoostUpgrades" event with the same two keys to both back ends, so the Unity and
	/// Firebase reports carry matching fields; nothing is returned.
	/// </summary>
	public void post_Analytics_Upgrades(int Index, int state)
	{
		// Every analytics method here returns before touching either back end when
		// bAnalyticsDisabled is set, so neither service receives the event.
		if (bAnalyticsDisabled)
			return;

		UnityEngine.Analytics.Analytics.CustomEvent("BoostUpgrades", new Dictionary<string, object>
		{
			{ "Index", Index },
			{ "state", state }
		});

		// Firebase takes a Parameter array instead of a dictionary, so the same key/value pairs
		// are built a second time in that form.
		Firebase.Analytics.Parameter[] Upgrade_para =	{
				new Firebase.Analytics.Parameter("Index",Index),
				new Firebase.Analytics.Parameter("state",state),
			};
		Firebase.Analytics.FirebaseAnalytics.LogEvent("BoostUpgrades", Upgrade_para);


    }

    /// <summary>
    /// Reports the character as a one-based number in both back ends: a CharIdx of 0 is sent as 1,
    /// and 4 is sent as 5.
    /// </summary>
    public void post_Analytics_CharacterPurchase(int CharIdx)
    {
        if (bAnalyticsDisabled)
            return;

        UnityEngine.Analytics.Analytics.CustomEvent("Character", new Dictionary<string, object>
        {
            { "Char_", CharIdx+1 },
        });

        Firebase.Analytics.Parameter[] Upgrade_para =	{
				new Firebase.Analytics.Parameter("Char_",CharIdx+1),
			};
        Firebase.Analytics.FirebaseAnalytics.LogEvent("Character", Upgrade_para);


    }

    /// <summary>
    /// Logs an integer frame rate under "FpsGameOpen"; the average variant below sends a float
    /// under a different event name.
    /// </summary>
    void post_Analytics_FpsGameOpen(int fps)
    {
        if (bAnalyticsDisabled)
            return;

        UnityEngine.Analytics.Analytics.CustomEvent("FpsGameOpen", new Dictionary<string, object>
        {
            { "fps", fps }
        });

        Firebase.Analytics.Parameter[] FPs_para =	{
				new Firebase.Analytics.Parameter("fps",fps),
			};
        Firebase.Analytics.FirebaseAnalytics.LogEvent("FpsGameOpen", FPs_para);

    }
    /// <summary>
    /// Same pattern as the open-time FPS event, but the value is a float and the event is
    /// "FpsGameAverage".
    /// </summary>
    void post_Analytics_FpsGameAvg(float fps)
    {
        if (bAnalyticsDisabled)
            return;

        UnityEngine.Analytics.Analytics.CustomEvent("FpsGameAverage", new Dictionary<string, object>
    {
      { "fps", fps }
        });

        Firebase.Analytics.Parameter[] FPs_para =	{
				new Firebase.Analytics.Parameter("fps",fps),
			};
        Firebase.Analytics.FirebaseAnalytics.LogEvent("FpsGameAverage", FPs_para);
    }

    /// <summary>
    /// Emits two separate events, one holding the challenge day and one holding the difficulty
    /// string, so each can be counted on its own; both are skipped together when analytics are off.
    /// </summary>
    void post_Analytics_DailyChallenge(int day, string difficulty)
    {
        if (bAnalyticsDisabled)
            return;

        UnityEngine.Analytics.Analytics.CustomEvent("DC_Day", new Dictionary<string, object>
    {
      { "Day_", day }
        });

        Firebase.Analytics.Parameter[] para =	{
				new Firebase.Analytics.Parameter("Day_",day),
			};
        Firebase.Analytics.FirebaseAnalytics.LogEvent("DC_Day", para);


        // The second event reuses the same disabled check from the top of the method; no further
        // check is made between the two sends.
        UnityEngine.Analytics.Analytics.CustomEvent("DC_DIff", new Dictionary<string, object>
    {
      { "Diff_", difficulty }
        });

        Firebase.Analytics.Parameter[] para1 =	{
				new Firebase.Analytics.Parameter("Diff_",difficulty),
			};

        Firebase.Analytics.FirebaseAnalytics.LogEvent("DC_DIff", para1);
    }

    /// <summary>
    /// With bheroforshadow true it sets up two projectors for the hero, a fixed main one and one
    /// that rides on the hero's head; with false it sets up a single projector at the AI runner's
    /// head. Objects are looked up by name before any is created, so repeated calls reuse them
    /// rather than adding copies.
    /// </summary>
    public void shadowprojectorCreation(bool bheroforshadow = true)
    {
        // GameObject.Find only returns active objects, so an inactive "shadow_projector1" is
        // switched back on here to let the lookup further down find and reuse it.
        if(Hero_shadow_projector1 != null){
            Hero_shadow_projector1.SetActive(true);
        }
        Material shadow_material = Resources.Load("HeroMaterials/Materials/ShadowProjector") as Material;
        // The head object's name is built from the hero index, for example Hero_String + "2" +
        // Hero_headfor_shadow for hero 2. It must exist when the hero branch runs, because that
        // branch parents a projector to its transform.
        Hero_headPath = GameObject.Find(CALVILIO_Constants.Hero_String + nHeroIndex.ToString() + CALVILIO_Constants.Hero_headfor_shadow);
        if (bheroforshadow)
        {
            if (GameObject.Find("shadow_projector") == null)
            {
                Hero_shadow_projector = new GameObject("shadow_projector");
            }else{
                Hero_shadow_projector = GameObject.Find("shadow_projector");
            }
            // The component is added only when missing, so a reused object never ends up with a
            // second Projector.
            if (Hero_shadow_projector.GetComponent<Projector>() == null)
            {
                Hero_shadow_projector.AddComponent<Projector>();
            }
            Projector prj = Hero_shadow_projector.GetComponent<Projector>();
            // Fixed world placement; the Euler rotation of 90 degrees about X points the projector
            // straight down.
            prj.transform.position = new Vector3(1.10705f, 0.61981f, -69.663f);
            prj.transform.rotation = Quaternion.Euler(new Vector3(90f, 0, 0));
            prj.nearClipPlane = 0.1f;
            prj.farClipPlane = 4.52f;
            prj.fieldOfView = 50.75f;
            prj.aspectRatio = 1.0f;
            prj.material = shadow_material;
            // ORs the Characters layer bit into the ignore mask so the shadow is not drawn onto
            // characters; for example, if that layer were 9 the bit added would be 1 << 9 = 512,
            // and any layers already ignored stay set.
            prj.ignoreLayers = prj.ignoreLayers | (1 << LayerMask.NameToLayer(CALVILIO_Constants.layer_Characters));
            // The main projector is configured fully but left inactive when the method returns.
            Hero_shadow_projector.SetActive(false);

            // The head projector is configured only when it is newly created; an existing one is
            // reused with whatever settings it already has.
            if (GameObject.Find("shadow_projector1") == null)
            {
                Hero_shadow_projector1 = new GameObject("shadow_projector1");
				if (Hero_shadow_projector1.GetComponent<Projector>() == null)
				{
					Hero_shadow_projector1.AddComponent<Projector>();
				}
				Projector prj1 = Hero_shadow_projector1.GetComponent<Projector>();
				prj1.transform.position = new Vector3(1.103f, 0.689f, -69.724f);
				prj1.transform.rotation = Quaternion.Euler(new Vector3(86.4f, 154.33f, -11.4f));
				prj1.nearClipPlane = 0.1f;
				prj1.farClipPlane = 4.52f;
				prj1.fieldOfView = 25.75f;
				prj1.aspectRatio = 1.0f;
				prj1.material = shadow_material;
				prj1.ignoreLayers = prj1.ignoreLayers | (1 << LayerMask.NameToLayer(CALVILIO_Constants.layer_Characters));
            }else{
                Hero_shadow_projector1 = GameObject.Find("shadow_projector1");
            }

            // Parenting to the head makes the projector follow the hero. Setting transform.parent
            // keeps the world position set above, so the values only fix the starting offset from
            // the head.
            Hero_shadow_projector1.transform.parent = Hero_headPath.transform;
        }else{
            // AI branch: a single projector, reused or created by name and made active again if it
            // was found.
            if (GameObject.Find("shadow_projector_AI") == null)
            {
                AI_shadow_projector = new GameObject("shadow_projector_AI");
            }else{
                AI_shadow_projector = GameObject.Find("shadow_projector_AI");
                AI_shadow_projector.SetActive(true);
            }
            if (AI_shadow_projector.GetComponent<Projector>() == null)
            {
                AI_shadow_projector.AddComponent<Projector>();
            }
            Projector prj = AI_shadow_projector.GetComponent<Projector>();
            // Copies the AI head's world position once at call time; this projector is not
            // parented, so it stays put unless the method is called again.
            prj.transform.position = new Vector3(CALVILIO_AIPlayer.AI_Headforshadow.transform.position.x, CALVILIO_AIPlayer.AI_Headforshadow.transform.position.y, CALVILIO_AIPlayer.AI_Headforshadow.transform.position.z);
            prj.transform.rotation = Quaternion.Euler(new Vector3(83.843f, -169.4000f, -15.991f));
            prj.nearClipPlane = 0.1f;
            prj.farClipPlane = 4.52f;
            prj.fieldOfView = 45.75f;
            prj.aspectRatio = 1.0f;
            prj.material = shadow_material;
            prj.ignoreLayers = prj.ignoreLayers | (1 << LayerMask.NameToLayer(CALVILIO_Constants.layer_Characters));
        }
    }


    /// <summary>
    /// Only when nGameNotification is 0, the stored setting loaded in getSavedDatas, are the game
    /// reminders scheduled with 3, 7 and 14.
    /// </summary>
    void Game_Notification()
	{
		if (nGameNotification == 0) {
			CALVILIO_AndroidLocalNotificationManager.getInstance ().setGameNotification (3, 7, 14);
            // When the current life count has reached the total given, no refill reminder is
            // needed, so any pending life notification is cancelled.
            if (pCalviLio_LifeCalc.getCurrentLifeCount() >= pCalviLio_LifeCalc.getTotalGivenLifeCount())
            {
                CALVILIO_AndroidLocalNotificationManager.getInstance().cancelLifeNotification();
            }
		}
	}

    /// <summary>
    /// The iOS scheduling entry points have empty bodies, so calling them does nothing.
    /// </summary>
    public void schedule_LocalNotificationFor_IOS()
    {
    }
    void set_LifeNotification_IOS(long intervel)
    {
    }

    /// <summary>
    /// Loads the magnet and smoke prefabs once, places them far from play at (300, -100, 300) and
    /// leaves them inactive so later code can enable them on demand.
    /// </summary>
    void splPowers_Instantiation()
	{
		_Go_Magnet = Instantiate (Resources.Load ("Objects/spl_MagnetYellow"), new Vector3(300f,-100f, 300f), Quaternion.identity) as GameObject;
		// The magnet is scaled up uniformly by 50 times its prefab size.
		_Go_Magnet.transform.localScale = Vector3.one * 50f;
		_Go_Magnet.name = "MagnetPower";
		_Go_Magnet.SetActive (false);

        _Go_Smoke = Instantiate(Resources.Load("Objects/WhiteSmoke"), new Vector3(300f, -100f, 300f), Quaternion.identity) as GameObject;
        // The smoke is tipped -90 degrees about X, and its particle system is stopped before the
        // object is hidden so it does not start playing when enabled.
        _Go_Smoke.transform.Rotate(new Vector3(-90f, 0f, 0f));
        _Go_Smoke.name = "Smoke";
        _Go_Smoke.GetComponent<ParticleSystem>().Stop();
        _Go_Smoke.SetActive(false);

    }

	/// <summary>
	/// Ends every special power at once. Speed is put back to the value saved before the boost or
	/// slowdown; since bSpdInc is tested first, only its saved speed is restored if both flags are
	/// set.
	/// </summary>
	void splPower_Hide()
	{
		if(bSpdInc)
			PlayerObj.speed = fSpd_Inc_PrevSpd;
		else if(bSpdDec){
			// Ending a slowdown also clears the AI robber's disconnect flag, but only when an AI
			// player is present.
			PlayerObj.speed = fSpd_Dec_PrevSpd;
            if(isAIplayerAvailable)
                CALVILIO_AIPlayer.bRobberDisconnect = false;
        }
			
		// The counters and all power flags are cleared together so no power stays half active. The
		// coin texture goes back to variant 1 and the display properties are cleared.
		bSpeedIncCnt = bSpeedDecCnt = 0;
		bSplPowersActivated = false;
		bMagnet = bCoin_2x = bCoin_3x = bInvisibleMode = bSpdInc = bSpdDec = false;
		_Go_Magnet.SetActive (false);
		CALVILIO_ObjPlacing.Change_CoinTexture (1);
		CALVILIO_GameView.pCalvilioDispProp.Clear ();
        // The collected item is hidden only when one was picked and the object still exists.
        if (bHasPicked_BBitem && BB_CollectionItem != null)
        {
            BB_CollectionItem.SetActive(false);
        }
	}

	/// <summary>
	/// On pause, a life is taken if the screen is one of modes 1, 2, 3 or 21, or the out-of-energy
	/// alert is up, and the run qualifies for a life cost. On resume, the same test adds one life
	/// back with forceAddLifeCount, so the life is returned only when that state still holds.
	/// </summary>
	void OnApplicationPause(bool isPause)
	{
		if (isPause) {
            if (CALVILIO_GameView.nScreenMode == 1 || CALVILIO_GameView.nScreenMode == 2 || CALVILIO_GameView.nScreenMode == 3 || (CALVILIO_GameView.bOutOfEnergyTextAlert) || CALVILIO_GameView.nScreenMode == 21)
            {
                if (!CALVILIO_GameView.bDailyChallenge)
                {
                    // Life costs apply only in mission mode from mission 10 onward, or in chase
                    // mode after five chase attempts; daily challenges are exempt.
                    if ((nGameMode == 1 && nMissionID >= 10) || (nGameMode == 0 && nChaseTotAttemps > 5))
                    {
                        decrease_LifeCount(1);
                    }
                }
            }
			// Order on pause: notify the notification manager, bring up the pause screen for modes
			// 1 and 21, save all preferences, then freeze time.
			CALVILIO_AndroidLocalNotificationManager.getInstance ().onPause ();
			if (CALVILIO_GameView.nScreenMode == 1 || CALVILIO_GameView.nScreenMode == 21) {
				CALVILIO_GameView.pauseButtonEvents ();
			}
			CALVILIO_Preference.getInstance ()._SaveAll ();

			// A timeScale of 0 stops scaled time such as Time.time while backgrounded; resuming
			// sets it back to 1 before anything else runs.
			Time.timeScale = 0;
		} else {
            Time.timeScale = 1;
			CALVILIO_AndroidLocalNotificationManager.getInstance ().onResume ();

            // A foreground interstitial is considered only when ads are not removed, the
            // first-install grace check allows ads, and bCanShowAdOnForeGround is set.
            if (!bRemoveAds && CALVILIO_GameView.CanIgnoreAdOnFirstInstall() && bCanShowAdOnForeGround)
            {
                // Ads are never shown on resume into screen modes 1, 2, 3, 4, 7, 8 or 20.
                if (CALVILIO_GameView.nScreenMode != 1 && CALVILIO_GameView.nScreenMode != 2
                   && CALVILIO_GameView.nScreenMode != 8 && CALVILIO_GameView.nScreenMode != 3 && CALVILIO_GameView.nScreenMode != 4
                   && CALVILIO_GameView.nScreenMode != 20 && CALVILIO_GameView.nScreenMode != 7)
                {
                    // bDontShowAdOnAppPause suppresses exactly one resume ad and is cleared at
                    // that moment, so the next qualifying resume can show one.
                    if (!bDontShowAdOnAppPause)
                    {
                        if (CALVILIO_GameView.pAds != null)
                        {
                            // A request is issued first when no interstitial is loaded, and then a
                            // show is attempted straight away.
                            if (!CALVILIO_GameView.pAds.isInterstitialAdAvailable())
                            {
                                CALVILIO_GameView.pAds.RequestInterstitial();
                            }
                            CALVILIO_GameView.pAds.ShowInterstitial(false);
                        }
                    }
                    else
                    {
                        bDontShowAdOnAppPause = false;
                    }
                }
            }
            // Set after the check, so clearing this flag elsewhere blocks only the next resume ad.
            bCanShowAdOnForeGround = true;
            // Throttles the Facebook list refresh by fbProPicRefreshInterval. For example, with
            // the last refresh at 1000 and an interval of 600, a resume at 1500 skips it and a
            // resume at 1700 refreshes.
            if ((CALVILIO_GameView.currentTimeSecs() - CALVILIO_GameView.timeTorRefreshFBlistDict) >= fbProPicRefreshInterval)
            {
                if (CALVILIO_GameView.pFacebook != null && CALVILIO_GameView.pFacebook.isFBLoginSucess() && isConnectedInternet())
                {
                    // The timestamp moves only when the refresh is actually attempted, meaning
                    // logged in and online; a resume while offline leaves it due for the next
                    // resume.
                    CALVILIO_GameView.timeTorRefreshFBlistDict = CALVILIO_GameView.currentTimeSecs();
                    if (CALVILIO_GameView.pRefreshFBlistAction != null)
                    {
                        CALVILIO_GameView.pRefreshFBlistAction(CALVILIO_GameView.pGetCompleted, null, null, null);
                    }
                }
            }
            // Mirror of the pause-time check: when the same conditions hold, the life taken on
            // pause is given back.
            if (CALVILIO_GameView.nScreenMode == 1 || CALVILIO_GameView.nScreenMode == 2 || CALVILIO_GameView.nScreenMode == 3 || (CALVILIO_GameView.bOutOfEnergyTextAlert) || CALVILIO_GameView.nScreenMode == 21)
            {
                if (!CALVILIO_GameView.bDailyChallenge)
                {
                    if ((nGameMode == 1 && nMissionID >= 10) || (nGameMode == 0 && nChaseTotAttemps > 5))
                    {
						pCalviLio_LifeCalc.forceAddLifeCount(1);
                    }
                }
            }
		}
	}

	/// <summary>
	/// Quitting is reported to the notification manager in the same way as a pause.
	/// </summary>
	void OnApplicationQuit()
	{
		CALVILIO_AndroidLocalNotificationManager.getInstance ().onPause ();
	}

	/// <summary>
	/// Called when a run ends. Chase mode first counts and saves the attempt. A life is then taken
	/// only after enough attempts or missions and when the run lasted at least
	/// LIFE_DECREASE_MIN_TIME of scaled time.
	/// </summary>
	public void canDecrease_Life()
	{
		if (nGameMode == 0) {
			nChaseTotAttemps++;
			CALVILIO_Preference.getInstance ()._Set<int> (CALVILIO_Constants.playerPref_chaseTotAttempts, nChaseTotAttemps);
		}
		// The count is incremented before this test, so the first five chase runs are free: the
		// sixth call makes the count 6, which is greater than 5.
		if ((nGameMode == 0 && nChaseTotAttemps > 5 && ((Time.time - dChaseModeStrtTime) >= (CALVILIO_Constants.LIFE_DECREASE_MIN_TIME)) )
            || 
            (nGameMode == 1 && nMissionID >= 10 && ((Time.time - dMissionStrtTime) >= (CALVILIO_Constants.LIFE_DECREASE_MIN_TIME))))
        {
			decrease_LifeCount (1);
		}
	}

    //-----------------life------------------------

    public void decrease_LifeCount(int count)
    {
        // One life is removed per call. If lives are now below the total, a refill notification is
        // scheduled.
        pCalviLio_LifeCalc.decreaseLifeCount(1);
        if (pCalviLio_LifeCalc.getCurrentLifeCount() < pCalviLio_LifeCalc.getTotalGivenLifeCount())
        {
			// The delay is the remaining life count times the respawn interval per life; for
			// example, 3 lives remaining at 1800 per life gives 5400.
			long local_ScheduleTiming_lives = (long)(pCalviLio_LifeCalc.getRemainingLifeCount() * pCalviLio_LifeCalc.getEachLife_RespawnInterval());
            if (nGameNotification == 0)
                CALVILIO_AndroidLocalNotificationManager.getInstance().setLifeNotification(local_ScheduleTiming_lives);
        }
    }

    //-----------------------------------------------

    void getSavedDatas()
	{
        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_HighScore_Chase))
        {
            nHigh_Score_Chase = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_HighScore_Chase, 0);
        }else{
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_HighScore_Chase, 0);
        }

		if (CALVILIO_Preference.getInstance ()._isKey_AlreadyPresent (CALVILIO_Constants.playerPref_HighScore_Mission)) {
			nHigh_Score_Mission = CALVILIO_Preference.getInstance ()._Get<int> (CALVILIO_Constants.playerPref_HighScore_Mission, 0);
		} else {
			CALVILIO_Preference.getInstance ()._Set (CALVILIO_Constants.playerPref_HighScore_Mission, 0);
		}

		if (CALVILIO_Preference.getInstance ()._isKey_AlreadyPresent (CALVILIO_Constants.playerPref_TotScore_Chase)) {
			nTotScore_Chase = CALVILIO_Preference.getInstance ()._Get<int> (CALVILIO_Constants.playerPref_TotScore_Chase, 0);
		} else {
			CALVILIO_Preference.getInstance ()._Set (CALVILIO_Constants.playerPref_TotScore_Chase, 0);
		}

		if (CALVILIO_Preference.getInstance ()._isKey_AlreadyPresent (CALVILIO_Constants.playerPref_TotScore_Mission)) {
			nTotScore_Mission = CALVILIO_Preference.getInstance ()._Get<int> (CALVILIO_Constants.playerPref_TotScore_Mission, 0);
		} else {
			CALVILIO_Preference.getInstance ()._Set (CALVILIO_Constants.playerPref_TotScore_Mission, 0);
		}

        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_TotCoins))
        {
            // Coins and keys fall back to the current static values in CALVILIO_Constants rather
            // than 0. On first run, those starting values are what gets stored.
            CALVILIO_Constants.nTotNoOfCoins = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);
        }else{
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);
        }
		
        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_Music))
        {
            nMusic = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_Music, 0);
        }else{
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_Music, 0);
        }
		
        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_Sound))
        {
            nSound = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_Sound, 0);
        }else{
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_Sound, 0);
        }

		if (CALVILIO_Preference.getInstance ()._isKey_AlreadyPresent (CALVILIO_Constants.playerPref_Notification)) {
			nGameNotification = CALVILIO_Preference.getInstance ()._Get<int> (CALVILIO_Constants.playerPref_Notification, 0);
		} else {
			CALVILIO_Preference.getInstance ()._Set (CALVILIO_Constants.playerPref_Notification, 0);
		}
		
        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_TotKeyCount))
        {
            CALVILIO_Constants.nTotKeysCount = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_TotKeyCount, CALVILIO_Constants.nTotKeysCount);
        }else{
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_TotKeyCount, CALVILIO_Constants.nTotKeysCount);
        }

		if (CALVILIO_Preference.getInstance ()._isKey_AlreadyPresent (CALVILIO_Constants.playerPref_Tutorial)) {
			nTutorial = CALVILIO_Preference.getInstance ()._Get<int> (CALVILIO_Constants.playerPref_Tutorial, 0);
		} else {
			CALVILIO_Preference.getInstance ()._Set (CALVILIO_Constants.playerPref_Tutorial, 0);
		}

        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_chaseNewBadge))
        {
            nChaseNewBadge = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_chaseNewBadge, 1);
        }else{
            nChaseNewBadge = 1;
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_chaseNewBadge, nChaseNewBadge);
        }


        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_MultiPlayerNewbadge))
        {
            nMpNewBadge = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_MultiPlayerNewbadge, 1);
        }else{
            nMpNewBadge = 1;
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_MultiPlayerNewbadge, nMpNewBadge);
        }

        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_DailyChallengeNewbadge))
        {
            nDcNewBadge = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_DailyChallengeNewbadge, 1);
        }else{
            nDcNewBadge = 1;
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_DailyChallengeNewbadge, nDcNewBadge);
        }

        // Both combo flags start at 1, so a missing key leaves the offers at 1 as well as writing
        // 1.
        nDealComboOffer_1 = nDealComboOffer_2 = 1;

        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_Combo1))
        {
            nDealComboOffer_1 = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_Combo1, 1);
        }else{
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_Combo1, 1);
        }

        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_Combo2))
        {
            nDealComboOffer_2 = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_Combo2, 1);
        }else{
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_Combo2, 1);
        }

        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_KickCount))
        {
            nTot_KickCount = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_KickCount, 0);
        }else{
            // When the key is missing, the current in-memory kick count is stored rather than a
            // literal 0; the throw count below works the same way.
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_KickCount, nTot_KickCount);
        }

        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_ThrowCount))
        {
            nTot_ThrowCount = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_ThrowCount, 0);
        }else{
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_ThrowCount, nTot_ThrowCount);
        }

        // The list is replaced rather than appended to, so reloading does not duplicate entries.
        pCALVILIO_CaughtDet = new List<CALVILIO_CaughtDetails>();

        // First run: one zeroed entry per AI player, in pAIPlayerData order, saved immediately.
        if (!CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_CaugthDatas))
        {
            for (int j = 0; j < pAIPlayerData.Count; j++)
            {
                pCALVILIO_CaughtDet.Add(new CALVILIO_CaughtDetails(pAIPlayerData[j].Name, 0, 0));
            }
            save_CaugthDetails();
        }else{
            retrive_CaughtDetails();
        }

        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_RemoveAds))
        {
            // Any nonzero stored value turns ad removal on; 0 or a missing key leaves it off.
            if (CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_RemoveAds, 0) == 0f)
            {
                bRemoveAds = false;
            }else{
                bRemoveAds = true;
            }
        }else{
            bRemoveAds = false;
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_RemoveAds, 0);
        }

        // The first-install flag and its start time are written only once, when the flag key does
        // not yet exist, so later launches keep the original start time.
        if (!CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_AdsIgonreFirstInstall))
        {
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_AdsIgonreFirstInstall, 0);
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_AdsIgonreFirstInstall_StrtTime, CALVILIO_GameView.currentTimeSecs());
        }

        if (!CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_Tot3StarCount))
        {
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_Tot3StarCount, 0);
        }

        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_chaseTotAttempts))
        {
            nChaseTotAttemps = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_chaseTotAttempts, 0);
        }else{
            nChaseTotAttemps = 0;
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_chaseTotAttempts, nChaseTotAttemps);
        }

        nLuckyWheel_SpinCount = 0;
        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_SpinCount))
        {//daily spin count
            nLuckyWheel_SpinCount = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_SpinCount, nLuckyWheel_SpinCount);
        }else{
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_SpinCount, nLuckyWheel_SpinCount);
        }

        fLuckyWheel_Spin_AddedTime = 0D;
        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_SpinTime))
        {//daily spin regenerating timeAdded to time now
            fLuckyWheel_Spin_AddedTime = CALVILIO_Preference.getInstance()._Get<double>(CALVILIO_Constants.playerPref_SpinTime, fLuckyWheel_Spin_AddedTime);
        }else{
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_SpinTime, fLuckyWheel_Spin_AddedTime);
        }

        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_LW_HandAnim))
        {
            nLuckyWheelHandAnim = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_LW_HandAnim, 0);
        }else{
            nLuckyWheelHandAnim = 0;
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_LW_HandAnim, nLuckyWheelHandAnim);
        }

        nChaseUnlockAlert = 1;
        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_ChaseUnlockAlert))
        {
            nChaseUnlockAlert = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_ChaseUnlockAlert, nChaseUnlockAlert);
        }else{
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_ChaseUnlockAlert, nChaseUnlockAlert);
        }

        nMpUnlockAlert = 1;
        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_MultiPlayerLockAlert))
        {
            nMpUnlockAlert = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_MultiPlayerLockAlert, nMpUnlockAlert);
        }else{
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_MultiPlayerLockAlert, nMpUnlockAlert);
        }

        nDcUnlockAlert = 1;
        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_DailyChallengeUnlockAlert))
        {
            nDcUnlockAlert = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_DailyChallengeUnlockAlert, nDcUnlockAlert);
        }else{
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_DailyChallengeUnlockAlert, nDcUnlockAlert);
        }

        bCanShowMpUnlockAlert = bCanShowDcUnlockAlert = false;

        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_CoinWatchvideo_HandAnim))
        {
            nCoinWatchVideoHandAnim = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_CoinWatchvideo_HandAnim, 0);
        }else{
            nCoinWatchVideoHandAnim = 0;
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_CoinWatchvideo_HandAnim, nCoinWatchVideoHandAnim);
        }

        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_Mission_NewBadge))
        {
            nMissionNewBadge = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_Mission_NewBadge, 0);
        }else{
            nMissionNewBadge = 0;
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_Mission_NewBadge, nMissionNewBadge);
        }

        pCALVILIO_DailyChallenge = new List<CALVILIO_DailyChallengeDatas>();

        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_DailyChallenge_HandAnim))
        {
            nDailyChalleng_HandAnim = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_DailyChallenge_HandAnim, 0);
        }else{
            nDailyChalleng_HandAnim = 0;
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_DailyChallenge_HandAnim, nDailyChalleng_HandAnim);
        }

        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_DailyChallenge_PreFilledLev))
        {
            nDailyChallenge_PrefillLevSel = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_DailyChallenge_PreFilledLev, 0);
        }else{
            // First-time default for the prefilled daily-challenge level: 1 when the unlocked
            // level is 20 or below, otherwise 0. This reads pMapObj, so it must already be set.
            if(CALVILIO_GameView.pMapObj.getUnlockedLevel() <= 20)
                nDailyChallenge_PrefillLevSel = 1;
            else
                nDailyChallenge_PrefillLevSel = 0;
            CALVILIO_Preference.getInstance()._Set(CALVILIO_Constants.playerPref_DailyChallenge_PreFilledLev, nDailyChallenge_PrefillLevSel);
        }

        // Runs after all the defaults above are in place; the following _SaveAll then writes them
        // out in one pass.
        Copy_v111_DailyChallengeDatas();
        CALVILIO_Preference.getInstance()._SaveAll();

        // Parallel tables indexed by tutorial level 0 to 4: the starting path and the AI index for
        // each tutorial level.
        nTutorialLevelCount = 5;
        nTutorialStartPath = new int[nTutorialLevelCount];
        nTutorialStartPath[0] = 25;
        nTutorialStartPath[1] = 25;
        nTutorialStartPath[2] = 25;
        nTutorialStartPath[3] = 29;
        nTutorialStartPath[4] = 15;

        nTutorialAIindex = new int[nTutorialLevelCount];
        nTutorialAIindex[0] = 0;
        nTutorialAIindex[1] = 1;
        nTutorialAIindex[2] = 2;
        nTutorialAIindex[3] = 0;
        nTutorialAIindex[4] = 0;

        nToPlayDailyChallengeCount = 10;

        nToPlayMultiPlayerCount = 7;
    }

	/// <summary>
	/// Serializes each entry with JsonUtility and ends each one with '~'; two entries give
	/// "{...}~{...}~", including a trailing separator.
	/// </summary>
	void save_CaugthDetails()
	{
		string str = string.Empty;
		for (int i = 0; i < pCALVILIO_CaughtDet.Count; i++) {
			str += JsonUtility.ToJson (pCALVILIO_CaughtDet [i]) + "~";
		}
		CALVILIO_Preference.getInstance ()._Set<string> (CALVILIO_Constants.playerPref_CaugthDatas,str);
		CALVILIO_Preference.getInstance ()._SaveAll ();
	}

	/// <summary>
	/// A missing key returns the sentinel "null", which triggers the same zeroed rebuild as on
	/// first run.
	/// </summary>
	void retrive_CaughtDetails()
	{
		string str = CALVILIO_Preference.getInstance ()._Get<string> (CALVILIO_Constants.playerPref_CaugthDatas, "null");
		if (str == "null") {
			for (int i=0;i<pAIPlayerData.Count;i++) {
				pCALVILIO_CaughtDet.Add(new CALVILIO_CaughtDetails(pAIPlayerData[i].Name,0,0));
			}
			save_CaugthDetails ();
		} else {
			// Splitting on '~' leaves an empty last element because of the trailing separator. The
			// loop reads exactly the first ten pieces, so the stored string must hold at least ten
			// entries.
			string[] str2 = str.Split (new char[]{'~'});
			for (int i=0; i<10; i++) {
				pCALVILIO_CaughtDet.Add(JsonUtility.FromJson<CALVILIO_CaughtDetails>(str2[i]));
			}
		}
	}

}
