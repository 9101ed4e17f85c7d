/*
 * Runs the hero's per-frame reward effects: it times out special powers, pulls nearby pickups in
 * with the magnet, and flies coins and the bag along quadratic Bézier curves. pCoinAnim and
 * pCoinObj are parallel lists in which entry i's curve data drives object i. The magnet code
 * appends a pair to both lists, and CoinAnimation, BagMovementinCurveShape and
 * GameOverScreen_CoinAnimation advance each fTime, move the object and drop finished pairs;
 * removeCoinAnimationDatas empties both. When the bag's flight ends, the chase passes to the next
 * robber and an attempt is recorded, while checkFinishedWords separately scores completed words in
 * a word mission.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class CALVILIO_Hero : MonoBehaviour, CALVILIO_PurchaseFlowListner
{
    /// <summary>
    /// After a catch in the chase the next robber (the following index, wrapping) takes over
    /// where the caught one stands. The level-up is over and the bag hand-over starts: Update
    /// measures from the hero-to-robber direction taken here.
    /// </summary>
    void NextAIplayerDataSelectionAftrLevelUp()
    {
        // The modulo wraps past the last robber: with 3 robbers, index 2 becomes 0. The new robber
        // starts on the caught one's path, at currentPoint when traversing in reverse and at
        // currentPoint - 1 otherwise.
        AIPlayerSelection((nAIPlayerIndex + 1) % pAIPlayerData.Count, CALVILIO_AIPlayer.AI_PlayerObj.currentPathIndex, CALVILIO_AIPlayer.AI_PlayerObj.bTraverseReverse ? CALVILIO_AIPlayer.AI_PlayerObj.currentPoint : CALVILIO_AIPlayer.AI_PlayerObj.currentPoint - 1);
        bGameOver = bLevelUp = bLevelUpButtonPressed = false;
        bNextAIPlayerGonnaPickPurse = true;
        // Subtracting the robber's position from the hero's gives a vector pointing from the
        // robber toward the hero. It is normalised so only its direction is stored.
        PlayerToAIStrtVecwhileGonnaPickPurse = player.transform.position - CALVILIO_AIPlayer.AI_Player.transform.position;
        PlayerToAIStrtVecwhileGonnaPickPurse.Normalize();
    }

    /// <summary>
    /// pCharArray holds the letter slots of all words back to back, so one running index walks
    /// through it word by word. For words "AB" and "CDE", slots 0-1 belong to word 0 and slots 2-4
    /// to word 1. pCharArray must hold at least the total letter count.
    /// </summary>
    void checkFinishedWords()
    {
        
        int Idx=0;
        for (int j = 0; j < pMissionData.MP_WordTobeFind.Length; j++)
        {
            int nTmpCnt = 0;
            for (int k = 0; k < pMissionData.MP_WordTobeFind[j].Length; k++)
            {

                // An enabled slot counts as a revealed letter of the current word.
                if (pCharArray[Idx].isEnable == true)
                {
                    nTmpCnt++;
                }
                Idx++;
            }
            // The flag makes each word score only once, however many later calls still see it
            // complete.
            if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bFindWordSuess[j] == false)
            {

                // A word counts as found only when every one of its slots is enabled. Its letter
                // count is then added to the score, so "CDE" adds 3.
                if (nTmpCnt == pMissionData.MP_WordTobeFind[j].Length)
                {
                    CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bFindWordSuess[j] = true;
                    CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nWordFindScore += (pMissionData.MP_WordTobeFind[j].Length);
                }
            }
        }
    }

    /// <summary>
    /// Moves each bag object along a quadratic Bézier curve from StrtPos through IntermediatePos to
    /// TarPos. When the flight completes, the next robber is selected and an attempt is logged.
    /// </summary>
    void BagMovementinCurveShape()
    {

        for (int j = 0; j < pCoinObj.Count; j++)
        {

            // Each axis is (1-t)²·start + 2(1-t)t·control + t²·target. At t = 0.5 this gives
            // 0.25·start + 0.5·control + 0.25·target.
            float TmpPosmX = ((1 - pCoinAnim.ElementAt(j).fTime) * (1 - pCoinAnim.ElementAt(j).fTime) * pCoinAnim.ElementAt(j).StrtPos.x) + (2 * (1 - pCoinAnim.ElementAt(j).fTime) * pCoinAnim.ElementAt(j).fTime * pCoinAnim.ElementAt(j).IntermediatePos.x) + (pCoinAnim.ElementAt(j).fTime * pCoinAnim.ElementAt(j).fTime * pCoinAnim.ElementAt(j).TarPos.x);
            float TmpPosmY = ((1 - pCoinAnim.ElementAt(j).fTime) * (1 - pCoinAnim.ElementAt(j).fTime) * pCoinAnim.ElementAt(j).StrtPos.y) + (2 * (1 - pCoinAnim.ElementAt(j).fTime) * pCoinAnim.ElementAt(j).fTime * pCoinAnim.ElementAt(j).IntermediatePos.y) + (pCoinAnim.ElementAt(j).fTime * pCoinAnim.ElementAt(j).fTime * pCoinAnim.ElementAt(j).TarPos.y);
            float TmpPosmZ = ((1 - pCoinAnim.ElementAt(j).fTime) * (1 - pCoinAnim.ElementAt(j).fTime) * pCoinAnim.ElementAt(j).StrtPos.z) + (2 * (1 - pCoinAnim.ElementAt(j).fTime) * pCoinAnim.ElementAt(j).fTime * pCoinAnim.ElementAt(j).IntermediatePos.z) + (pCoinAnim.ElementAt(j).fTime * pCoinAnim.ElementAt(j).fTime * pCoinAnim.ElementAt(j).TarPos.z);

            pCoinObj.ElementAt(j).transform.position = new Vector3(TmpPosmX, TmpPosmY, TmpPosmZ);

            // At 1.5 per second, a flight lasts about 0.67 s. Clamping to 1 keeps the next frame's
            // evaluation exactly on the target.
            pCoinAnim.ElementAt(j).fTime += Time.deltaTime * 1.5f;

            if (pCoinAnim.ElementAt(j).fTime > 1) { pCoinAnim.ElementAt(j).fTime = 1.0f; }


        }

        // The same index is removed from both lists so they stay paired.
        for (int Idx = 0; Idx < pCoinAnim.Count; Idx++)
        {
            if (pCoinAnim.ElementAt(Idx).fTime >= 1)
            {
                pCoinAnim.RemoveAt(Idx);
                pCoinObj.RemoveAt(Idx);
                // The robber switch runs before the attempt count is incremented, so the increment
                // applies to nAIPlayerIndex as it stands after the selection.
                NextAIplayerDataSelectionAftrLevelUp();

               
                    pCALVILIO_CaughtDet.ElementAt(nAIPlayerIndex).nAttempts++;

                    save_CaugthDetails();
                
                



            }
        }

    }

    /// <summary>
    /// Called each frame while powers run. For each active power it checks the time elapsed since
    /// that power's start against its duration, ends it when due and clears its on-screen
    /// indicator. bSplPowersActivated is cleared once all six powers are off.
    /// </summary>
    void splPowersFunctionalities()
    {

        if (bMagnet == true)
        {

            // In multiplayer, every timed power here except the speed changes lasts a fixed 10
            // seconds instead of its configured duration.
            float fMagnetTotTime = CALVILIO_Constants.fMagnetPowerTotTime;

            if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode == true)
            {
                fMagnetTotTime = 10.0f;
            }

            // The magnet works while the elapsed time is strictly below its duration. The other
            // powers use the opposite test, so they end only once the elapsed time exceeds their
            // duration.
            if (Time.time - CALVILIO_Constants.fMagnetPowerStartTime < fMagnetTotTime)
            {

                List<CALVILIO_ObjInfo> pObjArray;
                List<GameObject> pObjList;


                // In mode 1, for a mission of type 0 with inner item type 0, the magnet attracts
                // mission items and raises nCollectedItemCount. Otherwise it attracts coins and
                // raises the collected-coin total.
                if ((nGameMode == 1) && (pMissionData.nMissionType == 0) && (pMissionData.nCollectionInnerItemType == 0))
                {
                    pObjArray = PlayerObj.pObj.missionObj_PlacedDetails;
                    pObjList = CALVILIO_ObjPlacing.missionObjInstanceList;
                }
                else
                {
                    pObjArray = PlayerObj.pObj.pCoinDatas;
                    pObjList = CALVILIO_ObjPlacing.Coin_PlacingList;
                }

                for (int j = 0; j < pObjArray.Count; j++)
                {


                    // Only pickups on the hero's current path are tested. Their distance is
                    // measured along that path.
                    if (pObjArray.ElementAt(j).nPathId == PlayerObj.currentPathIndex)
                    {
                        float TmpPos = pObjArray.ElementAt(j).fDistFrmStrtPnt;

                        if (PlayerObj.bTraverseReverse == true)
                        {
                            // Stored distances run from the path start, so in reverse traversal
                            // they are mirrored. On a path 100 long, an item at 30 lies at 70 in
                            // the hero's direction.
                            TmpPos = PlayerObj.pathLength[pObjArray.ElementAt(j).nPathId] - TmpPos;
                        }

                        // Only items strictly ahead of the hero, and closer than the magnet
                        // radius, are pulled in. Items behind the hero, or exactly level with him,
                        // are skipped.
                        if ((TmpPos - PlayerObj.fDistFrmStrtPnt) < CALVILIO_Constants.fMagnetPowerRadius && (TmpPos - PlayerObj.fDistFrmStrtPnt) > 0.0f)
                        {
                            for (int Idx = 0; Idx < pObjList.Count; Idx++)
                            {
                                if (pObjList[Idx] != null)
                                {

                                        // The scene object is matched to its data entry by x and z
                                        // only. Height is ignored, so a bobbing or raised object
                                        // still matches.
                                        Vector3 inScenePos = new Vector3(pObjList[Idx].transform.position.x, 0.0f, pObjList[Idx].transform.position.z);
                                        Vector3 pObjListPos = new Vector3(pObjArray.ElementAt(j).ObjPos.x, 0.0f, pObjArray.ElementAt(j).ObjPos.z);
                                        if (inScenePos == pObjListPos)
                                        {
                                            Vector3 TmpStrtPos = pObjList[Idx].transform.position;
                                            Vector3 TmpEndPos = Hero_HandWristPos_Left.transform.position;

                                            // The flight starts at the pickup's current position.
                                            // The left wrist position is passed in as well.
                                            pCoinAnim.Add(new CALVILIO_CoinAnimation(TmpStrtPos, TmpEndPos, Hero_HandWristPos_Left.transform.position, 0.0f));
                                            if (bCoin_2x == true)
                                            {
                                                pCoinObj.Add(Instantiate(CALVILIO_ObjPlacing.Anim_coin_2x, pObjList[Idx].transform.position, Quaternion.identity));

                                                if ((nGameMode == 1) && (pMissionData.nMissionType == 0) && (pMissionData.nCollectionInnerItemType == 0))
                                                {
                                                    nCollectedItemCount += 2;
                                                }
                                                else
                                                {

                                                    CALVILIO_Constants.nNoOfCollectedCoins += 2;
                                                    // Chase score depends on the multiplier and on the
                                                    // robber index squared: 250, 500 or 750 times (index
                                                    // + 1)². For example, 2x against robber index 1
                                                    // gives 500·4 = 2000. The value is assigned, not
                                                    // added.
                                                    nScore_Coin_Chase = 500 * (int)Mathf.Pow(nAIPlayerIndex + 1, 2);
                                                }
                                               
                                            }
                                            else if (bCoin_3x == true)
                                            {
                                                pCoinObj.Add(Instantiate(CALVILIO_ObjPlacing.Anim_coin_3x, pObjList[Idx].transform.position, Quaternion.identity));

                                                if ((nGameMode == 1) && (pMissionData.nMissionType == 0) && (pMissionData.nCollectionInnerItemType == 0))
                                                {
                                                    nCollectedItemCount += 3;
                                                }
                                                else
                                                {
                                                    CALVILIO_Constants.nNoOfCollectedCoins += 3;
                                                    nScore_Coin_Chase = 750 * (int)Mathf.Pow(nAIPlayerIndex + 1, 2);
                                                }
                                            }
                                            else
                                            {
                                                pCoinObj.Add(Instantiate(CALVILIO_ObjPlacing.Anim_coin, pObjList[Idx].transform.position, Quaternion.identity));
                                                

                                                if ((nGameMode == 1) && (pMissionData.nMissionType == 0) && (pMissionData.nCollectionInnerItemType == 0))
                                                {
                                                    nCollectedItemCount++;
                                                }
                                                else
                                                {
                                                    CALVILIO_Constants.nNoOfCollectedCoins++;
                                                    nScore_Coin_Chase = 250 * (int)Mathf.Pow(nAIPlayerIndex + 1, 2);
                                                }
                                            }

                                            // The picked-up original is hidden and removed from
                                            // the scene list. The break stops the search, so one
                                            // data entry yields at most one pickup per frame.
                                            pObjList[Idx].SetActive(false);
                                            pObjList.RemoveAt(Idx);
                                            break;

                                        }

                                }

                            }
                        }
                    }
                }
            }
            else
            {
                // When the magnet expires, its display object is hidden and indicator 900 is
                // removed.
                bMagnet = false;
                _Go_Magnet.SetActive(false);
                remove_SplPowerDisplayPos(900);

            }

            // While it is shown, the magnet object copies the left wrist's position and rotation
            // every frame, so it stays in the hero's hand.
            if (_Go_Magnet.activeSelf == true)
            {

                _Go_Magnet.transform.position = Hero_HandWristPos_Left.transform.position;
                _Go_Magnet.transform.rotation = Hero_HandWristPos_Left.transform.rotation;

            }

        }

        if (bCoin_2x == true)
        {

            float fCoin_2x_TotTime = CALVILIO_Constants.fCoin_2x_TotTime;

            if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode == true)
            {
                fCoin_2x_TotTime = 10.0F;

            }

            if (Time.time - CALVILIO_Constants.fCoin_2x_StartTime > fCoin_2x_TotTime)
            {
                bCoin_2x = false;
                // When a multiplier ends, the coins switch back to texture 1. This applies to both
                // 2x and 3x.
                CALVILIO_ObjPlacing.Change_CoinTexture(1);
                remove_SplPowerDisplayPos(903);

            }
        }

        if (bCoin_3x == true)
        {

            float fCoin_3x_TotTime = CALVILIO_Constants.fCoin_3x_TotTime;

            if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode == true)
            {
                fCoin_3x_TotTime = 10.0f;

            }

            if (Time.time - CALVILIO_Constants.fCoin_3x_StartTime > fCoin_3x_TotTime)
            {
                bCoin_3x = false;
                CALVILIO_ObjPlacing.Change_CoinTexture(1);
                remove_SplPowerDisplayPos(904);

            }
        }

        if (bInvisibleMode == true)
        {

            float fInvisbleMode_TotTime = CALVILIO_Constants.fInvisbleMode_TotTime;

            if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode == true)
            {
                fInvisbleMode_TotTime = 10.0f;

            }

            if (Time.time - CALVILIO_Constants.fInvisbleMode_StartTime > fInvisbleMode_TotTime)
            {
                bInvisibleMode = false;
                remove_SplPowerDisplayPos(907);

            }
        }

        // The speed-up stacks through bSpeedIncCnt, and the expiry threshold is TotTime × count
        // measured from one start time. With a count of 2 and TotTime 5, the first step comes 10 s
        // after start. After that the threshold falls to 5 and then 0, both already passed, so the
        // count reaches 0 and the power ends on the following frames.
        if (bSpdInc == true)
        {

            if (Time.time - CALVILIO_Constants.fSpdInc_StartTime > CALVILIO_Constants.fSpdInc_TotTime * bSpeedIncCnt)
            {
                // Only at a count of 0 is the power switched off and the speed from before this
                // boost restored. Otherwise the count drops by one and indicator 908 is removed.
                if (bSpeedIncCnt == 0)
                {
                    bSpdInc = false;
                    PlayerObj.speed = fSpd_Inc_PrevSpd;
                }
                else
                {
                    bSpeedIncCnt--;
                }

                remove_SplPowerDisplayPos(908);
            }

            // When neither speed effect remains, the speed recorded before any change replaces
            // whatever was just restored.
            if ((bSpdInc == false) && (bSpdDec == false))
            {

                PlayerObj.speed = fSpd_BeforeAll;

            }
        }

        // Mirrors the speed-up logic for the slow-down, using bSpeedDecCnt, fSpd_Dec_PrevSpd and
        // indicator 909.
        if (bSpdDec == true)
        {

            if (Time.time - CALVILIO_Constants.fSpdDec_StartTime > CALVILIO_Constants.fSpdDec_TotTime * bSpeedDecCnt)
            {
                if (bSpeedDecCnt == 0)
                {
                    bSpdDec = false;
                    PlayerObj.speed = fSpd_Dec_PrevSpd;
                }
                else
                {
                    bSpeedDecCnt--;

                }


                remove_SplPowerDisplayPos(909);
            }

            if ((bSpdInc == false) && (bSpdDec == false))
            {

                PlayerObj.speed = fSpd_BeforeAll;

            }
        }

        if ((bMagnet == false) && (bCoin_2x == false) && (bCoin_3x == false) && (bInvisibleMode == false)
            && (bSpdInc == false) && (bSpdDec == false))
        {
            bSplPowersActivated = false;

        }

    }
    /// <summary>
    /// Drops all pending flights at once. Every spawned object is destroyed before its list is
    /// cleared, so none are left in the scene.
    /// </summary>
    void removeCoinAnimationDatas()
    {
        pCoinAnim.Clear();

        for (int Idx = 0; Idx < pCoinObj.Count; Idx++)
        {
            Destroy(pCoinObj.ElementAt(Idx));
        }
        pCoinObj.Clear();
    }

    /// <summary>
    /// Flies magnet-collected coins toward the hero's left wrist. The wrist position is re-read
    /// each frame, so the end of the curve follows the moving hand.
    /// </summary>
    void CoinAnimation()
    {
        for (int Idx = 0; Idx < pCoinObj.Count; Idx++)
        {


            float TmpPosmX = ((1 - pCoinAnim.ElementAt(Idx).fTime) * (1 - pCoinAnim.ElementAt(Idx).fTime) * pCoinAnim.ElementAt(Idx).StrtPos.x) + (2 * (1 - pCoinAnim.ElementAt(Idx).fTime) * pCoinAnim.ElementAt(Idx).fTime * pCoinAnim.ElementAt(Idx).IntermediatePos.x) + (pCoinAnim.ElementAt(Idx).fTime * pCoinAnim.ElementAt(Idx).fTime * Hero_HandWristPos_Left.transform.position.x);
            float TmpPosmY = ((1 - pCoinAnim.ElementAt(Idx).fTime) * (1 - pCoinAnim.ElementAt(Idx).fTime) * pCoinAnim.ElementAt(Idx).StrtPos.y) + (2 * (1 - pCoinAnim.ElementAt(Idx).fTime) * pCoinAnim.ElementAt(Idx).fTime * pCoinAnim.ElementAt(Idx).IntermediatePos.y) + (pCoinAnim.ElementAt(Idx).fTime * pCoinAnim.ElementAt(Idx).fTime * Hero_HandWristPos_Left.transform.position.y);
            float TmpPosmZ = ((1 - pCoinAnim.ElementAt(Idx).fTime) * (1 - pCoinAnim.ElementAt(Idx).fTime) * pCoinAnim.ElementAt(Idx).StrtPos.z) + (2 * (1 - pCoinAnim.ElementAt(Idx).fTime) * pCoinAnim.ElementAt(Idx).fTime * pCoinAnim.ElementAt(Idx).IntermediatePos.z) + (pCoinAnim.ElementAt(Idx).fTime * pCoinAnim.ElementAt(Idx).fTime * Hero_HandWristPos_Left.transform.position.z);

            pCoinObj.ElementAt(Idx).transform.position = new Vector3(TmpPosmX, TmpPosmY, TmpPosmZ);

            // The coin shrinks toward the hero's minimum scale at rate 2.5 while it flies.
            pCoinObj.ElementAt(Idx).transform.localScale = PlayerObj.ScaleDownObject(pCoinObj.ElementAt(Idx).transform.localScale, new Vector3(CALVILIO_Constants.HeroMinimumScale, CALVILIO_Constants.HeroMinimumScale, CALVILIO_Constants.HeroMinimumScale), 2.5f);



            // At 6 per second, a coin flight lasts about 0.17 s.
            pCoinAnim.ElementAt(Idx).fTime += Time.deltaTime * 6.0f;

            if (pCoinAnim.ElementAt(Idx).fTime > 1) { pCoinAnim.ElementAt(Idx).fTime = 1.0f; }


        }

        for (int Idx = 0; Idx < pCoinAnim.Count; Idx++)
        {
            if (pCoinAnim.ElementAt(Idx).fTime >= 1)
            {
                pCoinAnim.RemoveAt(Idx);
                // The object is destroyed before its own list entry is removed. Removing the curve
                // entry first is harmless because both lists share the index.
                Destroy(pCoinObj.ElementAt(Idx));
                pCoinObj.RemoveAt(Idx);

                playSound(nCoinSoundIdx, 1.0f, true);
                // The coin sound is played once per finished coin. The clip index advances
                // whenever the collected-coin total is a multiple of 3, and it wraps to 0 once it
                // reaches _AudioClips_Coin.Length - 1.
                if ((CALVILIO_Constants.nNoOfCollectedCoins % 3) == 0)
                {
                    nCoinSoundIdx++;
                    if (nCoinSoundIdx >= (_AudioClips_Coin.Length - 1))
                    {
                        nCoinSoundIdx = 0;
                    }
                }
            }
        }


    }


    /// <summary>
    /// Plays the game-over coin flight from one shared clock, fGameoverAnimTime, which fAnimObjSpd
    /// scales. Coin Idx uses 2 + Idx as its span, so later coins in the list arrive later.
    /// </summary>
    public void GameOverScreen_CoinAnimation(float fAnimObjSpd)
    {


        bool bAtLeastOneNotReached = false;

        for (int Idx = 0; Idx < pCoinObj.Count; Idx++)
        {
            // Each coin's curve progress is recomputed from the shared clock rather than
            // accumulated. This keeps all coins in step with that single clock.
            pCoinAnim.ElementAt(Idx).fTime = CALVILIO_EaseFunction.Linear_ease(fGameoverAnimTime, 0.0F, 1.0F, 2 + Idx);

            // A coin past the end is pinned to its target and shrunk to zero scale.
            if (pCoinAnim.ElementAt(Idx).fTime > 1)
            {
                pCoinAnim.ElementAt(Idx).fTime = 1.0f;

                pCoinObj.ElementAt(Idx).transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
            }

            float TmpPosmX = ((1 - pCoinAnim.ElementAt(Idx).fTime) * (1 - pCoinAnim.ElementAt(Idx).fTime) * pCoinAnim.ElementAt(Idx).StrtPos.x) + (2 * (1 - pCoinAnim.ElementAt(Idx).fTime) * pCoinAnim.ElementAt(Idx).fTime * pCoinAnim.ElementAt(Idx).IntermediatePos.x) + (pCoinAnim.ElementAt(Idx).fTime * pCoinAnim.ElementAt(Idx).fTime * pCoinAnim.ElementAt(Idx).TarPos.x);
            float TmpPosmY = ((1 - pCoinAnim.ElementAt(Idx).fTime) * (1 - pCoinAnim.ElementAt(Idx).fTime) * pCoinAnim.ElementAt(Idx).StrtPos.y) + (2 * (1 - pCoinAnim.ElementAt(Idx).fTime) * pCoinAnim.ElementAt(Idx).fTime * pCoinAnim.ElementAt(Idx).IntermediatePos.y) + (pCoinAnim.ElementAt(Idx).fTime * pCoinAnim.ElementAt(Idx).fTime * pCoinAnim.ElementAt(Idx).TarPos.y);
            float TmpPosmZ = ((1 - pCoinAnim.ElementAt(Idx).fTime) * (1 - pCoinAnim.ElementAt(Idx).fTime) * pCoinAnim.ElementAt(Idx).StrtPos.z) + (2 * (1 - pCoinAnim.ElementAt(Idx).fTime) * pCoinAnim.ElementAt(Idx).fTime * pCoinAnim.ElementAt(Idx).IntermediatePos.z) + (pCoinAnim.ElementAt(Idx).fTime * pCoinAnim.ElementAt(Idx).fTime * pCoinAnim.ElementAt(Idx).TarPos.z);

            pCoinObj.ElementAt(Idx).transform.position = new Vector3(TmpPosmX, TmpPosmY, TmpPosmZ);

            pCoinObj.ElementAt(Idx).transform.localScale = PlayerObj.ScaleDownObject(pCoinObj.ElementAt(Idx).transform.localScale, new Vector3(CALVILIO_Constants.HeroMinimumScale, CALVILIO_Constants.HeroMinimumScale, CALVILIO_Constants.HeroMinimumScale), 1.5f);

            // A coin counts as still running until the clock passes 2 + Idx. With three coins, the
            // last one finishes once the clock exceeds 4.
            if ((2 + Idx) >= fGameoverAnimTime)
            {
                bAtLeastOneNotReached = true;
            }
        }

        // The clock advances after the pass, so a frame always draws the state from before its own
        // time step.
        fGameoverAnimTime += Time.deltaTime * fAnimObjSpd;

        // Cleanup waits until no coin is running, then removes the finished pairs from both lists
        // and destroys their objects.
        if (bAtLeastOneNotReached == false)
        {
            for (int Idx = 0; Idx < pCoinAnim.Count; Idx++)
            {
                if ((2 + Idx) < fGameoverAnimTime)
                {
                    pCoinAnim.RemoveAt(Idx);
                    Destroy(pCoinObj.ElementAt(Idx));
                    pCoinObj.RemoveAt(Idx);

                }
            }
        }


    }

}
