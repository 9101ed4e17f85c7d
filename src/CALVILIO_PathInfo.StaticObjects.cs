/*
 * Selects the static-object records for one path, and places ball and bottle pickups along a set
 * of paths. TryToPlaceBottle scales spacing constants by upgrade state, then walks each path in
 * one-unit steps from whichever end is nearer the player. At each step it decides whether a ball
 * or bottle is due, reads that object's parameters from a '~'-separated data line, and appends it
 * to pObj.objFrDraw if the spacing, random and collision checks pass. The fields
 * lastPlacedBallDist, lastPlacedBottleDist, totalPlacedBallCount, totalPlacedBottleCount and the
 * didntPlaced lists carry state from one call to the next.
 */
using System.Globalization;
using System.Collections.Generic;
using UnityEngine;

public partial class CALVILIO_PathInfo
{
    /// <summary>
    /// Builds a new CALVILIO_ObjInfo for each entry in staticObj_TotalDetails whose nPathId equals
    /// pid, keeping list order. Each one is stamped with Time.time and given false and 0 as its
    /// last two arguments. An unmatched pid gives an empty list, not null.
    /// </summary>
    public List<CALVILIO_ObjInfo> StaticObjDetailsInGivenPath(int pid)
    {
        List<CALVILIO_ObjInfo> dat = new List<CALVILIO_ObjInfo>();
        for (int a = 0; a < pObj.staticObj_TotalDetails.Count; a++)
        {
            if (pid == pObj.staticObj_TotalDetails[a].nPathId)
            {
                dat.Add(new CALVILIO_ObjInfo(pObj.staticObj_TotalDetails[a].objPlaceType, pObj.staticObj_TotalDetails[a].nPathId,
                   pObj.staticObj_TotalDetails[a].fDistFrmStrtPnt, pObj.staticObj_TotalDetails[a].fOffset,
                   pObj.staticObj_TotalDetails[a].ObjPos, pObj.staticObj_TotalDetails[a].objRot, pObj.staticObj_TotalDetails[a].objID,
                   pObj.staticObj_TotalDetails[a].objType, pObj.staticObj_TotalDetails[a].objName,
                   pObj.staticObj_TotalDetails[a].fLength, pObj.staticObj_TotalDetails[a].fWidth,
                   pObj.staticObj_TotalDetails[a].fHeight, pObj.staticObj_TotalDetails[a].fHeight1,
                   pObj.staticObj_TotalDetails[a].bplyrCrsd, Time.time, pObj.staticObj_TotalDetails[a].fLifeTime,
                   pObj.staticObj_TotalDetails[a].fMinDstBwObj, false, 0));
            }
        }
        return dat;
    }

    public void TryToPlaceBottle(List<int> PIDx)
    {
        double bottleDist;
        double ballDist;
        if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
        {          
            // The upgrade state shortens the gap. State 0 gives 0.8 of the constant; state 2 gives
            // 0.8 - 0.1 = 0.7, so a constant of 40 becomes 28. Index 0 scales bottles and index 1
            // scales balls.
            bottleDist = CALVILIO_Constants.MP_BottleDistance * (0.8 - 0.05 * CALVILIO_Constants.nUpgrade_CurState[0]);
            ballDist = CALVILIO_Constants.MP_BallDistance * (0.8 - 0.05 * CALVILIO_Constants.nUpgrade_CurState[1]);
        }
        else
        {
            bottleDist = CALVILIO_Constants.BottleDistance * (0.8 - 0.05 * CALVILIO_Constants.nUpgrade_CurState[0]);
            ballDist = CALVILIO_Constants.BallDistance * (0.8 - 0.05 * CALVILIO_Constants.nUpgrade_CurState[1]);
        }
        bool bottlesAdded = false;
        bool ballsAdded = false;
        int objPlaceType = 0;
        int objId = 0;
        int objType = 0;
        string objName = "null";
        float objLength = 0;
        float objWidth = 0;
        float objHeight = 0;
        float objHeight1 = 0;
        float minObjDist = 0;
        int overlapIndex = -1;
        float rndOffset = 0;
        Vector3 myPos = Vector3.zero;
        Vector3 objRot = Vector3.zero;
        bool passedNormalHitchk = false;
        bool passedDynHitchk = false;
        float morality_lifeTime = 0f;
        float morality_hpGain = 0f;
        float calcDist = 0f;
        bool isPartofDynPattern = false;
        float strtCalcPnt = 0f;
        float lastPointDist = 0f;
        float curBallDist = 0f;
        float curBottleDist = 0f;
        int planePathId = -1;
        int previousObjCount = 0;
        float prevObjDist = 0f;
        float prevObjOffset = 0f;
        // This margin is kept clear at both ends of every path. Walking starts and stops this far
        // inside the path length.
        float segmentLength = 4f;
        // For each of the first three PIDx slots, an _al flag means a ball or bottle fell due on
        // that path. The matching _al_d flag means one was actually placed there.
        bool ball1_al = false, ball2_al = false, ball3_al = false, bottle1_al = false, bottle2_al = false,
            bottle3_al = false, ball1_al_d = false, ball2_al_d = false, ball3_al_d = false, bottle1_al_d = false,
            bottle2_al_d = false, bottle3_al_d = false;
        // These checks must run before the lists are cleared below. If the previous call found an
        // object due on this path but placed none, the last-placed distance is moved back by one
        // spacing, so the due test fires sooner this time.
        if (didntPlacedBottleList.Contains(currentPathIndex))
        {
            lastPlacedBottleDist -= bottleDist;
        }
        if (didntPlacedBallList.Contains(currentPathIndex))
        {
            lastPlacedBallDist -= ballDist;
        }
        didntPlacedBallList.Clear();
        didntPlacedBottleList.Clear();
        didntPlacedHealthList.Clear();
        bool bottlePlacing = false;
        bool ballPlacing = false;
        // Balls are enabled in game mode 0, or in mode 1 with mission type 2, or with mission type
        // 1 and inner item type 0. Bottles use the same rule but need inner item type 1. If an
        // object of that kind is already on the path, the due test below can still fire when
        // placing is disabled.
        if ((CALVILIO_GameView.pHero.nGameMode == 1 && CALVILIO_GameView.pHero.pMissionData.nMissionType == 2) ||
            (CALVILIO_GameView.pHero.nGameMode == 1 && (CALVILIO_GameView.pHero.pMissionData.nMissionType == 1 && CALVILIO_GameView.pHero.pMissionData.nChallengesInnerItemType == 0)) ||
            CALVILIO_GameView.pHero.nGameMode == 0)
        {
            ballPlacing = true;
        }
        else
        {
            ballPlacing = false;
        }

        if ((CALVILIO_GameView.pHero.nGameMode == 1 && CALVILIO_GameView.pHero.pMissionData.nMissionType == 2) ||
            (CALVILIO_GameView.pHero.nGameMode == 1 && (CALVILIO_GameView.pHero.pMissionData.nMissionType == 1 && CALVILIO_GameView.pHero.pMissionData.nChallengesInnerItemType == 1)) ||
            CALVILIO_GameView.pHero.nGameMode == 0)
        {
            bottlePlacing = true;
        }
        else
        {
            bottlePlacing = false;
        }

        // Each path in PIDx is handled in turn. Per-path values are reset at the top of the loop,
        // but prevObjOffset and the total placed counts carry over from one path to the next.
        for (int j = 0; j < PIDx.Count; j++)
        {
            bool changePreviousObjPos = false;
            // This is an approximate run distance for the path start: distance travelled so far
            // plus 40% of the length of path pObj.nPathID.
            float appDis = fTotDistTraveled + pathLength[pObj.nPathID] * 0.4f;
            bool calbottles = false;
            int previousBottleObjCount = 0;
            Vector3 previousbottlePos = Vector3.zero;
            int previousBallObjCount = 0;
            bool calballs = false;
            Vector3 previousballPos = Vector3.zero;

            overlapIndex = PIDx[j];
            calcDist = 0f;
            objDetInCurPath(overlapIndex);
            // The walk begins segmentLength in from the start. If the player is closer to the
            // point found at pointCount than to the point at 0, it begins segmentLength in from
            // the far end and walks backwards.
            strtCalcPnt = lastPointDist = segmentLength;
            curBallDist = 0f;
            prevObjDist = 0f;
            curBottleDist = 0f;
            planePathId = -1;
            isPartofDynPattern = false;
            previousObjCount = 0;
            bool fndPnts_Rev = false;
            Vector3 fTestsPos = findPos(overlapIndex, 0, 0);
            Vector3 fTestsPosLstPnt = findPos(overlapIndex, (pointCount[overlapIndex]), 0);
            if (Vector3.Distance(CALVILIO_GameView.pHero.PlayerObj._curPos, fTestsPos) > Vector3.Distance(CALVILIO_GameView.pHero.PlayerObj._curPos, fTestsPosLstPnt))
            {
                fndPnts_Rev = true;
                strtCalcPnt = lastPointDist = pathLength[overlapIndex] - segmentLength;
            }
            else
            {
                fndPnts_Rev = false;
            }
            // The seeded random roll decides, once per path, whether gaps are tightened. A roll
            // below the threshold sets 0.75, which later scales prevObjDist and the fit-test
            // offset.
            float tmpLimit = 1;
            float tmpvalid = CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
            if (tmpvalid < CALVILIO_Constants.nValfrStaticObjEnablingInPath)
            {
                tmpLimit = 0.75f;
            }
            else
            {
                tmpLimit = 1f;
            }
            // Counts the bottles (type 6) and balls (type 4) already drawn on this path and keeps
            // the position of the last one visited. A reversed walk scans the list backwards, so
            // the position kept is the earliest-listed one.
            if (!fndPnts_Rev)
            {
                for (int i = 0; i < pObj.objFrDraw.Count; i++)
                {
                    if (overlapIndex == pObj.objFrDraw[i].nPathId)
                    {
                        if (pObj.objFrDraw[i].objType == 6)
                        {
                            previousbottlePos = pObj.objFrDraw[i].ObjPos;
                            previousBottleObjCount++;
                        }
                        else if (pObj.objFrDraw[i].objType == 4)
                        {
                            previousballPos = pObj.objFrDraw[i].ObjPos;
                            previousBallObjCount++;
                        }
                    }
                }
            }
            else
            {
                for (int i = pObj.objFrDraw.Count - 1; i >= 0; i--)
                {
                    if (overlapIndex == pObj.objFrDraw[i].nPathId)
                    {
                        if (pObj.objFrDraw[i].objType == 6)
                        {
                            previousbottlePos = pObj.objFrDraw[i].ObjPos;
                            previousBottleObjCount++;
                        }
                        else if (pObj.objFrDraw[i].objType == 4)
                        {
                            previousballPos = pObj.objFrDraw[i].ObjPos;
                            previousBallObjCount++;
                        }
                    }
                }
            }
            int limitCnt = 0;
            // A forward walk runs until it reaches pathLength - segmentLength. A reversed walk
            // must stay between the two margins and is also capped: limitCnt is checked before it
            // is incremented, so at most 101 steps. strtCalcPnt is also reassigned inside the
            // loop, which can end the walk early.
            while ((!fndPnts_Rev && (strtCalcPnt < (pathLength[overlapIndex] - (segmentLength))))
                || (fndPnts_Rev && (strtCalcPnt > segmentLength && (strtCalcPnt <= pathLength[overlapIndex] - (segmentLength) && limitCnt <= 100))))
            {

                limitCnt++;
                if (fndPnts_Rev)
                {
                    strtCalcPnt--;
                }
                else
                {

                    strtCalcPnt++;
                }
                Vector3 tmpPos = findPos(overlapIndex, strtCalcPnt, 0);

                // Converts the step into run distance. Example, reversed: appDis 500, path length
                // 60, strtCalcPnt 50 gives 500 + 10 = 510.
                float appDistLeftPnt = appDis + strtCalcPnt;
                if (fndPnts_Rev)
                {

                    appDistLeftPnt = appDis + (pathLength[overlapIndex] - strtCalcPnt);
                }

                // With no ball yet on this path, a ball is due once the run distance since the
                // last ball placement reaches ballDist. Example: 510 - 480 = 30 >= 28. With balls
                // already present, the test is the straight-line distance from the last one.
                // calballs and calbottles stay set across steps until a placement clears them.
                if ((ballPlacing && previousBallObjCount == 0 && (appDistLeftPnt - lastPlacedBallDist >= ballDist)) ||
                   (previousBallObjCount > 0 && Vector3.Distance(previousballPos, tmpPos) >= ballDist))
                {
                    calballs = true;
                }
                if ((bottlePlacing && previousBottleObjCount == 0 && (appDistLeftPnt - lastPlacedBottleDist >= bottleDist)) ||
                    (previousBottleObjCount > 0 && Vector3.Distance(previousbottlePos, tmpPos) >= bottleDist))
                {
                    calbottles = true;
                }
                // When both are due, the kind with the smaller cumulative target wins, and ties go
                // to the bottle. Example: ballDist 20 with 3 balls placed gives 80; bottleDist 30
                // with 2 bottles gives 90. Since 90 > 80, the ball is chosen.
                if (calbottles == true)
                {
                    if (calballs)
                    {
                        double v1 = ballDist * (totalPlacedBallCount + 1);
                        double v2 = bottleDist * (totalPlacedBottleCount + 1);
                        if (v2 > v1)
                        {
                            calbottles = false;
                            calballs = true;
                        }
                        else
                        {
                            calbottles = true;
                            calballs = false;
                        }
                    }
                }
                // These flags record only that an object fell due, not that one was placed.
                // ballsAdded and bottlesAdded later reset the last-placed distance on that basis.
                if (calballs)
                {
                    ballsAdded = true;
                    if (j == 0)
                    {
                        ball1_al = true;
                    }
                    else if (j == 1)
                    {
                        ball2_al = true;
                    }
                    else if (j == 2)
                    {
                        ball3_al = true;
                    }
                }
                else if (calbottles)
                {
                    bottlesAdded = true;
                    if (j == 0)
                    {
                        bottle1_al = true;
                    }
                    else if (j == 1)
                    {
                        bottle2_al = true;
                    }
                    else if (j == 2)
                    {
                        bottle3_al = true;
                    }
                }
                if (calballs || calbottles)
                {
                    // Row 55 holds the ball parameters and row 57 the bottle parameters in
                    // CALVILIO_FileReading.data. Fields are split on '~' in a fixed order. Floats
                    // are parsed with the invariant culture, so they need a '.' decimal point.
                    // Malformed fields make Parse throw.
                    int typeReq = -1;
                    if (calballs)
                    {
                        typeReq = 55;
                    }
                    else if (calbottles)
                    {
                        typeReq = 57;
                    }
                    string[] splitArray = CALVILIO_FileReading.data[typeReq].Split(new char[] { '~' });
                    objPlaceType = (int.Parse(splitArray[0]));
                    objId = (int.Parse(splitArray[1]));
                    objType = (int.Parse(splitArray[2]));
                    objName = (splitArray[3]);
                    objLength = float.Parse(splitArray[4], CultureInfo.InvariantCulture);
                    objWidth = float.Parse(splitArray[5], CultureInfo.InvariantCulture);
                    objHeight = float.Parse(splitArray[6], CultureInfo.InvariantCulture);
                    objHeight1 = float.Parse(splitArray[7], CultureInfo.InvariantCulture);
                    minObjDist = float.Parse(splitArray[8], CultureInfo.InvariantCulture);
                    passedNormalHitchk = false;
                    passedDynHitchk = false;
                    // In the constructor call below, morality_lifeTime and morality_hpGain fill
                    // the slots where StaticObjDetailsInGivenPath passes Time.time and fLifeTime.
                    morality_lifeTime = Time.timeSinceLevelLoad;
                    morality_hpGain = float.Parse(splitArray[9], CultureInfo.InvariantCulture);
                    // previousObjCount actually holds the objType of the last object placed on
                    // this path (4 or 6), not a count. When the same kind repeats, the minimum gap
                    // grows with the count. Example: ballDist 20 with 2 balls placed gives 20 *
                    // 0.3 * 3 = 18.
                    if (previousObjCount == 4 && objType == 4)
                    {
                        minObjDist = ((float)(ballDist * 0.3 * (previousBallObjCount + 1)));
                    }
                    else if (previousObjCount == 6 && objType == 6)
                    {
                        minObjDist = ((float)(bottleDist * 0.3 * (previousBottleObjCount + 1)));
                    }
                    // When the kind switches between ball and bottle, the new object is later
                    // given the mirrored lateral offset of the previous one.
                    if ((previousObjCount == 4 && objType == 6) ||
                       (previousObjCount == 6 && objType == 4))
                    {
                        changePreviousObjPos = true;
                    }
                    else
                    {
                        changePreviousObjPos = false;
                    }
                    if (planePathId == -1)
                    {
                        // With planePathId at -1, the limit for the fit test is the far margin of
                        // the walk direction, with zero neighbour width and zero gap.
                        curBallDist = pathLength[overlapIndex] - segmentLength;
                        if (fndPnts_Rev)
                        {
                            curBallDist = segmentLength;
                        }
                        prevObjDist = 0.0f;
                        curBottleDist = 0f;

                    }
                    else
                    {
                        curBallDist = pObj.obj[planePathId].fDistFrmStrtPnt;
                        prevObjDist = pObj.obj[planePathId].fMinDstBwObj;
                        curBottleDist = pObj.obj[planePathId].fWidth;
                        if (pObj.obj[planePathId].objType == 3 && !fndPnts_Rev)
                        {
                            if (pObj.obj[planePathId].bVehicleCrossedCurPath && pObj.obj[planePathId].bVehicleDestPathTravRev && !fndPnts_Rev)
                            {
                                curBallDist = pathLength[pObj.obj[planePathId].nPathId] - curBallDist;
                            }
                            else if (pObj.obj[planePathId].bVehicleCrossedCurPath && pObj.obj[planePathId].bVehicleDestPathTravRev)
                            {
                                if (fndPnts_Rev)
                                {
                                    curBallDist = segmentLength + curBallDist;
                                }
                            }
                        }
                    }

                    // This random offset, between 30% and 100% of fRandValFrObjPlacing and scaled
                    // by tmpLimit, is used only in the fit test. The placed object's offset is
                    // drawn again further down.
                    rndOffset = CALVILIO_GameView.RandomValueGen_Obj(CALVILIO_Constants.fRandValFrObjPlacing * 0.3f, CALVILIO_Constants.fRandValFrObjPlacing, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
                    prevObjDist *= tmpLimit;
                    rndOffset *= tmpLimit;
                    // Forward walk example: lastPointDist 4, minObjDist 10, rndOffset 3, path
                    // length 60. Since 17 < 56, calcDist is 14, and with objWidth 2 lastPointDist
                    // becomes 15. If the object does not fit, strtCalcPnt jumps to the limit and
                    // the while condition then ends the walk.
                    if (!fndPnts_Rev)
                    {
                        if (lastPointDist + minObjDist + rndOffset < curBallDist - curBottleDist / 2 - prevObjDist)
                        {
                            calcDist = lastPointDist + minObjDist;
                            lastPointDist = calcDist + objWidth / 2;
                            strtCalcPnt = calcDist;
                            isPartofDynPattern = true;
                        }
                        else
                        {
                            lastPointDist = curBallDist + curBottleDist / 2;
                            strtCalcPnt = lastPointDist;
                            isPartofDynPattern = false;
                        }
                    }
                    else
                    {
                        // The reversed walk mirrors this: it subtracts from lastPointDist and
                        // compares against the near margin plus the gap.
                        if (lastPointDist - minObjDist - rndOffset > curBallDist + curBottleDist / 2 + prevObjDist)
                        {
                            calcDist = lastPointDist - minObjDist;
                            lastPointDist = calcDist - objWidth / 2;
                            strtCalcPnt = calcDist;
                            isPartofDynPattern = true;
                        }
                        else
                        {
                            lastPointDist = curBallDist - curBottleDist / 2;
                            strtCalcPnt = lastPointDist;
                            isPartofDynPattern = false;
                        }
                    }

                    // Placement needs calcDist inside the margins and no collision in [calcDist -
                    // 1, calcDist + 1]. It succeeds either outright for the walk's direction, or
                    // through a seeded roll below nDynamicObj_PlacingProb. Because || and &&
                    // short-circuit, the rolls are drawn only when earlier clauses fail, so
                    // reordering the clauses changes the random sequence.
                    if (((!fndPnts_Rev) && isPartofDynPattern != false && calcDist < (pathLength[overlapIndex] - (segmentLength))
                            && (isSelectedPatternColllidedWithAlreadyPlacedObjects(overlapIndex, calcDist - 1, calcDist + 1, fndPnts_Rev) == false))
                        || (isPartofDynPattern && (calcDist < (pathLength[overlapIndex] - (segmentLength)))
                            && CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo")
                                < CALVILIO_Constants.nDynamicObj_PlacingProb
                            && (isSelectedPatternColllidedWithAlreadyPlacedObjects(overlapIndex, calcDist - 1, calcDist + 1, fndPnts_Rev) == false))
                        || (fndPnts_Rev && isPartofDynPattern != false && calcDist > (segmentLength)
                            && (isSelectedPatternColllidedWithAlreadyPlacedObjects(overlapIndex, calcDist - 1, calcDist + 1, fndPnts_Rev) == false))
                        || (isPartofDynPattern && (calcDist > (segmentLength))
                            && CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo")
                                < CALVILIO_Constants.nDynamicObj_PlacingProb
                            && (isSelectedPatternColllidedWithAlreadyPlacedObjects(overlapIndex, calcDist - 1, calcDist + 1, fndPnts_Rev) == false)))
                    {
                        // Clearing the due flag is required. Without it, the flag would stay true
                        // on later steps and every step would be treated as due.
                        if (calballs)
                        {
                            if (j == 0)
                            {
                                ball1_al_d = true;
                            }
                            else if (j == 1)
                            {
                                ball2_al_d = true;
                            }
                            else if (j == 2)
                            {
                                ball3_al_d = true;
                            }
                            calballs = false;
                        }
                        else if (calbottles)
                        {
                            if (j == 0)
                            {
                                bottle1_al_d = true;
                            }
                            else if (j == 1)
                            {
                                bottle2_al_d = true;
                            }
                            else if (j == 2)
                            {
                                bottle3_al_d = true;
                            }
                            calbottles = false;
                        }
                        // If the kind switched and the previous offset was nonzero, the new object
                        // takes the negated offset, which puts it on the other side.
                        rndOffset = fndRandOffset(objType, objLength, overlapIndex);
                        if (changePreviousObjPos)
                        {
                            if (prevObjOffset != 0)
                            {
                                rndOffset = -prevObjOffset;
                            }
                            changePreviousObjPos = false;
                        }
                        myPos = findPos(overlapIndex, calcDist, rndOffset);
                        objRot = findRotation(posFrFndngRot, prevPosFrFndngRot);
                        pObj.objFrDraw.Add(new CALVILIO_ObjInfo(objPlaceType, overlapIndex, calcDist, rndOffset, myPos, objRot, objId,
                            objType, objName, objLength, objWidth, objHeight, objHeight1, passedNormalHitchk, morality_lifeTime, morality_hpGain, minObjDist, passedDynHitchk, 0));
                        // Bottles come from row 57. Row 55, the ball row, falls inside 53 to 56.
                        // The previous position and counts updated here feed the straight-line due
                        // test and the minimum-gap formula.
                        if (typeReq == 57)
                        {
                            previousbottlePos = myPos;
                            previousBottleObjCount += 1;
                            totalPlacedBottleCount += 1;
                        }
                        else if (typeReq >= 53 && typeReq <= 56)
                        {
                            previousballPos = myPos;
                            previousBallObjCount += 1;
                            totalPlacedBallCount += 1;
                        }
                        // This records the type, not a count, for the repeat and switch checks on
                        // the next placement.
                        previousObjCount = objType;
                        prevObjOffset = rndOffset;
                    }
                }
            }
        }
        // Paths where an object fell due but none was placed are remembered for the next call.
        // Slots 1 and 2 check PIDx.Count. Slot 0 is safe because an empty PIDx leaves every flag
        // false.
        if (bottle1_al && !bottle1_al_d)
        {
            didntPlacedBottleList.Add(PIDx[0]);
        }
        if (bottle2_al && !bottle2_al_d && PIDx.Count > 1)
        {
            didntPlacedBottleList.Add(PIDx[1]);
        }
        if (bottle3_al && !bottle3_al_d && PIDx.Count > 2)
        {
            didntPlacedBottleList.Add(PIDx[2]);
        }
        if (ball1_al && !ball1_al_d)
        {
            didntPlacedBallList.Add(PIDx[0]);
        }
        if (ball2_al && !ball2_al_d && PIDx.Count > 1)
        {
            didntPlacedBallList.Add(PIDx[1]);
        }
        if (ball3_al && !ball3_al_d && PIDx.Count > 2)
        {
            didntPlacedBallList.Add(PIDx[2]);
        }

        // The reset happens whenever something fell due in this call, even if nothing was placed.
        // Those unplaced paths are compensated by the subtraction at the start of the next call.
        if (bottlesAdded)
        {
            lastPlacedBottleDist = fTotDistTraveled;
        }
        if (ballsAdded)
        {
            lastPlacedBallDist = fTotDistTraveled;
        }

    }
}
