/*
 * Places rows and straight lines of coins or collection items along waypoint paths, chooses start
 * and adjacent paths, and finds the path to switch onto near a path's end. Coin_PlacingInfoSel
 * reads one coin record from CALVILIO_FileReading.data. On each path it first lays short rows just
 * before zero-type objects, narrow tiles and vehicles, and records each row's start in
 * ListStartDistGen. It then lays straight lines that jump past those rows. Each coin is positioned
 * by findPos and findRotation and appended to pObj.pCoinDatas or pObj.missionObj_PlacedDetails
 * unless isCoinAlreadyPlaced finds it there. coinPlacing_In_GivenPath clears the chosen list,
 * refills it for one path and hands it to CALVILIO_ObjPlacing to rebuild the scene objects.
 */
using System.Globalization;
using System.Linq;
public partial class CALVILIO_PathInfo
{
    /// <summary>
    /// Returns true when the candidate would overlap the object ahead of it or, if that test
    /// passes, the object behind it on its path. Each object claims the span centre ± (fWidth/2 +
    /// fMinDstBwObj/2) along the path. Two spans that only touch do not collide.
    /// </summary>
    bool isSelectedVEHICLEObjCollidedWithAlreadyPlacedObjects(CALVILIO_ObjInfo pobjInfo)
    {
        bool bCollidingWithAlreadyPlacedObject = false;
        float fDistFrmstartPnt = 0;
        float fMysterybox_Dstbetween_Obj = 0;
        float fObjWidth = 0;
        int ObjIidx = -1;

        //// Finding already objects placed nearer to this object in current path forward side

        objDetInCurPath(pobjInfo.nPathId);
        // objDetInCurPath runs first for the candidate's path, and the finder returns an index
        // into pObj.obj. A result of -1 skips the forward tests.
        ObjIidx = findNxtObjIdBasedDistinFrwdPath(pobjInfo.fDistFrmStrtPnt);
        if (ObjIidx != -1)
        {
            fDistFrmstartPnt = pObj.obj[ObjIidx].fDistFrmStrtPnt;
            fMysterybox_Dstbetween_Obj = pObj.obj[ObjIidx].fMinDstBwObj;
            fObjWidth = pObj.obj[ObjIidx].fWidth;

            // Example: the candidate is at 10 with width 2 and gap 2, so its front edge is 12. An
            // object ahead at 14 with width 2 and gap 2 has its rear edge at 12; 12 > 12 is false,
            // so there is no collision. With that object at 13.5 the rear edge is 11.5, which
            // gives a collision.
            if (pobjInfo.fDistFrmStrtPnt + pobjInfo.fWidth / 2 + pobjInfo.fMinDstBwObj / 2 > fDistFrmstartPnt - fObjWidth / 2 - fMysterybox_Dstbetween_Obj / 2)
            {
                bCollidingWithAlreadyPlacedObject = true;
            }

            // Cross vehicles get a second, stricter test that uses the candidate's full gap and a
            // fixed 5-unit margin before the vehicle. It can only add a collision, never clear
            // one.
            if (pObj.obj[ObjIidx].objType == (int)ObjType.CrossVehicle)
            {
                if (pObj.obj[ObjIidx].bVehicleCrossedCurPath == true && pObj.obj[ObjIidx].bTravRev == true)
                {
                    // A vehicle that crossed this path while travelling reversed has its distance
                    // mirrored along its own path. For example, with a path length of 50, a
                    // distance of 30 becomes 20.
                    fDistFrmstartPnt = pathLength[pObj.obj[ObjIidx].nPathId] - fDistFrmstartPnt;
                }

                if (pobjInfo.fDistFrmStrtPnt + pobjInfo.fWidth / 2 + pobjInfo.fMinDstBwObj > fDistFrmstartPnt - 5)
                {
                    bCollidingWithAlreadyPlacedObject = true;
                }
            }
        }

        //// Finding already objects placed nearer to this object placed current path reverse side
        if (false == bCollidingWithAlreadyPlacedObject)
        {
            // The backward search runs only when the forward side found no collision, so the
            // result is true as soon as either side overlaps.
            ObjIidx = findNxtObjIdBasedDistinRevPath(pobjInfo.fDistFrmStrtPnt);
            if (ObjIidx != -1)
            {
                fDistFrmstartPnt = pObj.obj[ObjIidx].fDistFrmStrtPnt;
                fMysterybox_Dstbetween_Obj = pObj.obj[ObjIidx].fMinDstBwObj;
                fObjWidth = pObj.obj[ObjIidx].fWidth;

                // Mirror of the forward test: the rear object's front edge is compared with the
                // candidate's rear edge.
                if (fDistFrmstartPnt + fObjWidth / 2 + fMysterybox_Dstbetween_Obj / 2 > pobjInfo.fDistFrmStrtPnt - pobjInfo.fWidth / 2 - pobjInfo.fMinDstBwObj / 2)
                {
                    bCollidingWithAlreadyPlacedObject = true;
                }

                if (pObj.obj[ObjIidx].objType == (int)ObjType.CrossVehicle)
                {
                    if (pObj.obj[ObjIidx].bVehicleCrossedCurPath == true && pObj.obj[ObjIidx].bTravRev == true)
                    {
                        fDistFrmstartPnt = pathLength[pObj.obj[ObjIidx].nPathId] - fDistFrmstartPnt;
                    }

                    // Backward form of the cross-vehicle test, with the 5-unit margin after the
                    // vehicle's distance.
                    if (fDistFrmstartPnt + 5 > pobjInfo.fDistFrmStrtPnt - pobjInfo.fWidth / 2 - pobjInfo.fMinDstBwObj)
                    {
                        bCollidingWithAlreadyPlacedObject = true;
                    }
                }
            }
        }
        return bCollidingWithAlreadyPlacedObject;
    }


    /// <summary>
    /// For each path id, decides whether to place anything, then builds coin entries in two passes:
    /// rows tied to obstacles, then straight lines in free stretches. With bCoinMission true,
    /// entries go to missionObj_PlacedDetails and a per-path 30-second cooldown applies. Otherwise
    /// entries go to pCoinDatas. Existing entries are not removed here.
    /// </summary>
    public void Coin_PlacingInfoSel(System.Collections.Generic.List<int> PIDx, bool bCoinMission = false)
    {
        int nTravRev = 0;
        int nPlaceObj = 0;
        int nstayTime = 0;
        string sTextAsset = "null";

        float fObjPosX = 0f;
        float fObjSpeed = 0f;
        float fObjPosZ = 0f;
        float fObjAngle = 0f;
        float fObjUpSpeed = 0f;

        int nPID = -1;
        float frandDist = 0;
        UnityEngine.Vector3 posFrFndngPos;
        UnityEngine.Vector3 posFrFndngRot;
        bool bFollowCharctr = false;
        bool bmoveup = false;
        float fAiTime = 0f;
        float fAngSpeed = 0;

        // Margin kept clear at the end of every path: rows and lines stop before pathLength -
        // fBoardrdist.
        float fBoardrdist = 3f;
        float fCoin_actl_Dist_Moveinc_In_Xaxis = 0;

        int nCoinID = pObj.CoinObjIndexBasedProbability[0, 0];
        string sTmp = CALVILIO_FileReading.data[nCoinID];
        string[] sArr = { "", "", "", "" };
        // The record is split on '~' and read again per path below. The array literal above is
        // replaced by the Split result.
        sArr = sTmp.Split('~');

        float donutDist = 3f;
        int z = 0;
        int number_of_coins_in_straightline_max = 8;
        float fCoin_Min_Dist_Btw_next_straight_On_AnotherObj = 2.5f;

        float nArc = 0;
        float nCurOffset = 0;
        float pArc = 0;
        bool bmove = false;
        float fmove = 0f;

        System.Collections.Generic.List<float> ListStartDistGen = new System.Collections.Generic.List<float>();
        // Threshold compared with draws between 0 and 100. The fallback value of 200 lies above
        // that range, so placement always happens in that case.
        int nProbablity = 25;

        for (int idx = 0; idx < PIDx.Count; idx++)
        {
            nPID = PIDx[idx];

            if (false == bCoinMission)
            {
                // Outside coin missions, only Mission game mode can skip a path here. The && means
                // the random draw is made only in that mode.
                if (CALVILIO_GameView.pHero.nGameMode == (int)GameType.Mission && CALVILIO_GameView.RandomValueGen_Obj(1, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo") >= CALVILIO_Constants.nCoin_PlacingProb)
                {
                    continue;
                }
            }
            else
            {
                // A stored time of 0 means nothing has been placed on this path yet. Within 30
                // seconds of the last placement, the path is skipped without drawing; otherwise a
                // draw at or above nCollItemPlacingProb skips it.
                if ((0 != collItemPlacdTimeInPath[nPID] && UnityEngine.Time.time - collItemPlacdTimeInPath[nPID] < 30f) || CALVILIO_GameView.RandomValueGen_Obj(1, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo") >= CALVILIO_Constants.nCollItemPlacingProb)
                {
                    continue;
                }
                else
                {
                    // The time is recorded only when the path is accepted, so skipped paths do not
                    // restart their cooldown.
                    collItemPlacdTimeInPath[nPID] = UnityEngine.Time.time;
                }
            }
            nCoinID = pObj.CoinObjIndexBasedProbability[0, 0];
            sTmp = CALVILIO_FileReading.data[nCoinID] as string;
            sArr = sTmp.Split('~');

            // The record needs at least ten '~' fields. Parse throws on a missing field or
            // malformed text, and the float fields use the invariant culture, so '.' is the
            // decimal mark.
            nPlaceObj = int.Parse(sArr[0]);
            nTravRev = int.Parse(sArr[1]);
            nstayTime = int.Parse(sArr[2]);
            sTextAsset = sArr[3];
            fObjPosX = float.Parse(sArr[4], CultureInfo.InvariantCulture);
            fObjSpeed = float.Parse(sArr[5], CultureInfo.InvariantCulture);
            fObjPosZ = float.Parse(sArr[6], CultureInfo.InvariantCulture);
            fObjAngle = float.Parse(sArr[7], CultureInfo.InvariantCulture);
            fObjUpSpeed = float.Parse(sArr[8], CultureInfo.InvariantCulture);
            bFollowCharctr = false;
            bmoveup = false;
            fAiTime = UnityEngine.Time.timeSinceLevelLoad;
            fAngSpeed = float.Parse(sArr[9], CultureInfo.InvariantCulture);

            // Three lateral lanes: left, centre and right of the path's middle. For example, with
            // a path width of 6 and fTotalOffsetDeviation 0.5, the lanes are -1.5, 0 and 1.5.
            float[] offsetdeviation = {
                                        (-(pathWidth[nPID] / 2 * fTotalOffsetDeviation)),
                                         0,
                                         (pathWidth[nPID] / 2 * fTotalOffsetDeviation),
                                       };

            frandDist = offsetdeviation[CALVILIO_GameView.RandomValueGen_Obj(0, offsetdeviation.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo")];

            bmove = false;
            nArc = 0;
            ListStartDistGen.Clear();
            // Coins per obstacle row. Multiplayer lowers this to 6 below.
            int rowcount = 8; // Row of coins

            if (CALVILIO_GameView.pMultiplayerManager != null && CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
            {
                // In multiplayer the gap added after a line equals the whole path length. After
                // one straight line or one jump ahead, donutDist passes the path end and the while
                // loop below stops.
                fCoin_Min_Dist_Btw_next_straight_On_AnotherObj = pathLength[nPID];
                int val = 0;
                val = CALVILIO_GameView.RandomValueGen_Obj(0, 90, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
                if (val < 42)
                {
                    // These two draws use RandomValueGen, not RandomValueGen_Obj with the shared
                    // generator.
                    number_of_coins_in_straightline_max = CALVILIO_GameView.RandomValueGen(3, 4);
                }
                else
                {
                    number_of_coins_in_straightline_max = CALVILIO_GameView.RandomValueGen(4, 5);
                }
                rowcount = 6;
            }
            else
            {
                fCoin_Min_Dist_Btw_next_straight_On_AnotherObj = 2.5f;
                // Single-player line length grows with the path: under 25 gives 8 coins, under 35
                // gives 10, otherwise 15.
                if (pathLength[nPID] < 25)
                {
                    number_of_coins_in_straightline_max = 8;
                }
                else if (pathLength[nPID] < 35)
                {
                    number_of_coins_in_straightline_max = 10;
                }
                else
                {
                    number_of_coins_in_straightline_max = 15;
                }
            }

            bool bZeroObject = false;
            bool bVehicle = false;

            // Objects already placed on this path. The rows below are tied to them, and the
            // straight-line pass steers around them.
            var obj = objDetInGivenPath(nPID);

            for (int iz = 0; iz < obj.Count; iz++)
            {
                // Zero-type objects and tiles narrower than 1 get a curved row.
                if ((obj[iz].objType == (int)ObjType.ZeroType) || (obj[iz].objType == (int)ObjType.Tile && obj[iz].fWidth < 1))
                {
                    bZeroObject = true;
                    nCurOffset = 0;

                    // The row starts at the object's rear clearance edge. For example, centre 20,
                    // width 4 and gap 6 give 20 - 3 - 2 = 15. The first coin then sits one step
                    // further on.
                    donutDist = obj[iz].fDistFrmStrtPnt - obj[iz].fMinDstBwObj / 2 - obj[iz].fWidth / 2;

                    // The row takes the lane on the same side as the object: left for a negative
                    // offset, right for a positive one, and an exact 0 for a centred object.
                    if (obj[iz].fOffset < 0)
                    {
                        frandDist = offsetdeviation[0];
                    }
                    else if (obj[iz].fOffset > 0)
                    {
                        frandDist = offsetdeviation[2];
                    }
                    else
                    {
                        frandDist = obj[iz].fOffset;
                    }


                    // The row is dropped if its nominal span would pass the end margin. For
                    // example, with length 40, rowcount 8 and fObjUpSpeed 1.5, a start at 26
                    // reaches 38, which is more than 37, so the row is dropped.
                    if (donutDist + rowcount * (fObjUpSpeed) > ((pathLength[nPID] - fBoardrdist)))
                    {
                        bZeroObject = false;
                    }
                    // A row is also dropped when its start falls inside the nominal span of a row
                    // already laid on this path.
                    for (int arrs = 0; (arrs < ListStartDistGen.Count); arrs++)
                    {
                        if (donutDist >= ListStartDistGen[arrs] && donutDist <= (ListStartDistGen[arrs] + rowcount * fObjUpSpeed))
                        {
                            bZeroObject = false;
                            break;
                        }
                    }


                    // The first matching branch wins, so the order matters. For example, Chase
                    // mode takes its factor even in multiplayer.
                    if (CALVILIO_GameView.pHero.nGameMode == (int)GameType.Chase)
                    {
                        nProbablity = (int)((CALVILIO_Constants.nCoin_PlacingProb) * (CALVILIO_Constants.Chase_CoinProbFactor));
                    }
                    else if (CALVILIO_GameView.pHero.nGameMode == (int)GameType.Mission && CALVILIO_GameView.pHero.pMissionData.nMissionType == (int)MissionType.NormalMission && CALVILIO_GameView.pHero.pMissionData.nCollectionInnerItemType == 0)
                    {
                        if (null != CALVILIO_GameView.pMultiplayerManager && CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                        {
                            nProbablity = 45;
                        }
                        else
                        {
                            nProbablity = 90;
                        }
                    }
                    else if (CALVILIO_GameView.pMultiplayerManager != null && CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                    {
                        nProbablity = (int)((CALVILIO_Constants.nCoin_PlacingProb) * (CALVILIO_Constants.MP_CoinProbFactor));
                    }
                    else if (CALVILIO_GameView.pHero.nGameMode == (int)GameType.Mission && CALVILIO_GameView.bDailyChallenge == true)
                    {
                        nProbablity = (int)((CALVILIO_Constants.nCoin_PlacingProb) * (CALVILIO_Constants.DailyChallenge_CoinProbFactor));
                    }
                    else if (CALVILIO_GameView.pHero.nGameMode == (int)GameType.Mission && (CALVILIO_GameView.pHero.nMissionID + 1 > CALVILIO_GameView.pHero.nTutorialLevelCount))
                    {
                        nProbablity = (int)((CALVILIO_Constants.nCoin_PlacingProb) * (CALVILIO_Constants.Mission_CoinProbFactor));
                    }
                    else
                    {
                        nProbablity = 200;
                    }

                    // The draw here is made only when the row survived the checks above.
                    if (bZeroObject && (CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo") < nProbablity))
                    {
                        int iterator = 0;
                        z = 0;

                        // The start is recorded before stepping, so later rows and the
                        // straight-line pass can see this span.
                        ListStartDistGen.Add(donutDist);
                        // The loop stops after rowcount coins, at the end margin, or at 200 steps.
                        // z and iterator advance together.
                        for (; z < rowcount && donutDist < pathLength[nPID] - fBoardrdist && iterator < 200; z++, iterator++)
                        {
                            // Each coin advances by fObjUpSpeed + fObjSpeed / 2. The span checks
                            // above use only rowcount * fObjUpSpeed.
                            donutDist = donutDist + fObjUpSpeed + fObjSpeed / 2;
                            posFrFndngPos = findPos(nPID, donutDist, frandDist);
                            // this. selects the instance fields, because the local posFrFndngRot
                            // shadows the field of the same name.
                            posFrFndngRot = findRotation(this.posFrFndngRot, prevPosFrFndngRot);

                            fCoin_actl_Dist_Moveinc_In_Xaxis = 0;
                            // Lifts the coins into an arc whose height is 0.295 * sin(nArc),
                            // peaking at 0.295 when nArc is 90. nArc is reset only per path, so a
                            // later row on the same path continues the arc. Once nArc is past 180,
                            // coins get no lift.
                            if (nArc <= 180) // cure type
                            {
                                fCoin_actl_Dist_Moveinc_In_Xaxis = 0.295f * UnityEngine.Mathf.Sin(UnityEngine.Mathf.Deg2Rad * nArc);
                                nArc = nArc + 22.5f;
                            }
                            // This test sees nArc after it was incremented. With 8 coins the lifts
                            // are 0, 0.113, 0.209, 0.273, 0.295, 0.273, 0.209. The eighth coin
                            // gets none, because nArc has just reached 180.
                            if (nArc != 0 && nArc != 180)
                            {
                                posFrFndngPos.y = posFrFndngPos.y + fCoin_actl_Dist_Moveinc_In_Xaxis;
                            }

                            if (false == bCoinMission)
                            {
                                // Unity's Vector3 == treats vectors within a tiny tolerance as
                                // equal, so near-identical positions on the same path are skipped.
                                if (!isCoinAlreadyPlaced(ref pObj.pCoinDatas, nPID, posFrFndngPos))
                                {
                                    pObj.pCoinDatas.Add(new CALVILIO_ObjInfo(nPlaceObj, nPID, donutDist, frandDist, posFrFndngPos, posFrFndngRot, nTravRev, nstayTime, sTextAsset, fObjPosX, fObjSpeed, fObjPosZ, fObjAngle, bFollowCharctr, fAiTime, fAngSpeed, fObjUpSpeed, bmoveup, 0d));
                                }
                            }
                            else
                            {
                                if (!isCoinAlreadyPlaced(ref pObj.missionObj_PlacedDetails, nPID, posFrFndngPos))
                                {
                                    // Coin-mission entries override the record: travel flag 0,
                                    // stay time -1, speed 1 and a doubled Z value.
                                    pObj.missionObj_PlacedDetails.Add(new CALVILIO_ObjInfo(nPlaceObj, nPID, donutDist, frandDist, posFrFndngPos, posFrFndngRot, 0, -1, sTextAsset, fObjPosX, 1f, fObjPosZ * 2, fObjAngle, bFollowCharctr, fAiTime, fAngSpeed, fObjUpSpeed, bmoveup, 0d));
                                }
                            }
                        }
                    }
                }
                else if (obj[iz].objType == (int)ObjType.Vehicle)
                {
                    // Vehicle rows follow the same start, lane and probability rules as zero-type
                    // rows, but without the arc lift.
                    bVehicle = true;
                    donutDist = obj[iz].fDistFrmStrtPnt - obj[iz].fMinDstBwObj / 2 - obj[iz].fWidth / 2;
                    if (obj[iz].fOffset < 0)
                    {
                        frandDist = offsetdeviation[0];
                    }
                    else if (obj[iz].fOffset > 0)
                    {
                        frandDist = offsetdeviation[2];
                    }
                    else
                    {
                        frandDist = obj[iz].fOffset;
                    }

                    if (donutDist + rowcount * (fObjUpSpeed) > ((pathLength[nPID] - fBoardrdist)))
                    {
                        bVehicle = false;
                    }
                    for (int arrs = 0; (arrs < ListStartDistGen.Count); arrs++)
                    {
                        if (donutDist >= ListStartDistGen[arrs] && donutDist <= (ListStartDistGen[arrs] + rowcount * fObjUpSpeed))
                        {
                            bVehicle = false;
                            break;
                        }
                    }

                    if (CALVILIO_GameView.pHero.nGameMode == (int)GameType.Chase)
                    {
                        nProbablity = (int)((CALVILIO_Constants.nCoin_PlacingProb) * (CALVILIO_Constants.Chase_CoinProbFactor));
                    }
                    else if (CALVILIO_GameView.pHero.nGameMode == (int)GameType.Mission && CALVILIO_GameView.pHero.pMissionData.nMissionType == (int)MissionType.NormalMission && CALVILIO_GameView.pHero.pMissionData.nCollectionInnerItemType == 0)
                    {
                        if (null != CALVILIO_GameView.pMultiplayerManager && CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                        {
                            nProbablity = 45;
                        }
                        else
                        {
                            nProbablity = 90;
                        }
                    }
                    else if (CALVILIO_GameView.pMultiplayerManager != null && CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                    {
                        nProbablity = (int)((CALVILIO_Constants.nCoin_PlacingProb) * (CALVILIO_Constants.MP_CoinProbFactor));
                    }
                    else if (CALVILIO_GameView.pHero.nGameMode == (int)GameType.Mission && CALVILIO_GameView.bDailyChallenge == true)
                    {
                        nProbablity = (int)((CALVILIO_Constants.nCoin_PlacingProb) * (CALVILIO_Constants.DailyChallenge_CoinProbFactor));
                    }
                    else if (CALVILIO_GameView.pHero.nGameMode == (int)GameType.Mission && (CALVILIO_GameView.pHero.nMissionID + 1 > CALVILIO_GameView.pHero.nTutorialLevelCount))
                    {
                        nProbablity = (int)((CALVILIO_Constants.nCoin_PlacingProb) * (CALVILIO_Constants.Mission_CoinProbFactor));
                    }
                    else
                    {
                        nProbablity = 200;
                    }

                    if (bVehicle && (CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo") < nProbablity))
                    {
                        int iterator = 0;
                        z = 0;
                        ListStartDistGen.Add(donutDist);
                        for (; z < rowcount && donutDist < pathLength[nPID] - fBoardrdist && iterator < 200; z++, iterator++)
                        {
                            donutDist = donutDist + fObjUpSpeed + fObjSpeed / 2;
                            posFrFndngPos = findPos(nPID, donutDist, frandDist);
                            posFrFndngRot = findRotation(this.posFrFndngRot, prevPosFrFndngRot);

                            if (false == bCoinMission)
                            {
                                if (!isCoinAlreadyPlaced(ref pObj.pCoinDatas, nPID, posFrFndngPos))
                                {
                                    pObj.pCoinDatas.Add(new CALVILIO_ObjInfo(nPlaceObj, nPID, donutDist, frandDist, posFrFndngPos, posFrFndngRot, nTravRev, nstayTime, sTextAsset, fObjPosX, fObjSpeed, fObjPosZ, fObjAngle, bFollowCharctr, fAiTime, fAngSpeed, fObjUpSpeed, bmoveup, 0d));
                                }
                            }
                            else
                            {
                                if (!isCoinAlreadyPlaced(ref pObj.missionObj_PlacedDetails, nPID, posFrFndngPos))
                                {
                                    pObj.missionObj_PlacedDetails.Add(new CALVILIO_ObjInfo(nPlaceObj, nPID, donutDist, frandDist, posFrFndngPos, posFrFndngRot, 0, -1, sTextAsset, fObjPosX, 1f, fObjPosZ * 2, fObjAngle, bFollowCharctr, fAiTime, fAngSpeed, fObjUpSpeed, bmoveup, 0d));
                                }
                            }
                        }
                    }
                }
            }

            // The straight-line pass starts 1 to 2 units past the end margin at the path's start.
            donutDist = fBoardrdist + CALVILIO_GameView.RandomValueGen_Obj(1d, 2d, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
            int no_occur = 0;
            float startPos = donutDist;
            bool bcontinue = false;
            // One draw per path decides whether any straight lines are laid there at all.
            int nOvrallPlacingProb = CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");

            if (CALVILIO_GameView.pHero.nGameMode == (int)GameType.Chase)
            {
                nProbablity = (int)((CALVILIO_Constants.nCoin_PlacingProb) * (CALVILIO_Constants.Chase_CoinProbFactor));
            }
            else if (CALVILIO_GameView.pHero.nGameMode == (int)GameType.Mission && CALVILIO_GameView.pHero.pMissionData.nMissionType == (int)MissionType.NormalMission && CALVILIO_GameView.pHero.pMissionData.nCollectionInnerItemType == 0)
            {
                if (null != CALVILIO_GameView.pMultiplayerManager && CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                {
                    nProbablity = 45;
                }
                else
                {
                    nProbablity = 90;
                }
            }
            else if (CALVILIO_GameView.pMultiplayerManager != null && CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
            {
                nProbablity = (int)((CALVILIO_Constants.nCoin_PlacingProb) * (CALVILIO_Constants.MP_CoinProbFactor));
            }
            else if (CALVILIO_GameView.pHero.nGameMode == (int)GameType.Mission && CALVILIO_GameView.bDailyChallenge == true)
            {
                nProbablity = (int)((CALVILIO_Constants.nCoin_PlacingProb) * (CALVILIO_Constants.DailyChallenge_CoinProbFactor));
            }
            else if (CALVILIO_GameView.pHero.nGameMode == (int)GameType.Mission && (CALVILIO_GameView.pHero.nMissionID + 1 > CALVILIO_GameView.pHero.nTutorialLevelCount))
            {
                nProbablity = (int)((CALVILIO_Constants.nCoin_PlacingProb) * (CALVILIO_Constants.Mission_CoinProbFactor));
            }
            else
            {
                nProbablity = 200;
            }
            // Runs while a full line still fits before the end margin, for at most 50 passes.
            // Jumps and placed lines each use one pass.
            while (donutDist + number_of_coins_in_straightline_max * fObjUpSpeed < ((pathLength[nPID] - fBoardrdist)) && no_occur < 50 && nOvrallPlacingProb < nProbablity)
            {
                bcontinue = false;
                for (int arr = 0; arr < ListStartDistGen.Count; arr++)
                {
                    startPos = donutDist;
                    for (int arrj = 0; arrj < number_of_coins_in_straightline_max; arrj++)
                    {
                        // Candidate coin positions are walked with the real step. If any falls
                        // strictly inside a recorded row's span, the line moves past that row,
                        // takes a fresh random lane and resets the easing state.
                        if (startPos > ListStartDistGen[arr] && startPos < (ListStartDistGen[arr] + rowcount * (fObjUpSpeed + fObjSpeed / 2)))
                        {
                            donutDist = ListStartDistGen[arr] + number_of_coins_in_straightline_max * fObjUpSpeed + fCoin_Min_Dist_Btw_next_straight_On_AnotherObj + CALVILIO_GameView.RandomValueGen_Obj(1d, 2d, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
                            frandDist = offsetdeviation[CALVILIO_GameView.RandomValueGen_Obj(0, offsetdeviation.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo")];
                            bmove = false;
                            // Setting start and target to the same value means no sideways easing
                            // until a new obstacle is met.
                            nCurOffset = pArc = frandDist;
                            fmove = 0f;
                            bcontinue = true;
                            break;
                        }
                        startPos = startPos + fObjUpSpeed + fObjSpeed / 2;
                    }
                    if (bcontinue == true)
                    {
                        break;
                    }
                }

                if (!bcontinue)
                {
                    // Half of the lines jump further ahead first: 5 to 8 units past the most
                    // recently added row start, or 7 to 10 past the current point when no row
                    // exists.
                    if (CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo") < 50)
                    {
                        startPos = donutDist;
                        if (ListStartDistGen.Count > 0)
                        {
                            startPos = ListStartDistGen[ListStartDistGen.Count - 1];
                            donutDist = startPos + number_of_coins_in_straightline_max * fObjUpSpeed + fCoin_Min_Dist_Btw_next_straight_On_AnotherObj + CALVILIO_GameView.RandomValueGen_Obj(5d, 8d, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
                        }
                        else
                        {
                            donutDist = startPos + number_of_coins_in_straightline_max * fObjUpSpeed + fCoin_Min_Dist_Btw_next_straight_On_AnotherObj + CALVILIO_GameView.RandomValueGen_Obj(7d, 10d, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
                        }
                    }

                    int Iterator1 = 0;
                    z = 0;
                    for (; z < number_of_coins_in_straightline_max && donutDist < pathLength[nPID] - fBoardrdist && Iterator1 < 200; z++, Iterator1++)
                    {
                        donutDist = donutDist + fObjUpSpeed + fObjSpeed / 2;
                        for (int arr = 0; arr < obj.Count; arr++)
                        {
                            var ob = obj[arr];
                            // An obstacle is hit when the coin lies within the object's centre ±
                            // (fWidth/2 + fMinDstBwObj) along the path and within its offset ±
                            // fLength/2 across it. The check is skipped while a shift is already
                            // in progress.
                            if (donutDist >= ob.fDistFrmStrtPnt - ob.fWidth / 2 - ob.fMinDstBwObj && donutDist <= ob.fDistFrmStrtPnt + ob.fWidth / 2 + ob.fMinDstBwObj && frandDist >= ob.fOffset - ob.fLength / 2 && frandDist <= ob.fOffset + ob.fLength / 2 && !bmove)
                            {
                                // Vehicles do not steer the line. Other obstacles set a new
                                // lateral target from FindAImodeDestinationOffset.
                                if (ob.objType != ((int)ObjType.Vehicle))
                                {
                                    nCurOffset = frandDist;
                                    pArc = CALVILIO_GameView.pHero.FindAImodeDestinationOffset(frandDist, ob.fOffset, ob.fLength / 2, ob.bTravRev);
                                    bmove = true;
                                    break;
                                }
                            }
                        }


                        // The shift is spread over coins rather than time. fmove grows by twice
                        // the fixed timestep per coin. With Unity's default 0.02, coins use fmove
                        // 0, 0.04 and 0.08, then the line snaps to pArc.
                        if (bmove && frandDist != pArc)
                        {
                            frandDist = CALVILIO_EaseFunction.Linear_ease(fmove, nCurOffset, pArc, 0.1f);
                            fmove += UnityEngine.Time.fixedDeltaTime * 2f;
                            if (fmove >= 0.1f)
                            {
                                fmove = 0;
                                frandDist = pArc;
                                bmove = false;
                            }
                        }
                        posFrFndngPos = findPos(nPID, donutDist, frandDist);
                        posFrFndngRot = findRotation(this.posFrFndngRot, prevPosFrFndngRot);


                        if (false == bCoinMission)
                        {
                            if (!isCoinAlreadyPlaced(ref pObj.pCoinDatas, nPID, posFrFndngPos))
                            {
                                pObj.pCoinDatas.Add(new CALVILIO_ObjInfo(nPlaceObj, nPID, donutDist, frandDist, posFrFndngPos, posFrFndngRot, nTravRev, nstayTime, sTextAsset, fObjPosX, fObjSpeed, fObjPosZ, fObjAngle, bFollowCharctr, fAiTime, fAngSpeed, fObjUpSpeed, bmoveup, 0d));
                            }
                        }
                        else
                        {
                            if (!isCoinAlreadyPlaced(ref pObj.missionObj_PlacedDetails, nPID, posFrFndngPos))
                            {
                                pObj.missionObj_PlacedDetails.Add(new CALVILIO_ObjInfo(nPlaceObj, nPID, donutDist, frandDist, posFrFndngPos, posFrFndngRot, 0, -1, sTextAsset, fObjPosX, 1f, fObjPosZ * 2, fObjAngle, bFollowCharctr, fAiTime, fAngSpeed, fObjUpSpeed, bmoveup, 0d));
                            }
                        }
                    }
                    // The next line starts after the minimum gap plus 1 to 2 units, in a fresh
                    // random lane.
                    donutDist += fCoin_Min_Dist_Btw_next_straight_On_AnotherObj + CALVILIO_GameView.RandomValueGen_Obj(1d, 2d, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
                    frandDist = offsetdeviation[CALVILIO_GameView.RandomValueGen_Obj(0, offsetdeviation.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo")];
                    bmove = false;
                    nCurOffset = pArc = frandDist;
                    fmove = 0f;
                }

                no_occur++;
            }
        }
    }

    /// <summary>
    /// Clears the whole chosen list, not just this path, and fills it for PId alone. It then
    /// destroys and recreates the matching scene objects and applies their rotation. The list is
    /// filled before CALVILIO_ObjPlacing reads it.
    /// </summary>
    public void coinPlacing_In_GivenPath(int PId, bool bcoinMissionMode)
    {
        if (bcoinMissionMode)
        {
            pObj.missionObj_PlacedDetails.Clear();
        }
        else
        {
            pObj.pCoinDatas.Clear();
        }
        System.Collections.Generic.List<int> PathId = new System.Collections.Generic.List<int>();
        PathId.Add(PId);
        Coin_PlacingInfoSel(PathId, bcoinMissionMode);
        if (bcoinMissionMode)
        {
            CALVILIO_ObjPlacing.collectionItemsDestruction();
            CALVILIO_ObjPlacing.CollectionItemPlacing(ref pObj.missionObj_PlacedDetails);
            CALVILIO_ObjPlacing.Rotate_CollectionItems_Coins();
        }
        else
        {
            CALVILIO_ObjPlacing.Coin_Destruction();
            CALVILIO_ObjPlacing.Coin_Placing(ref pObj.pCoinDatas);
            CALVILIO_ObjPlacing.Rotation_Coin();
        }
    }

    /// <summary>
    /// Scans from the newest entry and returns true on the first entry with the same path id and an
    /// equal position. An empty list gives false.
    /// </summary>
    private bool isCoinAlreadyPlaced(ref System.Collections.Generic.List<CALVILIO_ObjInfo> datas, int pid, UnityEngine.Vector3 pos)
    {
        bool bfound = false;
        for (int i = datas.Count - 1; i >= 0; i--)
        {
            if (datas[i].nPathId == pid)
            {
                if (datas[i].ObjPos == pos)
                {
                    bfound = true;
                    break;
                }
            }
        }
        return bfound;
    }

    /// <summary>
    /// Lays up to ten lines of collection items per path into missionObj_PlacedDetails, without a
    /// duplicate check. A path is skipped if items were placed on it within the last 60 seconds.
    /// </summary>
    private void CollectionObjPlacement_Coin(System.Collections.Generic.List<int> PIDx)
    {
        int nTravRev = 0;
        int nPlaceObj = 1;
        int nstayTime = -1;
        string sTextAsset = "null";

        float fObjPosX = 0.25f;
        float fObjSpeed = 0.25f;
        float fObjPosZ = 0.35f;
        float fObjAngle = 0.15f;

        float fMinDistBtwCriticalObj = CALVILIO_Constants.fMinDistBtwCollectionItems;

        int nPID = -1;
        float frandDist = 0;
        UnityEngine.Vector3 posFrFndngPos;
        UnityEngine.Vector3 posFrFndngRot;
        bool bFollowCharctr = false;
        bool bmoveup = false;
        float fAiTime = UnityEngine.Time.time;
        float fAngSpeed = 2f;
        float fDchCurCoinDist = 0f;

        bool bFound = true;
        int iCnt = 0, z = 0;

        for (int idx = 0; idx < PIDx.Count; idx++)
        {
            nPID = PIDx[idx];
            // The start distance is drawn before the cooldown test, so skipped paths still use a
            // draw. The cast truncates it to a whole number, for example 2.5 to 8 for a path of
            // length 40.
            fDchCurCoinDist = (int)CALVILIO_GameView.RandomValueGen_Obj(2.5, (pathLength[nPID] * 0.2f), CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");

            if (0 != collItemPlacdTimeInPath[nPID] && UnityEngine.Time.time - collItemPlacdTimeInPath[nPID] < 60f)
            {
                continue;
            }
            else
            {
                collItemPlacdTimeInPath[nPID] = UnityEngine.Time.time;
            }

            // The item cap per line lies between 45% and 65% of the path length. For length 40,
            // that is 18 to 26.
            iCnt = (int)CALVILIO_GameView.RandomValueGen_Obj((pathLength[nPID] * 0.45f), (pathLength[nPID] * 0.65f), CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");

            bFound = true;
            for (int i = 0; bFound == true && i < 10; i++)
            {
                float[] offsetdeviation = {
                                        (-(pathWidth[nPID] / 2 * fTotalOffsetDeviation)),
                                         0,
                                         (pathWidth[nPID] / 2 * fTotalOffsetDeviation),
                                       };
                frandDist = offsetdeviation[CALVILIO_GameView.RandomValueGen_Obj(0, offsetdeviation.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo")];

                int iterartor = 0;
                for (z = 0; z < iCnt && fDchCurCoinDist < pathLength[nPID] - 3.5f && iterartor < 250; z++, iterartor++)
                {
                    // Each item advances fMinDistBtwCollectionItems plus 0.125, which is half of
                    // fObjSpeed.
                    fDchCurCoinDist = fDchCurCoinDist + fMinDistBtwCriticalObj + fObjSpeed / 2;
                    posFrFndngPos = findPos(nPID, fDchCurCoinDist, frandDist);
                    posFrFndngRot = findRotation(this.posFrFndngRot, prevPosFrFndngRot);
                    // fMinDistBtwCriticalObj goes in the argument slot where the coin calls pass
                    // fObjUpSpeed.
                    pObj.missionObj_PlacedDetails.Add(new CALVILIO_ObjInfo(nPlaceObj, nPID, fDchCurCoinDist, frandDist, posFrFndngPos, posFrFndngRot, nTravRev, nstayTime, sTextAsset, fObjPosX, fObjSpeed, fObjPosZ, fObjAngle, bFollowCharctr, fAiTime, fAngSpeed, fMinDistBtwCriticalObj, bmoveup, 0d));
                }

                // The next line starts 3 to 6 units further on. Reaching 3.5 units from the end
                // stops all further lines on this path.
                if (fDchCurCoinDist < pathLength[nPID] - 3.5f)
                {
                    fDchCurCoinDist = fDchCurCoinDist + CALVILIO_GameView.RandomValueGen_Obj(3, 6, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
                }
                else
                {
                    bFound = false;
                }
            }
        }
    }

    /// <summary>
    /// Draws a path index and redraws while it is -1, 28 or curPid. The default of 1000 excludes no
    /// index unless there are that many paths.
    /// </summary>
    public int selectRandom_StartPath(int curPid = 1000)
    {
        int Iterator = 0;
        Iterator = CALVILIO_GameView.RandomValueGen_Obj(0, SWS.WaypointManager.Paths.Count, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
        while (Iterator == -1 || Iterator == 28 || Iterator == curPid)
        {
            Iterator = CALVILIO_GameView.RandomValueGen_Obj(0, SWS.WaypointManager.Paths.Count, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
        }
        return Iterator;
    }

    /// <summary>
    /// Asks getAdjPathID for slots 0, 1 and 2 and keeps every id that is not -1, in slot order.
    /// </summary>
    public System.Collections.Generic.List<int> findAdjPathFrObjPlacing(int pid, bool bTravRevers)
    {
        var pathlist = new System.Collections.Generic.List<int>();
        for (int i = 0; i < 3; i++)
        {
            int idx = getAdjPathID(pid, bTravRevers, i);
            if (idx != -1)
            {
                pathlist.Add(idx);
            }
        }
        return pathlist;
    }

    /// <summary>
    /// Compares the first and last waypoints of every other path within nWAY_SEARCH_RADIUS of
    /// endPos, using the direction from endPos to each point. The smallest angle is kept. Ties go
    /// to the later candidate because the comparison uses &gt;=.
    /// </summary>
    public bool findNearstPath(int curPathID, UnityEngine.Vector3 prevPos, UnityEngine.Vector3 endPos, int userIp, bool canCheck = false)
    {
        // Any input other than Left or Right is treated as going straight.
        if (userIp != (int)PathDir.Left && userIp != (int)PathDir.Right)
        {
            userIp = (int)PathDir.None;
        }
        fMinAngle = 9999;
        float astr_angle = 0;

        float actualFinalDirX = endPos.x - prevPos.x;
        float actualFinalDirY = endPos.y - prevPos.y;
        float actualFinalDirZ = endPos.z - prevPos.z;
        UnityEngine.Vector3 pathFinalDirVector = new UnityEngine.Vector3(actualFinalDirX, actualFinalDirY, actualFinalDirZ);
        // The travel direction is the normalised step from prevPos to endPos.
        pathFinalDirVector.Normalize();

        for (int curPathIndex = 0; curPathIndex < SWS.WaypointManager.Paths.Count; curPathIndex++)
        {
            for (int pid = 0; pid < pointCount[curPathIndex]; pid++)
            {
                if (pid == 0 || pid + 1 == pointCount[curPathIndex])
                {
                    UnityEngine.Vector3 curPathPoint = new UnityEngine.Vector3(pointPos[curPathIndex, pid, 0], pointPos[curPathIndex, pid, 1], pointPos[curPathIndex, pid, 2]);
                    float distBtwEndCPnYouPnt = UnityEngine.Vector3.Distance(curPathPoint, endPos);

                    float actualFinalDirX1 = curPathPoint.x - endPos.x;
                    float actualFinalDirY1 = curPathPoint.y - endPos.y;
                    float actualFinalDirZ1 = curPathPoint.z - endPos.z;
                    UnityEngine.Vector3 pathFinalDirVector2 = new UnityEngine.Vector3(actualFinalDirX1, actualFinalDirY1, actualFinalDirZ1);
                    pathFinalDirVector2.Normalize();

                    if (distBtwEndCPnYouPnt < CALVILIO_Constants.nWAY_SEARCH_RADIUS && curPathIndex != curPathID && curPathIndex != 28)
                    {
                        // Cross(direction, up) points to the left of travel in Unity's left-handed
                        // axes. For example, forward (0,0,1) gives (-1,0,0). Right negates it.
                        UnityEngine.Vector3 curPathPoint1 = UnityEngine.Vector3.Cross(pathFinalDirVector, UnityEngine.Vector3.up);
                        switch (userIp)
                        {
                            case ((int)PathDir.Left):
                                {
                                    astr_angle = UnityEngine.Vector3.Angle(curPathPoint1, pathFinalDirVector2);
                                    break;
                                }
                            case ((int)PathDir.Right):
                                {
                                    curPathPoint1 = -curPathPoint1;
                                    astr_angle = UnityEngine.Vector3.Angle(pathFinalDirVector2, curPathPoint1);
                                    break;
                                }
                            case ((int)PathDir.None):
                                {
                                    astr_angle = UnityEngine.Vector3.Angle(pathFinalDirVector, pathFinalDirVector2);
                                    break;
                                }
                        }

                        if (fMinAngle >= astr_angle)
                        {
                            fMinAngle = astr_angle;
                            fMinPathIdx = curPathIndex;
                            // For a last point the stored index is pointCount, one past the final
                            // waypoint. A first point stores 0.
                            if (pid + 1 == pointCount[curPathIndex])
                            {
                                fMinPathCurPntIdx = pid + 1;
                            }
                            else
                            {
                                fMinPathCurPntIdx = pid;
                            }
                        }
                    }
                }
            }
        }

        // Going straight needs a candidate within 10 degrees of the travel direction, or nothing
        // changes. A Left or Right turn takes the best candidate found, if there is one.
        if (((int)PathDir.None == userIp && fMinAngle > 10) || fMinAngle >= 9999)
        {
            // fMinPathIdx and fMinPathCurPntIdx keep their previous values when nothing is chosen.
            return false;
        }

        // The int casts take the chosen path and point from the fields set in the loop.
        PathInit((int)fMinPathIdx, (int)fMinPathCurPntIdx);

        // Refreshes the hero's current-path objects and then looks for pickups among them.
        if (canCheck)
        {
            objDetInCurPath(CALVILIO_GameView.pHero.PlayerObj.currentPathIndex);
            for (int idx = 0; idx < CALVILIO_GameView.pHero.PlayerObj.pObj.objFrDraw.Count; idx++)
            {
                // Grouping is (health at least 0.23, on currentPathIndex and a Key) or any Drum.
                // Drums match whatever the path or health.
                if ((CALVILIO_GameView.nHealth_hero >= 0.23f && CALVILIO_GameView.pHero.PlayerObj.pObj.objFrDraw[idx].nPathId == currentPathIndex && CALVILIO_GameView.pHero.PlayerObj.pObj.objFrDraw[idx].objID == (int)CALVILIO_Constants.PickUpIds.Key) || (CALVILIO_GameView.pHero.PlayerObj.pObj.objFrDraw[idx].objID == (int)CALVILIO_Constants.PickUpIds.Drum))
                {
                    lastPlacedHealthDist = CALVILIO_GameView.pHero.PlayerObj.fTotDistTraveled;
                }
            }

            // Applies the same Key-or-Drum rule to the special-power placements.
            for (int idx = 0; idx < pObj.splPowersObj_PlacedDetails.Count; idx++)
            {
                if ((CALVILIO_GameView.nHealth_hero >= 0.23f && CALVILIO_GameView.pHero.PlayerObj.pObj.splPowersObj_PlacedDetails[idx].nPathId == currentPathIndex && CALVILIO_GameView.pHero.PlayerObj.pObj.splPowersObj_PlacedDetails[idx].objID == (int)CALVILIO_Constants.PickUpIds.Key) || (CALVILIO_GameView.pHero.PlayerObj.pObj.splPowersObj_PlacedDetails[idx].objID == (int)CALVILIO_Constants.PickUpIds.Drum))
                {
                    lastPlacedHealthDist = CALVILIO_GameView.pHero.PlayerObj.fTotDistTraveled;
                }
            }
        }
        return true;
    }
}
