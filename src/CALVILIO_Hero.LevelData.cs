/*
 * Prepares the hero side of a new round. setLevelData first puts the per-round state from the
 * previous run back to its starting values, then sets the start path, mission rules, robber
 * placement and HUD for the current nGameMode. Last, it places the hero on its start waypoint and
 * seeds the object-placement parameters. In mission mode the level record comes from
 * daily-challenge storage, the multiplayer loader, fixed tutorial settings, or the level
 * generator, and tutorial, generated and daily records are saved on first play so retries reuse
 * them. The mission-mode tail copies the record's probabilities into CALVILIO_Constants for the
 * placement code; Endless_Mode_DataSel reloads both runners' base parameters for daily challenges
 * and regular single-player missions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Collections;
using UnityEngine;
using CALVILIO_Constants_Names;
using UnityEngine.SocialPlatforms;
using Stores;
using DG.Tweening;
using UnityEngine.UI;
using Photon.Pun;
using Photon.Realtime;
using ExitGames.Client.Photon;
using Hashtable = ExitGames.Client.Photon.Hashtable;
using TMPro;
using Facebook.Unity;

/// <summary>
/// Tutorial mission IDs used as case labels in the tutorial switch of setLevelData. No member has
/// the value 2, so the ball-kicking tutorial is matched by the literal case 2. Completed_Msg is not
/// referenced in this file.
/// </summary>
enum TutorialInfo { BreakeInChalReject = 0, PurseCollecting = 1, RobberChasing = 3, ObstacleCrossing = 4, Completed_Msg = 9 };


public partial class CALVILIO_Hero : MonoBehaviour, CALVILIO_PurchaseFlowListner
{
    /// <summary>
    /// Both runners go back to their base parameters (the hero's and the robber's data rows)
    /// before the mode's own setup adjusts them.
    /// </summary>
    void Endless_Mode_DataSel()
    {
        HeroParametersSel();
        // A negative nAIPlayerIndex skips the robber's row, so only the hero's parameters are
        // reloaded.
        if (nAIPlayerIndex >= 0)
        {
            AIParametersSel(nAIPlayerIndex);
        }
    }

    /// <summary>
    /// Builds all state for a round and must run before play starts. It depends on nGameMode,
    /// bRestart and bRobbingSceneFinished being set by the caller. Order matters: the resets come
    /// first, the mode switch then fixes nGameStrtPath, nGameStrtPoint and bTraverseReverse, and
    /// only after that can PathInit, the distance sums and the object placement run, because they
    /// read those start values and the constants the switch copied. missionNum is used only in
    /// mission mode; its default of -1 leaves chase mode unaffected.
    /// </summary>
    public void setLevelData(int missionNum = -1)
    {
        // Sets the difficulty speed band. A single-player round starts at 0.85 within 0.65–1.25,
        // and a multiplayer round starts at 1 within 0.85–1.4. Single-player missions replace the
        // current value further down with Mission_Spd_Adjustments_DecOnRetry, so in multiplayer
        // the current value stays at 1 and speeds are not scaled by difficulty.
        if (!CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
        {
            CALVILIO_Constants.fDiffSpd_CurVal_Mission = 0.850f;
            CALVILIO_Constants.fDiffSpd_MinVal_Mission = 0.650f;
            CALVILIO_Constants.fDiffSpd_MaxVal_Mission = 1.25f;
        }
        else
        {
            CALVILIO_Constants.fDiffSpd_CurVal_Mission = 1f;
            CALVILIO_Constants.fDiffSpd_MinVal_Mission = 0.85f;
            CALVILIO_Constants.fDiffSpd_MaxVal_Mission = 1.4f;
        }

        CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bEndlessRunModeGameover = false;

        // For example, missionNum 4 gives nLastLoadedLevel 5, and the default -1 gives 0.
        nLastLoadedLevel = 1 + missionNum;

        /******** For all modes of game ****/

        CALVILIO_GameView.bMapButtonAnim = false;

        // Lets the watch-video offer on the save-me screen appear once again in the new round.
        SaveMeScript.canShowWatchVideoOnce = true;

        if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
            CALVILIO_GameView.bOutOfEnergyTextAlert = false;

        // The path-placement counters and last-placed distances are reset so item spacing from the
        // previous round does not carry over into the new one. The health spacing restarts from
        // NormalHealthDistance, and the last health ID restarts from a fixed value.
        CALVILIO_PathInfo.totalPlacedBottleCount = 0;
        CALVILIO_PathInfo.totalPlacedBallCount = 0;
        CALVILIO_PathInfo.totalPlacedHealthCount = 0;
        CALVILIO_PathInfo.totalPlacedSmallHealthCount = 0;
        CALVILIO_PathInfo.totalPlacedNormalHealthCount = 0;
        CALVILIO_PathInfo.lastPlacedBottleDist = 1;
        CALVILIO_PathInfo.lastPlacedBallDist = 1;
        CALVILIO_PathInfo.lastPlacedHealthDist = 1;
        CALVILIO_PathInfo.DistFromPrevHealth = CALVILIO_Constants.NormalHealthDistance;
        CALVILIO_PathInfo.prevPlacedHealthID = 902;

        isSurpriseAiAvailable = false;
        // Input queued in the previous round is dropped here, so no buffered swipe or tap replays
        // at the start of the new round.
        userInputQueue.Clear();
        nUserInput = 0;

        // Coin and bezier animations still in flight are discarded. The group timer and the UI
        // element count are zeroed so a new animation group starts from an empty state.
        removeCoinAnimationDatas();

        fGameoverAnimTime = 0;

        bEnergyItemsAnimation = false;

        pBezierAnimation.Clear();
        pBezierAnimation_Group.Clear();
        fBezierGroupAnimTime = 0f;
        nBezierAnimUIelementCount = 0;

        // Starts the round unpaused and not over, with a next path available and no movement
        // between paths pending.
        bPauseButton = false;
        bGameOver = false;
        bNxtPathAvail = true;
        bSelectDataFrMovingBWPath = false;
        PlayerObj.bMovingFinishdInPath = false;

        /*** LANE MOVEMENT ***/

        /* towards left offset is -ve and towards right offset +ve */
        centerOffset = 0;

        fLaneTempOffset = 0;
        fDestinationLaneOffset = 0;

        // The lane offset starts at the centre, where negative values are to the left and positive
        // values to the right. The previous offset gets the same value so the first frame sees no
        // lane change.
        offset_Laneoffset = centerOffset;

        fprevOffet = offset_Laneoffset;
        initAccDiff = 10000f;

        // Tilt control is switched off and its stored angle and range are zeroed; it stays off
        // until something enables it again.
        bAcceleroMeterEnabled = false;
        fInitAccAngle = 0;
        fMinAccRange = 0;
        fMaxAccRange = 0;

        // All turning and lane-shift flags start false, so the hero runs straight along the path
        // until new input arrives.
        bTurning = false;

        bLeftLaneShift = false;
        bRightLaneShift = false;

        bSplTurning = false;
        /** USE KEY  START **/

        CALVILIO_Constants.useKeyLifeStartTime = -100;

        // The use-key state (alpha fade, resume and key use) is cleared, along with the countdown
        // start times that go with it.
        bReduceAlpha = false;
        bCanResume = false;
        bUseKey = false;

        CALVILIO_Constants.fResumeCountDownStartTime = 0;
        CALVILIO_Constants.fUseKeyCountDownStrtTime = 0;

        CALVILIO_Constants.fPauseScreenStrtTime = 0;
        // Reviving costs one key again at the start of each round.
        CALVILIO_Constants.nNoOfKeysToRevive = 1;

        /**** USE KEY END ****/
        fDistBw2Points = 0;
        // The scores start at zero. nStar_Current starts at -1 rather than 0, which is the same
        // "nothing earned" marker the saved level records use in nLevelStarCount.
        nScore_Current = 0;
        nScore_Coin_Chase = 0;
        nStar_Current = -1;

        // The chase score display starts by showing "0". Its 0.25 total time is the span that
        // fDispChaseScoreTime is measured against.
        fDispChaseScoreTime = 0;
        sDispChaseScore = "0";
        fDispChaseScoreTotTime = 0.25f;

        // The travelled distance and the hero's scale are reset, so an effect that changed the
        // scale in the last round does not persist.
        PlayerObj.fTotDistTraveled = 0;
        player.transform.localScale = new Vector3(1f, 1f, 1f);


        // The kicked and picked object IDs are set to -1 both on the hero's object record and in
        // the shared CALVILIO_Objects fields, so the two records agree that no object is held or
        // kicked.
        PlayerObj.pObj.kickObjId = -1;
        CALVILIO_Objects.kickObj_InstanceID = -1;


        PlayerObj.pObj.PickObjId = -1;
        CALVILIO_Objects.PickedObj_InstanceID = -1;

        CALVILIO_Objects.ThrowObj_Placed_Pos = Vector3.zero;

        // The kick and throw flags go back to their idle values: nothing is flying or moving, but
        // kick and throw objects are allowed to move again (bKickobjCanMove and bThrowObjCanMove
        // are true).
        bkickObjFly = false;
        bKickObjMoving = false;
        bKickobjCanMove = true;
        bKickWithinAnimRange = false;
        bKickAnimCanEnable = false;
        bKickAnimMissed = false;
        bLevelUp = false;



        bThrwObjPicked = false;
        bPickdObjCanThrow = false;
        bThrowObjCanMove = true;
        bThrowObjMoving = false;

        bPickObjSelected = false;

        // The robber's action state and the game-over animation counter start at zero for the new
        // round.
        nAIPlayerActionState = 0;

        CALVILIO_AnimStatesCntrler.nGameOverAnimFinshd = 0;

        // Energy and health use a 0–1 scale, so 1 is full and is shown as 100%. Mission types that
        // set a start energy overwrite these values further down.
        PlayerObj.nEnergyMeter = 1;
        CALVILIO_Constants.nNoOfCollectedCoins = 0;
        CALVILIO_GameView.nHealth_hero = 1.00f;

        lastCollidedCoinPosition = Vector3.zero;
        bHeroPathSelctionUptoReachAnotherPathEndFinishd = true;
        // The current, previous and next energy values are set equal, so no energy change is
        // interpolated at the start of the round.
        PlayerObj.nEnergyMeterNext = PlayerObj.nEnergyMeterPrev = PlayerObj.nEnergyMeter = 1f;
        PlayerObj.bEnergyMeterChangesinBezier = false;
        PlayerObj.fTimeForEnergyMeterChanges = 0f;

        // The low-energy warning and the direction-map blink are turned off, together with their
        // start times.
        CALVILIO_GameView.bLowEnergy_Hero = false;
        CALVILIO_GameView.fLowEnergy_Hero_StrtTime = 0;


        CALVILIO_GameView.bDirMapBlink = false;
        CALVILIO_GameView.fDirMapBlink_StartTime = 0;

        fEndlessBag_offset_inPicking = 0;

        // A fresh array with one slot per waypoint path holds the per-path item placement times.
        // Because it is newly allocated, every path starts with a time of zero.
        PlayerObj.collItemPlacdTimeInPath = new float[SWS.WaypointManager.Paths.Count];

        bMissionCompleted = false;
        bMissionManualEnding = false;

        // Special powers are cleared (speed up/down counts, invisibility, coin multipliers,
        // magnet), and the global speed multiplier drops back to its minimum.
        nCoinSoundIdx = 0;
        CALVILIO_Constants.fGlobal_Spd_Multiplier = CALVILIO_Constants.fGlobal_Spd_Multiplier_Min;
        bSplPowersActivated = false;
        bSpeedIncCnt = 0;
        bSpeedDecCnt = 0;
        bSpdDec = false;
        bSpdInc = false;
        bInvisibleMode = false;
        bCoin_3x = false;
        bCoin_2x = false;
        bMagnet = false;

        // These snapshots take PlayerObj.speed as it is before the mode switch, because several
        // mission types assign a new speed further down.
        fSpd_Inc_PrevSpd = PlayerObj.speed;
        fSpd_Dec_PrevSpd = PlayerObj.speed;

        // The smoke effect is hidden, and the speed-fluctuation and minimum-frame-count trackers
        // get their starting values.
        _Go_Smoke.SetActive(false);
        fAvgSpdFluctuation = 0;
        nMinFrameCount = 100;

        CALVILIO_GameView.bCatchMode_End = false;

        // Removes every object left from the previous round.
        PlayerObj.DestroyAllTypesofObjects(bDestroyOnlyObjstacles: false);
        // The mission speed multiplier goes back to 1. Only the catch-robber variants below raise
        // it (to 1.05, 1.08, 1.12 or 1.1), and the word and bring-back speed formulas multiply by
        // it.
        CALVILIO_Constants.fMission_Spd_Multiplier = 1f;
        // Called with bShowOriginal true at round start, so any alpha change from the previous
        // round's use-key fade is not kept.
        ReducingPlayerAlphaWhileUsingUseKey(bShowOriginal: true);
        // Clears the display properties list kept on CALVILIO_GameView.
        CALVILIO_GameView.pCalvilioDispProp.Clear();

        // Both animators are checked or gated before use, because the hero or the robber model may
        // not exist yet when the first round is set up.
        if (CALVILIO_AnimStatesCntrler.HeroAnimator != null)
        {
            CALVILIO_AnimStatesCntrler.HeroAnimator.speed = CALVILIO_Constants.nAnimation_Default_Spd;
            CALVILIO_AnimStatesCntrler.HeroAnimator.StopPlayback();
        }
        // isAIplayerAvailable still holds the previous round's value here; it is assigned for this
        // round only inside the mode switch.
        if (isAIplayerAvailable && CALVILIO_AIPlayer.pAIPlayerAnimController.AIHeroAnimator != null)
            CALVILIO_AIPlayer.pAIPlayerAnimController.AIHeroAnimator.StopPlayback();

        // Mode 0 is the endless chase against a robber, and mode 1 is the mission mode. Any other
        // value skips the switch and goes straight to path setup with whatever start values
        // PlayerObj already holds.
        switch (nGameMode)
        {
            case 0:

                // Chase mode always has a robber and always starts from the same spot, point 1 of
                // path 25.
                isAIplayerAvailable = true;
                dChaseModeStrtTime = Time.time;
                PlayerObj.nGameStrtPath = 25;
                PlayerObj.nGameStrtPoint = 1;

                bNextAIPlayerGonnaPickPurse = false;
                bLevelUpButtonPressed = false;
                bBagMovingInCurve = false;

                // Coins are placed with probability 100 in chase mode. Mission mode copies its own
                // value at the end of the mission branch instead.
                CALVILIO_Constants.nCoin_PlacingProb = 100;

                // In single player, each chase counts as one more attempt against the selected
                // robber, and the count is saved at once, so an attempt is recorded even if the
                // round is abandoned.
                if (!CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                {
                    pCALVILIO_CaughtDet.ElementAt(nAIPlayerIndex).nAttempts++;
                    save_CaugthDetails();
                }

                // The placeholder nickname "Guest" is shown as "You"; any other nickname is shown
                // as it is. The same rule is repeated for every HUD further down.
                if (string.Equals(CALVILIO_GameView.strNickName, "Guest"))
                {
                    CALVILIO_GameView.nickNameTxt.text = "You";
                }
                else
                {
                    CALVILIO_GameView.nickNameTxt.text = CALVILIO_GameView.strNickName;
                }

                // A multiplayer chase only sets the mission text. The single-player branch
                // switches on the full chase HUD: coins, both life bars, names and the score
                // heading.
                if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                {
                    CALVILIO_GameView.MissionInfo = CALVILIO_Constants.CatchRobber;
                }
                else
                {
                    CALVILIO_GameView.ChaseTintImg.enabled = true;
                    CALVILIO_GameView.ChaseCoinImg.enabled = true;
                    CALVILIO_GameView.coinCount.enabled = true;

                    CALVILIO_GameView.robberNameTxt.text = pAIPlayerData[nAIPlayerIndex].Name;
                    // The health value is truncated after scaling, so 1.00 shows as "100%" and
                    // 0.456 would show as "45%".
                    CALVILIO_GameView.lifebarHeroTxt.text = ((int)(CALVILIO_GameView.nHealth_hero * 100)) + "%";
                    CALVILIO_GameView.lifebarRobberTxt.text = ((int)(CALVILIO_GameView.nHelath_Enemy * 100)) + "%";
                    // "F1" keeps one decimal, so a map distance of 12.34 shows as "12.3 m".
                    CALVILIO_GameView.distanceBetweenTxt.text = (CALVILIO_GameView.fDirMapDist).ToString("F1") + " m";
                    CALVILIO_GameView.coinCount.text = CALVILIO_Constants.nNoOfCollectedCoins.ToString();

                    CALVILIO_GameView.ChallengeImg.enabled = false;
                    CALVILIO_GameView.ChallengeCountTxt.enabled = false;

                    CALVILIO_GameView.lifebarHeroTxt.enabled = true;
                    CALVILIO_GameView.heroLifeRedBar.enabled = true;
                    CALVILIO_GameView.heroLifeBar.enabled = true;
                    CALVILIO_GameView.nickNameTxt.enabled = true;

                    CALVILIO_GameView.lifebarRobberTxt.enabled = true;
                    CALVILIO_GameView.robberNameTxt.enabled = true;
                    CALVILIO_GameView.EnemyLifeRedBar.enabled = true;
                    CALVILIO_GameView.EnemyLifeBar.enabled = true;

                    CALVILIO_GameView.headingTxt.text = CALVILIO_Constants.Score;
                    CALVILIO_GameView.headingTxt.enabled = true;
                    CALVILIO_GameView.scoreTxt.enabled = true;

                    if (CALVILIO_GameView.pHero.pAIPlayerData != null)
                    {
                        CALVILIO_GameView.robberNameTxt.text = CALVILIO_GameView.pHero.pAIPlayerData[CALVILIO_GameView.pHero.nAIPlayerIndex].Name;
                    }
                }

                break;
            // Mission mode first chooses where pMissionData comes from. It is a daily challenge, a
            // multiplayer level, a tutorial, or a regular mission that is generated on first play
            // and loaded from storage afterwards.
            case 1:

                

                nMissionID = missionNum;
                // "Null" is the default texture name; the mission types further down that have a
                // picture overwrite it.
                CALVILIO_GameView.pMissionInfo_TextureName = "Null";

                if (CALVILIO_GameView.bDailyChallenge)
                {
                    // The first time a daily challenge is played its data is selected and stored.
                    // Later plays read the stored record and rebuild the zone from its start path
                    // and direction, so the layout stays the same on every retry.
                    if (!pSaveDC_Datas.isAlreadyPresent(nMissionID, 1))
                    {
                        select_DailyChallengeData(nMissionID, 1);
                    }
                    else
                    {
                        pMissionData = retrive_Saved_DailyChallenge_LevelData(nMissionID, 1);
                        pCalvilioZoneData = new CALVILIO_ZoneData(pMissionData.nStartPathID, pMissionData.bTravRev);
                    }

                    // Both runners get their base parameters back before the mission-type setup
                    // adjusts them.
                    Endless_Mode_DataSel();

                    // The label packs the mission type, the base level index and the day divided
                    // by 25 with integer division. For example, type 2, base index 3 and day 57
                    // give "Diff_B23_S2"; string.Empty adds nothing.
                    post_Analytics_DailyChallenge(pCALVILIO_DailyChallenge[nMissionID].nDay , "Diff_B" + pMissionData.nMissionType + string.Empty + pMissionData.nBaseLevelIdx + "_S" + ((int)(pCALVILIO_DailyChallenge[nMissionID].nDay/25)).ToString());

                }
                else if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                {
                    // The multiplayer loader supplies pMissionData and the zone here. The shared
                    // mission setup below then runs on the loaded record.
                    MP_LevelLoad();
                }
                else
                {
                    // Mission IDs below nTutorialLevelCount are tutorials. They are built from
                    // fixed values rather than the generator, and random obstacles, surprise
                    // players, special powers and vehicles all start at probability 0.
                    if (nMissionID < nTutorialLevelCount)
                    {
                        // Mission type -1 matches none of the mission-type cases further down,
                        // unless a tutorial case sets its own type, as ObstacleCrossing does with
                        // type 0.
                        pMissionData.nMissionType = -1;
                        pMissionData.nHeroIdx = 0;
                        pMissionData.bIsAiPlayerNeed = true;
                        // Each tutorial has its own robber, taken from a table indexed by the
                        // mission ID.
                        pMissionData.nAIplayerIdx = nTutorialAIindex[nMissionID];
                        pMissionData.nStaticObjEnablingInPathVal = 0;
                        pMissionData.StaticObjPlacingDifficulty = 0;
                        pMissionData.nDynamicObjPlacingProb = 0;
                        pMissionData.nSurpriseplayerProb = 0;
                        pMissionData.nSplPowersProb = 0;
                        pMissionData.nVehicleProb = 0;

                        switch (nMissionID)
                        {
                            // For the first tutorial, the zone comes from the tutorial start-path
                            // table in forward direction, and the hero starts at point 1.
                            case (int)TutorialInfo.BreakeInChalReject:
                                pCalvilioZoneData = new CALVILIO_ZoneData(nTutorialStartPath[nMissionID], false);
                                pMissionData.nStartPathID = pCalvilioZoneData.nPathID;
                                pMissionData.bTravRev = pCalvilioZoneData.bIsReverse;
                                pMissionData.nStartPointID = 1;

                                // This tutorial shows only the two life bars, names and faces. The
                                // score, coin and challenge HUD items are hidden.
                                CALVILIO_GameView.MissionInfo = CALVILIO_Constants.LearnChase;
                                CALVILIO_GameView.headingTxt.enabled = false;
                                CALVILIO_GameView.scoreTxt.enabled = false;
                                CALVILIO_GameView.coinCount.enabled = false;
                                CALVILIO_GameView.ChaseTintImg.enabled = false;
                                CALVILIO_GameView.ChaseCoinImg.enabled = false;
                                CALVILIO_GameView.ChallengeImg.enabled = false;
                                CALVILIO_GameView.ChallengeCountTxt.enabled = false;


                                CALVILIO_GameView.lifebarHeroTxt.enabled = true;
                                CALVILIO_GameView.heroLifeRedBar.enabled = true;
                                CALVILIO_GameView.heroLifeBar.enabled = true;
                                CALVILIO_GameView.nickNameTxt.enabled = true;

                                CALVILIO_GameView.lifebarRobberTxt.enabled = true;
                                CALVILIO_GameView.robberNameTxt.enabled = true;
                                CALVILIO_GameView.EnemyLifeRedBar.enabled = true;
                                CALVILIO_GameView.EnemyLifeBar.enabled = true;

                                // The enemy face uses the robber that is currently selected; the
                                // tutorial's own robber index is applied to the runner only for
                                // mission 3 further down.
                                CALVILIO_GameView.EnemyFaceImg.sprite = enemyFaceSprite[nAIPlayerIndex];
                                CALVILIO_GameView.HeroFaceImg.sprite = CALVILIO_GameView.pHero.heroFaceSprites[nHeroIndex];

                                if (string.Equals(CALVILIO_GameView.strNickName, "Guest"))
                                {
                                    CALVILIO_GameView.nickNameTxt.text = "You";
                                }
                                else
                                {
                                    CALVILIO_GameView.nickNameTxt.text = CALVILIO_GameView.strNickName;
                                }


                                CALVILIO_GameView.lifebarHeroTxt.text = ((int)(CALVILIO_GameView.nHealth_hero * 100)) + "%";

                                CALVILIO_GameView.robberNameTxt.text = pAIPlayerData[nAIPlayerIndex].Name;

                                CALVILIO_GameView.lifebarRobberTxt.text = ((int)(CALVILIO_GameView.nHelath_Enemy * 100)) + "%";

                                // A fixed distance is shown here instead of the live map distance
                                // used by the other chase HUDs.
                                CALVILIO_GameView.distanceBetweenTxt.text = "0.2 m";
                                break;

                            case (int)TutorialInfo.PurseCollecting:
                                pCalvilioZoneData = new CALVILIO_ZoneData(nTutorialStartPath[nMissionID], false);
                                pMissionData.nStartPathID = pCalvilioZoneData.nPathID;
                                pMissionData.bTravRev = pCalvilioZoneData.bIsReverse;
                                pMissionData.nStartPointID = 1;
                                // The bottle and ball tutorials each ask for two items, shown as
                                // count/target, for example "0/2".
                                pMissionData.nTargetCount = 2;


                                CALVILIO_GameView.MissionInfo = CALVILIO_Constants.ThrowBottle;
                                CALVILIO_GameView.pMissionInfo_TextureName = CALVILIO_Constants._Bottle;
                                CALVILIO_GameView.Single_TargetImg.sprite = Bottle_Img;
                                CALVILIO_GameView.Single_CountVsTarget.text = nCollectedItemCount.ToString() + "/" + pMissionData.nTargetCount;

                                break;


                            // This is the ball-kicking tutorial. It is matched by the literal 2
                            // because TutorialInfo has no member for that value.
                            case 2:
                                pCalvilioZoneData = new CALVILIO_ZoneData(nTutorialStartPath[nMissionID], false);
                                pMissionData.nStartPathID = pCalvilioZoneData.nPathID;
                                pMissionData.bTravRev = pCalvilioZoneData.bIsReverse;
                                pMissionData.nStartPointID = 1;
                                pMissionData.nTargetCount = 2;

                                CALVILIO_GameView.MissionInfo = CALVILIO_Constants.KickBall;
                                CALVILIO_GameView.pMissionInfo_TextureName = CALVILIO_Constants._Ball;
                                CALVILIO_GameView.Single_TargetImg.sprite = Ball_Img;
                                CALVILIO_GameView.Single_CountVsTarget.text = nCollectedItemCount.ToString() + "/" + pMissionData.nTargetCount;



                                break;

                            case (int)TutorialInfo.RobberChasing:
                                pCalvilioZoneData = new CALVILIO_ZoneData(nTutorialStartPath[nMissionID], false);
                                pMissionData.nStartPathID = pCalvilioZoneData.nPathID;
                                pMissionData.bTravRev = pCalvilioZoneData.bIsReverse;


                                // A reverse run starts three points before the last one; for
                                // example, a path with 20 points starts at point 17. A forward run
                                // starts at point 0.
                                if (pCalvilioZoneData.bIsReverse)
                                {
                                    pMissionData.nStartPointID = PlayerObj.pointCount[pCalvilioZoneData.nPathID] - 3;
                                }
                                else
                                {
                                    pMissionData.nStartPointID = 0;
                                }

                                pMissionData.nStaticObjEnablingInPathVal = 0;
                                pMissionData.StaticObjPlacingDifficulty = 0;
                                // Unlike the earlier tutorials, this one turns on some random
                                // content: dynamic objects 15, surprise players 20, special powers
                                // 10 and coins 30.
                                pMissionData.nDynamicObjPlacingProb = 15;
                                pMissionData.nSurpriseplayerProb = 20;
                                pMissionData.nSplPowersProb = 10;
                                pMissionData.nVehicleProb = 0;

                                // These values go into CALVILIO_Constants, along with the other
                                // difficulty values, at the end of the mission branch.
                                pMissionData.nKickThrowAdjVal = 1.25f;
                                pMissionData.nSpl_Pos_AdjVal = 5;
                                pMissionData.nSpl_Neg_AdjVal = 5;

                                pMissionData.nCoinPlacingProb = 30;

                                CALVILIO_GameView.MissionInfo = CALVILIO_Constants.CatchRobber;
                                CALVILIO_GameView.headingTxt.enabled = false;
                                CALVILIO_GameView.scoreTxt.enabled = false;
                                CALVILIO_GameView.ChaseTintImg.enabled = false;
                                CALVILIO_GameView.coinCount.enabled = false;
                                CALVILIO_GameView.ChaseCoinImg.enabled = false;
                                CALVILIO_GameView.ChallengeCountTxt.enabled = false;

                                CALVILIO_GameView.lifebarHeroTxt.enabled = true;
                                CALVILIO_GameView.heroLifeRedBar.enabled = true;
                                CALVILIO_GameView.heroLifeBar.enabled = true;

                                if (string.Equals(CALVILIO_GameView.strNickName, "Guest"))
                                {
                                    CALVILIO_GameView.nickNameTxt.text = "You";
                                }
                                else
                                {
                                    CALVILIO_GameView.nickNameTxt.text = CALVILIO_GameView.strNickName;
                                }

                                CALVILIO_GameView.lifebarRobberTxt.enabled = true;
                                CALVILIO_GameView.robberNameTxt.enabled = true;
                                CALVILIO_GameView.EnemyLifeRedBar.enabled = true;
                                CALVILIO_GameView.EnemyLifeBar.enabled = true;


                                // The HUD shows the face and name of robber 0 here, whatever
                                // robber is selected.
                                CALVILIO_GameView.EnemyFaceImg.sprite = enemyFaceSprite[0];
                                CALVILIO_GameView.HeroFaceImg.sprite = CALVILIO_GameView.pHero.heroFaceSprites[nHeroIndex];

                                if (string.Equals(CALVILIO_GameView.strNickName, "Guest"))
                                {
                                    CALVILIO_GameView.nickNameTxt.text = "You";
                                }
                                else
                                {
                                    CALVILIO_GameView.nickNameTxt.text = CALVILIO_GameView.strNickName;
                                }

                                CALVILIO_GameView.lifebarHeroTxt.text = ((int)(CALVILIO_GameView.nHealth_hero * 100)) + "%";


                                CALVILIO_GameView.robberNameTxt.text = pAIPlayerData[0].Name;

                                CALVILIO_GameView.lifebarRobberTxt.text = ((int)(CALVILIO_GameView.nHelath_Enemy * 100)) + "%";



                                CALVILIO_GameView.distanceBetweenTxt.text = (CALVILIO_GameView.fDirMapDist).ToString("F1") + " m";


                                break;
                            // Obstacle tutorial: forward runs start at point 0, and reverse runs
                            // start three points before the end.
                            case (int)TutorialInfo.ObstacleCrossing:

                                pCalvilioZoneData = new CALVILIO_ZoneData(nTutorialStartPath[nMissionID], false);
                                pMissionData.nStartPathID = pCalvilioZoneData.nPathID;
                                pMissionData.bTravRev = pCalvilioZoneData.bIsReverse;

                                if (pCalvilioZoneData.bIsReverse)
                                {
                                    pMissionData.nStartPointID = PlayerObj.pointCount[pCalvilioZoneData.nPathID] - 3;
                                }
                                else
                                {
                                    pMissionData.nStartPointID = 0;
                                }



                                // This tutorial has no robber. It becomes a collect mission of
                                // type 0 with 75 items of kind 0, placed with probability 100 at
                                // least 1 apart, so the type-0 case below sets its HUD and speed.
                                pMissionData.bIsAiPlayerNeed = false;
                                pMissionData.nMissionType = 0;// collectItemsMission;
                                pMissionData.nTargetCount = 75;
                                pMissionData.nCollectionInnerItemType = 0;
                                pMissionData.fMinDistBtwCollectionObj = 1f;
                                pMissionData.nCollectionItemPlacingProb = 100;

                                pMissionData.nStaticObjEnablingInPathVal = 0;
                                pMissionData.StaticObjPlacingDifficulty = 0;
                                pMissionData.nDynamicObjPlacingProb = 30;
                                pMissionData.nSurpriseplayerProb = 20;
                                pMissionData.nSplPowersProb = 10;
                                pMissionData.nVehicleProb = 0;

                                pMissionData.nKickThrowAdjVal = 0f;
                                pMissionData.nSpl_Pos_AdjVal = 2;
                                pMissionData.nSpl_Neg_AdjVal = 5;

                                pMissionData.nCoinPlacingProb = 0;

                                // Some collection items may be left out (probability 0.1).
                                // spdFactor 0.8 is passed to the retry speed function further
                                // down, which scales the run speed.
                                pMissionData.fCollectionItem_MissingProb = 0.1f;

                                pMissionData.spdFactor = 0.8f;
                                break;
                        }
                        // The robber flags for purse picking, level up and curved bag movement are
                        // cleared for every tutorial that has a robber, but the robber is placed
                        // only in mission 3.
                        if (pMissionData.bIsAiPlayerNeed)
                        {
                            if (nMissionID == 3)
                            {
                                // On a fresh start, the tutorial's robber is selected when it
                                // differs from the current one; otherwise the existing robber
                                // restarts. On a restart, the robber goes back to its own stored
                                // start path and point.
                                if (!bRestart)
                                {
                                    if (nAIPlayerIndex != pMissionData.nAIplayerIdx)
                                    {
                                        if (pCalvilioZoneData.bIsReverse)
                                        {
                                            // The robber starts ahead of the hero along the
                                            // running direction. Going forward from point 0 it
                                            // starts at point 2; going in reverse on a 20-point
                                            // path, from point 17, it starts at point 14.
                                            AIPlayerSelection(pMissionData.nAIplayerIdx, pMissionData.nStartPathID, pMissionData.nStartPointID - 3);
                                        }
                                        else
                                        {
                                            AIPlayerSelection(pMissionData.nAIplayerIdx, pMissionData.nStartPathID, pMissionData.nStartPointID + 2);
                                        }
                                    }
                                    else
                                    { 
                                        if (pCalvilioZoneData.bIsReverse)
                                            CALVILIO_AIPlayer.AI_player_Restart(pMissionData.nStartPathID, pMissionData.nStartPointID - 3);
                                        else
                                            CALVILIO_AIPlayer.AI_player_Restart(pMissionData.nStartPathID, pMissionData.nStartPointID + 2);
                                    }
                                }
                                else
                                {
                                    CALVILIO_AIPlayer.AI_player_Restart(CALVILIO_AIPlayer.AI_PlayerObj.nGameStrtPath, CALVILIO_AIPlayer.AI_PlayerObj.nGameStrtPoint);
                                }
                            }
                            bNextAIPlayerGonnaPickPurse = false;
                            bLevelUpButtonPressed = false;
                            bBagMovingInCurve = false;

                        }
                        // The first play of a tutorial saves its record with -1 stars, no retries
                        // and no score. Later plays load the saved record instead, which replaces
                        // every field set above with the stored values.
                        if (!pCalvilioSavelevelData.isAlreadyPresent(nMissionID, 1))
                        {
                            pMissionData.nLevelStarCount = -1;
                            pMissionData.nRetryCount = 0;
                            pMissionData.nLevelScore = 0;

                            Save_LevelData(nMissionID, 1, pMissionData);

                        }
                        else
                        {
                            pMissionData = retrive_Saved_LevelData(nMissionID, 1);
                        }

                        // Tutorials are reported as "Demo". Their type of -1 could not index the
                        // mission-type names used for regular missions.
                        post_Analytics_Missions(nMissionID, "Demo", pMissionData.nRetryCount);
                    }
                    else
                    {
                        // For a regular mission played for the first time, the record comes from
                        // the predefined starter table, then from the GeneratedLevelDatas table,
                        // then from the open-ended generator, in that order.
                        if (!pCalvilioSavelevelData.isAlreadyPresent(nMissionID, 1))
                        {

                            // Row n of the predefined table gives the two starter arguments for
                            // mission n. Missions past its last row fall through to the generated
                            // table, with the mission ID shifted back by the row count.
                            if (nMissionID < nPreDefinedMissionLevelInfo.GetLength(0))
                            {
                                pMissionData = pCALVILIO_LevGenerator.StarterLevelDatas(nMissionID, nPreDefinedMissionLevelInfo[nMissionID, 0], nPreDefinedMissionLevelInfo[nMissionID, 1]);
                            }
                            else if ((nMissionID - nPreDefinedMissionLevelInfo.GetLength(0)) < GeneratedLevelDatas.Length)
                            {
                                // Each packed zone value is split into a level index from 0 to 5
                                // and a probability type from 0 to 4. For example, 37 gives (37 /
                                // 5) % 6 = 1 and 37 % 5 = 2.
                                int nZoneVal = GeneratedLevelDatas[(nMissionID - nPreDefinedMissionLevelInfo.GetLength(0))];
                                int nLevelIndex = (nZoneVal / 5) % 6;
                                int ProbType = nZoneVal % 5;

                                pMissionData = pCALVILIO_LevGenerator.LevelGenerationDatas(nMissionID, nLevelIndex, ProbType);
                            }
                            else
                            {
                                // Past both tables, the generator works from the mission ID alone.
                                pMissionData = pCALVILIO_LevGenerator.LevelGenerationDatas(nMissionID);
                            }



                            // The start path and direction come from the record's zone and are
                            // written back into the record, so they are saved together with it.
                            pCalvilioZoneData = selectStartPathInfo(pMissionData.nZoneID);
                            pMissionData.nStartPathID = pCalvilioZoneData.nPathID;
                            pMissionData.bTravRev = pCalvilioZoneData.bIsReverse;

                            // A bring-back mission starts seven points in from the path's start or
                            // end, and any other mission starts two points in from the start or
                            // three from the end. With 30 points in reverse, for example, these
                            // give points 23 and 27.
                            if (pMissionData.nMissionType != (int)MissionTypes.BringBackItems)
                            {
                                if (pCalvilioZoneData.bIsReverse)
                                {
                                    pMissionData.nStartPointID = PlayerObj.pointCount[pCalvilioZoneData.nPathID] - 3;
                                }
                                else
                                {
                                    pMissionData.nStartPointID = 2;
                                }
                            }
                            else
                            {
                                if (pCalvilioZoneData.bIsReverse)
                                {
                                    pMissionData.nStartPointID = PlayerObj.pointCount[pCalvilioZoneData.nPathID] - 7;
                                }
                                else
                                {
                                    pMissionData.nStartPointID = 7;
                                }
                            }


                            // A new record starts with no retries and -1 stars, and its speed
                            // factor is derived from the mission ID. It is then saved so every
                            // retry loads the same level.
                            pMissionData.nRetryCount = 0;
                            pMissionData.nLevelStarCount = -1;

                            pMissionData.spdFactor = (Mission_Spd_Adjustments(nMissionID));

                            Save_LevelData(nMissionID, 1, pMissionData);
                        }
                        else
                        {
                            pMissionData = retrive_Saved_LevelData(nMissionID, 1);

                            // While the level has no stars, every second retry (2, 4, 6 …) eases
                            // the level probabilities and saves the record again. Retries 1 and 3
                            // leave it unchanged, and once a star is earned it no longer changes.
                            if (pMissionData.nLevelStarCount == -1 && pMissionData.nRetryCount != 0 && (pMissionData.nRetryCount % 2 == 0))  //gonna adjust Level Probability
                            {
                                pCALVILIO_LevGenerator.Level_Prob_Decrement(ref pMissionData);
                                Save_LevelData(nMissionID, 1, pMissionData);
                            }

                            // The zone is rebuilt from the saved start so it matches the loaded
                            // record.
                            pCalvilioZoneData = new CALVILIO_ZoneData(pMissionData.nStartPathID, pMissionData.bTravRev);
                        }

                        Endless_Mode_DataSel();

                        // The mission-type name is looked up by index in the MissionTypes names
                        // array. Array.GetValue throws for an index outside that array.
                        post_Analytics_Missions(nMissionID, System.Enum.GetNames(typeof(MissionTypes)).GetValue(pMissionData.nMissionType).ToString(), pMissionData.nRetryCount);
                    }
                }


                    // From here on, the code runs for every mission source. The record's start
                    // path, point and direction are copied to the hero, and the robber exists only
                    // if the record asks for one.
                    PlayerObj.nGameStrtPath = pMissionData.nStartPathID;
                    PlayerObj.nGameStrtPoint = pMissionData.nStartPointID;
                    PlayerObj.bTraverseReverse = pMissionData.bTravRev;

                    fCurVelocity = 0;
                    isAIplayerAvailable = pMissionData.bIsAiPlayerNeed;

                    // The per-mission counters start at zero, and the mission clock starts now.
                    nNoOfCollectionObjHeroCrossed = 0;
                    nNoOfChallengeObjHeroMissed = 0;
                    nNoOf_WF_CharCrossed = 0;

                    nCollectedItemCount = 0;
                    dMissionStrtTime = Time.time;

                    // The multiple-collection counters have three slots, one per item kind; case 5
                    // further down reads two or three of them.
                    nCollectedMultipleItemCount = new int[3];
                    nNoOfMulitpleCollObjHeroCrossed = new int[3];

                    nNoOfMultiColObjCrossedUntillTargetAcheived = new int[3];

                    // Robbers placed by tag are destroyed in two cases: from the last tutorial
                    // onward for any mission type other than 1 and 2, and for type-1 missions
                    // whose challenge is hurdles (2) or sliding (3). A type-0 collect mission
                    // loses them, while a ball or bottle challenge keeps them.
                    if ((nMissionID >= (nTutorialLevelCount - 1) && pMissionData.nMissionType != 2 && pMissionData.nMissionType != 1) ||
                        (pMissionData.nMissionType == 1 && (pMissionData.nChallengesInnerItemType == 2 || pMissionData.nChallengesInnerItemType == 3)))
                    {
                        DestroyAllAIPlayersUsingTags();
                    }



                    // Start energy is kept at 25 or above, so a mission that sets it never starts
                    // the hero below 0.25 energy. The clamped value is written into the record in
                    // memory only.
                    if (pMissionData.HeroStartEnergy < 25)
                    {
                        pMissionData.HeroStartEnergy = 25;
                    }

                    // The mission type sets the goal text, HUD, speed, energy and robber setup.
                    // The types are 0 collect, 1 and 6 challenge, 2 catch robber, FindRightWord,
                    // BringBackItems and 5 multiple collection.
                    switch (pMissionData.nMissionType)
                    {

                        case 0:	//collectItemsMission:
                            CALVILIO_GameView.MissionInfo = CALVILIO_Constants.CollectBelowObjects;
                            CALVILIO_GameView.pMissionInfo_TextureName = CALVILIO_Constants.collectionItemsImg[pMissionData.nCollectionInnerItemType];
                            CALVILIO_Constants.fMinDistBtwCollectionItems = pMissionData.fMinDistBtwCollectionObj;
                            CALVILIO_Constants.nCollItemPlacingProb = pMissionData.nCollectionItemPlacingProb;
                            CALVILIO_Constants.fMissionItemMissingProb = pMissionData.fCollectionItem_MissingProb;

                            // Item kind 0 runs at 3.75, and other kinds run at 3.25, before
                            // difficulty scaling.
                            if (pMissionData.nCollectionInnerItemType == 0)
                            {
                                PlayerObj.speed = 3.75f;
                            }
                            else
                            {
                                PlayerObj.speed = 3.25f;
                            }

                            if (!CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                            {
                                // Single-player speed depends on the retry count and the record's
                                // speed factor. Multiplayer keeps the value of 1 set at the top.
                                CALVILIO_Constants.fDiffSpd_CurVal_Mission = Mission_Spd_Adjustments_DecOnRetry(pMissionData.nRetryCount, pMissionData.spdFactor);
                            }

                            // For example, kind 0 with a difficulty value of 0.85 gives 3.75 ×
                            // 0.85 = 3.1875, and multiplayer keeps 3.75.
                            PlayerObj.speed *= CALVILIO_Constants.fDiffSpd_CurVal_Mission;


                            // The HUD shows the target item and its count against the target, for
                            // example "0/75".
                            CALVILIO_GameView.Single_TargetImg.sprite = CanvasCollectionImg[pMissionData.nCollectionInnerItemType];
                            CALVILIO_GameView.Single_CountVsTarget.text = nCollectedItemCount.ToString() + "/" + pMissionData.nTargetCount;

                            break;

                        // Type 6 uses the same setup as type 1: the inner item type chooses the
                        // challenge text and HUD, and a robber is placed when the record has one.
                        case 1:	//specifiedChallengesOnly:
                        case 6:	//MP chase: a challenge kind with its robber
                            switch (pMissionData.nChallengesInnerItemType)
                            {
                                case 0://ball
                                    CALVILIO_GameView.pMissionInfo_TextureName = CALVILIO_Constants._Ball;
                                    // ReplaceWord puts the target count in place of the
                                    // placeholder "2" in the ball and bottle texts, and "99" in
                                    // the hurdle and slide texts.
                                    CALVILIO_GameView.MissionInfo = CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.KickBall, "2", (pMissionData.nTargetCount).ToString());
                                    CALVILIO_GameView.coinCount.enabled = true;
                                    CALVILIO_GameView.ChaseTintImg.enabled = true;
                                    CALVILIO_GameView.ChaseCoinImg.enabled = true;

                                    CALVILIO_GameView.lifebarHeroTxt.enabled = true;
                                    CALVILIO_GameView.heroLifeRedBar.enabled = true;
                                    CALVILIO_GameView.heroLifeBar.enabled = true;
                                    CALVILIO_GameView.nickNameTxt.enabled = true;

                                    CALVILIO_GameView.lifebarRobberTxt.enabled = true;
                                    CALVILIO_GameView.robberNameTxt.enabled = true;
                                    CALVILIO_GameView.EnemyLifeRedBar.enabled = true;
                                    CALVILIO_GameView.EnemyLifeBar.enabled = true;

                                    CALVILIO_GameView.ChallengeImg.sprite = Ball_Img;
                                    // For ball and bottle challenges the score text starts as
                                    // "0/2".
                                    CALVILIO_GameView.scoreTxt.text = "0/2";

                                    break;
                                case 1://bottle
                                    CALVILIO_GameView.pMissionInfo_TextureName = CALVILIO_Constants._Bottle;
                                    CALVILIO_GameView.MissionInfo = CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.ThrowBottle, "2", (pMissionData.nTargetCount).ToString());
                                    CALVILIO_GameView.coinCount.enabled = true;
                                    CALVILIO_GameView.ChaseTintImg.enabled = true;
                                    CALVILIO_GameView.ChaseCoinImg.enabled = true;

                                    CALVILIO_GameView.lifebarHeroTxt.enabled = true;
                                    CALVILIO_GameView.heroLifeRedBar.enabled = true;
                                    CALVILIO_GameView.heroLifeBar.enabled = true;
                                    CALVILIO_GameView.nickNameTxt.enabled = true;

                                    CALVILIO_GameView.lifebarRobberTxt.enabled = true;
                                    CALVILIO_GameView.robberNameTxt.enabled = true;
                                    CALVILIO_GameView.EnemyLifeRedBar.enabled = true;
                                    CALVILIO_GameView.EnemyLifeBar.enabled = true;

                                    CALVILIO_GameView.ChallengeImg.sprite = Bottle_Img;
                                    CALVILIO_GameView.scoreTxt.text = "0/2";

                                    break;
                                // The hurdle and slide challenges use a separate HUD with their
                                // own count and coin fields instead of the life bars.
                                case 2://hurdles
                                    CALVILIO_GameView.MissionInfo = CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.JumpHurdles, "99", (pMissionData.nTargetCount).ToString());
                                    CALVILIO_GameView.pMissionInfo_TextureName = CALVILIO_Constants._Jump;
                                    CALVILIO_GameView.ChallengeMsnImg.sprite = Jump_Img;
                                    CALVILIO_GameView.ChallengeMsnCount.text = nCollectedItemCount.ToString() + "/" + pMissionData.nTargetCount;
                                    CALVILIO_GameView.ChallengeCoinCount.text = CALVILIO_Constants.nNoOfCollectedCoins.ToString();
                                    break;
                                case 3://slide under obstacles
                                    CALVILIO_GameView.MissionInfo = CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.SlideObstacles, "99", (pMissionData.nTargetCount).ToString());
                                    CALVILIO_GameView.pMissionInfo_TextureName = CALVILIO_Constants._Slide;
                                    CALVILIO_GameView.ChallengeMsnImg.sprite = Slide_Img;
                                    CALVILIO_GameView.ChallengeMsnCount.text = nCollectedItemCount.ToString() + "/" + pMissionData.nTargetCount;
                                    CALVILIO_GameView.ChallengeCoinCount.text = CALVILIO_Constants.nNoOfCollectedCoins.ToString();
                                    break;
                            }
                            // The robber is placed four points ahead of the hero's start along the
                            // running direction. For example, starting forward at point 2 gives
                            // point 6; starting in reverse at point 27 gives point 23.
                            if (isAIplayerAvailable)
                            {
                                if (!bRestart)
                                {
                                    // If the mission's robber differs from the current one, it is
                                    // selected. If it is the same robber but its object is
                                    // missing, it is selected again; otherwise it restarts in
                                    // place.
                                    if (nAIPlayerIndex != pMissionData.nAIplayerIdx)
                                    {
                                        if (pCalvilioZoneData.bIsReverse)
                                        {
                                            AIPlayerSelection(pMissionData.nAIplayerIdx, PlayerObj.nGameStrtPath, PlayerObj.nGameStrtPoint - 4);
                                        }
                                        else
                                        {
                                            AIPlayerSelection(pMissionData.nAIplayerIdx, PlayerObj.nGameStrtPath, PlayerObj.nGameStrtPoint + 4);
                                        }
                                    }
                                    else
                                    {
                                        if (pCalvilioZoneData.bIsReverse)
                                        { 
                                            if (CALVILIO_AIPlayer.AI_Player != null)
                                                CALVILIO_AIPlayer.AI_player_Restart(PlayerObj.nGameStrtPath, PlayerObj.nGameStrtPoint - 4);
                                            else
                                                AIPlayerSelection(pMissionData.nAIplayerIdx, PlayerObj.nGameStrtPath, PlayerObj.nGameStrtPoint - 4);
                                        }
                                        else
                                        {
                                            if (CALVILIO_AIPlayer.AI_Player != null)
                                                CALVILIO_AIPlayer.AI_player_Restart(PlayerObj.nGameStrtPath, PlayerObj.nGameStrtPoint + 4);
                                            else
                                                AIPlayerSelection(pMissionData.nAIplayerIdx, PlayerObj.nGameStrtPath, PlayerObj.nGameStrtPoint + 4);
                                        }
                                    }
                                }
                                else
                                {
                                    // On a restart, the robber returns to its own stored start
                                    // path and point rather than one derived from the hero.
                                    if (CALVILIO_AIPlayer.AI_Player != null)
                                        CALVILIO_AIPlayer.AI_player_Restart(CALVILIO_AIPlayer.AI_PlayerObj.nGameStrtPath, CALVILIO_AIPlayer.AI_PlayerObj.nGameStrtPoint);
                                    else
                                        AIPlayerSelection(pMissionData.nAIplayerIdx, CALVILIO_AIPlayer.AI_PlayerObj.nGameStrtPath, CALVILIO_AIPlayer.AI_PlayerObj.nGameStrtPoint);
                                }

                                // The robber's speed and base speed are set to the hero's base
                                // speed, so both start equally fast.
                                CALVILIO_AIPlayer.AI_PlayerObj.speed = CALVILIO_AIPlayer.AI_PlayerObj.BaseSpeed = pHeroData[nHeroIndex].BaseSpeed;
                                CALVILIO_GameView.EnemyFaceImg.sprite = enemyFaceSprite[nAIPlayerIndex];
                            }
                            bNextAIPlayerGonnaPickPurse = false;
                            bLevelUpButtonPressed = false;
                            bBagMovingInCurve = false;



                            // The item-missing and challenge-crossed probabilities go into
                            // CALVILIO_Constants for the placement code to use.
                            CALVILIO_Constants.fMissionItemMissingProb = pMissionData.fCollectionItem_MissingProb;
                            CALVILIO_Constants.fChallengeItemCrossedProb = pMissionData.fChallengeCrossedProb;


                            if (!CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                            {
                                CALVILIO_Constants.fDiffSpd_CurVal_Mission = Mission_Spd_Adjustments_DecOnRetry(pMissionData.nRetryCount, pMissionData.spdFactor);
                            }

                            // Start energies are given in percent; for example, HeroStartEnergy 80
                            // gives 0.8 for the hero's meter and the HUD health.
                            PlayerObj.nEnergyMeter = PlayerObj.nEnergyMeterPrev = PlayerObj.nEnergyMeterNext = CALVILIO_GameView.nHealth_hero = (pMissionData.HeroStartEnergy / 100f);
                            if (isAIplayerAvailable)
                            {
                                CALVILIO_AIPlayer.AI_PlayerObj.nEnergyMeter = CALVILIO_AIPlayer.AI_PlayerObj.nEnergyMeterPrev = CALVILIO_AIPlayer.AI_PlayerObj.nEnergyMeterNext = CALVILIO_GameView.nHelath_Enemy = (pMissionData.EnemyStartEnergy / 100f);
                            }
                            // The starting gap between hero and robber is set to 3 for challenge
                            // missions.
                            CALVILIO_Constants.INITIAL_DISTGAP_BTW_HERO_ENEMY = 3f;

                            break;

                        // Catch-robber setup runs only in single player. In multiplayer this case
                        // only writes a log line and leaves the mission values untouched.
                        case 2://catchRobber:
                            if (!CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                            {
                                CALVILIO_GameView.coinCount.enabled = true;
                                CALVILIO_GameView.ChaseTintImg.enabled = true;
                                CALVILIO_GameView.ChaseCoinImg.enabled = true;

                                CALVILIO_GameView.lifebarHeroTxt.enabled = true;
                                CALVILIO_GameView.heroLifeRedBar.enabled = true;
                                CALVILIO_GameView.heroLifeBar.enabled = true;
                                CALVILIO_GameView.nickNameTxt.enabled = true;

                                CALVILIO_GameView.lifebarRobberTxt.enabled = true;
                                CALVILIO_GameView.robberNameTxt.enabled = true;
                                CALVILIO_GameView.EnemyLifeRedBar.enabled = true;
                                CALVILIO_GameView.EnemyLifeBar.enabled = true;


                                switch (pMissionData.nCatchingInnerItemType)
                                {
                                    // Timed catch: the goal text gets a line break and the target
                                    // seconds in place of "999", runs use speed multiplier 1.05,
                                    // and the HUD shows the time target.
                                    case 0://CALVILIO_Zone_RobberMission.catchIn100Sec:
                                        CALVILIO_GameView.MissionInfo = CALVILIO_GameView.ReplaceWord(pCalvilioTranslator.getString("CatchRobInSec"), "999", "\n" + pMissionData.nTargetCount.ToString());
                                        CALVILIO_Constants.fMission_Spd_Multiplier = 1.05f;
                                        // From the fifth retry on, the kick/throw value becomes 3.
                                        // It takes effect when it is copied into
                                        // CALVILIO_Constants after the switch.
                                        if (pMissionData.nRetryCount > 4)
                                            pMissionData.nKickThrowAdjVal = 3f;

                                        CALVILIO_GameView.headingTxt.text = CALVILIO_Constants.Time;
                                        CALVILIO_GameView.scoreTxt.text = pMissionData.nTargetCount.ToString();
                                        CALVILIO_GameView.headingTxt.enabled = true;
                                        CALVILIO_GameView.scoreTxt.enabled = true;

                                        break;

                                    // Distance catch: the multiplier is 1.12 when static objects
                                    // are on the path and 1.08 when they are not, and the score
                                    // shows "0 / target".
                                    case 1://CALVILIO_Zone_RobberMission.catchAt600m:
                                        CALVILIO_GameView.MissionInfo = CALVILIO_GameView.ReplaceWord(pCalvilioTranslator.getString("CatchRobInMts"), "999", "\n" + pMissionData.nTargetCount.ToString());
                                        if (pMissionData.nStaticObjEnablingInPathVal > 0)
                                            CALVILIO_Constants.fMission_Spd_Multiplier = 1.12f;
                                        else
                                            CALVILIO_Constants.fMission_Spd_Multiplier = 1.08f;
                                        CALVILIO_GameView.headingTxt.text = CALVILIO_Constants.Distance;
                                        CALVILIO_GameView.scoreTxt.text = "0 / " + pMissionData.nTargetCount.ToString();
                                        CALVILIO_GameView.headingTxt.enabled = true;
                                        CALVILIO_GameView.scoreTxt.enabled = true;

                                        break;

                                    // Plain catch: the multiplier is 1.1 and there is no score
                                    // heading.
                                    case 2://CALVILIO_Zone_RobberMission.catchRobo:
                                        CALVILIO_GameView.MissionInfo = pCalvilioTranslator.getString("CatchRobber");
                                        CALVILIO_Constants.fMission_Spd_Multiplier = 1.1f;
                                        CALVILIO_GameView.headingTxt.enabled = false;
                                        CALVILIO_GameView.scoreTxt.enabled = false;

                                        break;
                                }

                                // The robber is placed the same way as for challenge missions. The
                                // restart branch here also requires a robber to be available.
                                if (!bRestart)
                                {
                                    if (nAIPlayerIndex != pMissionData.nAIplayerIdx)
                                    {
                                        if (pCalvilioZoneData.bIsReverse)
                                        {
                                            AIPlayerSelection(pMissionData.nAIplayerIdx, PlayerObj.nGameStrtPath, PlayerObj.nGameStrtPoint - 4);
                                        }
                                        else
                                        {
                                            AIPlayerSelection(pMissionData.nAIplayerIdx, PlayerObj.nGameStrtPath, PlayerObj.nGameStrtPoint + 4);
                                        }
                                    }
                                    else
                                    {
                                        if (pCalvilioZoneData.bIsReverse)
                                        {
                                            if (CALVILIO_AIPlayer.AI_Player != null)
                                                CALVILIO_AIPlayer.AI_player_Restart(PlayerObj.nGameStrtPath, PlayerObj.nGameStrtPoint - 4);
                                            else
                                                AIPlayerSelection(pMissionData.nAIplayerIdx, PlayerObj.nGameStrtPath, PlayerObj.nGameStrtPoint - 4);
                                        }
                                        else
                                        {
                                            if (CALVILIO_AIPlayer.AI_Player != null)
                                                CALVILIO_AIPlayer.AI_player_Restart(PlayerObj.nGameStrtPath, PlayerObj.nGameStrtPoint + 4);
                                            else
                                                AIPlayerSelection(pMissionData.nAIplayerIdx, PlayerObj.nGameStrtPath, PlayerObj.nGameStrtPoint + 4);
                                        }
                                    }
                                }
                                else if (isAIplayerAvailable)
                                {
                                    if (CALVILIO_AIPlayer.AI_Player != null)
                                        CALVILIO_AIPlayer.AI_player_Restart(CALVILIO_AIPlayer.AI_PlayerObj.nGameStrtPath, CALVILIO_AIPlayer.AI_PlayerObj.nGameStrtPoint);
                                    else
                                        AIPlayerSelection(pMissionData.nAIplayerIdx, CALVILIO_AIPlayer.AI_PlayerObj.nGameStrtPath, CALVILIO_AIPlayer.AI_PlayerObj.nGameStrtPoint);
                                }


                                bNextAIPlayerGonnaPickPurse = false;
                                bLevelUpButtonPressed = false;
                                bBagMovingInCurve = false;


                                // This setup already runs only in single player, so the retry
                                // speed adjustment is applied without checking the mode.
                                CALVILIO_Constants.fDiffSpd_CurVal_Mission = Mission_Spd_Adjustments_DecOnRetry(pMissionData.nRetryCount, pMissionData.spdFactor);
                                PlayerObj.nEnergyMeter = PlayerObj.nEnergyMeterPrev = PlayerObj.nEnergyMeterNext = CALVILIO_GameView.nHealth_hero = (pMissionData.HeroStartEnergy / 100f);
                                CALVILIO_AIPlayer.AI_PlayerObj.nEnergyMeter = CALVILIO_AIPlayer.AI_PlayerObj.nEnergyMeterPrev = CALVILIO_AIPlayer.AI_PlayerObj.nEnergyMeterNext = CALVILIO_GameView.nHelath_Enemy = (pMissionData.EnemyStartEnergy / 100f);

                                CALVILIO_GameView.EnemyFaceImg.sprite = enemyFaceSprite[nAIPlayerIndex];
                            }
                            else
                            {
                                UnityEngine.Debug.Log("MP_MT_Catching........");
                            }


                            break;

                        // Word finding: the letters of the target word are laid out in the HUD,
                        // and the time at which the original letters are placed is recorded.
                        case (int)MissionTypes.FindRightWord://findRightWord:
                            CALVILIO_GameView.MissionInfo = CALVILIO_Constants.FindWord;

                            CALVILIO_Constants.fWF_OriginalCharPlacedTime = Time.time;

                            // One CALVILIO_CharArray entry is made per letter. Each letter's x
                            // position is offset + i × letter width, in scaled screen units.
                            char[] charsArray = pMissionData.WordTobeFind.ToCharArray();
                            pCharArray = new CALVILIO_CharArray[charsArray.Length];

                            // Default layout values: the letter size is ScaleX(20) by ScaleY(20),
                            // the top is ScaleY(4), the left start is ScaleX(235), and the font
                            // width is ScaleX(20).
                            float strtXOrig = CALVILIO_UIcommonFunc.ScaleX(20f);
                            float strtYOrig = CALVILIO_UIcommonFunc.ScaleY(20f);


                            float strtYTemp = CALVILIO_UIcommonFunc.ScaleY(4f);



                            float offset = CALVILIO_UIcommonFunc.ScaleX(235f);

                            int fontX_Max = (int)CALVILIO_UIcommonFunc.ScaleX(20f);




                            // Multiplayer only builds the letter entries with the default layout.
                            // It does not set the docks, the timer, the energy or the speed here.
                            if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                            {
                                for (int i = 0; i < charsArray.Length; i++)
                                {
                                    pCharArray[i] = new CALVILIO_CharArray(charsArray[i], false, (offset + (i * (strtXOrig))), strtYTemp, strtXOrig, strtYOrig, fontX_Max);
                                }
                            }
                            else
                            {
                                // Longer words get smaller letters and an earlier start. Seven or
                                // more letters use size 16 from ScaleX(205); six use size 18 from
                                // 212; five use font 15 from 215; four start at 225; shorter words
                                // keep the defaults.
                                if (charsArray.Length >= 7)
                                {
                                    offset = CALVILIO_UIcommonFunc.ScaleX(205f);
                                    strtYTemp = CALVILIO_UIcommonFunc.ScaleY(6f);

                                    strtXOrig = CALVILIO_UIcommonFunc.ScaleX(16f);
                                    strtYOrig = CALVILIO_UIcommonFunc.ScaleY(16f);
                                    fontX_Max = (int)CALVILIO_UIcommonFunc.ScaleX(12f);
                                }
                                else if (charsArray.Length == 6)
                                {
                                    offset = CALVILIO_UIcommonFunc.ScaleX(212f);

                                    strtXOrig = CALVILIO_UIcommonFunc.ScaleX(18f);
                                    strtYOrig = CALVILIO_UIcommonFunc.ScaleY(18f);
                                    fontX_Max = (int)CALVILIO_UIcommonFunc.ScaleX(14f);
                                }
                                else if (charsArray.Length == 5)
                                {
                                    offset = CALVILIO_UIcommonFunc.ScaleX(215f);

                                    fontX_Max = (int)CALVILIO_UIcommonFunc.ScaleX(15f);
                                }
                                else if (charsArray.Length == 4)
                                {
                                    offset = CALVILIO_UIcommonFunc.ScaleX(225f);
                                }

                                // All seven docks are hidden first, so a short word does not leave
                                // docks showing from a longer word in the previous round.
                                for (int K = 0; K < 7; K++)
                                {
                                    CALVILIO_GameView.WordDocks[K].enabled = false;
                                    CALVILIO_GameView.YellowTextAry[K].enabled = false;
                                }
                                // The dock group is scaled and shifted by word length: 1.3 for
                                // three or four letters, 1.15 for five, and 1 for six or seven.
                                // Other lengths keep the previous transform.
                                if (charsArray.Length == 3)
                                {
                                    CALVILIO_GameView.WordDocksParentRect.gameObject.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                                    CALVILIO_GameView.WordDocksParentRect.anchoredPosition = new Vector2(39f, 0f);
                                }
                                else if (charsArray.Length == 4)
                                {
                                    CALVILIO_GameView.WordDocksParentRect.gameObject.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                                    CALVILIO_GameView.WordDocksParentRect.anchoredPosition = new Vector2(27f, 0f);
                                }
                                else if (charsArray.Length == 5)
                                {
                                    CALVILIO_GameView.WordDocksParentRect.gameObject.transform.localScale = new Vector3(1.15f, 1.15f, 1.15f);
                                    CALVILIO_GameView.WordDocksParentRect.anchoredPosition = new Vector2(17f, 0f);
                                }
                                else if (charsArray.Length == 6)
                                {
                                    CALVILIO_GameView.WordDocksParentRect.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                                    CALVILIO_GameView.WordDocksParentRect.anchoredPosition = new Vector2(11f, 0f);
                                }
                                else if (charsArray.Length == 7)
                                {
                                    CALVILIO_GameView.WordDocksParentRect.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                                    CALVILIO_GameView.WordDocksParentRect.anchoredPosition = new Vector2(1f, 0f);
                                }

                                // One dock and one yellow letter are shown per letter of the word,
                                // in order from index 0.
                                for (int i = 0; i < charsArray.Length; i++)
                                {
                                    pCharArray[i] = new CALVILIO_CharArray(charsArray[i], false, (offset + (i * (strtXOrig))), strtYTemp, strtXOrig, strtYOrig, fontX_Max);
                                    CALVILIO_GameView.WordDocks[i].enabled = true;
                                    CALVILIO_GameView.YellowTextAry[i].text = pCharArray[i].character.ToString();
                                    CALVILIO_GameView.YellowTextAry[i].enabled = true;
                                }




                                // The time limit depends on word length: 2–4 letters get 90
                                // seconds, 5–6 get 120, and any other length gets 150.
                                if (pMissionData.WordTobeFind.Length >= 2 && pMissionData.WordTobeFind.Length <= 4)
                                {
                                    dLiftTime_of_WordFindingMode = 90f;
                                }
                                else if (pMissionData.WordTobeFind.Length == 5 || pMissionData.WordTobeFind.Length == 6)
                                {
                                    dLiftTime_of_WordFindingMode = 120;
                                }
                                else
                                {
                                    dLiftTime_of_WordFindingMode = 150f;
                                }


                                nTimeLeft_in_WordFindingMode = (int)dLiftTime_of_WordFindingMode;

                                PlayerObj.nEnergyMeter = PlayerObj.nEnergyMeterPrev = PlayerObj.nEnergyMeterNext = CALVILIO_GameView.nHealth_hero = (pMissionData.HeroStartEnergy / 100f);

                                // Speed is base speed × difficulty × mission multiplier. For
                                // example, base 4 with difficulty 0.85 and multiplier 1 gives 3.4.
                                PlayerObj.speed = PlayerObj.BaseSpeed;
                                if (!CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                                {
                                    CALVILIO_Constants.fDiffSpd_CurVal_Mission = Mission_Spd_Adjustments_DecOnRetry(pMissionData.nRetryCount, pMissionData.spdFactor);
                                }
                                PlayerObj.speed = PlayerObj.speed * CALVILIO_Constants.fDiffSpd_CurVal_Mission * CALVILIO_Constants.fMission_Spd_Multiplier;


                                CALVILIO_GameView.WF_Heading.text = CALVILIO_Constants.Time;
                                // Integer division gives whole minutes and "{0:00}" pads the
                                // seconds, so 150 shows as "2:30" and 120 as "2:00".
                                CALVILIO_GameView.WF_TimeCount.text = (Mathf.Floor(nTimeLeft_in_WordFindingMode / 60) + ":" + string.Format("{0:00}", nTimeLeft_in_WordFindingMode % 60)).ToString();

                                if(string.Equals(CALVILIO_GameView.strNickName, "Guest"))
                                {
                                    CALVILIO_GameView.WF_NickName.text = "You";
                                }
                                else
                                {
                                    CALVILIO_GameView.WF_NickName.text = CALVILIO_GameView.strNickName;
                                }

                                CALVILIO_GameView.WF_HeroLifePercent.text = ((int)(CALVILIO_GameView.nHealth_hero*100)) + "%";

                                CALVILIO_GameView.WF_LifeBarHero.enabled = true;
                                CALVILIO_GameView.WF_LifeBarHeroRed.enabled = true;
                                CALVILIO_GameView.WF_NickName.enabled = true;
                                CALVILIO_GameView.WF_HeroLifePercent.enabled = true;
                            }
                            break;

                        // Bring-back: the goal text is the translated name of the BringBackItems
                        // entry for the record's inner type, and the same index picks the map
                        // texture and HUD sprite.
                        case (int)MissionTypes.BringBackItems:
                            CALVILIO_GameView.MissionInfo = pCalvilioTranslator.getString(System.Enum.GetNames(typeof(BringBackItems)).GetValue(pMissionData.nBringBackItemInnerType).ToString());
                            CALVILIO_GameView.pMissionInfo_TextureName = CALVILIO_Constants.BringBackItemsImg[pMissionData.nBringBackItemInnerType];

                            CALVILIO_GameView.BB_CollectionImg.sprite = CALVILIO_Constants.CanvasBringBack[pMissionData.nBringBackItemInnerType];

                            // The placed-object list is cleared first, because it is either
                            // regenerated and saved or replaced by the saved copy below.
                            PlayerObj.pObj.missionObj_PlacedDetails.Clear();

                            Vector3 collectionTargetPos = Vector3.zero;

                            // Daily challenges and multiplayer keep the placement in
                            // daily-challenge storage under key (nMissionID, 0). Single-player
                            // missions use mission storage under the same key.
                            if (CALVILIO_GameView.bDailyChallenge || CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                            {
                                // The target is placed again when no placement is stored, or on
                                // the same even-retry rule that eases level probabilities, so both
                                // change together.
                                if ((pMissionData.nLevelStarCount == -1 && pMissionData.nRetryCount != 0 && (pMissionData.nRetryCount % 2 == 0)) || !pSaveDC_Datas.isAlreadyPresent(nMissionID, 0))
                                {
                                    collectionTargetPos = PlayerObj.findPos_Based_AbsoluteDist(PlayerObj.nGameStrtPath, PlayerObj.nGameStrtPoint, PlayerObj.bTraverseReverse, pMissionData.fBringBackitem_AbsDistfrmStrt);
                                    // Vector3.zero means no point was found at that distance, and
                                    // the target then falls back to the current path.
                                    if (collectionTargetPos == Vector3.zero)
                                    {
                                        collectionTargetPos = PlayerObj.bringBackHere_DataSel(PlayerObj.currentPathIndex);
                                    }

                                    // The list saved here is whatever the placement calls left in
                                    // missionObj_PlacedDetails. Loading later takes its first
                                    // entry as the target.
                                    Save_DailyChallenge_ObjPlacedInfo(nMissionID, 0, PlayerObj.pObj.missionObj_PlacedDetails);
                                }
                                else
                                {
                                    PlayerObj.pObj.missionObj_PlacedDetails = retrive_Saved_DailyChallenge_ObjPlacedInfos(nMissionID, 0);
                                    collectionTargetPos = PlayerObj.pObj.missionObj_PlacedDetails.ElementAt(0).ObjPos;
                                }

                                PlayerObj.speed = PlayerObj.BaseSpeed;

                                if (!CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                                {
                                    CALVILIO_Constants.fDiffSpd_CurVal_Mission = Mission_Spd_Adjustments_DecOnRetry(pMissionData.nRetryCount, pMissionData.spdFactor);
                                }
                                PlayerObj.speed = PlayerObj.speed * CALVILIO_Constants.fDiffSpd_CurVal_Mission * CALVILIO_Constants.fMission_Spd_Multiplier;
                            }
                            else
                            {
                                // Mission 13 is fixed: it starts at point 5 of path 22 going
                                // forward, with its target at distance 10 on path 7, and it runs
                                // at speed 2.75 without difficulty scaling. Its placement record
                                // is built by hand and not saved.
                                if (nMissionID != 13)
                                {
                                    if ((pMissionData.nLevelStarCount == -1 && pMissionData.nRetryCount != 0 && (pMissionData.nRetryCount % 2 == 0)) || !pCalvilioSavelevelData.isAlreadyPresent(nMissionID, 0))
                                    {
                                        collectionTargetPos = PlayerObj.findPos_Based_AbsoluteDist(PlayerObj.nGameStrtPath, PlayerObj.nGameStrtPoint, PlayerObj.bTraverseReverse, pMissionData.fBringBackitem_AbsDistfrmStrt);
                                        if (collectionTargetPos == Vector3.zero)
                                        {
                                            collectionTargetPos = PlayerObj.bringBackHere_DataSel(PlayerObj.currentPathIndex);
                                        }

                                        Save_MissionObjPlacedInfo(nMissionID, 0, PlayerObj.pObj.missionObj_PlacedDetails);
                                    }
                                    else
                                    {
                                        PlayerObj.pObj.missionObj_PlacedDetails = retrive_Saved_MissionObjPlacedInfos(nMissionID, 0);

                                        collectionTargetPos = PlayerObj.pObj.missionObj_PlacedDetails.ElementAt(0).ObjPos;
                                    }

                                    PlayerObj.speed = PlayerObj.BaseSpeed;

                                    if (!CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                                    {
                                        CALVILIO_Constants.fDiffSpd_CurVal_Mission = Mission_Spd_Adjustments_DecOnRetry(pMissionData.nRetryCount, pMissionData.spdFactor);
                                    }
                                    PlayerObj.speed = PlayerObj.speed * CALVILIO_Constants.fDiffSpd_CurVal_Mission * CALVILIO_Constants.fMission_Spd_Multiplier;
                                }
                                else
                                {

                                    // The start is set on both the record and the hero, because
                                    // the values copied at the top of the shared setup are already
                                    // stale here.
                                    PlayerObj.nGameStrtPath = pMissionData.nStartPathID = 22;
                                    PlayerObj.nGameStrtPoint = pMissionData.nStartPointID = 5;
                                    PlayerObj.bTraverseReverse = pMissionData.bTravRev = false;

                                    collectionTargetPos = PlayerObj.findPos(7, 10f, 0f);
                                    PlayerObj.speed = 2.75f;
                                    PlayerObj.pObj.missionObj_PlacedDetails.Add(new CALVILIO_ObjInfo(1, 7, 10f, 0, collectionTargetPos, Vector3.zero, -1, -1, "null", 0.5f, 0.25f, 0.35f, 0.25f, false, Time.time, 5f, 2f, false));
                                }
                            }

                            // The collection item is created at the chosen target position.
                            BringBackItem_instantiation(pMissionData.nBringBackItemInnerType, collectionTargetPos);

                            // Bring-back missions last 180 seconds, which shows as "3:00".
                            dLifeTime_of_BringBackMode = 180;
                            nTimeLeft_in_BringBackMode = (int)dLifeTime_of_BringBackMode;

                            PlayerObj.nEnergyMeter = PlayerObj.nEnergyMeterPrev = PlayerObj.nEnergyMeterNext = CALVILIO_GameView.nHealth_hero = (pMissionData.HeroStartEnergy / 100f);

                            CALVILIO_GameView.bBringBackDemoTapToContinueAlert = false;
                            CALVILIO_GameView.bBringBackAlert = false;

                            // Hero indices 1, 3, 4 and 6 use face sprite 0 for the heroine; every
                            // other index uses face sprite 3.
                            if(nHeroIndex == 1 || nHeroIndex == 3 || nHeroIndex == 4 || nHeroIndex == 6)
                                CALVILIO_GameView.BB_HeroineFace.sprite = CALVILIO_GameView.pHero.heroFaceSprites[0];
                            else  
                                CALVILIO_GameView.BB_HeroineFace.sprite = CALVILIO_GameView.pHero.heroFaceSprites[3];


                            // The heroine's face starts hidden, while the collection icon on the
                            // map is shown.
                            CALVILIO_GameView.BB_HeroineFace.enabled = false;

                            CALVILIO_GameView.BB_MapCollection.enabled = true;
                            CALVILIO_GameView.BB_MapCollection.sprite = CALVILIO_Constants.CanvasBringBack[pMissionData.nBringBackItemInnerType];

                            if(string.Equals(CALVILIO_GameView.strNickName, "Guest"))
                            {
                                CALVILIO_GameView.BB_HeroNameText.text = "You";
                            }
                            else
                            {
                                CALVILIO_GameView.BB_HeroNameText.text = CALVILIO_GameView.strNickName;
                            }

                            CALVILIO_GameView.BB_HeroLifePercent.text = ((int)(CALVILIO_GameView.nHealth_hero*100)) + "%";
                            CALVILIO_GameView.BB_Timer.text = (Mathf.Floor(nTimeLeft_in_BringBackMode / 60) + ":" + string.Format("{0:00}", nTimeLeft_in_BringBackMode % 60)).ToString();
                            CALVILIO_GameView.BB_MapDistance.text = (CALVILIO_GameView.fDirMapDist).ToString("F1") + " m";

                            CALVILIO_GameView.BB_HeroLifePercent.enabled = true;
                            CALVILIO_GameView.BB_heroGreenBar.enabled = true;
                            CALVILIO_GameView.BB_heroRedBar.enabled = true;
                            CALVILIO_GameView.BB_HeroNameText.enabled = true;

                            break;


                        // Multiple collection: column 0 of each row in nMultipleCollectionDatas is
                        // the item kind and column 2 is its target. The first row's kind sets the
                        // mission texture.
                        case 5://MultipleCollectionMode

                            CALVILIO_GameView.MissionInfo = CALVILIO_Constants.CollectBelowObjects;
                            CALVILIO_GameView.pMissionInfo_TextureName = CALVILIO_Constants.collectionItemsImg[pMissionData.nMultipleCollectionDatas[0, 0]];

                            CALVILIO_Constants.fMissionItemMissingProb = pMissionData.fCollectionItem_MissingProb;

                            if (!CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                            {
                                CALVILIO_Constants.fDiffSpd_CurVal_Mission = Mission_Spd_Adjustments_DecOnRetry(pMissionData.nRetryCount, pMissionData.spdFactor);
                            }
                            // Runs at 3.25 scaled by difficulty; for example, a difficulty value
                            // of 0.85 gives 2.7625.
                            PlayerObj.speed = 3.25f * CALVILIO_Constants.fDiffSpd_CurVal_Mission;

                            // The HUD is filled only for two or three kinds; any other count
                            // leaves the double and triple HUD untouched.
                            if (pMissionData.nNumOfMultipleCollection == 2)
                            {
                                CALVILIO_GameView.Double_TargetImg1.sprite = CanvasCollectionImg[pMissionData.nMultipleCollectionDatas[0, 0]];
                                CALVILIO_GameView.Double_TargetImg2.sprite = CanvasCollectionImg[pMissionData.nMultipleCollectionDatas[1, 0]];

                                CALVILIO_GameView.Double_CountVsTarget1.text = nCollectedMultipleItemCount[0].ToString() + "/" + pMissionData.nMultipleCollectionDatas[0, 2];
                                CALVILIO_GameView.Double_CountVsTarget2.text = nCollectedMultipleItemCount[1].ToString() + "/" + pMissionData.nMultipleCollectionDatas[1, 2];
                            }
                            else if (pMissionData.nNumOfMultipleCollection == 3)
                            {
                                CALVILIO_GameView.Triple_TargetImg1.sprite = CanvasCollectionImg[pMissionData.nMultipleCollectionDatas[0, 0]];
                                CALVILIO_GameView.Triple_TargetImg2.sprite = CanvasCollectionImg[pMissionData.nMultipleCollectionDatas[1, 0]];
                                CALVILIO_GameView.Triple_TargetImg3.sprite = CanvasCollectionImg[pMissionData.nMultipleCollectionDatas[2, 0]];

                                CALVILIO_GameView.Triple_CountVsTarget1.text = nCollectedMultipleItemCount[0].ToString() + "/" + pMissionData.nMultipleCollectionDatas[0, 2];
                                CALVILIO_GameView.Triple_CountVsTarget2.text = nCollectedMultipleItemCount[1].ToString() + "/" + pMissionData.nMultipleCollectionDatas[1, 2];
                                CALVILIO_GameView.Triple_CountVsTarget3.text = nCollectedMultipleItemCount[2].ToString() + "/" + pMissionData.nMultipleCollectionDatas[2, 2];
                            }
                            break;
                    }

                    // The record's placement rules are copied into CALVILIO_Constants, which the
                    // object placement code reads. All three static-object kinds get the same
                    // difficulty.
                    CALVILIO_Constants.nValfrStaticObjEnablingInPath = pMissionData.nStaticObjEnablingInPathVal;

                    CALVILIO_Constants.nValArrForEachStaticObjEnableProbability[0] = pMissionData.StaticObjPlacingDifficulty;
                    CALVILIO_Constants.nValArrForEachStaticObjEnableProbability[1] = pMissionData.StaticObjPlacingDifficulty;
                    CALVILIO_Constants.nValArrForEachStaticObjEnableProbability[2] = pMissionData.StaticObjPlacingDifficulty;


                    CALVILIO_Constants.nDynamicObj_PlacingProb = pMissionData.nDynamicObjPlacingProb;
                    CALVILIO_Constants.nSurpriseAI_SelProb = pMissionData.nSurpriseplayerProb;
                    CALVILIO_Constants.nSplPowers_PlacingProb = pMissionData.nSplPowersProb;
                    CALVILIO_Constants.nVehicle_SelProb = pMissionData.nVehicleProb;

                    CALVILIO_Constants.nKick_Throw_AdjFactor = pMissionData.nKickThrowAdjVal;
                    CALVILIO_Constants.nSplPow_Pos_AdjFactor = pMissionData.nSpl_Pos_AdjVal;
                    CALVILIO_Constants.nSplPow_Neg_AdjFactor = pMissionData.nSpl_Neg_AdjVal;

                    CALVILIO_Constants.nCoin_PlacingProb = pMissionData.nCoinPlacingProb;

                    // Once the robbing scene has finished, both runners are put straight into
                    // Idle; the robber's animator is used only when a robber is available.
                    if (bRobbingSceneFinished)
                    {
                        if (CALVILIO_AnimStatesCntrler.HeroAnimator != null)
                        {
                            CALVILIO_AnimStatesCntrler.HeroAnimator.Play("Idle", 0);
                            CALVILIO_AnimStatesCntrler.nHeroAnimState = (int)CALVILIO_AnimConstants.AI_ST_IDLE;
                            CALVILIO_AnimStatesCntrler.HeroAnimator.speed = CALVILIO_Constants.nAnimation_Default_Spd;
                        }
                        if (isAIplayerAvailable)
                        {
                            CALVILIO_AIPlayer.pAIPlayerAnimController.AIHeroAnimator.Play("Idle", 0);
                            CALVILIO_AIPlayer.pAIPlayerAnimController.nHeroAnimState = (int)CALVILIO_AnimConstants.AI_ST_IDLE;
                        }
                    }

                    // Records the mission speed as it stands after the mode setup.
                    fTempMissionSpdStrtUpAdj = PlayerObj.speed;

                break;

        }

        // bRestart is consumed by the robber placement above. It is cleared so the next call is a
        // fresh start unless the caller sets it again.
        bRestart = false;

        // The path must be initialised before the waypoint lookups below, which read currentPoint
        // and waypoints.
        PlayerObj.PathInit(PlayerObj.nGameStrtPath, PlayerObj.nGameStrtPoint);

        // Going forward, the hero's anchor is the current waypoint; in reverse it is the one
        // before it, so reverse starts need currentPoint of at least 1.
        if (!PlayerObj.bTraverseReverse)
        {
            PlayerObj.animPointX = PlayerObj.waypoints[PlayerObj.currentPoint].position.x;
            PlayerObj.animPointY = PlayerObj.waypoints[PlayerObj.currentPoint].position.y;
            PlayerObj.animPointZ = PlayerObj.waypoints[PlayerObj.currentPoint].position.z;
        }
        else
        {
            PlayerObj.animPointX = PlayerObj.waypoints[PlayerObj.currentPoint - 1].position.x;
            PlayerObj.animPointY = PlayerObj.waypoints[PlayerObj.currentPoint - 1].position.y;
            PlayerObj.animPointZ = PlayerObj.waypoints[PlayerObj.currentPoint - 1].position.z;

        }
        PlayerObj.fGameStrtDist = PlayerObj.objDistFrmStrtPoint(PlayerObj.nGameStrtPath, PlayerObj.nGameStrtPoint, new Vector3(PlayerObj.animPointX, PlayerObj.animPointY, PlayerObj.animPointZ));
        // All five position trackers get the same start position, so the first frame computes no
        // movement or direction from stale values.
        playerbeforePrevPos = PlayerprevPos = PlayerCurPos = animPointVec_Spline = nextExpectedPos = new Vector3(PlayerObj.animPointX, PlayerObj.animPointY, PlayerObj.animPointZ);


        /*** param for random probabilty ***/
        PlayerObj.fDistFrmStrtPnt = PlayerObj.objDistFrmStrtPoint(PlayerObj.currentPathIndex, PlayerObj.currentPoint, PlayerObj.waypoints[PlayerObj.currentPoint].position);
        // The distance is measured from the path's start; in reverse it is taken from the other
        // end. For example, on a path of length 100, a distance of 30 becomes 70.
        if (PlayerObj.bTraverseReverse)
        {
            PlayerObj.fDistFrmStrtPnt = PlayerObj.pathLength[PlayerObj.currentPathIndex] - PlayerObj.fDistFrmStrtPnt;
        }


        fTimeFrObjDiffculty = Time.time;
        // The placement random value is inversely tied to the dynamic-object probability: doubling
        // the probability halves the first term. Chase mode does not assign this probability in
        // this method, so the earlier value is used.
        CALVILIO_Constants.fRandValFrObjPlacing = (CALVILIO_Constants.fInitRandValfrObjPlacing / CALVILIO_Constants.nDynamicObj_PlacingProb) + CALVILIO_Constants.nConsValFrRandValSelection;

        // The cumulative probabilities are rebuilt from the constants that were just copied.
        PlayerObj.CumulativeProbCalc();

        PartialObjPlacement_curStep = 0;
        // Partial placement steps are spaced over 40% of the path. For example, a path of length
        // 200 with 8 steps gives 200 × 0.4 / 8 = 10.
        PartialObjPlacement_MinDist = (PlayerObj.pathLength[PlayerObj.currentPathIndex]) * 0.4f / CALVILIO_Constants.PartialObjPlacement_MaxStep;
        PlayerObj.pObj.ObjListInCurPathOfHero = PlayerObj.objDetInGivenPath(PlayerObj.currentPathIndex);


        // Adjacent-path data from the previous round is cleared.
        PlayerObj.nAdjpathToCurPath.Clear();

        // The hero model is moved and turned only after the robbing scene; until then the position
        // is tracked but the model stays where it is.
        if (bRobbingSceneFinished)
        {
            player.transform.position = PlayerCurPos;
            if (!PlayerObj.bTraverseReverse)
            {
                // The hero faces the waypoint after its anchor: currentPoint + 1 going forward, or
                // currentPoint - 2 in reverse, one point beyond the reverse anchor at currentPoint
                // - 1.
                player.transform.LookAt(PlayerObj.waypoints[PlayerObj.currentPoint + 1].position);
            }
            else
            {
                player.transform.LookAt(PlayerObj.waypoints[PlayerObj.currentPoint - 2].position);
            }

            if (pMissionData.nMissionType == (int)MissionTypes.BringBackItems)
            {

                // This is the straight-line distance from the hero to the collection item, not a
                // distance measured along the path.
                BB_TarAbsDistfrmStrt = Vector3.Distance(player.transform.position, BB_CollectionItem.transform.position);



                // The path's start point is its first waypoint going forward, or its last one
                // (pointCount - 1) in reverse.
                Vector3 startPoint = new Vector3(PlayerObj.pointPos[PlayerObj.nGameStrtPath, 0, 0], PlayerObj.pointPos[PlayerObj.nGameStrtPath, 0, 1], PlayerObj.pointPos[PlayerObj.nGameStrtPath, 0, 2]);
                if (PlayerObj.bTraverseReverse)
                {
                    startPoint = new Vector3(PlayerObj.pointPos[PlayerObj.nGameStrtPath, PlayerObj.pointCount[PlayerObj.nGameStrtPath] - 1, 0], PlayerObj.pointPos[PlayerObj.nGameStrtPath, PlayerObj.pointCount[PlayerObj.nGameStrtPath] - 1, 1], PlayerObj.pointPos[PlayerObj.nGameStrtPath, PlayerObj.pointCount[PlayerObj.nGameStrtPath] - 1, 2]);
                }
                // The heroine stands 0.3 ahead of the hero and 0.25 to the right. Cross(up,
                // direction) gives the horizontal right-hand vector; for a direction along +z it
                // is +x.
                Vector3 direction = PlayerCurPos - startPoint;
                direction.Normalize();
                Vector3 right = Vector3.Cross(UnityEngine.Vector3.up, direction);
                heroine_DataSel(PlayerCurPos + direction * 0.3f + right * 0.25f, player.transform.rotation);

                Heroine.transform.LookAt(player.transform);
                // The heroine's position is added to the placed-object list next to the target, so
                // the placement code can see both.
                PlayerObj.pObj.missionObj_PlacedDetails.Add(new CALVILIO_ObjInfo(1, PlayerObj.nGameStrtPath, PlayerObj.fDistFrmStrtPnt, PlayerObj.fTotalOffsetDeviation, Heroine.transform.position, Vector3.zero, -1, -1, "null", 0.5f, 0.5f, 0.25f, 0.25f, false, Time.time, 10f, 7f, false));
            }
        }

        // Only non-daily tutorial missions get the fixed tutorial layout here.
        if ((nGameMode == 1) && nMissionID < nTutorialLevelCount && !CALVILIO_GameView.bDailyChallenge)
        {
            tutorial_DataSel();
        }
        else if (nGameMode == 0 || ((nGameMode == 1) && nMissionID >= nTutorialLevelCount || CALVILIO_GameView.bDailyChallenge))
        {
            // Because && binds tighter than ||, this branch runs for chase mode, for non-tutorial
            // missions, and for any daily challenge. Objects are placed on the start path, and
            // chase mode also gets coins there.
            PlayerObj.placingObjAtStartPah(PlayerObj.nGameStrtPath);
            if (nGameMode == 0)
            {
                PlayerObj.coinPlacing_In_GivenPath(PlayerObj.nGameStrtPath, false);
            }
            else if ((nGameMode == 1) && nMissionID >= nTutorialLevelCount || CALVILIO_GameView.bDailyChallenge)
            {
                // The mission camera is snapped into place: its yaw is moved 90% of the way toward
                // the target's yaw, and it is put behind the hero at the follow distance.
                pCalvilioCamControl.pCamFollow.currentRotation = Quaternion.Euler(0f, Mathf.LerpAngle(Camera.main.transform.eulerAngles.y, pCalvilioCamControl.pCamFollow.camTarget.eulerAngles.y, 0.900f), 0);
                pCalvilioCamControl.pCamFollow.CamCurPos = player.transform.position - pCalvilioCamControl.pCamFollow.currentRotation * Vector3.forward * pCalvilioCamControl.pCamFollow.CamdistFrmTarget;
                // The height is the ground offset plus three quarters of the hero's head height
                // above the hero.
                Camera.main.transform.position = new Vector3(pCalvilioCamControl.pCamFollow.CamCurPos.x, player.transform.position.y + pCalvilioCamControl.pCamFollow.CamheightFrmGround + CALVILIO_Constants.fDist_GroundTo_HeroHead*0.75f, pCalvilioCamControl.pCamFollow.CamCurPos.z);
                // The previous position and the look direction match the new pose, and the
                // rotation values are zeroed, so the follow code does not swing the camera on the
                // first frame.
                pCalvilioCamControl.pCamFollow.mCamPrevPos = pCalvilioCamControl.pCamFollow.CamCurPos;
                pCalvilioCamControl.pCamFollow.camPrevDir_Lookat = new Vector3(pCalvilioCamControl.pCamFollow.camTarget.position.x - Camera.main.transform.position.x, pCalvilioCamControl.pCamFollow.camTarget.position.y - Camera.main.transform.position.y, pCalvilioCamControl.pCamFollow.camTarget.position.z - Camera.main.transform.position.z);
                pCalvilioCamControl.pCamFollow.camPrevDir_Lookat.Normalize();
                pCalvilioCamControl.pCamFollow.fAngleNeedtoRotate = pCalvilioCamControl.pCamFollow.fAvgAngleToRotate = 0f;

                Camera.main.transform.rotation = player.transform.rotation;

                // The heroine is needed only in bring-back missions; she is hidden in any other
                // mission.
                if (Heroine != null && Heroine.activeSelf && pMissionData.nMissionType != (int)MissionTypes.BringBackItems)
                {
                    Heroine.SetActive(false);
                }

                // Only single-player mission 13, outside daily challenges, gets the tutorial
                // objects at the start.
                if (nMissionID == 13 && !CALVILIO_GameView.bDailyChallenge && !CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                    PlayerObj.tutorial_ObjPlacing_atStarting(PlayerObj.nGameStrtPath, nMissionID);
            }

        }

        // The bag is created on the robber's wrist once, when a robber exists and no bag exists
        // yet.
        if (Endless_Bag == null && isAIplayerAvailable && CALVILIO_AIPlayer.AI_Wrist.transform != null)
            EndlessBag_Creation(CALVILIO_AIPlayer.AI_Wrist.transform);


        // The hero's three adjacent paths are rebuilt from the start path and direction, using
        // indices 0 to 2.
        nHeroAdjPath = new List<int>();

        for (int i = 0; i < 3; i++)
        {
            nHeroAdjPath.Add(PlayerObj.getAdjPathID(PlayerObj.currentPathIndex, PlayerObj.bTraverseReverse, i));
        }

        // The two shadow projectors are switched, so only the second one is active during the run.
        Hero_shadow_projector.SetActive(false);
        Hero_shadow_projector1.SetActive(true);

        // The special-power records for the chase are reset to an empty 4×4 table, and the
        // last-placed time is set to now.
        CALVILIO_Constants.splPowers_Chase_placedObj = new float[4, 4];
        CALVILIO_Constants.splPowers_Chase_LastPlacedTime = Time.time;

        // Coins are spaced on a 60-unit interval for the new round.
        CALVILIO_Constants.Interval_Coin = 60f;

        // The streets for the start path and direction are shown.
        PlayerObj.ShowGiven_Streets(PlayerObj.currentPathIndex, PlayerObj.bTraverseReverse, true);

        // The frame-rate totals and the flag for catching the 10th enemy are reset for the new
        // round.
        nTotSec = nTotFps = 0f;
        b10thEnemyCaught = false;
    }


}
