/*
 * Moves the hero along a network of waypoint paths each time Movement is called, and handles how a
 * mission or level ends. Movement has two phases, switched by PlayerObj.bMovingFinishdInPath. On a
 * path, PlayerMovement advances the hero, and Movement runs staged object placement or builds and
 * animates the mission end gate. At a path end, MovingInBetweenPath carries the hero on a curve to
 * the next path, and pathSelctionUptoReachAnotherPathEnd lets a late turn input re-pick that path.
 * manualMissionEnding sets bMissionManualEnding, which Movement turns into an end wall through
 * createEndingWall, while the completion, failure, level-up and game-over methods set bGameOver
 * and tidy held objects and special powers through flags shared with CALVILIO_GameView,
 * CALVILIO_Objects and other classes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

using DG.Tweening;
using UnityEngine.Purchasing;
using Firebase.Analytics;

using Firebase.RemoteConfig;

public partial class CALVILIO_Hero : MonoBehaviour, CALVILIO_PurchaseFlowListner
{
    //---------------------MISSION Methods From Here-------------------------

    public void setData_MissionCompleted()
    {
		playSound(3, 0.35f, false);
		// Clearing bMissionManualEnding turns off Movement's end-gate branches, because both of
		// them need this flag to be true.
		bMissionCompleted = true;
        bMissionManualEnding = false;

        bGameOver = true;
        CALVILIO_AnimStatesCntrler.nHeroAnimState = 24;
		CALVILIO_AnimStatesCntrler.HeroAnimator.Play ("MissionSuccess", 0);
        CALVILIO_GameView.nArrowAnimType = -1;

        PlayerObj.DestroyAllTypesofObjects (false);

        ReducingPlayerAlphaWhileUsingUseKey (true);

        // This is an else-if chain, so one mission completion starts at most one unlock action.
        // The tutorial is marked done only when its last mission (nMissionID ==
        // nTutorialLevelCount - 1) is completed while nTutorial is still 0 and no daily challenge,
        // in-app or update alert is open.
        if (nTutorial == 0 &&  nMissionID == nTutorialLevelCount - 1 &&  !CALVILIO_GameView.bDailyChallenge && !CALVILIO_GameView.bInappAlert && !CALVILIO_GameView.bGameUpdateAlert)
        {
            nTutorial = 1;

            // Saves the tutorial flag, starts the chase-lock alert timer and resets the chase
            // unlock alert and new badge to 0, then writes all preferences with _SaveAll.
            CALVILIO_Preference.getInstance()._Set (CALVILIO_Constants.playerPref_Tutorial, nTutorial);

            CALVILIO_GameView.fChaseLockAlert_StartTime = Time.time;

            nChaseUnlockAlert = 0;
            CALVILIO_Preference.getInstance()._Set (CALVILIO_Constants.playerPref_ChaseUnlockAlert, nChaseUnlockAlert);
            nChaseNewBadge = 0;
            CALVILIO_Preference.getInstance()._Set (CALVILIO_Constants.playerPref_chaseNewBadge, nChaseNewBadge);
            CALVILIO_Preference.getInstance()._SaveAll();

            

        }
        else if( nMpUnlockAlert == 1 &&  CALVILIO_GameView.pMapObj.getUnlockedLevel() > 6 && !CALVILIO_GameView.bInappAlert && !CALVILIO_GameView.bGameUpdateAlert)
        {
            // Multiplayer unlock: needs nMpUnlockAlert == 1 and more than 6 unlocked levels.
            // Clears the new badge, saves, and raises bCanShowMpUnlockAlert for the view to act
            // on.
            nMpNewBadge = 0;
            CALVILIO_Preference.getInstance()._Set (CALVILIO_Constants.playerPref_MultiPlayerNewbadge, nMpNewBadge);
                CALVILIO_Preference.getInstance()._SaveAll();
            bCanShowMpUnlockAlert = true;

        }
        else if (nDcUnlockAlert == 1 && CALVILIO_GameView.pMapObj.getUnlockedLevel() > 10 && !CALVILIO_GameView.bInappAlert && !CALVILIO_GameView.bGameUpdateAlert && !CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_DailyChallengeDatas_New))
        {
            // Daily challenge unlock: needs more than 10 unlocked levels and no stored daily
            // challenge data key yet, so it does not fire again once that data has been saved.
            nDcNewBadge = 0;
            CALVILIO_Preference.getInstance()._Set (CALVILIO_Constants.playerPref_DailyChallengeNewbadge, nDcNewBadge);
                CALVILIO_Preference.getInstance()._SaveAll();
            bCanShowDcUnlockAlert = true;

        }



        CALVILIO_GameView.bChaseLockedAlert = false;
        // The main shadow projector goes on and the second one goes off, the same pair of settings
        // that setMissionFailedInCatchMode uses.
        Hero_shadow_projector.SetActive(true);
        Hero_shadow_projector1.SetActive(false);
    }


    void manualMissionEnding()
    {
        // Checks the end condition for the current mission type. Most types only set
        // bMissionManualEnding, which Movement then turns into the end wall. The timed catch and
        // word modes fail at once through setMissionFailedInCatchMode. The method reads elapsed
        // time only when called and schedules nothing itself.
        switch (pMissionData.nMissionType)
        {
            case 0:
                // Type 0 ends once the crossed collection objects reach the target plus a margin
                // fraction, rounded up. For example, with a target of 10 and a fraction of 0.25,
                // the count must reach Ceil(12.5) = 13.
                if (nNoOfCollectionObjHeroCrossed >= Mathf.Ceil(pMissionData.nTargetCount + (pMissionData.nTargetCount * CALVILIO_Constants.fMissionItemMissingProb)))
                {
                    bMissionManualEnding = true;
                }
            break;
       
            case 1:
                // Type 1 ends on either of two counts: crossed objects reaching the target grown
                // by fChallengeItemCrossedProb, or missed challenge objects reaching the target
                // grown by fMissionItemMissingProb.
                if( nNoOfCollectionObjHeroCrossed >= Mathf.Ceil(pMissionData.nTargetCount + (pMissionData.nTargetCount * CALVILIO_Constants.fChallengeItemCrossedProb)) || 
                        nNoOfChallengeObjHeroMissed >= Mathf.Ceil(pMissionData.nTargetCount + (pMissionData.nTargetCount * CALVILIO_Constants.fMissionItemMissingProb)) )
                {
                    bMissionManualEnding = true;
                }
            break;
        
            case 2: 
                    // Inner type 0 treats nTargetCount as seconds since dMissionStrtTime. Three
                    // seconds before the limit, bCatchMode_End is set once (the false check guards
                    // it) and its start time is stamped. After the limit, the time-up alert is set
                    // and the mission fails.
                    if (pMissionData.nCatchingInnerItemType == 0)
                    {
                        if (CALVILIO_GameView.bCatchMode_End == false)
                        {
                            if (Time.time - dMissionStrtTime > pMissionData.nTargetCount - 3)
                            {
                                CALVILIO_GameView.bCatchMode_End = true;
                                CALVILIO_GameView.fCatchMode_StartTime = Time.time;
                            }
                        }
                        if (Time.time - dMissionStrtTime > pMissionData.nTargetCount )
                        {
                            CALVILIO_GameView.sAlertText = CALVILIO_Constants.TimeUp;
                            CALVILIO_GameView.nSizeAlertText = CALVILIO_GameView.nSizeTimeUp;
                            setMissionFailedInCatchMode();
                        }
                    }
                    else if (pMissionData.nCatchingInnerItemType == 1)
                    {
                        if (CALVILIO_GameView.bCatchMode_End == false)
                        {
                             // Inner type 1 treats nTargetCount as a distance, compared with
                             // fTotDistTraveled scaled by GAME_TO_REAL_WORLD_DIST_MULTIPLIER. With
                             // a target of 500, a scaled distance of 471 gives -29, which is above
                             // -30, so the end phase is flagged. At 501 the result is positive and
                             // the mission fails.
                             if(PlayerObj.fTotDistTraveled * CALVILIO_Constants.GAME_TO_REAL_WORLD_DIST_MULTIPLIER- pMissionData.nTargetCount > -30)
                            {
                                CALVILIO_GameView.bCatchMode_End = true;
                                CALVILIO_GameView.fCatchMode_StartTime = Time.time;
                            }
                        }
                        if (PlayerObj.fTotDistTraveled * CALVILIO_Constants.GAME_TO_REAL_WORLD_DIST_MULTIPLIER - pMissionData.nTargetCount > 0 )
                        {
                            CALVILIO_GameView.sAlertText = CALVILIO_Constants.DistanceExceed;
                            CALVILIO_GameView.nSizeAlertText = CALVILIO_GameView.nSizeDistanceExceeded;
                            setMissionFailedInCatchMode();
                        }
                    }
                break;

            case 3:
                // The int cast truncates toward zero. With a lifetime of 60 and 59.4 seconds
                // elapsed, 0.6 becomes 0, so the mission fails even though a fraction of a second
                // is left.
                nTimeLeft_in_WordFindingMode = (int)(dLiftTime_of_WordFindingMode - (Time.time - dMissionStrtTime));
                if (nTimeLeft_in_WordFindingMode <= 0)
                {
                    nTimeLeft_in_WordFindingMode = 0;
                    CALVILIO_GameView.sAlertText = CALVILIO_Constants.TimeUp ;
                    CALVILIO_GameView.nSizeAlertText = CALVILIO_GameView.nSizeTimeUp;
                    setMissionFailedInCatchMode();
                }
            break;
                    
            case 4:
                  // The same countdown as type 3, but running out ends the mission normally
                  // instead of failing it. The value is clamped to 0 so it never goes negative.
                  nTimeLeft_in_BringBackMode = (int)(dLifeTime_of_BringBackMode - (Time.time - dMissionStrtTime));
                    if (nTimeLeft_in_BringBackMode <= 0)
                    {
                        bMissionManualEnding = true;
                        nTimeLeft_in_BringBackMode = 0;
                    }
            break;


            case 5:
                // Type 5 needs all three collection categories to pass their own targets, read
                // from column 2 of nMultipleCollectionDatas, each grown by the missing-item margin
                // and rounded up.
                if (nNoOfMulitpleCollObjHeroCrossed[0] >= Mathf.Ceil(pMissionData.nMultipleCollectionDatas[0,2] + (pMissionData.nMultipleCollectionDatas[0,2] * CALVILIO_Constants.fMissionItemMissingProb))  &&
                    nNoOfMulitpleCollObjHeroCrossed[1] >= Mathf.Ceil(pMissionData.nMultipleCollectionDatas[1,2] + (pMissionData.nMultipleCollectionDatas[1,2] * CALVILIO_Constants.fMissionItemMissingProb))  &&
                    nNoOfMulitpleCollObjHeroCrossed[2] >= Mathf.Ceil(pMissionData.nMultipleCollectionDatas[2,2] + (pMissionData.nMultipleCollectionDatas[2,2] * CALVILIO_Constants.fMissionItemMissingProb)))
                {
                    bMissionManualEnding = true;
                }
            break;

            default: 
                    // Any other type ends after 120 seconds, except mission 0, which never ends
                    // here.
                    if (nMissionID != 0 && (Time.time - dMissionStrtTime) > 120 )
                    {
                        bMissionManualEnding = true;
                    }
            break;
        }       
    }


    private void setMissionFailedInCatchMode()
    {
        // Ends the mission as a failure: sets the manual ending and game over, then plays the
        // "looser" state starting 0.3 of the way through its normalized time.
        bMissionManualEnding = true;

        CALVILIO_AnimStatesCntrler.nHeroAnimState = 31;
        CALVILIO_AnimStatesCntrler.HeroAnimator.Play("looser", 0, 0.3f);
        bGameOver = true;

        // The out-of-energy text alert is raised only outside multiplayer, but its start time is
        // stamped in every case.
        if (!CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
        {
            CALVILIO_GameView.bOutOfEnergyTextAlert = true;
        }
        CALVILIO_GameView.fOutOfEnergyTextAlert_StrtTime = Time.time;

        // Remaining objects are destroyed only while the energy meter is still above zero.
        if (PlayerObj.nEnergyMeter > 0 )
        {
            PlayerObj.DestroyAllTypesofObjects(false);
        }

        // If an object is held but cannot be thrown yet, its instance is shrunk to 0.01 scale and
        // the hold state is cleared. ElementAt uses PickedObj_InstanceID as a position in
        // dynObjList, so that ID must be a valid index. Game_LevelUp and gameoverHideItems repeat
        // this block.
        if (!CALVILIO_Hero.bPickdObjCanThrow && CALVILIO_Hero.bThrwObjPicked && CALVILIO_Objects.PickedObj_InstanceID != -1)
        {
            CALVILIO_ObjPlacing.dynObjList.ElementAt(CALVILIO_Objects.PickedObj_InstanceID).transform.localScale = new Vector3(0.01F, 0.01F, 0.01F);
            CALVILIO_Hero.bThrwObjPicked = false;
            CALVILIO_Objects.PickedObj_InstanceID = -1;
        }
        splPower_Hide();

        Hero_shadow_projector.SetActive(true);
        Hero_shadow_projector1.SetActive(false);
        // DistanceExceedCanvas is shown for every failure routed here, including the time-up
        // cases.
        CALVILIO_GameView.DistanceExceedCanvas.SetActive(true);
    }


    void createEndingWall()
    {
        // Builds the gate only when the hero is at least 0.5 into the path, no staged placement
        // has run yet on this path (step 0), and the path is longer than 10.
        if (PlayerObj.fDistFrmStrtPnt >= 0.5f && PartialObjPlacement_curStep == 0 && PlayerObj.pathLength[PlayerObj.currentPathIndex] > 10)
        {
            float distFromCurPath = CALVILIO_Constants.nDistBtwHero_MissionEndGate;
            if (nMissionID < nTutorialLevelCount && !CALVILIO_GameView.bDailyChallenge)//Tutorial Level
            {
                // Tutorial levels put the gate 1 unit before the path end instead of the usual
                // fixed distance.
                distFromCurPath = PlayerObj.pathLength[PlayerObj.currentPathIndex] - 1;
            }

            float laneOffset = 0.4f;
            Vector3 endWallPos, nextPos;
            if (PlayerObj.bTraverseReverse == false)
            {
                // In forward travel, the gate sits at the given distance in lane +0.4, and a point
                // 0.5 closer to the start gives the direction it faces.
                endWallPos = PlayerObj.findPos(PlayerObj.currentPathIndex, distFromCurPath, laneOffset);
                nextPos = PlayerObj.findPos(PlayerObj.currentPathIndex, distFromCurPath - 0.5f, laneOffset);
            }
            else
            {
                // findPos measures from the path start, so in reverse the distance is mirrored: on
                // a path of 40, a distance of 30 becomes 10. The lane offset is also negated, and
                // the facing point is taken 0.5 further from the start.
                distFromCurPath = PlayerObj.pathLength[PlayerObj.currentPathIndex] - distFromCurPath;
                laneOffset = -laneOffset;
                endWallPos = PlayerObj.findPos(PlayerObj.currentPathIndex, distFromCurPath, laneOffset);
                nextPos = PlayerObj.findPos(PlayerObj.currentPathIndex, distFromCurPath + 0.5f, laneOffset);
            }
            // Only the z component of findRotation is used, and it becomes the gate's yaw.
            Vector3 angle = PlayerObj.findRotation(endWallPos, nextPos);

            // The gate is tagged as the mission-failed gate. With playAutomatically off, its
            // Animation waits until Movement plays it near the hero, and Movement then uses that
            // flag as a played marker.
            missionEndWall = (GameObject)Instantiate(CALVILIO_ObjPlacing.EndWall, endWallPos, Quaternion.Euler(0.0f, angle.z, 0.0f));
            missionEndWall.tag = CALVILIO_Constants.Tag_MissionFailedGate;
            missionEndWall.name = "EndGate";
            missionEndWall.GetComponent<Animation>().playAutomatically = false;
        }
    }
    //---------------------MISSION Methods To here-------------------------


    //---------------------Level Up Methods From Here-------------------------
    public bool CanPlayLevelUpSeq()
    {
        // fDistFrmStrtPnt is the distance travelled along the current path in the direction of
        // travel. No level-up sequence is allowed with less than 5 left on the path or less than
        // 1.5 travelled.
        if (PlayerObj.pathLength[PlayerObj.currentPathIndex] - PlayerObj.fDistFrmStrtPnt < 5f
            || PlayerObj.fDistFrmStrtPnt < 1.5f)
        {
            return false;
        }

        // Also refused while the surprise AI exists, its playerAction is not 2, it is on the same
        // path, and it is within 8 units of the hero.
        if ( isSurpriseAiAvailable && CALVILIO_SurpriseAIplayer.SurpriseAI != null &&
                CALVILIO_SurpriseAIplayer.playerAction != 2 &&
                PlayerObj.currentPathIndex == CALVILIO_SurpriseAIplayer.Surprise_PlayerObj.currentPathIndex &&
                Vector3.Distance(player.transform.position, CALVILIO_SurpriseAIplayer.SurpriseAI.transform.position) < 8f)
        {
            return false;
        }
       
        bool playerLevelUpSeq = false;

        // Finds the nearest object ahead in the direction of travel, skipping object types 6, 4
        // and 9. In reverse, each object's distance is mirrored to measure from the path end.
        float checkDist = PlayerObj.fDistFrmStrtPnt;
        int nID = -1;
        float strtpoint = 0;
        List<CALVILIO_ObjInfo> objList = PlayerObj.objDetInGivenPath(PlayerObj.currentPathIndex);
        for (int i = 0; i < objList.Count; i++)
        {
            float curItemDist;
            if (PlayerObj.bTraverseReverse == false)
            {
                curItemDist = objList[i].fDistFrmStrtPnt;
            }
            else
            {
                curItemDist = PlayerObj.pathLength[PlayerObj.currentPathIndex] - objList[i].fDistFrmStrtPnt;
            }

            if (checkDist < curItemDist && objList[i].objType != 6 &&
                objList[i].objType != 4 && objList[i].objType != 9)
            {
                // strtpoint == 0 means nothing has been found yet. This cannot clash with a real
                // object, because checkDist is at least 1.5 here, so any candidate distance is
                // above 0.
                if (strtpoint == 0)
                {
                    strtpoint = curItemDist;
                    nID = i;
                }
                else if (strtpoint > curItemDist)
                {
                    strtpoint = curItemDist;
                    nID = i;
                }
            }
        }

        if (nID != -1)
        {
            // The object's near edge is taken as its distance minus fWidth / 1.5, and the gap to
            // that edge must be more than 8. For example, an object at 30 with width 3 has its
            // edge at 28, so a hero at 18 has a gap of 10 and the check passes. With no object
            // ahead, it passes as well.
            if (strtpoint - (objList[nID].fWidth / 1.5f) - checkDist > 8f)
            {
                playerLevelUpSeq = true;
            }
        }
        else
        {
            playerLevelUpSeq = true;
        }

        if (playerLevelUpSeq)
        {
            // A second check uses pObj.obj after objDetInCurPath refreshes it. Forward travel asks
            // the reverse-path finder with checkDist, and reverse travel asks the forward finder
            // with the mirrored distance.
            PlayerObj.objDetInCurPath(PlayerObj.currentPathIndex);

            if( PlayerObj.bTraverseReverse == false )
            {
                nID = PlayerObj.findNxtObjIdBasedDistinRevPath(checkDist);
            }
            else
            {
                nID = PlayerObj.findNxtObjIdBasedDistinFrwdPath(PlayerObj.pathLength[PlayerObj.currentPathIndex] - checkDist);
            }


            if ( nID != -1)
            {
                strtpoint = PlayerObj.pObj.obj[nID].fDistFrmStrtPnt;
                // The hero's distance is turned into pathLength - (checkDist - 1). On a path of 50
                // with the hero at 20, that gives 31. An object at 35 with width 3 has its edge at
                // 33, so the sequence stays allowed. An object at 32 has its edge at 30, which is
                // below 31, so it is refused.
                checkDist = PlayerObj.pathLength[PlayerObj.currentPathIndex] - ( checkDist - 1 );
                
                if ( strtpoint - (PlayerObj.pObj.obj[nID].fWidth / 1.5f) < checkDist)
                {
                    playerLevelUpSeq = false;
                }
            }
        }

        return playerLevelUpSeq;
    }


    public void Game_LevelUp()
    {
        // Stops the run for the level-up screen. bGameOver and bLevelUp are both set before the
        // screen mode changes.
        bGameOver = true;
        bLevelUp = true;
        
        if (nGameMode == 1 && pMissionData.nMissionType == 1) // For challenge, if you pass anything - mission failed...
        {
            bMissionManualEnding = true;
        }
            
        // Releases a held, not yet throwable object in the same way as the failure path, so it is
        // not left on screen during the level-up sequence.
        if (!CALVILIO_Hero.bPickdObjCanThrow && CALVILIO_Hero.bThrwObjPicked && CALVILIO_Objects.PickedObj_InstanceID != -1)
        {
            CALVILIO_ObjPlacing.dynObjList.ElementAt(CALVILIO_Objects.PickedObj_InstanceID).transform.localScale = new Vector3(0.01F, 0.01F, 0.01F);
            CALVILIO_Hero.bThrwObjPicked = false;
            CALVILIO_Objects.PickedObj_InstanceID = -1;
        }

		CALVILIO_GameView.setScreenMode(20);

        // Stamps fLevelUpStartTime, then picks a lane shift from the AI's lane. AI in the center:
        // the hero shifts left to -fTotalOffsetDeviation. AI at -deviation: the hero shifts right
        // to the center. AI at +deviation: the hero shifts left to the center. fprevOffet keeps
        // the starting offset.
        CALVILIO_Constants.fLevelUpStartTime = Time.time;
        // These are exact float comparisons, so if the AI offset matches none of the three values,
        // no shift flag is set and the hero keeps its lane.
        if (CALVILIO_AIPlayer.AI_offset_Laneoffset == centerOffset)
        {
            bLeftLaneShift = true;
            fprevOffet = offset_Laneoffset;
            fDestinationLaneOffset = -PlayerObj.fTotalOffsetDeviation;
        }
        else if (CALVILIO_AIPlayer.AI_offset_Laneoffset == -PlayerObj.fTotalOffsetDeviation)
        {
            bRightLaneShift = true;
            fprevOffet = offset_Laneoffset;
            fDestinationLaneOffset = centerOffset;
        }
        else if (CALVILIO_AIPlayer.AI_offset_Laneoffset == PlayerObj.fTotalOffsetDeviation)
        {
            bLeftLaneShift = true;
            fprevOffet = offset_Laneoffset;
            fDestinationLaneOffset = centerOffset;
        }

        //--for showing animation of AI moving towards Hero in Level Up Screen
        AIplayerToHeroStrtVecInGameLevelUpScreen = new Vector3(CALVILIO_AIPlayer.AI_Player.transform.position.x - player.transform.position.x,
                                                            CALVILIO_AIPlayer.AI_Player.transform.position.y - player.transform.position.y,
                                                            CALVILIO_AIPlayer.AI_Player.transform.position.z - player.transform.position.z);
        // The start and current vectors both begin as the same normalized direction from the hero
        // to the AI player.
        AIplayerToHeroStrtVecInGameLevelUpScreen.Normalize();
        AIplayerToHeroCurVecInGameLevelUpScreen = new Vector3(CALVILIO_AIPlayer.AI_Player.transform.position.x - player.transform.position.x,
                                                            CALVILIO_AIPlayer.AI_Player.transform.position.y - player.transform.position.y,
                                                            CALVILIO_AIPlayer.AI_Player.transform.position.z - player.transform.position.z);
        AIplayerToHeroCurVecInGameLevelUpScreen.Normalize();

        removeCoinAnimationDatas();
        // The global speed multiplier is dropped to its minimum, coin animation data is removed
        // and special powers are hidden.
        CALVILIO_Constants.fGlobal_Spd_Multiplier = CALVILIO_Constants.fGlobal_Spd_Multiplier_Min;
        splPower_Hide();

        ReducingPlayerAlphaWhileUsingUseKey(true);
    }

    #region LevelUpMethods

    private void GameOver_AnimationSelection(int flag = -1)
    {
        // Sets anim state 7 and game over. In mission mode outside daily challenge and
        // multiplayer, missions 3 and 4 also mark the manual ending.
        CALVILIO_AnimStatesCntrler.nHeroAnimState = 7;

        bGameOver = true;

        if(nGameMode == 1 && !CALVILIO_GameView.bDailyChallenge && !CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode )
        {
            if(nMissionID == 3 || nMissionID == 4 )
            { 
                  bMissionManualEnding = true;
            }
        }

        // While the out-of-energy text alert is up, no death animation is chosen and state 7
        // stays. Otherwise flag 1, 2 or 3 plays an animation directly, and any other flag,
        // including the default -1, sets state 5 instead.
        if(!CALVILIO_GameView.bOutOfEnergyTextAlert )
        {
            switch ( flag ) {
                case 1 :
                    CALVILIO_AnimStatesCntrler.HeroAnimator.Play("FallBack", 0);
                break;
                case 2 :
                    CALVILIO_AnimStatesCntrler.HeroAnimator.Play("360SpinDeath", 0);
                break;
                case 3 :
                    CALVILIO_AnimStatesCntrler.HeroAnimator.Play("RunToStop", 0);
                break;
                default:
                    CALVILIO_AnimStatesCntrler.nHeroAnimState = 5;
                break;
            }            
        }

        // Cleanup runs on every path through this method, whichever animation was chosen.
        gameoverHideItems();
    }
    
    private void gameoverHideItems()
    {
        // Unlike the completion and failure paths, both shadow projectors are switched off here.
        Hero_shadow_projector.SetActive(false);
        Hero_shadow_projector1.SetActive(false);

        if( !CALVILIO_Hero.bPickdObjCanThrow && CALVILIO_Hero.bThrwObjPicked && CALVILIO_Objects.PickedObj_InstanceID != -1)
        {
            CALVILIO_ObjPlacing.dynObjList.ElementAt(CALVILIO_Objects.PickedObj_InstanceID).transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            CALVILIO_Hero.bThrwObjPicked = false;
            CALVILIO_Objects.PickedObj_InstanceID = -1;
        }
        splPower_Hide();
    }

    #endregion

    //---------------------Level Up Methods To Here-------------------------

    /// <summary>
    /// Movements.
    /// </summary>
    public void Movement()
    {
        // On a path, the hero advances, then at most one of three actions runs: staged object
        // placement, building the end wall, or playing the end wall animation.
        if (!PlayerObj.bMovingFinishdInPath)
        {
            PlayerMovement();

            // Placement runs only with AI action state 0, steps left, and no manual ending, and
            // only in one of these modes: chase with AI energy above 0.1, mission mode past
            // mission 3 except mission 13, daily challenge, or multiplayer.
            if (nAIPlayerActionState == 0 && 
                PartialObjPlacement_curStep < CALVILIO_Constants.PartialObjPlacement_MaxStep &&
                !bMissionManualEnding && 
                ((nGameMode == 0 && CALVILIO_AIPlayer.AI_PlayerObj.nEnergyMeter > 0.1f) ||
                    (nGameMode == 1 && nMissionID > 3 && nMissionID != 13) || 
                    CALVILIO_GameView.bDailyChallenge || CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode))
            {
                PartialObjPlacementTechnique();
            }
			else if (bMissionManualEnding && missionEndWall == null)
			{
                // createEndingWall may refuse, for example while still in the first 0.5 of the
                // path, in which case this branch tries again on the next call.
                createEndingWall();
			}
			else if (bMissionManualEnding && missionEndWall != null &&
				        CALVILIO_Constants.nDistBtwHero_MissionEndGate - 3.5f < PlayerObj.fDistFrmStrtPnt &&
				        !missionEndWall.GetComponent <Animation>().playAutomatically)
			{
				// Plays once, when the hero passes nDistBtwHero_MissionEndGate - 3.5 into the
				// path. Setting playAutomatically to true then blocks this branch from replaying
				// it.
				missionEndWall.GetComponent <Animation>().Play();
				missionEndWall.GetComponent <Animation>().playAutomatically = true;
                playSound(34, 1.0f, false);
			}
		}
        else
        {
            // On the first call between paths, the four curve points are cached. The new path's
            // waypoints at currentPoint and the next one in travel direction become the curve's
            // end and its tangent point. The old path's last and before-last points, stored by
            // PlayerMovement, are read from pointPos.
            if (!bSelectDataFrMovingBWPath)
            {
                if (PlayerObj.bTraverseReverse == false)
                {
                    PlayerObj._nextPos = PlayerObj.waypoints[PlayerObj.currentPoint].position;
                    PlayerObj._nextToTarPos = PlayerObj.waypoints[PlayerObj.currentPoint + 1].position;

                    pathIDFrFindingPosBasedGivenDist = PlayerObj.currentPathIndex;
                    StrtPosIDFrFindingPosBasedGivenDist = PlayerObj.currentPoint;
                }
                else
                {
                    PlayerObj._nextPos = PlayerObj.waypoints[PlayerObj.currentPoint - 1].position;
                    PlayerObj._nextToTarPos = PlayerObj.waypoints[PlayerObj.currentPoint - 2].position;

                    pathIDFrFindingPosBasedGivenDist = PlayerObj.currentPathIndex;
                    StrtPosIDFrFindingPosBasedGivenDist = PlayerObj.currentPoint - 1;
                }

                PlayerObj._prevPos.x = PlayerObj.pointPos[PlayerObj.prevPathID_BeforeLastPointID[0, 0], PlayerObj.prevPathID_BeforeLastPointID[0, 1], 0];
                PlayerObj._prevPos.y = PlayerObj.pointPos[PlayerObj.prevPathID_BeforeLastPointID[0, 0], PlayerObj.prevPathID_BeforeLastPointID[0, 1], 1];
                PlayerObj._prevPos.z = PlayerObj.pointPos[PlayerObj.prevPathID_BeforeLastPointID[0, 0], PlayerObj.prevPathID_BeforeLastPointID[0, 1], 2];

                PlayerObj._curPos.x = PlayerObj.pointPos[PlayerObj.prevPathID_LastPointID[0, 0], PlayerObj.prevPathID_LastPointID[0, 1], 0];
                PlayerObj._curPos.y = PlayerObj.pointPos[PlayerObj.prevPathID_LastPointID[0, 0], PlayerObj.prevPathID_LastPointID[0, 1], 1];
                PlayerObj._curPos.z = PlayerObj.pointPos[PlayerObj.prevPathID_LastPointID[0, 0], PlayerObj.prevPathID_LastPointID[0, 1], 2];

                bSelectDataFrMovingBWPath = true;
            }

            // MovingInBetweenPath returns false only on arrival, and it clears
            // bMovingFinishdInPath at the same time, so this setup block runs once per arrival on
            // a new path.
            if (!MovingInBetweenPath(PlayerObj._curPos, PlayerObj._nextPos, PlayerObj._prevPos, PlayerObj._nextToTarPos) && !PlayerObj.bMovingFinishdInPath)
            {
                bSelectDataFrMovingBWPath = false;

                // Closes the late-turn window now that the hero has reached the new path.
                bHeroPathSelctionUptoReachAnotherPathEndFinishd = true;



                bTurning = false; 
                bSplTurning = false;
                nCoinSoundIdx = 0;


                // Restarts staged placement. The step spacing is 40% of the path length divided by
                // MaxStep: on a 50-long path with MaxStep 5, steps fall every 4 units, up to 20.
                PartialObjPlacement_curStep = 0;
                PartialObjPlacement_MinDist = (PlayerObj.pathLength[PlayerObj.currentPathIndex] * 0.4f) / CALVILIO_Constants.PartialObjPlacement_MaxStep;

                PlayerObj.pObj.ObjListInCurPathOfHero = PlayerObj.objDetInGivenPath(PlayerObj.currentPathIndex);
                PlayerObj.pObj.nPathID = PlayerObj.currentPathIndex;

                // The ambient sound is placed at the middle point of the new path and runs for
                // half the path length minus 2. It plays only when nSound is 0, and the clip and
                // volume depend on pathLocation and on certain path IDs.
                int middle = PlayerObj.pointCount[PlayerObj.currentPathIndex] / 2;
                Vector3 pathCenter = new Vector3(
                    PlayerObj.pointPos[PlayerObj.currentPathIndex, middle, 0],
                    PlayerObj.pointPos[PlayerObj.currentPathIndex, middle, 1],
                    PlayerObj.pointPos[PlayerObj.currentPathIndex, middle, 2]
                    );
                float initPlay = 8f;
                float duration = PlayerObj.pathLength[PlayerObj.currentPathIndex] / 2 - 2.0f;
                if (nSound == 0)
                {
                    if (PlayerObj.pathLocation[PlayerObj.currentPathIndex] == 1)
                    {
                        playEnvironmentSound(14, 0, pathCenter, 1f, true, true, initPlay, duration);
                    }
                    else if (PlayerObj.pathLocation[PlayerObj.currentPathIndex] == 3)
                    {
                        if ( PlayerObj.currentPathIndex == 20 ||
                            PlayerObj.currentPathIndex == 24 ||
                            PlayerObj.currentPathIndex == 16  )
                        {
                            playEnvironmentSound(15, 0, pathCenter, 0.2f, true, true, initPlay, duration); 
                        }
                        else
                        {
                            playEnvironmentSound(13, 0, pathCenter, 0.2f, true, true, initPlay, duration);
                        }
                    }
                    else if (PlayerObj.pathLocation[PlayerObj.currentPathIndex] == 2)
                    {
                        playEnvironmentSound(18, 0, pathCenter, 0.1f, true, true, initPlay, duration);
                    }
                }

                // Tutorial missions 1 and 2 adjust object placement on the paths next to the new
                // one.
                if (nGameMode == 1 && nMissionID < nTutorialLevelCount  && !CALVILIO_GameView.bDailyChallenge )
                {
                    if (nMissionID == 1 || nMissionID == 2 )
                    {
                        PlayerObj.tutorial_ObjPlacing_AdjPath(nMissionID, PlayerObj.currentPathIndex, PlayerObj.bTraverseReverse);
                    }
                }
                
                // The Heroine object is hidden on each new path, except in mission mode with
                // mission type 4.
                if (Heroine != null && Heroine.activeSelf )
                {
                    if( !(nGameMode == 1 && pMissionData.nMissionType == 4))
                    {
                        Heroine.SetActive(false);
                    }
                }

                // In reverse travel, objects with objID 908 or 909 are matched to spawned special
                // powers by x and z position, with y fixed at 0.1. Each match is turned 180
                // degrees in yaw, and the new angle is written to the stored placement's objRot.z.
                // Unity's Vector3 == compares approximately, and each loop stops at its first
                // match.
                if (PlayerObj.bTraverseReverse == true)
                {
                    for (int k = 0; k < PlayerObj.pObj.ObjListInCurPathOfHero.Count; k++)
                    {
                        if (PlayerObj.pObj.ObjListInCurPathOfHero[k].objType == 9)
                        {
                            if (PlayerObj.pObj.ObjListInCurPathOfHero[k].objID == 908 ||
                                    PlayerObj.pObj.ObjListInCurPathOfHero[k].objID == 909)
                            {
                                for (int i = 0; i < CALVILIO_ObjPlacing.splPowersInstanceList.Count; i++)
                                {
                                    if (CALVILIO_ObjPlacing.splPowersInstanceList.ElementAt(i) != null)
                                    {
                                        Vector3 curDevilishRotPos = new Vector3(CALVILIO_ObjPlacing.splPowersInstanceList.ElementAt(i).transform.position.x, 0.1f, CALVILIO_ObjPlacing.splPowersInstanceList.ElementAt(i).transform.position.z);
                                        Vector3 declaredDevilishRotPos = new Vector3(PlayerObj.pObj.ObjListInCurPathOfHero[k].ObjPos.x, 0.1f, PlayerObj.pObj.ObjListInCurPathOfHero[k].ObjPos.z);
                                        if (curDevilishRotPos == declaredDevilishRotPos)
                                        {
                                            float devilishRotZ = CALVILIO_ObjPlacing.splPowersInstanceList.ElementAt(i).transform.rotation.eulerAngles.y - 180f;
                                            CALVILIO_ObjPlacing.splPowersInstanceList.ElementAt(i).transform.rotation =
                                                    Quaternion.Euler(new Vector3(CALVILIO_ObjPlacing.splPowersInstanceList.ElementAt(i).transform.rotation.eulerAngles.x,
                                                                        devilishRotZ,
                                                                        CALVILIO_ObjPlacing.splPowersInstanceList.ElementAt(i).transform.rotation.eulerAngles.z));

                                            for (int j = 0; j < PlayerObj.pObj.splPowersObj_PlacedDetails.Count; j++)
                                            {
                                                Vector3 curDevilishRotPosFrom_DataBase = new Vector3(PlayerObj.pObj.splPowersObj_PlacedDetails[j].ObjPos.x, 0.1f, PlayerObj.pObj.splPowersObj_PlacedDetails[j].ObjPos.z);
                                                if (curDevilishRotPos == curDevilishRotPosFrom_DataBase) //Add in the database...
                                                {
                                                    PlayerObj.pObj.splPowersObj_PlacedDetails[j].objRot.z = devilishRotZ;
                                                    break;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                }
                            }

                        }
                    }
                }

                // nHeroAdjPath is rebuilt with the new path's three adjacent path IDs, at indexes
                // 0 to 2.
                nHeroAdjPath.Clear();
                for (int i = 0; i < 3; i++)
                {
                    nHeroAdjPath.Add(PlayerObj.getAdjPathID(PlayerObj.currentPathIndex, PlayerObj.bTraverseReverse, i));
                }
                
                // In chase mode, special powers are placed at most once per
                // splPowers_Chase_Interval, measured from splPowers_Chase_LastPlacedTime.
                if (CALVILIO_GameView.pHero.nGameMode == 0 && Time.time - CALVILIO_Constants.splPowers_Chase_LastPlacedTime > CALVILIO_Constants.splPowers_Chase_Interval)
                {
                    PlayerObj.splPowersInfoSelection_Chase(PlayerObj.currentPathIndex);
                }
                PlayerObj.ShowGiven_Streets(PlayerObj.currentPathIndex, PlayerObj.bTraverseReverse, true);
            }


            // Until the hero reaches the new path, each call gives a late turn input the chance to
            // re-pick the next path.
            if (!bHeroPathSelctionUptoReachAnotherPathEndFinishd)
            {
                pathSelctionUptoReachAnotherPathEnd();
            }
        }
	}

    /// <summary>
    /// Runs the hero speed * deltaTime along its path in its lane, and moves the target waypoint
    /// on as it is passed (currentPoint going forward, currentPoint - 1 in reverse). At the path
    /// end the next path is chosen from the turn input, else straight on, left or right, and
    /// bMovingFinishdInPath starts the move between the paths.
    /// </summary>
    public void PlayerMovement()
    {
        int pid = PlayerObj.currentPathIndex;
        float fStep = PlayerObj.speed * Time.deltaTime;
        // The distance is clamped to the path length, so any overshoot at the end is dropped and
        // not carried onto the next path. fPathDist converts it to a distance from the path start,
        // mirrored in reverse.
        PlayerObj.fDistFrmStrtPnt = Mathf.Min(PlayerObj.fDistFrmStrtPnt + fStep, PlayerObj.pathLength[pid]);
        PlayerObj.fTotDistTraveled += fStep;
        float fPathDist = PlayerObj.bTraverseReverse ? PlayerObj.pathLength[pid] - PlayerObj.fDistFrmStrtPnt : PlayerObj.fDistFrmStrtPnt;

        int nTarget = PlayerObj.bTraverseReverse ? PlayerObj.currentPoint - 1 : PlayerObj.currentPoint;
        float fTargetDist = PlayerObj.objDistFrmStrtPoint(pid, nTarget, PlayerObj.waypoints[nTarget].position);
        // A target counts as passed once the hero's distance from the start goes beyond it in the
        // direction of travel (at or below it in reverse). Only one waypoint advances per call,
        // even if a large step passes several.
        if (PlayerObj.bTraverseReverse ? fPathDist <= fTargetDist : fPathDist >= fTargetDist)
        {
            PlayerObj.bTargetReached = true;
            // The last waypoint in the direction of travel (0 in reverse, pointCount - 1 forward)
            // sets bTotalTarReached instead of advancing the target.
            if (PlayerObj.bTraverseReverse ? nTarget == 0 : nTarget == PlayerObj.pointCount[pid] - 1)
            {
                PlayerObj.bTotalTarReached = true;
            }
            else
            {
                PlayerObj.currentPoint += PlayerObj.bTraverseReverse ? -1 : 1;
                PlayerObj.noOfTargetReached++;
            }
        }

        // Shifts the position history. The lane offset is negated in reverse, as in
        // createEndingWall.
        playerbeforePrevPos = PlayerprevPos;
        PlayerprevPos = PlayerCurPos;
        PlayerCurPos = PlayerObj.findPos(pid, fPathDist, PlayerObj.bTraverseReverse ? -offset_Laneoffset : offset_Laneoffset);
        player.transform.position = PlayerCurPos;
        // The hero faces along its last step. LookAt is skipped when the position has not changed,
        // so a zero direction is never used.
        if (PlayerCurPos != PlayerprevPos)
        {
            player.transform.LookAt(PlayerCurPos + (PlayerCurPos - PlayerprevPos));
        }

        if (PlayerObj.bTotalTarReached)
        {
            // The last and before-last waypoint indexes in the direction of travel. Movement later
            // reads them to build the curve onto the next path.
            int nLast = PlayerObj.bTraverseReverse ? PlayerObj.currentPoint - 1 : PlayerObj.currentPoint;
            int nBefore = PlayerObj.bTraverseReverse ? PlayerObj.currentPoint : PlayerObj.currentPoint - 1;
            PlayerObj.prevPathIndex = pid;
            PlayerObj.bTravRevFrPrevPath = PlayerObj.bTraverseReverse;
            // The paths at the junction just passed: read while a turn there can still be taken.
            PlayerObj.nAdjpathToCurPath.Clear();
            for (int i = 0; i < 3; i++)
            {
                PlayerObj.nAdjpathToCurPath.Add(PlayerObj.getAdjPathID(pid, PlayerObj.bTravRevFrPrevPath, i));
            }
            PlayerObj.prevPathID_LastPointID[0, 0] = PlayerObj.prevPathID_BeforeLastPointID[0, 0] = pid;
            PlayerObj.prevPathID_LastPointID[0, 1] = nLast;
            PlayerObj.prevPathID_BeforeLastPointID[0, 1] = nBefore;
            // Tries the user's turn first, then inputs 0, 1 and 2, stopping at the first path
            // found. If nUserInput is already 0, that input is tried twice. If nothing is found,
            // the hero stays at the path end and this repeats on the next call.
            int[] inputs = { nUserInput, 0, 1, 2 };
            bNxtPathAvail = false;
            for (int i = 0; i < inputs.Length && !bNxtPathAvail; i++)
            {
                bNxtPathAvail = PlayerObj.findNearstPath(pid, PlayerObj.waypoints[nBefore].position, PlayerObj.waypoints[nLast].position, inputs[i], true);
            }
            if (bNxtPathAvail)
            {
                PlayerObj.bMovingFinishdInPath = true;
                bHeroPathSelctionUptoReachAnotherPathEndFinishd = false;
                // Starts the curve between paths at its beginning. The turn input is then cleared
                // whether or not a path was found.
                fDistBw2Points = 0;
            }
            nUserInput = 0;
        }
    }

    /// <summary>
    /// Moves the hero on the curve from the old path's end (cur) to the new path's start (next);
    /// prev and nextToTar shape it. Returns true while on the way; on arrival the hero is on the
    /// new path, bMovingFinishdInPath is cleared and false is returned.
    /// </summary>
    public bool MovingInBetweenPath(Vector3 cur, Vector3 next, Vector3 prev, Vector3 nextToTar)
    {
        // The step counts toward both the curve and the total distance. The curve ends once the
        // travelled distance reaches the straight-line distance from cur to next, not the curve's
        // true length.
        fDistBw2Points += PlayerObj.speed * Time.deltaTime;
        PlayerObj.fTotDistTraveled += PlayerObj.speed * Time.deltaTime;
        PlayerprevPos = PlayerCurPos;
        if (fDistBw2Points < Vector3.Distance(cur, next))
        {
            PlayerCurPos = PlayerObj.CurvePoints(prev, cur, next, nextToTar, fDistBw2Points);
            player.transform.position = PlayerCurPos;
            if (PlayerCurPos != PlayerprevPos)
            {
                player.transform.LookAt(PlayerCurPos + (PlayerCurPos - PlayerprevPos));
            }
            return true;
        }
        // On arrival, the hero snaps to the start of the new path and the distance on it resets to
        // 0. currentPoint moves one step in the direction of travel, and the target flags are
        // cleared so PlayerMovement takes over.
        PlayerCurPos = next;
        player.transform.position = next;
        fDistBw2Points = 0;
        PlayerObj.fDistFrmStrtPnt = 0;
        PlayerObj.currentPoint += PlayerObj.bTraverseReverse ? -1 : 1;
        PlayerObj.bTargetReached = PlayerObj.bTotalTarReached = false;
        PlayerObj.bMovingFinishdInPath = false;
        return false;
    }

    private void PartialObjPlacementTechnique()
    {
        // Past MaxStep × MinDist (40% of the path), every remaining step up to and including
        // MaxStep is placed at once, leaving curStep at MaxStep. Otherwise, one step is placed
        // when the hero reaches curStep × MinDist: with MinDist 4 and the hero at 9, step 2 (due
        // at 8) is placed and curStep becomes 3.
        if (PlayerObj.fDistFrmStrtPnt > PartialObjPlacement_MinDist * CALVILIO_Constants.PartialObjPlacement_MaxStep)
        {
            for (int i = PartialObjPlacement_curStep; i <= CALVILIO_Constants.PartialObjPlacement_MaxStep; i++)
            {
                PartialObjPlacement_curStep = i;
                PlayerObj.objplaceInfo(PartialObjPlacement_curStep);
            }
        }
        else if (PlayerObj.fDistFrmStrtPnt >= PartialObjPlacement_curStep * PartialObjPlacement_MinDist)
        {
            PlayerObj.objplaceInfo(PartialObjPlacement_curStep);
            PartialObjPlacement_curStep++;
        }
    }

    private void pathSelctionUptoReachAnotherPathEnd()
    {
        // The late-turn window stays open only while the hero is within the first half of the
        // straight line from the old path's end to the new path's start.
        if (Vector3.Distance(PlayerObj._curPos, PlayerCurPos) < Vector3.Distance(PlayerObj._curPos, PlayerObj._nextPos) * 0.5f)
        {
            // A turn input of 1 or 2 counts only if that adjacent path exists (not -1) and is not
            // the path already chosen.
            if ((nUserInput == 1 && PlayerObj.nAdjpathToCurPath[1] != -1 && PlayerObj.nAdjpathToCurPath[1] != PlayerObj.currentPathIndex) ||
                    (nUserInput == 2 && PlayerObj.nAdjpathToCurPath[2] != -1 && PlayerObj.nAdjpathToCurPath[2] != PlayerObj.currentPathIndex))
            {
                Vector3 center = new Vector3(PlayerObj.pointPos[PlayerObj.prevPathIndex, PlayerObj.prevPathID_LastPointID[0, 1], 0],
                                    PlayerObj.pointPos[PlayerObj.prevPathIndex, PlayerObj.prevPathID_LastPointID[0, 1], 1],
                                    PlayerObj.pointPos[PlayerObj.prevPathIndex, PlayerObj.prevPathID_LastPointID[0, 1], 2]);
                Vector3 prev = new Vector3(PlayerObj.pointPos[PlayerObj.prevPathIndex, PlayerObj.prevPathID_BeforeLastPointID[0, 1], 0],
                                    PlayerObj.pointPos[PlayerObj.prevPathIndex, PlayerObj.prevPathID_BeforeLastPointID[0, 1], 1],
                                    PlayerObj.pointPos[PlayerObj.prevPathIndex, PlayerObj.prevPathID_BeforeLastPointID[0, 1], 2]);

                // The next path is searched again from the old path's last two points, unless
                // bCanTurnDisable blocks it, in which case bTurning is just cleared.
                if (!bCanTurnDisable())
                {
                    bNxtPathAvail = PlayerObj.findNearstPath(PlayerObj.prevPathIndex, prev, center, nUserInput, true);
                    nUserInput = 0;
                }
                else
                {
                    bTurning = false;
                }

                // Restarts the move between paths. The cleared bSelectDataFrMovingBWPath makes
                // Movement cache the new curve points on its next call, and fDistBw2Points starts
                // at 0.2 so the new curve begins slightly in.
                PlayerObj.bMovingFinishdInPath = true;
                bSelectDataFrMovingBWPath = false;

                bHeroPathSelctionUptoReachAnotherPathEndFinishd = true;

                fDistBw2Points = 0.2f;
            }
        }
        else
        {
            // Past halfway, the window closes for the rest of this move between paths.
            bHeroPathSelctionUptoReachAnotherPathEndFinishd = true;
        }
    }
}
