/*
 * Toggles the game's UI canvases to match the current screen state, lays out the active
 * special-power icons, and accumulates and publishes the player's score. HandlingCanvasManager
 * reads the screen mode held by CALVILIO_GameView together with this hero's game mode and mission
 * data. It handles the multiplayer canvases first, then shows or hides the single-player canvases
 * through CanvasManager or directly with SetActive. disableAllCanvas clears the gameplay overlays
 * in one pass, and remove_SplPowerDisplayPos re-runs update_SplPowerDisplayPos after it removes an
 * entry from pCalvilioDispProp. In multiplayer, ScoreCalculation and MP_updateCoinScore each push
 * a score to the network every three seconds, and each keeps its own timer.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;
using Facebook.Unity;
using Stores;

using System.Linq;


using Photon.Pun;
using Photon.Pun.UtilityScripts;
public partial class CALVILIO_Hero : MonoBehaviour , CALVILIO_PurchaseFlowListner

{

	/// <summary>
	/// Fills the multiplayer in-game counter with nCollectedItemCount. It does this only on the
	/// gameplay screen, in catch mode, and for challenge missions.
	/// </summary>
	void MP_Update_GameData()
	{
		if(CALVILIO_GameView.nScreenMode != CALVILIO_Constants.STATE_GAMEPLAY_SCREEN || nGameMode != CALVILIO_Constants.GM__PLAY_SCTN__CATCH)
			return;

		// Every call walks the whole MP_Game_canvas hierarchy, and it does so before the mission
		// type is checked.
		Transform[] AllChilds = CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.GetComponentsInChildren<Transform>();
		if(pMissionData.nMissionType == CALVILIO_Constants.MSN__CHALLENGES)
		{
			for (int i = 0; i < AllChilds.Length; i++)
			{
				// The loop does not break at the first match, so every object named Text_1Obj1
				// gets the same count.
				if (AllChilds[i].name.Equals("Text_1Obj1") == true)
				{
					AllChilds[i].GetComponent<Text>().text = nCollectedItemCount.ToString();
				}	
			}
		}

	}

	// overall canvas management of each state...
	public void HandlingCanvasManager()
	{
		// The league info is set again on every call while the league list screen is open, not
		// only when the leaderboard canvas first turns on.
		if(CALVILIO_GameView.nScreenMode == CALVILIO_Constants.STATE_MP_LEAGUE_LIST_SCREEN){
			CALVILIO_GameView.setMP_LeagueInfo();
			// Each activeInHierarchy check limits SetActive calls to the moments when the visible
			// state actually has to change.
			if(!CALVILIO_GameView.pMultiplayerManager.MP_Leaderboard_canvas.activeInHierarchy)
			{
				CALVILIO_GameView.pMultiplayerManager.MP_Leaderboard_canvas.SetActive(true);
			}
		}else
		{
			if(CALVILIO_GameView.pMultiplayerManager.MP_Leaderboard_canvas.activeInHierarchy)
			{
				CALVILIO_GameView.pMultiplayerManager.MP_Leaderboard_canvas.SetActive(false);
			}
		}

		/* GameOver Handling*/
		if(CALVILIO_GameView.nScreenMode == CALVILIO_Constants.STATE_MP_GAMEOVER_SCREEN){
			if(!CALVILIO_GameView.pMultiplayerManager.MP_GameOver_canvas.activeInHierarchy)
			{
				CALVILIO_GameView.pMultiplayerManager.MP_GameOver_canvas.SetActive(true);
			}
		}else
		{
			if(CALVILIO_GameView.pMultiplayerManager.MP_GameOver_canvas.activeInHierarchy)
			{
				CALVILIO_GameView.pMultiplayerManager.MP_GameOver_canvas.SetActive(false);
			}

			/* Multiplayer ExitAlert canvas*/
			if(CALVILIO_GameView.pMultiplayerManager.MP_ExitAlert_canvas.activeInHierarchy)
			{
				CALVILIO_GameView.pMultiplayerManager.MP_ExitAlert_canvas.SetActive(false);
			}
		}



		// In multiplayer the game canvas is shown only on the gameplay screen. On that screen the
		// method returns here, so the single-player canvas logic below never runs during a
		// multiplayer match.
		if(CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode == true){

			if(CALVILIO_GameView.nScreenMode != CALVILIO_Constants.STATE_GAMEPLAY_SCREEN) {
			if(CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.activeInHierarchy)
				CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.SetActive(false);
			}else {
				if(!CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.activeInHierarchy)
					CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.SetActive(true);
			}


			if(CALVILIO_GameView.nScreenMode == CALVILIO_Constants.STATE_GAMEOVER_SCREEN )
			{
				// A regular game-over screen in multiplayer is switched to screen mode 20 and
				// marks the level-up button as pressed. The return means the tap-to-continue
				// cleanup at the end of this method is skipped on this call.
				CALVILIO_GameView.setScreenMode(20);
				CALVILIO_GameView.pHero.bLevelUpButtonPressed = true;
				return;
			}else if(CALVILIO_GameView.nScreenMode == CALVILIO_Constants.STATE_GAMEPLAY_SCREEN)
			{
				return;
			}
		}

		// On the gameplay screen the tap-to-continue canvas is enabled. The one exception is the
		// first level (catch mode, mission BB, not a daily challenge, single player), where it is
		// enabled only while bBringBackDemoTapToContinueAlert is false.
		if( CALVILIO_GameView.nScreenMode == CALVILIO_Constants.STATE_GAMEPLAY_SCREEN)
		{
			/* Tap To Continue for 1st Level*/
			if( (nGameMode == CALVILIO_Constants.GM__PLAY_SCTN__CATCH) && (nMissionID == CALVILIO_Constants.MSN_ID__BB) && !CALVILIO_GameView.bDailyChallenge && !CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
			{
				if(!CALVILIO_GameView.bBringBackDemoTapToContinueAlert)
				{
					CanvasManager.enableCanvas(CALVILIO_Constants.CM_TAP_TO_CONTINUE_CANVAS, true );
				}			
			}
			else
			{
				CanvasManager.enableCanvas(CALVILIO_Constants.CM_TAP_TO_CONTINUE_CANVAS, true );
			}
		}
		else if(CALVILIO_GameView.TutorialHandTapCanvas.activeInHierarchy == true )
		{
			// The tutorial hand overlay is hidden on any screen other than gameplay.
			CALVILIO_GameView.TutorialHandTapCanvas.SetActive(false);
		}


		if( CALVILIO_GameView.nScreenMode == CALVILIO_Constants.STATE_GAMEPLAY_DETAIL_SCREEN &&  !CALVILIO_GameView.MissionInfoCanvas.activeInHierarchy )
		{
			// The mission info canvas is only switched on here. Nothing in this method hides it,
			// and disableAllCanvas does not touch it either.
			CALVILIO_GameView.MissionInfoCanvas.SetActive( true );
		}

		// This is an else-if chain, so at most one of the map, menu, shop or pause canvases is
		// activated per call. None of them is hidden here.
		if( CALVILIO_GameView.nScreenMode == CALVILIO_Constants.STATE_MAP_SCREEN && !CALVILIO_GameView.MapScreenCanvas.activeInHierarchy )
		{
			CALVILIO_GameView.MapScreenCanvas.SetActive( true );
		}
		else if( CALVILIO_GameView.nScreenMode == CALVILIO_Constants.STATE_MENU_SCREEN && !CALVILIO_GameView.MenuScreenCanvas.activeInHierarchy )
		{
			CALVILIO_GameView.MenuScreenCanvas.SetActive( true );
		}
		else if( CALVILIO_GameView.nScreenMode == CALVILIO_Constants.STATE_SHOP_SCREEN && !CALVILIO_GameView.ShopScreenCanvas.activeInHierarchy )
		{
			CALVILIO_GameView.ShopScreenCanvas.SetActive( true );
		}
		else if( CALVILIO_GameView.nScreenMode == CALVILIO_Constants.STATE_PAUSE_SCREEN && !CALVILIO_GameView.PauseButtonCanvas.activeInHierarchy )
		{
			CALVILIO_GameView.PauseButtonCanvas.SetActive( true );
		}


		if( CALVILIO_GameView.nScreenMode == CALVILIO_Constants.STATE_MAP_SCREEN && CALVILIO_GameView.pMapObj.nBtnUnlockedCnt == CALVILIO_Constants.MAP_UNLOCK_CNT_STATUS )
		{
			// On the map, the unlock canvas is shown only when nBtnUnlockedCnt equals
			// MAP_UNLOCK_CNT_STATUS. With any other count it is left as it was, and it is forced
			// off on every other screen.
			CanvasManager.enableCanvas(CALVILIO_Constants.CM_LEVEL_UNLOCK_CANVAS, true );
		}
		else if( CALVILIO_GameView.nScreenMode != CALVILIO_Constants.STATE_MAP_SCREEN )
		{
			CanvasManager.enableCanvas(CALVILIO_Constants.CM_LEVEL_UNLOCK_CANVAS, false);
		}

		/* Special Power Handling */
		if( CALVILIO_GameView.nScreenMode == CALVILIO_Constants.STATE_GAMEPLAY_SCREEN && bSplPowersActivated  )
		{
			// The power canvas is enabled only on the gameplay screen. Active powers on other
			// screens leave it untouched, and inactive powers turn it off.
			CanvasManager.enableCanvas(CALVILIO_Constants.CM_SPECIAL_POWER_GAMEMODE_CANVAS, true);
		}
		else if(!bSplPowersActivated)
		{
			if( CanvasManager.isCanvasEnabled(CALVILIO_Constants.CM_SPECIAL_POWER_GAMEMODE_CANVAS) )
				CanvasManager.enableCanvas(CALVILIO_Constants.CM_SPECIAL_POWER_GAMEMODE_CANVAS, false);
		}

		// The header is used for coin-chase mode, for catch-mode coin-chase missions, and for
		// catch-mode challenges of the diamond or coin type. Other catch missions fall to the else
		// branch below.
		if( CALVILIO_GameView.nScreenMode == CALVILIO_Constants.STATE_GAMEPLAY_SCREEN && ( nGameMode == CALVILIO_Constants.GM_PLAY_SCTN_COIN_CHASE || (nGameMode == CALVILIO_Constants.GM__PLAY_SCTN__CATCH && ( pMissionData.nMissionType == CALVILIO_Constants.MSN__COIN_CHASE || (pMissionData.nMissionType == CALVILIO_Constants.MSN__CHALLENGES && ( pMissionData.nChallengesInnerItemType == CALVILIO_Constants.CHLLENGES__DIAMOND || pMissionData.nChallengesInnerItemType == CALVILIO_Constants.CHLLENGES__COINS ) )) ) ) )
		{
			// The header texts and life bars are filled only at the moment the header is enabled.
			// After that, the distance and time values are a snapshot that this method does not
			// refresh while the header stays on.
			if( !CanvasManager.isCanvasEnabled(CALVILIO_Constants.CM_GAME_PLAY_HEADER_CANVAS))
			{
				if(nGameMode == CALVILIO_Constants.GM_PLAY_SCTN_COIN_CHASE)
				{
					CALVILIO_GameView.ChallengeImg.enabled = false;
					CALVILIO_GameView.ChallengeCountTxt.enabled = false;

					CALVILIO_GameView.headingTxt.enabled = true;
					CALVILIO_GameView.scoreTxt. enabled = true;

				}
				else if(nGameMode == CALVILIO_Constants.GM__PLAY_SCTN__CATCH)
				{
					if( pMissionData.nMissionType == CALVILIO_Constants.MSN__COIN_CHASE )
					{
						CALVILIO_GameView.ChallengeImg.enabled = false;
						CALVILIO_GameView.ChallengeCountTxt.enabled = false;

						switch(pMissionData.nCatchingInnerItemType)
						{
							case CALVILIO_Constants.CATCHING__DISTANCE:
								CALVILIO_GameView.headingTxt.text = CALVILIO_Constants.Distance;
								// The distance is scaled to real-world units and truncated to an
								// int. For example, 123.7 against a target of 500 reads "123 /
								// 500".
								CALVILIO_GameView.scoreTxt.text =  (((int)( PlayerObj.fTotDistTraveled * CALVILIO_Constants.GAME_TO_REAL_WORLD_DIST_MULTIPLIER )) + " / " + pMissionData.nTargetCount ).ToString();
								CALVILIO_GameView.headingTxt.enabled = true;
								CALVILIO_GameView.scoreTxt. enabled = true;

								break;

							case CALVILIO_Constants.CATCHING__TIME:
								CALVILIO_GameView.headingTxt.text = CALVILIO_Constants.Time;
								float fTime = (float) (pMissionData.nTargetCount - (Time.time - (float)dMissionStrtTime - 2)); // -2 becuase: To Start Timer From 0;   We have 2 secs (1.5f delay + 0.5f fade out) what we have skkkip
								// Minutes come from Floor(fTime/60) and seconds from fTime%60
								// padded to two digits. For a target of 90 and 12 seconds since
								// the mission start, 90-(12-2)=80, which shows "1:20".
								CALVILIO_GameView.scoreTxt.text =  ( Mathf.Floor( fTime / 60 ) + ":" + string.Format( "{0:00}", (fTime % 60)  ) ).ToString();
								CALVILIO_GameView.headingTxt.enabled = true;
								CALVILIO_GameView.scoreTxt. enabled = true;

								break;

							case CALVILIO_Constants.CATCHING__COLLECT_COINS: // No Need to show. becuase we already have Coin txt in gameplay header UI....
								CALVILIO_GameView.headingTxt.enabled = false;
								CALVILIO_GameView.scoreTxt.enabled = false;

								break;
						}
					} // Catching Mode
					else if(pMissionData.nMissionType == CALVILIO_Constants.MSN__CHALLENGES ) {
						CALVILIO_GameView.ChallengeImg.enabled = true;

						CALVILIO_GameView.headingTxt.enabled = false;
						CALVILIO_GameView.scoreTxt.enabled = false;

						CALVILIO_GameView.ChallengeCountTxt.text = ( nCollectedItemCount.ToString() + " / " + pMissionData.nTargetCount.ToString() );
						CALVILIO_GameView.ChallengeCountTxt.enabled = true;
					} // Item Challenges Item mode

				} // game modes

				// The bars fill with the share of health lost, so a health of 0.25 gives a fill of
				// 0.75. Health is treated as a 0 to 1 fraction, as the percent text further down
				// also assumes.
				CALVILIO_GameView.heroLifeRedBar.fillAmount = ( 1 - CALVILIO_GameView.nHealth_hero );
				CALVILIO_GameView.EnemyLifeRedBar.fillAmount = ( 1 - CALVILIO_GameView.nHelath_Enemy );
				CanvasManager.enableCanvas(CALVILIO_Constants.CM_GAME_PLAY_HEADER_CANVAS , true);
			}
			else
			{
				if(CALVILIO_GameView.nScreenMode != CALVILIO_Constants.STATE_GAMEPLAY_SCREEN  && CanvasManager.isCanvasEnabled(CALVILIO_Constants.CM_GAME_PLAY_HEADER_CANVAS) )
				{
					CanvasManager.enableCanvas(CALVILIO_Constants.CM_GAME_PLAY_HEADER_CANVAS , false);
				}
			}
		}
		else
		{
			// Tutorial missions on the go-to-mission-button screen hide all header texts. Basics
			// and the 15 coin-chase tutorial then show the header canvas, while the superpowers
			// and green orb tutorials show the single collection box.
			if( nMissionID < nTutorialLevelCount && CALVILIO_GameView.nScreenMode == CALVILIO_Constants.STATE_TUTE_GOTO_MSN_BUTTON_SCREEN )
			{
				CALVILIO_GameView.ChallengeImg.enabled = false;
				CALVILIO_GameView.headingTxt.enabled = false;
				CALVILIO_GameView.scoreTxt.enabled = false;
				CALVILIO_GameView.ChallengeCountTxt.enabled = false;

				switch( nMissionID )
				{
					case CALVILIO_Constants.TUT_MSN_ID__BASICS:
						CanvasManager.enableCanvas( CALVILIO_Constants.CM_GAME_PLAY_HEADER_CANVAS , true );
						break;

					case CALVILIO_Constants.TUT_MSN_ID__SUPERPOWERS:
						CanvasManager.enableCanvas( CALVILIO_Constants.CM_COLLECTION_BOX_SINGLECOLLECTION_CANVAS , true );
						break;

					case CALVILIO_Constants.TUT_MSN_ID__GREENORB:
						CanvasManager.enableCanvas( CALVILIO_Constants.CM_COLLECTION_BOX_SINGLECOLLECTION_CANVAS , true );
						break;

					case CALVILIO_Constants.TUT_MSN_ID__15_COINCAHSE:
						CanvasManager.enableCanvas( CALVILIO_Constants.CM_GAME_PLAY_HEADER_CANVAS , true );
						break;

				}
			}


			else if(nGameMode == CALVILIO_Constants.GM__PLAY_SCTN__CATCH && CALVILIO_GameView.nScreenMode == CALVILIO_Constants.STATE_GAMEPLAY_SCREEN)
			{

				// These mission canvases serve catch-mode gameplay that the header branch above
				// did not claim. Only this word-finding case rewrites its texts on every pass.
				switch(pMissionData.nMissionType) 
				{
					/* Collection Bar */
					case CALVILIO_Constants.MSN__COLLECTION: // Collection Count
						CanvasManager.enableCanvas(CALVILIO_Constants.CM_COLLECTION_BOX_SINGLECOLLECTION_CANVAS,true);
						break;

					//Challenge UI
					case CALVILIO_Constants.MSN__CHALLENGES:
						//Collection item type is distance/time
						if(pMissionData.nChallengesInnerItemType == CALVILIO_Constants.CHLLENGES__DISTANCE || pMissionData.nChallengesInnerItemType == CALVILIO_Constants.CHLLENGES__TIME)
							CanvasManager.enableCanvas(CALVILIO_Constants.CM_ISSUE_CHALLENGE_CANVAS , true);
						break;

						/* Word Finding */
					case CALVILIO_Constants.MSN__WORLD_FINDING:
						CALVILIO_GameView. WF_Heading.text = CALVILIO_Constants.Time;
						// The int cast truncates the remaining time. For a life time of 120 and 31
						// seconds since the start, 120-(31-1)=90, which displays "1:30" using
						// integer division and remainder.
						nTimeLeft_in_WordFindingMode = (int)(dLiftTime_of_WordFindingMode - (Time.time - dMissionStrtTime - 1)); // -1 becuase: To Start Timer From 0 /We have 1 secs (1f delay
						CALVILIO_GameView. WF_TimeCount.text = ( Mathf.Floor( nTimeLeft_in_WordFindingMode / 60 ) + ":" + string.Format( "{0:00}", (nTimeLeft_in_WordFindingMode % 60)  ) ).ToString();
						CALVILIO_GameView. WF_LifeBarHeroRed.fillAmount = ( 1 - CALVILIO_GameView.nHealth_hero );
						// A player still using the guest nickname is labelled "You" instead of the
						// guest name.
						if( string.Equals( CALVILIO_GameView.strNickName, ConstantGameConstants.GUEST_NAME) )
						{
							CALVILIO_GameView. WF_NickName.text = "You"; 
						}
						else
						{
							CALVILIO_GameView. WF_NickName.text = CALVILIO_GameView.strNickName; 
						}

						// Health is shown as a truncated percentage, so 0.456 reads "45%".
						CALVILIO_GameView. WF_HeroLifePercent.text = ( (int)(CALVILIO_GameView.nHealth_hero * 100) ) + "%"; 

						CanvasManager.enableCanvas(CALVILIO_Constants.CM_WORD_FINDING_GAMEMODE_CANVAS, true);
						break;

					/* Green Orb */
					case CALVILIO_Constants.MSN__GREEN_ORB:
						CanvasManager.enableCanvas(CALVILIO_Constants.CM_SPECIAL_POWER_GAMEMODE_CANVAS,true);
						break;

					case CALVILIO_Constants.MSN__NUMBER_COLLECTION:
						// The ticks are hidden again every time this branch runs, just before the
						// double or triple box is enabled. Collection counts other than two or
						// three enable no box at all.
						if( pMissionData.nNumOfMultipleCollection == CALVILIO_Constants.MULTIPLE_COLLECTION_COUNT_TWO)// 2 Collection Count
						{
							CALVILIO_GameView.Double_Tick1.enabled = false;
							CALVILIO_GameView.Double_Tick2.enabled = false;
							CanvasManager.enableCanvas(CALVILIO_Constants.CM_COLLECTION_BOX_DOUBLECOLLECTION_CANVAS, true );
						}
						else if( pMissionData.nNumOfMultipleCollection == 3 )// 3 Collection Count
						{
							CALVILIO_GameView.Triple_Tick1.enabled = false;
							CALVILIO_GameView.Triple_Tick2.enabled = false;
							CALVILIO_GameView.Triple_Tick3.enabled = false;
							CanvasManager.enableCanvas(CALVILIO_Constants.CM_COLLECTION_BOX_TRIPLECOLLECTION_CANVAS, true );
						}
						break;
				}
			}
			else if( CALVILIO_GameView.nScreenMode != CALVILIO_Constants.STATE_MAP_SCREEN && CALVILIO_GameView.nScreenMode != CALVILIO_Constants.STATE_GAMEPLAY_SCREEN && CALVILIO_GameView.nScreenMode != 3 && CALVILIO_GameView.nScreenMode != CALVILIO_Constants.STATE_LEVELCOMPLETE_SCREEN && CALVILIO_GameView.nScreenMode != CALVILIO_Constants.STATE_AUTORUN_SCREEN || bLevelUp == true &&  nMissionID < CALVILIO_Constants.CHAPTER_INTRO_LIMITER )
			{
				// && binds tighter than ||, so this runs in two cases. One is when the screen is
				// none of map, gameplay, 3, level complete or autorun. The other is whenever
				// bLevelUp is set and nMissionID is below CHAPTER_INTRO_LIMITER, whatever the
				// screen.
				disableAllCanvas(); 
			}
		}	// else ##

		if( CALVILIO_GameView.nScreenMode != CALVILIO_Constants.STATE_GAMEPLAY_SCREEN )
		{
			// This pairs with the enabling at the gameplay check above, so tap-to-continue
			// survives only on the gameplay screen. It is not reached on calls that returned early
			// in multiplayer.
			CanvasManager.enableCanvas(CALVILIO_Constants.CM_TAP_TO_CONTINUE_CANVAS, false );
		}

	}// Func --> HandlingCanvasManager

	// To Disable Every GamePlay Modes...
	public void disableAllCanvas()
	{
		// Hides the gameplay overlays directly on their GameObjects rather than through
		// CanvasManager. The map, menu, shop and mission info canvases are left alone.
		if( CALVILIO_GameView.GameCanvas.activeInHierarchy )
		{
			CALVILIO_GameView.GameCanvas.SetActive( false );
		}
		if( CALVILIO_GameView.Msn_SingleCollection.activeInHierarchy )
		{
			CALVILIO_GameView. Msn_SingleCollection.SetActive( false );
		}
		if( CALVILIO_GameView.Msn_DoubleCollection.activeInHierarchy )
		{
			CALVILIO_GameView. Msn_DoubleCollection.SetActive( false );
		}
		if( CALVILIO_GameView.Msn_TripleCollection.activeInHierarchy )
		{
			CALVILIO_GameView. Msn_TripleCollection.SetActive( false );
		}
		if( CALVILIO_GameView.BBCanvas.activeInHierarchy )
		{
			CALVILIO_GameView.BBCanvas.SetActive( false );
		}

		if( CALVILIO_GameView.WordFindingCanvas.activeInHierarchy )
		{
			CALVILIO_GameView. WordFindingCanvas.SetActive( false );
		}

		if( CALVILIO_GameView.SplPowerShowingCanvas.activeInHierarchy )
		{
			CALVILIO_GameView.SplPowerShowingCanvas.SetActive( false );
		}
		if( CALVILIO_GameView.PauseButtonCanvas.activeInHierarchy  )
		{
			CALVILIO_GameView.PauseButtonCanvas.SetActive( false );
		}

		if( CALVILIO_GameView.ChallengeMsnCanvas.activeInHierarchy  )
		{
			CALVILIO_GameView.ChallengeMsnCanvas.SetActive( false );
		}
	}

	void update_SplPowerDisplayPos()
	{
		// Places up to three power icons side by side, one per entry in pCalvilioDispProp, copying
		// each entry's sprite and giving it a legacy drawPos rectangle.
		int nCnt = CALVILIO_GameView.pCalvilioDispProp.Count;

		// With no entries the power canvas is turned off and no icon state is touched.
		if( nCnt == 0 ) 
		{
			CanvasManager.enableCanvas(CALVILIO_Constants.CM_SPECIAL_POWER_GAMEMODE_CANVAS, false );
			return;
		}

		// The legacy rectangles sit just below the bottom edge of the chase header, at its y plus
		// its height.
		float fY = CALVILIO_GameView.rect_Game_ChaseHeader.y + CALVILIO_GameView.rect_Game_ChaseHeader.height;

		// Width and height both use ScaleY, so the 40-unit icon box stays square whatever the
		// screen aspect.
		float fWidth = CALVILIO_UIcommonFunc.ScaleY(40);
		float fHeight = CALVILIO_UIcommonFunc.ScaleY(40); 

		// Applies the same visibility rule for the power canvas as HandlingCanvasManager: on
		// during gameplay while powers are active, off once they end.
		if(CALVILIO_GameView.nScreenMode == CALVILIO_Constants.STATE_GAMEPLAY_SCREEN  && bSplPowersActivated && !CanvasManager.isCanvasEnabled(CALVILIO_Constants.CM_SPECIAL_POWER_GAMEMODE_CANVAS) )
		{
			CanvasManager.enableCanvas(CALVILIO_Constants.CM_SPECIAL_POWER_GAMEMODE_CANVAS, true );
		}
		else if( !bSplPowersActivated && CanvasManager.isCanvasEnabled(CALVILIO_Constants.CM_SPECIAL_POWER_GAMEMODE_CANVAS) && CanvasManager.isCanvasEnabled(CALVILIO_Constants.CM_SPECIAL_POWER_GAMEMODE_CANVAS) )
		{
			CanvasManager.enableCanvas(CALVILIO_Constants.CM_SPECIAL_POWER_GAMEMODE_CANVAS, false );
		}

		// A single icon is centred at anchored x 0. Its timer text is shown and the other two
		// slots are hidden.
		if( nCnt == 1 )
		{
			CALVILIO_GameView.pCalvilioDispProp.ElementAt(0).drawPos = new Rect(CALVILIO_UIcommonFunc.ScaleX(144), fY, fWidth, fHeight);
			CALVILIO_GameView.SplPowerIcon1Rect.anchoredPosition = new Vector2(0, 0);
			CALVILIO_GameView.SplPowerIcon1.enabled = true;
			CALVILIO_GameView.SplPowerIcon2.enabled = false;
			CALVILIO_GameView.SplPowerIcon3.enabled = false;
			CALVILIO_GameView.SplPowerIcon1.sprite = CALVILIO_GameView.pCalvilioDispProp.ElementAt(0).pSprite;
			CALVILIO_GameView.SplPowerTimeText1.enabled = true;
			CALVILIO_GameView.SplPowerTimeText2.enabled = false;
			CALVILIO_GameView.SplPowerTimeText3.enabled = false;

		}
		else if( nCnt == 2 )
		{
			// Two icons sit at -18 and +18, 36 units apart and centred on 0.
			CALVILIO_GameView.pCalvilioDispProp.ElementAt(0).drawPos = new Rect(CALVILIO_UIcommonFunc.ScaleX(120), fY, fWidth, fHeight);
			CALVILIO_GameView.pCalvilioDispProp.ElementAt(1).drawPos = new Rect(CALVILIO_UIcommonFunc.ScaleX(170), fY, fWidth, fHeight);

			CALVILIO_GameView.SplPowerIcon1Rect.anchoredPosition = new Vector2(-18, 0);
			CALVILIO_GameView.SplPowerIcon2Rect.anchoredPosition = new Vector2(18, 0);

			CALVILIO_GameView.SplPowerIcon1.enabled = true;
			CALVILIO_GameView.SplPowerIcon2.enabled = true;
			CALVILIO_GameView.SplPowerIcon3.enabled = false;

			CALVILIO_GameView.SplPowerTimeText1.enabled = true;
			CALVILIO_GameView.SplPowerTimeText2.enabled = true;
			CALVILIO_GameView.SplPowerTimeText3.enabled = false;

			CALVILIO_GameView.SplPowerIcon1.sprite = CALVILIO_GameView.pCalvilioDispProp.ElementAt(0).pSprite;
			CALVILIO_GameView.SplPowerIcon2.sprite = CALVILIO_GameView.pCalvilioDispProp.ElementAt(1).pSprite;
		}
		else if( nCnt == 3 )
		{
			// Three icons sit at -36, 0 and 36, keeping the same 36-unit spacing. Counts above
			// three update nothing, so the icons keep whatever state they had before.
			CALVILIO_GameView.pCalvilioDispProp.ElementAt(0).drawPos = new Rect(CALVILIO_UIcommonFunc.ScaleX(120), fY, fWidth, fHeight);
			CALVILIO_GameView.pCalvilioDispProp.ElementAt(1).drawPos = new Rect(CALVILIO_UIcommonFunc.ScaleX(144), fY, fWidth, fHeight);
			CALVILIO_GameView.pCalvilioDispProp.ElementAt(2).drawPos = new Rect(CALVILIO_UIcommonFunc.ScaleX(170), fY, fWidth, fHeight);

			CALVILIO_GameView.SplPowerIcon1Rect.anchoredPosition = new Vector2(-36, 0);
			CALVILIO_GameView.SplPowerIcon2Rect.anchoredPosition = new Vector2(0, 0);
			CALVILIO_GameView.SplPowerIcon3Rect.anchoredPosition = new Vector2(36, 0);

			CALVILIO_GameView.SplPowerIcon1.enabled = true;
			CALVILIO_GameView.SplPowerIcon2.enabled = true;
			CALVILIO_GameView.SplPowerIcon3.enabled = true;

			CALVILIO_GameView.SplPowerTimeText1.enabled = true;
			CALVILIO_GameView.SplPowerTimeText2.enabled = true;
			CALVILIO_GameView.SplPowerTimeText3.enabled = true;

			CALVILIO_GameView.SplPowerIcon1.sprite = CALVILIO_GameView.pCalvilioDispProp.ElementAt(0).pSprite;
			CALVILIO_GameView.SplPowerIcon2.sprite = CALVILIO_GameView.pCalvilioDispProp.ElementAt(1).pSprite;
			CALVILIO_GameView.SplPowerIcon3.sprite = CALVILIO_GameView.pCalvilioDispProp.ElementAt(2).pSprite;
		}


	}


	/// <summary>
	/// Removes only the first entry whose ID matches and then re-lays out the remaining icons. If
	/// no entry matches, nothing changes and no layout runs.
	/// </summary>
	void remove_SplPowerDisplayPos( int id )
	{
		for(int i = 0; i < CALVILIO_GameView.pCalvilioDispProp.Count; i++ )
		{
			if( CALVILIO_GameView.pCalvilioDispProp.ElementAt(i).ID == id )
			{
				CALVILIO_GameView.pCalvilioDispProp.RemoveAt(i);

				update_SplPowerDisplayPos(); // Update Hero State Txt UI Pos...

				return;
			}
		}
	}

	/// <summary>
	/// Adds frame time to fUpdateTiming. Once it passes 3 seconds, MP_PlayerScore is sent to the
	/// network manager and also added onto the Photon local player's score.
	/// </summary>
	void MP_updateCoinScore()
	{
		fUpdateTiming += Time.deltaTime;
		if(fUpdateTiming > 3.0f)
		{
			CALVILIO_MP_NetworkManager.UpdateLocalPlayerScore(CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.MP_PlayerScore);
			PhotonNetwork.LocalPlayer.AddScore(CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.MP_PlayerScore);
			// Resetting to zero drops any overshoot. If a frame takes the timer to 3.01, the extra
			// 0.01 is not carried into the next interval.
			fUpdateTiming = 0.0f;
		}
	}

	/// <summary>
	/// Score grows only in coin-chase mode, and only on frames when the player is within
	/// AI_CATCH_DISTANCE of the AI player.
	/// </summary>
	void ScoreCalculation()
	{

		/* Calculate Socre */
		if( nGameMode == CALVILIO_Constants.GM_PLAY_SCTN_COIN_CHASE )
		{

			if(Vector3.Distance( player.transform.position, CALVILIO_AIPlayer.AI_Player.transform.position ) < CALVILIO_Constants.AI_CATCH_DISTANCE)
			{
			
				if(CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
				{
					// The gain is the score factor times the distance covered this frame, weighted
					// by (nAIPlayerIndex+1) squared. For a factor-times-distance of 0.6 at index
					// 1, 0.6×4=2.4 truncates to 2, and very short frames can add 0.
					nScore_Current += (int)( (float)CALVILIO_Constants.SCORE_MULTIPLY_FACTOR_MP * (PlayerObj.speed * Time.deltaTime) * ( ( nAIPlayerIndex + 1 ) * ( nAIPlayerIndex + 1 ) ) );
				}else {
					// In single player the cast to int happens before the multiplication by
					// Multiplier_Score, so it is the truncated gain that gets scaled.
					nScore_Current += (int)( (float)CALVILIO_Constants.SCORE_MULTIPLY_FACTOR * (PlayerObj.speed * Time.deltaTime) * ( ( nAIPlayerIndex + 1 ) * ( nAIPlayerIndex + 1 ) ) ) * CALVILIO_Constants.Multiplier_Score;
				}

				// Update Coin chase score...
				nScore_Current += nScore_Coin_Chase;
				// Coin-chase points wait in nScore_Coin_Chase until the player is next within
				// catch distance, and are then added once and cleared.
				nScore_Coin_Chase = 0;

				// The displayed score string is refreshed at most once every
				// fDispChaseScoreTotTime seconds, even though the score itself changes every
				// frame.
				if( (Time.time - fDispChaseScoreTime) > fDispChaseScoreTotTime )
				{
					sDispChaseScore = nScore_Current.ToString();
					fDispChaseScoreTime = Time.time;
				}
			}
		}


		// The clamp to zero applies in every game mode, not only in coin chase.
		if(nScore_Current < 0)
			nScore_Current = 0;
		
		// Update current score as MP
		if(CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
		{
			// test_fTime is a separate timer from fUpdateTiming, so this send of nScore_Current
			// and MP_updateCoinScore's send follow independent 3-second cycles.
			test_fTime += Time.deltaTime;
			if(test_fTime > 3.0f){
			CALVILIO_MP_NetworkManager.UpdateLocalPlayerScore(nScore_Current);
			test_fTime = 0.0f;
			}
		}

	}
}
