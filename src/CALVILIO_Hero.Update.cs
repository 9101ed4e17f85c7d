/*
 * Runs the hero's whole game loop once per frame. It works in three phases picked by shared flags.
 * During the robbing intro, the bag is pinned to a wrist, the AI player walks a curve, and then
 * the hero runs a curve into the lane. In live play, the code handles input, movement, collisions,
 * speed, score and mission checks. After game over, it drives the level-up, mission-complete or
 * failure screens, including the bag toss to the next AI player and the hand-over back to play.
 * Most decisions read static state on CALVILIO_GameView, CALVILIO_AIPlayer,
 * CALVILIO_AnimStatesCntrler and CALVILIO_Constants, and screen-mode changes made here often stop
 * a branch from running again on later frames. Pause-independent work (Android buttons, FPS,
 * countdown, life refill) runs at the end of every frame.
 */
using System.Linq;
using TMPro;
using UnityEngine;

public partial class CALVILIO_Hero : MonoBehaviour, CALVILIO_PurchaseFlowListner
{
    void Update()
    {
        // Set before any branch, so it is refreshed even on paused frames.
        startFrame = Time.time;//For GameTracker FPS Calculation

        // The intro runs until bRobbingSceneFinished is set. A pause also sends control to the
        // else branch, but that branch itself requires no pause, so a paused frame only runs the
        // calls at the end of Update.
        if (!bRobbingSceneFinished && !bPauseButton)
        {
            // Keeps the bag glued to a hand every frame of the intro, until the AI player takes
            // over its own movement (bAIplayerStart).
            if (Endless_Bag != null && !bAIplayerStart)
            {
                // While the flag is false, the bag follows the heroine's wrist; once it is true,
                // the bag follows the AI player's wrist and rotation instead.
                if (!bBagInHeroinHand)
                {
                    // The wrist object is found by path only the first time and then cached in
                    // Heroine_Wrist for later frames.
                    if (Heroine_Wrist == null)
                        Heroine_Wrist = GameObject.Find(CALVILIO_Constants.Heroine_String + CALVILIO_Constants.Path_Hero_Wrist);
                    Endless_Bag.transform.position = Heroine_Wrist.transform.position;
                    // The bag copies the heroine's rotation with 80 degrees added to the yaw. For
                    // example, a heroine yaw of 10 gives a bag yaw of 90, while pitch and roll are
                    // copied unchanged.
                    Endless_Bag.transform.rotation = Quaternion.Euler(new Vector3(Heroine.transform.rotation.eulerAngles.x, Heroine.transform.rotation.eulerAngles.y + 80, Heroine.transform.rotation.eulerAngles.z));

                }
                else
                {
                    Endless_Bag.transform.position = CALVILIO_AIPlayer.AI_Wrist.transform.position;
                    Endless_Bag.transform.rotation = CALVILIO_AIPlayer.AI_Player.transform.rotation;
                }

            }
            // The AI player's scripted walk, which runs only before bAIplayerStart hands it to its
            // normal movement.
            if (bMissionIntro && bStrtButton && !bAIplayerStart)
            {
                // These two fixed points are the first two inputs to CurvePoints. The other two
                // come from row 25 of PlayerObj.pointPos.
                Vector3 StrtPos = new Vector3(-0.46f, 0.040f, -71.232f);
                Vector3 actualStrtPos = new Vector3(0.346f, 0.04f, -71.007f);

                // pointPos[25, k, 0..2] is read as x, y, z. Entry 0 gives the curve's end and
                // entry 1 its other control point.
                Vector3 endPos = new Vector3(PlayerObj.pointPos[25, 0, 0], PlayerObj.pointPos[25, 0, 1], PlayerObj.pointPos[25, 0, 2]);
                Vector3 _3rdcntrlPos = new Vector3(PlayerObj.pointPos[25, 1, 0], PlayerObj.pointPos[25, 1, 1], PlayerObj.pointPos[25, 1, 2]);
                // The walk stops once the curve parameter passes three quarters of the straight
                // distance from actualStrtPos to endPos. For example, a 4-unit gap gives a limit
                // of 3, which at 0.65 per second is about 4.6 seconds from 0.
                if (Vector3.Distance(actualStrtPos, endPos) * 0.75f < fdist_robbingscene)
                {
                    // The guard makes the state switch and its sound happen only on the first
                    // frame past the limit, not on every frame after it.
                    if (CALVILIO_AIPlayer.pAIPlayerAnimController.nHeroAnimState != 29)
                    {
                        CALVILIO_AIPlayer.pAIPlayerAnimController.nHeroAnimState = 29;
                        playSound(5, 0.1f, false);
                    }
                }
                else
                {
                    // The AI components are initialised on first use, before AI_Player is moved.
                    if (CALVILIO_AIPlayer.AI_Player == null)
                        CALVILIO_AIPlayer.init_AiplayerComponents();
                    CALVILIO_AIPlayer.AI_Player.transform.position = PlayerObj.CurvePoints(StrtPos, actualStrtPos, endPos, _3rdcntrlPos, fdist_robbingscene);
                    // Advancing after sampling means the next frame's position uses this frame's
                    // time step. The growth is tied to real time, not frame rate.
                    fdist_robbingscene += 0.65f * Time.deltaTime;
                    CALVILIO_AIPlayer.pAIPlayerAnimController.nHeroAnimState = 18;
                }
                // Both branches end by turning the AI player toward the same fixed point, so it
                // faces one way for the whole walk.
                CALVILIO_AIPlayer.AI_Player.transform.LookAt(new Vector3(0.88f, 0.042f, -68.22f));
            }
            else
        if (bMissionIntro && bStrtButton && bAIplayerStart && CALVILIO_AIPlayer.AI_PlayerObj.fDistFrmStrtPnt > CALVILIO_Constants.INITIAL_DISTGAP_BTW_HERO_ENEMY - 2f)
            {
                // Reached once the AI player has moved more than 2 units short of the starting
                // hero-enemy gap from its start point. The camera starts following from here.
                bCamStartFollow = true;

                // fTime_robbScene rises at 1.05 per second, so the hero's entry curve lasts about
                // 0.95 seconds, after which the intro ends.
                if (fTime_robbScene >= 1.0f)
                {
                    // Setting this flag sends the next frame into the gameplay branch below.
                    bRobbingSceneFinished = true;
                    // The animator speed is put back to the default, since the intro may have run
                    // at another speed.
                    CALVILIO_AnimStatesCntrler.HeroAnimator.speed = CALVILIO_Constants.nAnimation_Default_Spd;

                    // Screen mode 1 is set only in endless mode, or in missions whose ID is above
                    // 2.
                    if (nGameMode == 0 || (nGameMode == 1 && nMissionID > 2))
                        CALVILIO_GameView.setScreenMode(1);//FOr Mode Changing button
                    // Play is called only when Running is not already the current state, so the
                    // clip is not restarted every frame.
                    if (!CALVILIO_AnimStatesCntrler.HeroAnimator.GetCurrentAnimatorStateInfo(0).IsName("Running"))
                        CALVILIO_AnimStatesCntrler.HeroAnimator.Play("Running", 0);
                }
                else
                {//---------------------Animation-------------
                    // LeftLaneShift is only started while the parameter is under 0.05, which is
                    // about the first 48 ms of the curve. After that, a running clip is left
                    // alone.
                    if (!CALVILIO_AnimStatesCntrler.HeroAnimator.GetCurrentAnimatorStateInfo(0).IsName("LeftLaneShift") && fTime_robbScene < 0.05f)
                        CALVILIO_AnimStatesCntrler.HeroAnimator.Play("LeftLaneShift", 0);
                    CALVILIO_AnimStatesCntrler.nHeroAnimState = 1;

                    //-------------Position-------------

                    player.transform.position = CALVILIO_Animator.Bezier_3D(new Vector3(1.1f, 0.042f, -69.751f), new Vector3(0.583f, 0.000f, -69.652f), new Vector3(PlayerObj.pointPos[25, 1, 0], PlayerObj.pointPos[25, 1, 1], PlayerObj.pointPos[25, 1, 2]), fTime_robbScene, 1.75f);
                    // The hero faces the third stored point of path 25 while travelling along the
                    // curve.
                    player.transform.LookAt(new Vector3(PlayerObj.pointPos[25, 2, 0], PlayerObj.pointPos[25, 2, 1], PlayerObj.pointPos[25, 2, 2]));
                    // The parameter advances after the position is set, so the first frame uses 0.
                    fTime_robbScene += Time.deltaTime * 1.05f;


                }
            }

        }
        else
        {
            // Normal play needs the start button, no pause, a finished intro and the mission intro
            // flag all at once.
            if (bStrtButton && !bPauseButton && bRobbingSceneFinished && bMissionIntro)
            {
                // The game-over handling is skipped while the next AI player is about to pick up
                // the purse. That hand-over has its own branch further down.
                if (bGameOver && !bNextAIPlayerGonnaPickPurse)
                {
                    // Only the first game-over frame moves from InGame to LevelUp. After that the
                    // mode no longer matches.
                    if (CALVILIO_GameView.nScreenMode == (int)CALVILIO_GameView.ScreenModes.InGame)
                        CALVILIO_GameView.setScreenMode((int)CALVILIO_GameView.ScreenModes.LevelUp);
                    // A level-up here means the current AI player was caught while still present.
                    if (isAIplayerAvailable && bLevelUp)
                    {//-------------------------LEVEL_UP_------------------------
                        // In multiplayer endless, once that run is flagged over, a catch ends the
                        // match. A finished timer with the save-me canvas hidden goes to the
                        // time-up path, and otherwise the current score is reported.
                        if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode && CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bEndlessRunModeGameover)
                        {
                            Debug.Log("update hero" + nScore_Current);
                            if (!CALVILIO_GameView.SaveMeAlertCanvas.activeInHierarchy && CALVILIO_GameView.pMP_timer != null && CALVILIO_GameView.pMP_timer.bGamefinish)
                            {
                                Debug.Log("levelup time finished" + nScore_Current);
                                MP_TimeUpGameOver(true);
                            }
                            else
                                CALVILIO_GameView.MultiplayerGameoverEvent(nScore_Current, 0);

                        }
                        else
                        {
                        // The catch is finalised once the game-over animation flag reads 1 and the
                        // hero is near enough. Near enough means inside the outer level-up radius,
                        // or the AI-to-hero direction has turned so its dot with the start
                        // direction is at most 0.35 (about 69.5 degrees), or the level-up time has
                        // run out. The screen modes set inside then keep this branch from running
                        // again.
                        if (CALVILIO_GameView.nScreenMode != (int)CALVILIO_GameView.ScreenModes.LevelUp_ExpandShrink && CALVILIO_GameView.nScreenMode != (int)CALVILIO_GameView.ScreenModes.CongratulationsEndless && !bLevelUpButtonPressed && CALVILIO_AnimStatesCntrler.nGameOverAnimFinshd == 1
                            && (Vector3.Distance(player.transform.position, CALVILIO_AIPlayer.AI_Player.transform.position) < CALVILIO_Constants.fLevelUpOuterRadius || Vector3.Dot(AIplayerToHeroStrtVecInGameLevelUpScreen, AIplayerToHeroCurVecInGameLevelUpScreen) <= 0.35f || Time.time - CALVILIO_Constants.fLevelUpStartTime > CALVILIO_Constants.fLevelUpAnimTotTime))
                        {
                                // Both characters get new animation states before any screen or
                                // save work is done.
                                CALVILIO_AIPlayer.pAIPlayerAnimController.nHeroAnimState = 16;
                                CALVILIO_AnimStatesCntrler.nHeroAnimState = 0;
                                if (nGameMode == 0)// Endless mode
                                {
                                    playSound(3, 0.35f, false);
                                    // Index 9 is the last AI player. Catching it shows the endless
                                    // congratulations screen, and any other index shows the
                                    // expand/shrink level-up screen.
                                    if (nAIPlayerIndex == 9)
                                    {
                                        CALVILIO_GameView.setScreenMode((int)CALVILIO_GameView.ScreenModes.CongratulationsEndless);
                                        // A catch count of 0, before this catch is counted below,
                                        // means this is the first time the last thief was caught
                                        // in single player. Only then are run completion
                                        // logged and the rating prompt shown.
                                        if (pCALVILIO_CaughtDet.ElementAt(9).nCaughtCount == 0 && !CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                                        {
                                            post_Analytics_Screen_Button_Datas("EndlessRunFinished", string.Empty, false);
                                            // The rating prompt is forced only with an internet
                                            // connection. The analytics post above is sent either
                                            // way.
                                            if (isConnectedInternet())
                                            {
                                                CALVILIO_GameView.pRateit.ForceShowRateitAlert();
                                            }
                                        }
                                        b10thEnemyCaught = true;

                                        // The high score is updated before the callback so that
                                        // nHigh_Score_Chase passed below holds the value from this
                                        // run.
                                        HighScore_calc();
                                        //LEVEL UP PROGRESS
                                        if (CALVILIO_GameView.pMissionLevelComplitedInfo != null)
                                        {
                                            // The callback is optional and is skipped when nothing
                                            // is assigned.
                                            CALVILIO_GameView.pMissionLevelComplitedInfo(nAIPlayerIndex, 0, nHigh_Score_Chase, 0);
                                        }

                                    }
                                    else
                                        CALVILIO_GameView.setScreenMode((int)CALVILIO_GameView.ScreenModes.LevelUp_ExpandShrink);

                                    // Audio source 3 is stopped on any endless catch, not only the
                                    // last one.
                                    if(_AudioSource3.isPlaying)
                                        _AudioSource3.Stop();
                                    // Single player only: the catch count for this AI player goes
                                    // up by one and is saved, and the achievement call gets the
                                    // index one-based (index 0 is passed as 1).
                                    if (!CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                                    {

                                        pCALVILIO_CaughtDet.ElementAt(nAIPlayerIndex).nCaughtCount++;
                                        save_CaugthDetails();
                                        CALVILIO_Achivements.completeAchivements(4, nAIPlayerIndex + 1, -1);
                                        // When a rating alert is pending, the achievement alert
                                        // flag is cleared.
                                        if (CALVILIO_GameView.pRateit.bShowRateItAlert)
                                            CALVILIO_GameView.bAchievementAlert = false;
                                    }
                                }
                                else if (nGameMode == 1)////// MISSIONS
                                {
                                    // In missions, this completion path is for type 2 missions and
                                    // tutorial levels. It is skipped once the mission-complete or
                                    // not-over screen is already showing.
                                    if ((pMissionData.nMissionType == 2 || nMissionID < nTutorialLevelCount) && CALVILIO_GameView.nScreenMode != (int)CALVILIO_GameView.ScreenModes.LevelUp_MissionComplete && CALVILIO_GameView.nScreenMode != (int)CALVILIO_GameView.ScreenModes.GameNotOver)
                                    {

                                            // This runs over two stages across frames. First the
                                            // MissionSuccess clip is started and the flag is set
                                            // to -1. Only when that clip is current and the flag
                                            // reads 1 again are objects cleared, scores computed
                                            // and the complete screen shown.
                                            if (CALVILIO_AnimStatesCntrler.HeroAnimator.GetCurrentAnimatorStateInfo(0).IsName("MissionSuccess") && CALVILIO_AnimStatesCntrler.nGameOverAnimFinshd == 1)
                                            {
                                                // nLastLoadedLevel is reset before the objects are
                                                // destroyed and the results screen opens.
                                                nLastLoadedLevel = 0;
                                                if(_AudioSource3.isPlaying)
                                                    _AudioSource3.Stop();
                                                PlayerObj.DestroyAllTypesofObjects(false);
                                                // The coin icon is hidden only when the screen is
                                                // the endless congratulations one and the mission
                                                // has a star count other than -1. In every other
                                                // case it is shown.
                                                if (nGameMode == 1 && CALVILIO_GameView.nScreenMode == (int)CALVILIO_GameView.ScreenModes.CongratulationsEndless && pMissionData.nLevelStarCount != -1)
                                                    MissionEndManager.showCoinIcon = false;
                                                else
                                                    MissionEndManager.showCoinIcon = true;

                                                // For coin collection missions (type 0, inner type
                                                // 0) that collected something and have a star count
                                                // other than -1, the watch-video coin option is
                                                // turned off.
                                                if (nGameMode == 1 && pMissionData.nMissionType == 0 && pMissionData.nCollectionInnerItemType == 0 && nCollectedItemCount > 0 && pMissionData.nLevelStarCount != -1)
                                                    CALVILIO_GameView.bCoinWatchVideoEnable = false;
                                                // Mission scores are computed before the screen
                                                // switch, so the complete screen opens with this
                                                // run's figures.
                                                ScoreCalc_Missions();



                                                CALVILIO_GameView.setScreenMode((int)CALVILIO_GameView.ScreenModes.LevelUp_MissionComplete);
                                            }
                                            else
                                            {
                                                // The state check makes Play and the sound run only
                                                // once. Without it, the clip would restart each
                                                // frame until its end was reached.
                                                if (CALVILIO_AnimStatesCntrler.nHeroAnimState != 24)
                                                {
                                                    CALVILIO_AnimStatesCntrler.nHeroAnimState = 24;
                                                    CALVILIO_AnimStatesCntrler.HeroAnimator.Play("MissionSuccess", 0);
                                                    CALVILIO_AnimStatesCntrler.nGameOverAnimFinshd = -1;
                                                    playSound(3, 0.35f, false);

                                                }
                                            }
                                    }
                                    else if (nGameMode == 1 && pMissionData.nMissionType == 1 && bMissionManualEnding)
                                    {
                                        // A manually ended type 1 mission is turned into a
                                        // failure. With bLevelUp now false, the next frame leaves
                                        // this branch and reaches the bLevelFailed handling in the
                                        // chase branch.
                                        bLevelFailed = true;
                                        bLevelUp = false;
                                        PlayerObj.DestroyAllTypesofObjects(false);
                                    }

                                }
                        }
                        else if (!bLevelUpButtonPressed && CALVILIO_GameView.nScreenMode != (int)CALVILIO_GameView.ScreenModes.LevelUp_ExpandShrink && CALVILIO_GameView.nScreenMode != (int)CALVILIO_GameView.ScreenModes.CongratulationsEndless && Vector3.Dot(AIplayerToHeroStrtVecInGameLevelUpScreen, AIplayerToHeroCurVecInGameLevelUpScreen) > 0.15f)
                        {
                            // While the hero has not yet passed the AI player (dot of start and
                            // current directions above 0.15), the hero keeps running with a wider
                            // offset step of 0.5, and the direction is measured again.
                            OffsetFixing(0.5f);
                            Movement();
                            // This is the AI position minus the hero position, normalised. It is
                            // compared each frame with the start vector set when the level-up
                            // began.
                            AIplayerToHeroCurVecInGameLevelUpScreen = new Vector3(CALVILIO_AIPlayer.AI_Player.transform.position.x - player.transform.position.x, CALVILIO_AIPlayer.AI_Player.transform.position.y - player.transform.position.y, CALVILIO_AIPlayer.AI_Player.transform.position.z - player.transform.position.z);
                            AIplayerToHeroCurVecInGameLevelUpScreen.Normalize();
                        }
                        else if (bLevelUpButtonPressed && CALVILIO_AnimStatesCntrler.nGameOverAnimFinshd == 6)
                        {
                            // This runs once after the level-up button, when the animation flag
                            // reads 6. It builds a curve that throws the bag from the AI player's
                            // wrist to a spot ahead on the path for the next AI player.
                            Vector3 curStrtingPointofEnemy;
                            Vector3[] cpArray = new Vector3[6];
                            curStrtingPointofEnemy = new Vector3(CALVILIO_AIPlayer.AI_Wrist.transform.position.x, CALVILIO_AIPlayer.AI_Wrist.transform.position.y, CALVILIO_AIPlayer.AI_Wrist.transform.position.z);
                            // The first adjacent-path slot (0, 1, then 2) that gives an ID other
                            // than -1 is chosen. If all three give -1, slot 2 is still used.
                            int index = 0;

                            if (PlayerObj.getAdjPathID(PlayerObj.currentPathIndex, PlayerObj.bTraverseReverse, index) == -1)
                            {
                                index = 1;

                                if (PlayerObj.getAdjPathID(PlayerObj.currentPathIndex, PlayerObj.bTraverseReverse, index) == -1)
                                {
                                    index = 2;
                                }
                            }
                            Vector3 vStrt, vEnd, vdist;
                            // If the hero is still on a path, the target is measured along the
                            // current path. If the hero has finished it, the target is measured
                            // from the end of the previous path.
                            if (!PlayerObj.bMovingFinishdInPath)
                            {
                                int P_ind;
                                if (!PlayerObj.bTraverseReverse)
                                {
                                    // Going forward, the current point is used, but at the last
                                    // point it steps back one. For example, with 10 points and
                                    // currentPoint 9, P_ind becomes 8, so it never passes the
                                    // second-to-last point.
                                    P_ind = PlayerObj.currentPoint;
                                    if (PlayerObj.currentPoint == PlayerObj.pointCount[PlayerObj.currentPathIndex] - 1)
                                        P_ind -= 1;
                                     
                                }
                                else
                                {
                                    // Going in reverse, the point behind the current one is used,
                                    // with a floor of 1. For example, currentPoint 1 or 2 both
                                    // give 1.
                                    P_ind = PlayerObj.currentPoint - 1;
                                    if (P_ind - 1 <= 0)
                                        P_ind = 1;

                                }
                                // The curve starts 1.0 along the path, raised 0.85, and ends 2.5
                                // along, raised 0.1. cpArray is overwritten, so after the second
                                // call it holds the end query used below.
                                cpArray = PlayerObj.TarPosFindngfrKickThrowObjBasedDist(PlayerObj.currentPathIndex, P_ind, 1.0f, PlayerObj.bTraverseReverse, index);

                                vStrt = new Vector3(cpArray[0].x, cpArray[0].y + 0.85f, cpArray[0].z);
                                cpArray = PlayerObj.TarPosFindngfrKickThrowObjBasedDist(PlayerObj.currentPathIndex,P_ind, 2.5f, PlayerObj.bTraverseReverse, index);
                                vEnd = new Vector3(cpArray[0].x, cpArray[0].y + 0.1f, cpArray[0].z);
                              

                            }
                            else
                            {
                                // The slot search is repeated for the previous path, using its own
                                // reverse flag.
                                index = 0;
                                if (PlayerObj.getAdjPathID(PlayerObj.prevPathIndex, PlayerObj.bTravRevFrPrevPath, index) == -1)
                                {
                                    index = 1;

                                    if (PlayerObj.getAdjPathID(PlayerObj.prevPathIndex, PlayerObj.bTravRevFrPrevPath, index) == -1)
                                    {
                                        index = 2;
                                    }
                                }
                                int P_ind;
                                if (!PlayerObj.bTravRevFrPrevPath)
                                {
                                    // On the previous path, the second-to-last point is used going
                                    // forward and point 1 in reverse. The start and end distances
                                    // are 2.0 and 3.5.
                                    P_ind = PlayerObj.pointCount[PlayerObj.prevPathIndex] - 2;
                                }
                                else
                                    P_ind = 1;
                                cpArray = PlayerObj.TarPosFindngfrKickThrowObjBasedDist(PlayerObj.prevPathIndex, P_ind, 2.0f, PlayerObj.bTravRevFrPrevPath, index);

                                vStrt = new Vector3(cpArray[0].x, cpArray[0].y + 0.85f, cpArray[0].z);
                                cpArray = PlayerObj.TarPosFindngfrKickThrowObjBasedDist(PlayerObj.prevPathIndex,P_ind , 3.5f, PlayerObj.bTravRevFrPrevPath, index);
                                vEnd = new Vector3(cpArray[0].x, cpArray[0].y + 0.1f, cpArray[0].z);
                            }
                            // The side offset is stored in fEndlessBag_offset_inPicking because
                            // the hand-over branch later gives the same value to the AI player as
                            // its lane target.
                            fEndlessBag_offset_inPicking = findOffsetforPurseandAIinLevelup();
                            // Path direction comes from entries 0 and 2 of the end query, and
                            // crossing up with it gives a flat sideways vector. For example, a
                            // direction of (0,0,1) gives (1,0,0), so an offset of 0.5 moves the
                            // end 0.5 along x.
                            vdist = new Vector3( cpArray[0].x - cpArray[2].x, cpArray[0].y - cpArray[2].y, cpArray[0].z - cpArray[2].z);
                            vdist.Normalize();
                            vEnd += Vector3.Cross(Vector3.up,vdist) * fEndlessBag_offset_inPicking;
                            // The curve data and the bag object are added together, so
                            // CoinAnimation and BagMovementinCurveShape find them in both lists.
                            pCoinAnim.Add(new CALVILIO_CoinAnimation(curStrtingPointofEnemy, vStrt, vEnd, 0f));
                            pCoinObj.Add(Endless_Bag);

                            CALVILIO_AIPlayer.pAIPlayerAnimController.nHeroAnimState = 16;
                            // Resetting the flag from 6 to 0 stops this setup from running again.
                            // bBagMovingInCurve turns on the branch below.
                            CALVILIO_AnimStatesCntrler.nGameOverAnimFinshd = 0;
                            bBagMovingInCurve = true;

                        }
                        else if (bLevelUpButtonPressed && bBagMovingInCurve && pCoinObj.Count > 0)
                        {
                            // The bag moves each frame, but only while the coin object list still
                            // holds something.
                            BagMovementinCurveShape();
                        }
                        }

                    }/*--Level_up ---------*/
                    else if (nGameMode == 1 && bMissionCompleted)//MISSIONS || CHALLENGES
                    {//---------------------MISSION_COMPLETION/------------
                        // In multiplayer, mission completion only reports to the match. It uses
                        // the time-up path when the timer has finished and save-me is not showing,
                        // and otherwise reports the score.
                        if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                        {
                            Debug.Log("Game over 1" + nScore_Current);
                            if (!CALVILIO_GameView.SaveMeAlertCanvas.activeInHierarchy && CALVILIO_GameView.pMP_timer != null && CALVILIO_GameView.pMP_timer.bGamefinish)
                            {
                                Debug.Log("mode time finished" + nScore_Current);
                                MP_TimeUpGameOver(true);
                            }
                            else
                            {
                                Debug.Log("mode time not finished" + nScore_Current);
                                CALVILIO_GameView.MultiplayerGameoverEvent(nScore_Current, 0);
                            }
                        }
                        else if (CALVILIO_AnimStatesCntrler.nGameOverAnimFinshd == 1 && CALVILIO_GameView.nScreenMode != (int)CALVILIO_GameView.ScreenModes.LevelUp_MissionComplete && CALVILIO_GameView.nScreenMode != (int)CALVILIO_GameView.ScreenModes.GameNotOver)
                        {
                            // Single-player mission completion waits for the game-over animation
                            // flag to read 1. Switching to the complete screen at the end stops it
                            // from running twice.
                            nLastLoadedLevel = 0;
                            CALVILIO_AnimStatesCntrler.HeroAnimator.Play("Idle", 0);
                            CALVILIO_AnimStatesCntrler.nHeroAnimState = 0;
                            if (_AudioSource3.isPlaying)
                                _AudioSource3.Stop();

                            // Objects are cleared before scoring, as in the type 2 path above.
                            PlayerObj.DestroyAllTypesofObjects(false);
                            if (nGameMode == 1 && pMissionData.nMissionType == 0 && pMissionData.nCollectionInnerItemType == 0 && nCollectedItemCount > 0 && pMissionData.nLevelStarCount != -1)
                                CALVILIO_GameView.bCoinWatchVideoEnable = false;
                            if (nGameMode == 1 && pMissionData.nMissionType == 0 && pMissionData.nCollectionInnerItemType == 0 && nCollectedItemCount > 0 && pMissionData.nLevelStarCount != -1)
                                CALVILIO_GameView.bCoinWatchVideoEnable = false;
                            ScoreCalc_Missions();

                            CALVILIO_GameView.setScreenMode((int)CALVILIO_GameView.ScreenModes.LevelUp_MissionComplete);

                        }

                    }
                    else//Its for Chases
                    {
                        // While the last collision state is 2, the hero is scaled down by a 0.5
                        // step each frame until it equals the minimum scale exactly, and its
                        // height is adjusted to match.
                        if (playerCollisionStates == 2 && player.transform.localScale != new Vector3(CALVILIO_Constants.HeroMinimumScale, CALVILIO_Constants.HeroMinimumScale, CALVILIO_Constants.HeroMinimumScale))
                        {
                            player.transform.localScale = PlayerObj.ScaleDownObject(player.transform.localScale, new Vector3(CALVILIO_Constants.HeroMinimumScale, CALVILIO_Constants.HeroMinimumScale, CALVILIO_Constants.HeroMinimumScale), 0.5f);
                            ScaleDownObjectHeight();
                        }


                        // The failure choice is made once the game-over animation flag reads 1, as
                        // long as no level-up, energy alert, use-key or use-item or shop screen is
                        // active.
                        if (!bLevelUp && CALVILIO_AnimStatesCntrler.nGameOverAnimFinshd == 1 && !CALVILIO_GameView.bOutOfEnergyTextAlert && !bUseKey && CALVILIO_GameView.nScreenMode != (int)CALVILIO_GameView.ScreenModes.UseItem && CALVILIO_GameView.nScreenMode != (int)CALVILIO_GameView.ScreenModes.InShopFrmUseItem)
                        {//GAMEOVER=PAUSESCRN calling
                            // Single-player missions with ID below 5 or equal to 13 (not daily
                            // challenges) go straight back to the mission buttons. The retry count
                            // only grows while the level has never been starred (star count -1).
                            if (nGameMode == 1 && !CALVILIO_GameView.bDailyChallenge && !CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode && (nMissionID < 5 || nMissionID == 13))
                            {
                                    if (pMissionData.nLevelStarCount == -1)
                                    {
                                        pMissionData.nRetryCount += 1;
                                        Save_LevelData(nMissionID, 1, pMissionData);
                                    }
                                    CALVILIO_GameView.mission_ButtonEvents(nMissionID);
                                    playSound(7, 1.0f, false);
                            }
                            else if (!bMissionManualEnding)
                            {
                                // In multiplayer, the remaining time is parsed from the on-screen
                                // timer text. Endless mode and type 3 missions use the main timer,
                                // and other missions use the one under the objective header.
                                if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                                {
                                    int timeLeft;
                                    if (nGameMode == 0 || (nGameMode == 1 && pMissionData.nMissionType == 3) )
                                    {
                                        timeLeft = (int)CALVILIO_GameView.GetTimeIntervelFormattoSec(pMP_GameCanvasData.obj_GameCanvas_Image_Time.transform.Find("Text_Time").GetComponent<TextMeshProUGUI>().text);
                                    }
                                    else
                                    {
                                        timeLeft = (int)CALVILIO_GameView.GetTimeIntervelFormattoSec(pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("OneObjParent").transform.Find("Image_Time").transform.Find("Text_Time").GetComponent<TextMeshProUGUI>().text);
                                    }
                                    // More than 5 whole seconds left gives the player a use-item
                                    // offer. For example, 6 opens UseItem, while 5 or less closes
                                    // it straight away.
                                    if (timeLeft > 5)
                                    {
                                        CALVILIO_GameView.setScreenMode((int)CALVILIO_GameView.ScreenModes.UseItem);
                                        // This timestamp starts both the use-item timeout below
                                        // and the grace period checked in collision cases 2 and
                                        // 10.
                                        CALVILIO_Constants.useKeyLifeStartTime = Time.time;
                                        CALVILIO_GameView.fSaveMeTextFillingCurTime = 0.0f;
                                        CALVILIO_Constants.fSurviveScreenStrtTime = Time.time;
                                    }
                                    else
                                    {
                                        CALVILIO_GameView.surviveCloseButEvents();
                                    }
                                }
                                else
                                {
                                   

                                    CALVILIO_GameView.setScreenMode((int)CALVILIO_GameView.ScreenModes.UseItem);
                                    CALVILIO_Constants.useKeyLifeStartTime = Time.time; CALVILIO_GameView.fSaveMeTextFillingCurTime = 0.0f;
                                    CALVILIO_Constants.fSurviveScreenStrtTime = Time.time;
                                }
                            }
                            else
                            {
                                // A manually ended mission skips the use-item offer and closes at
                                // once.
                                CALVILIO_GameView.surviveCloseButEvents();
                            }
                            // Pending coin animations are dropped after whichever choice was made
                            // above.
                            removeCoinAnimationDatas();

                        }
                        else if (!bUseKey && (CALVILIO_GameView.nScreenMode == (int)CALVILIO_GameView.ScreenModes.UseItem) && Time.time - CALVILIO_Constants.useKeyLifeStartTime > CALVILIO_Constants.useKeyTotLifeTime && CALVILIO_AnimStatesCntrler.nGameOverAnimFinshd == 1)
                        {
                            CALVILIO_GameView.surviveCloseButEvents();
                        }
                        else if (bLevelFailed && !bUseKey)
                        {

                            // For a multiplayer failure, endless mode reports the current score,
                            // missions report -1, and both send 1 as the second argument, where a
                            // catch sent 0.
                            if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
							{
								if (!CALVILIO_GameView.SaveMeAlertCanvas.activeInHierarchy && CALVILIO_GameView.pMP_timer != null && CALVILIO_GameView.pMP_timer.bGamefinish)
								{
									MP_TimeUpGameOver(false);
								}
								else
								{
									if (CALVILIO_GameView.pHero.nGameMode == 0)
									{
										CALVILIO_GameView.MultiplayerGameoverEvent(nScore_Current, 1);
									}
									else
									{
										CALVILIO_GameView.MultiplayerGameoverEvent(-1, 1);

									}
								}
									// Clearing bLevelFailed makes this failure handling run once.
									// Objects and audio are then cleaned up.
									bLevelFailed = false;
									PlayerObj.DestroyAllTypesofObjects(false);
									if (_AudioSource3.isPlaying)
										_AudioSource3.Stop();
									if (_AudioSource2.isPlaying)
										_AudioSource2.Stop();
							}
							else
							{
								// Single-player failure always shows the endless congratulations
								// screen, and hides the save-me canvas first.
								nLastLoadedLevel = 0;
                                CALVILIO_GameView.SaveMeAlertCanvas.SetActive(false);
                                CALVILIO_GameView.setScreenMode((int)CALVILIO_GameView.ScreenModes.CongratulationsEndless);
                                if (!CALVILIO_GameView.bDailyChallenge && nGameMode != 1)
                                {
                                    if (isConnectedInternet())
                                    {
                                        // In endless runs, the rating prompt is forced once if any
                                        // AI player before the current one has been caught exactly
                                        // once. The loop stops at the first match.
                                        for (int i = 0; i < pAIPlayerData.Count; i++)
                                        {
                                            if (i < nAIPlayerIndex && pCALVILIO_CaughtDet.ElementAt(i).nCaughtCount == 1)
                                            {
                                                CALVILIO_GameView.pRateit.ForceShowRateitAlert();
                                                break;
                                            }
                                        }
                                    }


                                }
                                // The high score is updated before the callback below reads
                                // nHigh_Score_Chase.
                                HighScore_calc();
                                bLevelFailed = false;

                                if (!CALVILIO_GameView.bDailyChallenge)
                                {
                                    // Daily challenges skip the life cost, retry counting and
                                    // score reporting below.
                                    canDecrease_Life();
                                    if (nGameMode == 1)
                                    {
                                        if (pMissionData.nLevelStarCount == -1)
                                        {
                                            pMissionData.nRetryCount += 1;
                                            Save_LevelData(nMissionID, 1, pMissionData);
                                        }
                                        // Mission scores are requested only when the list exists
                                        // and is still empty.
                                        if (CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal != null && CALVILIO_GameView.pCALVILIO_ScrollData_MC_FbGlobal.Count == 0)
                                        {
                                            CALVILIO_GameView.CallGetScoreFunction_Action(1);
                                        }
                                    }
                                    else
                                    {
                                        if (CALVILIO_GameView.pMissionLevelComplitedInfo != null)
                                        {
                                            CALVILIO_GameView.pMissionLevelComplitedInfo(nAIPlayerIndex,0,nHigh_Score_Chase,0);
                                        }

                                        post_Analytics_EndlessRun(nAIPlayerIndex);

                                    }
                                    if (CALVILIO_GameView.pRateit.bShowRateItAlert)
                                        CALVILIO_GameView.bAchievementAlert = false;

                                }
                                // Objects and both audio sources are cleared for every
                                // single-player failure, daily challenge included.
                                PlayerObj.DestroyAllTypesofObjects(false);
                                if(_AudioSource3.isPlaying)
                                    _AudioSource3.Stop();
                                if (_AudioSource2.isPlaying)
                                    _AudioSource2.Stop();
                            }
                        }
                    }//bGameover AfterLevelup
                }
                else if (!bGameOver && !bNextAIPlayerGonnaPickPurse)
                {
                    // In a live round, a multiplayer endless game-over flag ends this player's run
                    // at once with no AI player left to chase.
                    if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode && CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bEndlessRunModeGameover)
                    {
                        bGameOver = true;
                        isAIplayerAvailable = false;
                        CALVILIO_GameView.surviveCloseButEvents();

                    }
                    else
                    {
                    // Level-up is not checked while a speed boost or slowdown is active. Tutorial
                    // missions outside daily challenges use the demo check.
                    if (isAIplayerAvailable && !bSpdInc && !bSpdDec)
                    {
                        if (nGameMode == 1 && nMissionID < nTutorialLevelCount && !CALVILIO_GameView.bDailyChallenge)
                            DemoLevels_LevelUp_Checking();
                        else
                            Checking_LevelUp();
                    }

                    if (!bAIMode)
                    {
                        //Game playing
                        if (nAIPlayerActionState != 2)
                        {
                         // Touch input is skipped while nAIPlayerActionState is 2.
                         TchObj.TouchProcessingArea();
                        if (userInputQueue.Count > 0)
                        {
                            // A queued input that differs from the current one becomes nUserInput.
                            // A repeat of the current one is thrown away, unless it is 1 or 2,
                            // which stays at the head until nUserInput changes.
                            if (userInputQueue.Peek() != nUserInput)
                            {
                                nUserInput = userInputQueue.Dequeue();
                            }
                            else if (userInputQueue.Peek() != 1 && userInputQueue.Peek() != 2)
                                userInputQueue.Dequeue();

                        }
                        }
                        // In live play the lane offset moves in steps of 0.2, while the level-up
                        // run uses 0.5.
                        OffsetFixing(0.2f);
                        Movement();
                        // Within 2 units of the path's end, and outside a special turn, the hero
                        // is marked as turning and the next streets are shown.
                        if ((PlayerObj.fDistFrmStrtPnt >= PlayerObj.pathLength[PlayerObj.currentPathIndex] - 2.0f) && !bSplTurning)
                        {
                            bTurning = true;
                            PlayerObj.Show_AdjStreets(PlayerObj.currentPathIndex, PlayerObj.bTraverseReverse);
                        }

                        surprisePlayerActionInit();
                        // Only inputs 3, 4 and 5 act here. Inputs 3 and 4 stay in nUserInput, and
                        // their animation-state guards stop them repeating. Input 5 is cleared
                        // after one frame.
                        switch (nUserInput)
                        {
                            case 4:
                                // Input 4 sets state 3 with a sound, unless the Pick clip is
                                // playing, state 3 is already set, or a lane shift is in progress.
                                if (!CALVILIO_AnimStatesCntrler.HeroAnimator.GetCurrentAnimatorStateInfo(0).IsName("Pick") && CALVILIO_AnimStatesCntrler.nHeroAnimState != 3 && !bLeftLaneShift && !bRightLaneShift)
                                {
                                    CALVILIO_AnimStatesCntrler.nHeroAnimState = 3;
                                    playSound(8, 0.9f, false);
                                }
                                break;
                            case 3:
                                // Input 3 sets state 2 with a sound, under the same lane-shift
                                // rule.
                                if (CALVILIO_AnimStatesCntrler.nHeroAnimState != 2 && !bLeftLaneShift && !bRightLaneShift)
                                {
                                    CALVILIO_AnimStatesCntrler.nHeroAnimState = 2;
                                    playSound(9, 1.0f, false);
                                }
                                break;
                                
                            case 5:
                                // A tap acts only on the in-game or in-shop-from-object screens. A
                                // kick in range comes before a throw, and neither starts while
                                // state 2 is set.
                                if (CALVILIO_GameView.nScreenMode == (int)CALVILIO_GameView.ScreenModes.InGame || CALVILIO_GameView.nScreenMode == (int)CALVILIO_GameView.ScreenModes.InShopFrmObj)
                                {/*If Kick Or Throw*/


                                    if (bKickWithinAnimRange && CALVILIO_AnimStatesCntrler.nHeroAnimState != 2 && !CALVILIO_AnimStatesCntrler.HeroAnimator.GetCurrentAnimatorStateInfo(0).IsName("Leftkick") && !CALVILIO_AnimStatesCntrler.HeroAnimator.GetCurrentAnimatorStateInfo(0).IsName("Kick"))
                                    {
                                            // Only a flag is set here. The kick animation itself
                                            // is started from that flag.
                                            bKickAnimCanEnable = true;

                                    }
                                    else if (bThrwObjPicked && CALVILIO_AnimStatesCntrler.nHeroAnimState != 2)
                                    {
                                        if (!CALVILIO_AnimStatesCntrler.HeroAnimator.GetCurrentAnimatorStateInfo(0).IsName("Throw"))
                                        {
                                            CALVILIO_AnimStatesCntrler.nHeroAnimState = 13;
                                            playSound(12, 1.0f, false);
                                        }
                                    }

                                }
                                // Input 5 is cleared on any screen, so one tap never fires twice.
                                nUserInput = 0;
                                break;
                        }


                        // Outside kick range, the kick target IDs are reset to -1, so a later kick
                        // cannot hit an old object.
                        if (!bKickWithinAnimRange)
                        {
                            PlayerObj.pObj.kickObjId = -1;
                            CALVILIO_Objects.kickObj_InstanceID = -1;
                        }
                        // A pick selection expires 2 seconds after it was made, but is only
                        // cleared once the Pick clip is no longer playing.
                        if (bPickObjSelected && ((Time.time - dPickobjSelectdTime) > 2.0d))
                        {
                            if (!CALVILIO_AnimStatesCntrler.HeroAnimator.GetCurrentAnimatorStateInfo(0).IsName("Pick"))
                            {
                                CALVILIO_AnimStatesCntrler.nHeroAnimState = 1;
                                bPickObjSelected = false;
                            }
                        }

                        // The result is stored in playerCollisionStates because the game-over
                        // branch reads it on later frames to shrink the hero.
                        playerCollisionStates = PlayerObj.pObj.CheckCollisions(PlayerObj.fDistFrmStrtPnt, player.transform.position, offset_Laneoffset, PlayerObj.bTraverseReverse, PlayerObj.pathLength[PlayerObj.currentPathIndex], PlayerObj.speed);

                        switch (playerCollisionStates)
                        {
                            case 2://GameOver
                                // State 2 ends the game only after the use-key grace period, and
                                // not in invisible or automatic test mode.
                                if (Time.time - CALVILIO_Constants.useKeyLifeStartTime >= CALVILIO_Constants.useKeyTotLifeTime && !bInvisibleMode && !bAutoMaticModefrTesting)
                                {
                                    CALVILIO_AnimStatesCntrler.nHeroAnimState = 8;
                                    playSound(28, 0.3f, false);
                                    bGameOver = true;
                                    bLevelUp = false;
                                    gameoverHideItems();
                                }
                                break;
                            case 4://kick
                                // A kick counts only if the hero has not yet passed the object,
                                // and not while state 2 is set.
                                if (!(PlayerObj.pObj.ObjListInCurPathOfHero[PlayerObj.pObj.kickObjId].bplyrCrsd) && CALVILIO_AnimStatesCntrler.nHeroAnimState != 2)
                                {
                                    bKickWithinAnimRange = true;
                                    kickObjects();
                                }
                                break;
                            case 6://pick
                                // A pick works the same way: it only happens if the object has not
                                // been passed.
                                if (!(PlayerObj.pObj.ObjListInCurPathOfHero[PlayerObj.pObj.PickObjId].bplyrCrsd))
                                {
                                    pickingThrowObjects();
                                }
                                break;

                            case 10://speed 

                                // State 10 goes through GameOver_AnimationSelection instead of
                                // setting the game-over flags here, and is also held back by the
                                // grace period and invisible mode.
                                if (Time.time - CALVILIO_Constants.useKeyLifeStartTime >= CALVILIO_Constants.useKeyTotLifeTime && !bInvisibleMode)
                                {
                                    GameOver_AnimationSelection(-1);
                                }
                                break;

                        }

                        // Missions 0 to 2 also run the tutorial collision check, with the
                        // held-throw flag and mission ID passed in.
                        if (nGameMode == 1 && nMissionID < 3)
                            PlayerObj.pObj.CheckCollisions_Tutorial(PlayerObj.fDistFrmStrtPnt, player.transform.position, offset_Laneoffset, PlayerObj.bTraverseReverse, PlayerObj.pathLength[PlayerObj.currentPathIndex], PlayerObj.speed, PlayerObj.currentPathIndex, bThrwObjPicked, nMissionID);

                    }
                    else//Its for ai
                    {
                        // In AI-controlled mode, the lane offset moves from fprevOffet to the
                        // target over 0.25 seconds (about 15 frames at 60 fps). It is then set
                        // exactly to the target so rounding cannot leave it off.
                        if (offset_Laneoffset != fDestinationLaneOffset)
                        {
                            offset_Laneoffset = CALVILIO_EaseFunction.Linear_ease(fTimeOffsetChange, fprevOffet, fDestinationLaneOffset, 0.25f);
                            fTimeOffsetChange += Time.deltaTime;
                            if (fTimeOffsetChange >= 0.25f)
                            {
                                fTimeOffsetChange = 0.0f;
                                offset_Laneoffset = fDestinationLaneOffset;
                            }
                        }
                        Movement();

                        // The look-ahead is 1.2 units past the hero's path distance. Result 1 sets
                        // state 3, results 0 and 2 set state 2, and any other result leaves the
                        // state alone.
                        switch (AIMode_CollisonCheck(PlayerObj.fDistFrmStrtPnt + 1.2f, player.transform.position, offset_Laneoffset, PlayerObj.bTraverseReverse, PlayerObj.pathLength[PlayerObj.currentPathIndex], PlayerObj.speed, PlayerObj.currentPathIndex))
                        {
                            case 1:
                                CALVILIO_AnimStatesCntrler.nHeroAnimState = 3;
                                break;
                            case 0:
                                CALVILIO_AnimStatesCntrler.nHeroAnimState = 2;
                                break;
                            case 2:
                                CALVILIO_AnimStatesCntrler.nHeroAnimState = 2;
                                break;

                        }

                    }

                    // The player stays faded while bReduceAlpha is set.
                    if (bReduceAlpha)
                    {
                        ReducingPlayerAlphaWhileUsingUseKey(false);
                    }

                    if (isAIplayerAvailable)
                    {

                        DisplayDirectionOfEnemy();
                        EnergyMeterCalcHero();
                        if (nAIPlayerActionState == 0)
                        {
                            // By C# precedence this reads as: endless mode with no speed change
                            // active, or any mission of type 2 or 1 whatever the speed flags.
                            if (!bSpdDec && !bSpdInc && nGameMode == 0 || (nGameMode == 1 && (pMissionData.nMissionType == 2 || pMissionData.nMissionType == 1)))
                            {
                                SpeedCalc();
                            }
                        }
                    }

                    // Type 1 missions with inner types 2, 3 or 4 also run SpeedCalc here. This
                    // check does not need isAIplayerAvailable.
                    if (nAIPlayerActionState == 0 && !bSpdDec && !bSpdInc && nGameMode == 1 && pMissionData.nMissionType == 1)
                    {
                        if(pMissionData.nChallengesInnerItemType == 4 || pMissionData.nChallengesInnerItemType == 3 || pMissionData.nChallengesInnerItemType == 2)
                        {
                            SpeedCalc();
                        }
                    }

                    // Animation speed is updated every live frame. Score and the global speed
                    // multiplier are updated only in endless mode.
                    AnimationSpeedCalc();
                    if (nGameMode == 0)
                    {
                        ScoreCalculation();
                        GlobalSpdMultiplierCalc();
                    }
                    // Only multiplayer coin collection missions (type 0, inner type 0) update the
                    // coin score.
                    if(CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode && nGameMode == 1 && pMissionData.nMissionType == 0 && pMissionData.nCollectionInnerItemType == 0)
            		{
                        MP_updateCoinScore();
                    }

                    // A held object named "700" that cannot yet be thrown is snapped to the hand
                    // every frame, with the hero's rotation and a scale of 40 on each axis.
                    if (!bPickdObjCanThrow && bThrwObjPicked && CALVILIO_Objects.PickedObj_InstanceID != -1 && CALVILIO_ObjPlacing.dynObjList.ElementAt(CALVILIO_Objects.PickedObj_InstanceID).name == "700")
                    {
                        CALVILIO_ObjPlacing.dynObjList.ElementAt(CALVILIO_Objects.PickedObj_InstanceID).transform.position = Hero_HandWristPos.transform.position;
                        CALVILIO_ObjPlacing.dynObjList.ElementAt(CALVILIO_Objects.PickedObj_InstanceID).transform.rotation = player.transform.rotation;
                        CALVILIO_ObjPlacing.dynObjList.ElementAt(CALVILIO_Objects.PickedObj_InstanceID).transform.localScale = new Vector3(40.0f, 40.0f, 40.0f);
                        if (nGameMode == 1 && nMissionID < 3)
                        {
                            // In missions 0 to 2, an arrow hint is shown when hero and AI player
                            // share a path, the hero is over 1 unit along it, and they are within
                            // 8 units. Path 23 in mission 0 is the exception.
                            if ((PlayerObj.currentPathIndex == CALVILIO_AIPlayer.AI_PlayerObj.currentPathIndex) && PlayerObj.fDistFrmStrtPnt > 1.0f && Vector3.Distance(player.transform.position, CALVILIO_AIPlayer.AI_Player.transform.position) < 8.0f)
                            {
                                if(PlayerObj.currentPathIndex!=23 || nMissionID !=0)
                                CALVILIO_GameView.nArrowAnimType = 4;
                            }

                        }
                    }
                    else
                   if (bThrwObjPicked)
                    {
                        // Any other held-object case (throwable, no ID, or another name) clears
                        // the pick.
                        CALVILIO_Objects.PickedObj_InstanceID = -1;
                        bThrwObjPicked = false;
                    }
                    // Unfinished missions are checked each frame, using the multiplayer check when
                    // a match is running.
                    if (nGameMode == 1 && !bMissionCompleted && CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                    {
                        MP_MultiplayerCompletionChecking();
                    }
                    else if (nGameMode == 1 && !bMissionCompleted)
                    {
                        MissionCompletionChecking();
                    }

                    if (bSplPowersActivated)
                    {
                        splPowersFunctionalities();
                    }

                    // Coin animations only advance while coin objects remain in the list.
                    if (pCoinObj.Count > 0)
                    CoinAnimation();
                    }
                }//bGameOver
                else if(bNextAIPlayerGonnaPickPurse)
                {
                    // During the bag hand-over, the hero-to-AI direction is rebuilt each frame. A
                    // dot of 0 or less with the start direction means it has turned by at least 90
                    // degrees.
                    PlayerToAICurVecwhileGonnaPickPurse = new Vector3(player.transform.position.x - CALVILIO_AIPlayer.AI_Player.transform.position.x, player.transform.position.y - CALVILIO_AIPlayer.AI_Player.transform.position.y, player.transform.position.z - CALVILIO_AIPlayer.AI_Player.transform.position.z);
                    PlayerToAICurVecwhileGonnaPickPurse.Normalize();
                    // Once that turn is reached and the curving bag is within 1 unit of the AI
                    // player, the AI player starts its pick state once. Its lane target is the
                    // bag's side offset, and the switch timer is reset so it eases across.
                    if(Vector3.Dot(PlayerToAIStrtVecwhileGonnaPickPurse, PlayerToAICurVecwhileGonnaPickPurse) <= 0 && Endless_Bag!=null && Vector3.Distance(Endless_Bag.transform.position,CALVILIO_AIPlayer.AI_Player.transform.position) <1  && bBagMovingInCurve && CALVILIO_AIPlayer.pAIPlayerAnimController.nHeroAnimState != 4)
                    {
                        CALVILIO_AIPlayer.pAIPlayerAnimController.nHeroAnimState = 4;
                        CALVILIO_AIPlayer.AI_fprevOffet = CALVILIO_AIPlayer.AI_offset_Laneoffset;
                        CALVILIO_AIPlayer.AI_DestinationOffset = fEndlessBag_offset_inPicking;
                        CALVILIO_AIPlayer.fTimeOffsetChange = 0;
                        CALVILIO_Constants.AI_dStrtTimefrOffsetSwitchng = Time.time;
                    }
                    else if(Vector3.Dot(PlayerToAIStrtVecwhileGonnaPickPurse, PlayerToAICurVecwhileGonnaPickPurse) <= 0 && Vector3.Distance(player.transform.position,CALVILIO_AIPlayer.AI_Player.transform.position) >  CALVILIO_Constants.fRadius_heroStrtToChaseNewAiPlayer)
                    {
                        // Play resumes once the turn is reached and the hero is outside the
                        // restart radius. IdleToRun starts at 0.35 of its length, not from the
                        // beginning.
                        bNextAIPlayerGonnaPickPurse = false;
                        bBagMovingInCurve = false;
                        nAIPlayerActionState = 0;
                        CALVILIO_GameView.setScreenMode((int)CALVILIO_GameView.ScreenModes.InGame);
                        CALVILIO_AnimStatesCntrler.HeroAnimator.Play("IdleToRun", 0, 0.35f);
                        CALVILIO_AnimStatesCntrler.nHeroAnimState = 1;

                    }
                }

            }//bMissionIntro

        }//bStart
        // These calls run on every frame, whether paused, in the intro, live or after game over.
        AndroidMobileButtonEvents();

        calcFPS();//For GameTracker FPS Calculation
        this.CountDownAnimation();
        // Lives keep refilling on every frame, paused or not.
        pCalviLio_LifeCalc.lifeAddingProcessCalc();

    }

    /// <summary>
    /// Frames per second, taken once a second.
    /// </summary>
    void calcFPS()
    {
        // Frames are counted every call, and the rate is worked out only once at least a second
        // has passed since the last tick.
        nDispFrames++;
        if (Time.time - fLastFPSTick >= 1.0)
        {
            // The rate divides the frames by the real time elapsed, not by 1. For example, 58
            // frames over 1.02 seconds give about 56.9, which is stored as 56.
            fDispFPS = nDispFrames / (Time.time - fLastFPSTick);
            nDispFPS = (int)fDispFPS;
            // The counter and the tick time are reset together, so the next interval starts clean.
            nDispFrames = 0;
            fLastFPSTick = Time.time;
        }
    }
}
