/*
 * Places special-power pickups and collection items along waypoint paths by adding entries to the
 * placement lists held in pObj, and finds a world point a given distance ahead across linked
 * paths. Most placement methods share one scan. A cursor starts a few units into the path,
 * findNxtObjIdBasedDistinFrwdPath gives the next placed object ahead, and the item goes into the
 * gap before that object or the cursor jumps past it, until the cursor nears the path end.
 * Positions come from findPos, with findRotation called straight after. Random choices use
 * generators held by the multiplayer manager and shared with other placement code.
 */
using System.Globalization;
using UnityEngine;
using System.Collections.Generic;
using System;
using SWS;
using System.Linq;

public partial class CALVILIO_PathInfo
{
    // Method for Special Powers Placing 
    public void splPowersInfoSelection(List<int> PIDx)
    {
        // For each path id in PIDx, tries to place at most one special power. Paths that already
        // hold one are skipped, and so are paths that lose the roll against
        // nSplPowers_PlacingProb. Several locals are reused: fWidth and fMinDstBwObj first hold
        // the next obstacle's size and spacing, then the parsed record's values once a power is
        // chosen.
        int nId = 0, nObjType = 0, nCOD = 0;
        string strObjName = "null";
        float fX = 0.0f, fWidth = 0.0f, fHeight = 0.0f, fDepth = 0.0f, fMinDstBwObj = 0.0f;
        int nPID = -1;
        float fOffset = 0.0f;
        Vector3 vPos = Vector3.zero;
        Vector3 vRot = Vector3.zero;
        bool bObjMoving = false, bObjRotating = false;
        float fTimeWhenPlaced = 0.0f, fDistThreshold_1 = 0.0f;
        float fDistFrmStrtPnt = 0.0f, fXwhilePattern = 0.0f, fSearchDist = 0.0f;
        bool bCanPlace = false, canUseWhileLoop = false;
        // Three lanes as negative, zero and positive fTotalOffsetDeviation; index 0, the negative
        // lane, is used when a neighbouring object sits in the centre.
        float[] fPlacingOffsetList = new float[] { -fTotalOffsetDeviation, 0, fTotalOffsetDeviation };
        float nextObject;
        int nIdx2 = -1;
        float divisor = 3f;
        bool objCollision = false;     // hero cash specialpower backpack and star check
        for (int k = 0; k < PIDx.Count; k++)
        {
            nPID = PIDx[k];
            // Reset for each path so a match found on an earlier path does not cause this one to
            // be skipped.
            objCollision = false;     // hero cash specialpower backpack and star check

            // Called with 20 for every path in PIDx, including paths skipped just below.
            patternBased_TrapItems_Placement(nPID, 20);

            // Any entry in splPowersObj_PlacedDetails on this path means it gets no second power;
            // the search stops at the first match.
            for (int i = 0; i < pObj.splPowersObj_PlacedDetails.Count; i++)
            {
                if (pObj.splPowersObj_PlacedDetails[i].nPathId == nPID)
                {
                    objCollision = true;
                    break;
                }
            }

            if(objCollision)
            { continue; }

            // The path is only considered when the draw is below nSplPowers_PlacingProb, so a
            // value of 0 turns placement off here. No draw is taken for skipped paths, so the
            // number of draws depends on which paths already hold a power.
            if (CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_SplObj, "sysRandomWithSeed_SplObj") < CALVILIO_Constants.nSplPowers_PlacingProb)
            {
                fDistFrmStrtPnt = 0.0f;
                // findNxtObjIdBasedDistinFrwdPath below receives only a distance, not a path id;
                // objDetInCurPath is called for the path first in every scan of this file.
                objDetInCurPath(nPID);
                // The cursor starts 4 units from the path start, and fSearchDist and nextObject
                // begin equal.
                fSearchDist = nextObject = 4.0f;
                fWidth = 0.0f;
                fMinDstBwObj = 0.0f;
                fXwhilePattern = 0.0f;
                nIdx2 = -1;
                canUseWhileLoop = false;
                int cntFrSplPwrSelection = 0;
                bCanPlace = false;
                // Stops on a successful placement, when the search reaches 3 units (divisor)
                // before the path end, or after 100 passes.
                while (!bCanPlace && fSearchDist < pathLength[nPID] - divisor && cntFrSplPwrSelection < 100)
                {
                    // Reset on each pass because a parsed record overwrites fX and fHeight. In the
                    // scan, fX is the step past the cursor and fHeight / 2 is the space kept after
                    // a chosen spot.
                    fX = 2.5f;
                    fHeight = 0.4f;
                    nIdx2 = findNxtObjIdBasedDistinFrwdPath(nextObject);
                    // With nothing ahead, the path length minus 3.5 acts as a zero-width barrier
                    // with no spacing.
                    if (nIdx2 == -1)
                    {
                        fXwhilePattern = pathLength[nPID] - 3.5f;
                        fMinDstBwObj = 0.0f;
                        fWidth = 0.0f;
                    }
                    else
                    {
                        fXwhilePattern = pObj.obj[nIdx2].fDistFrmStrtPnt;
                        fMinDstBwObj = pObj.obj[nIdx2].fMinDstBwObj;
                        fWidth = pObj.obj[nIdx2].fWidth;

                        // An objType 3 entry that has crossed onto this path with
                        // bVehicleDestPathTravRev set has its distance mirrored against the length
                        // of the path in its own nPathId. For example, a length of 40 and a stored
                        // 15 give 25.
                        if (pObj.obj[nIdx2].objType == 3)
                        {
                            if (pObj.obj[nIdx2].bVehicleCrossedCurPath)
                            {
                                if (pObj.obj[nIdx2].bVehicleDestPathTravRev)
                                {
                                    fXwhilePattern = pathLength[pObj.obj[nIdx2].nPathId] - fXwhilePattern;
                                }
                            }
                        }
                    }

                    // A spot fX past the cursor fits if it stays clear of half the obstacle's
                    // width and half its spacing. Example: cursor 4 and fX 2.5 give 6.5; an
                    // obstacle at 10 with width 1 and spacing 1 gives a limit of 9, so the spot is
                    // 6.5 and the cursor moves to 6.7 (fHeight 0.4). With the obstacle at 7 the
                    // limit is 6, so the cursor jumps to 7.5 and nothing is tried this pass.
                    if (nextObject + fX < fXwhilePattern - fWidth / 2 - fMinDstBwObj / 2)
                    {
                        fDistFrmStrtPnt = nextObject + fX;
                        nextObject = fDistFrmStrtPnt + fHeight / 2;
                        fSearchDist = fDistFrmStrtPnt;
                        canUseWhileLoop = true;
                    }
                    else
                    {
                        // Jumps the cursor to the obstacle's far edge; the next pass then looks
                        // for the object after it.
                        nextObject = fXwhilePattern + fWidth / 2;
                        fSearchDist = nextObject;
                        canUseWhileLoop = false;
                    }

                    // For restricting placing objects at the end of the path
                    if (canUseWhileLoop && fDistFrmStrtPnt < pathLength[nPID] - divisor)
                    {
                        // For Preventings 2 or more Collcetions or Obstacles(only mongo) or coin magnet colliding
                        if (!isSelectedObjColllidedWithAlreadyPlacedPattern(nPID, fDistFrmStrtPnt, fHeight, fX))
                        {
                            // Reached only for a spot before the end margin that
                            // isSelectedObjColllidedWithAlreadyPlacedPattern reports as clear. A
                            // result of -1 means no power was chosen, and the pass is abandoned
                            // without placing.
                            int oId = specialPowerObjIndexSeletion(nPID);      // Special Power Selection
                            if (oId == -1)
                            {
                                continue;
                            }
                            else
                            {
                                // Each data entry is a '~'-separated record in this order: id,
                                // object type, COD, name, X, height, width, depth, spacing and
                                // distance threshold. int.Parse and float.Parse throw on a
                                // malformed field. The invariant culture keeps '.' as the decimal
                                // separator whatever the device locale.
                                string FileText = CALVILIO_FileReading.data[oId];
                                string[] isstr = FileText.Split('~');
                                nId = int.Parse(isstr[0]);
                                nObjType = int.Parse(isstr[1]);
                                nCOD = int.Parse(isstr[2]);
                                strObjName = isstr[3];
                                fX = float.Parse(isstr[4], CultureInfo.InvariantCulture);
                                fHeight = float.Parse(isstr[5], CultureInfo.InvariantCulture);
                                fWidth = float.Parse(isstr[6], CultureInfo.InvariantCulture);
                                fDepth = float.Parse(isstr[7], CultureInfo.InvariantCulture);
                                // Every placed power keeps 0.5 more spacing than its record
                                // states.
                                fMinDstBwObj = 0.5f + float.Parse(isstr[8], CultureInfo.InvariantCulture);
                                bObjMoving = false;
                                bObjRotating = false;
                                // The time since the level loaded, read at selection, is stored as
                                // the placement time.
                                fTimeWhenPlaced = Time.timeSinceLevelLoad;
                                fDistThreshold_1 = float.Parse(isstr[9], CultureInfo.InvariantCulture);

                                //speacial power Jump and roll mark in Tutorial
                                if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                                {
                                    // In multiplayer mode, records of types 901 and 902 are
                                    // dropped, and the while loop starts another pass that selects
                                    // a power again.
                                    if (nObjType == 901 || nObjType == 902)
                                    {
                                        continue;
                                    }
                                }

                                // Powers other than 905 and 906 take the lane opposite a neighbour
                                // of objType 4 or 6. That is the negative lane when the neighbour
                                // is centred, otherwise the neighbour's negated offset. The
                                // neighbour behind the cursor is checked second and so overrides
                                // the one ahead. If neither neighbour is type 4 or 6, fOffset
                                // keeps its value from the previous placement, or 0.
                                if (nObjType != 905 && nObjType != 906)     //906 shield 905 hov
                                {
                                    if (nIdx2 != -1)
                                    {
                                        if (pObj.obj[nIdx2].objType == 4 || pObj.obj[nIdx2].objType == 6)
                                        {
                                            if (pObj.obj[nIdx2].fOffset == fCenterOffset)
                                            {
                                                fOffset = fPlacingOffsetList[0];
                                            }
                                            else
                                            {
                                                fOffset = -(pObj.obj[nIdx2].fOffset);
                                            }
                                        }
                                    }

                                    // Searches backward from the cursor, which now sits fHeight /
                                    // 2 (0.2 with the scan height) past the chosen spot.
                                    int nIdx3 = findNxtObjIdBasedDistinRevPath(nextObject);
                                    if (nIdx3 != -1)
                                    {
                                        if (pObj.obj[nIdx3].objType == 4 || pObj.obj[nIdx3].objType == 6)
                                        {
                                            if (pObj.obj[nIdx3].fOffset == fCenterOffset)
                                            {
                                                fOffset = fPlacingOffsetList[0];
                                            }
                                            else
                                            {
                                                fOffset = -(pObj.obj[nIdx3].fOffset);
                                            }
                                        }
                                    }
                                }
                                else if (nObjType == 905 || nObjType == 906)
                                {
                                    // Types 905 and 906 take the same lane as a neighbour of
                                    // objType 4 or 6 rather than the opposite one, and again the
                                    // rear neighbour overrides the front one.
                                    if (nIdx2 != -1)
                                    {
                                        if (pObj.obj[nIdx2].objType == 4 || pObj.obj[nIdx2].objType == 6)
                                        {
                                            fOffset = pObj.obj[nIdx2].fOffset;
                                        }
                                    }

                                    int nIdx3 = findNxtObjIdBasedDistinRevPath(nextObject);
                                    if (nIdx3 != -1)
                                    {
                                        if (pObj.obj[nIdx3].objType == 4 || pObj.obj[nIdx3].objType == 6)
                                        {
                                            fOffset = pObj.obj[nIdx3].fOffset;
                                        }
                                    }
                                }
                                else
                                {
                                    fOffset = fPlacingOffsetList[CALVILIO_GameView.RandomValueGen_Obj(0, fPlacingOffsetList.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_SplObj, "sysRandomWithSeed_SplObj")];
                                }

                                // Moves the lane away from a coin or mission item within one unit
                                // of this spot on the same path; see
                                // offset_Adjustment_fr_Splpowers.
                                fOffset = offset_Adjustment_fr_Splpowers(fOffset, nPID, fDistFrmStrtPnt);

                                // The world position comes from path, distance and lane, and the
                                // rotation from the two stored positions read straight after
                                // findPos.
                                vPos = findPos(nPID, fDistFrmStrtPnt, fOffset);
                                vRot = findRotation(posFrFndngRot, prevPosFrFndngRot);

                                pObj.splPowersObj_PlacedDetails.Add(new CALVILIO_ObjInfo(nId, nPID, fDistFrmStrtPnt, fOffset, vPos, vRot, nObjType, nCOD, strObjName, fX, fHeight, fWidth,
                                    fDepth, bObjMoving, fTimeWhenPlaced, fDistThreshold_1, fMinDstBwObj, bObjRotating, 0));
                                // Ends this path's scan, so each path receives at most one power.
                                bCanPlace = true;
                            }    // Speacial Power finding end
                        }
                    }
                    cntFrSplPwrSelection++;
                }
            }
        }

        return;
    }

    // Method for Special Powers Placing Tut
    public void splPowersInfoSelection_Chase(int givenPathId)
    {
        // Places one special power on givenPathId. The power is selected once before scanning,
        // then a spot for that fixed record is sought within 50 passes. After adding it, the
        // method hands the list to CALVILIO_ObjPlacing.splPowersPlacing and records which power
        // was placed, and when, in CALVILIO_Constants fields.
        int nId = 0, nObjType = 0, nCOD = 0;
        string strObjName = "null";
        float fX = 0.0f, fWidth = 0.0f, fHeight = 0.0f, fDepth = 0.0f, fMinDstBwObj = 0.0f;
        int nPID = -1;
        float fOffset = 0.0f;
        Vector3 vPos = Vector3.zero;
        Vector3 vRot = Vector3.zero;
        bool bObjMoving = false, bObjRotating = false;
        float fTimeWhenPlaced = 0.0f, fDistThreshold_1 = 0.0f;
        float fDistFrmStrtPnt = 0.0f, fXwhilePattern = 0.0f, fSearchDist = 0.0f;
        float fNxtObjWidth = 0.0f, fNxtObjMinDst = 0.0f;
        bool bCanPlace = false, canUseWhileLoop = false;
        // Same three lanes as in splPowersInfoSelection.
        float[] fPlacingOffsetList = new float[] { -fTotalOffsetDeviation, 0, fTotalOffsetDeviation };
        float nextObject;
        int nIdx2 = -1;
        float divisor = 3f;

        // Unlike splPowersInfoSelection, there is no placement roll and no check for a power
        // already on the path.
        nPID = givenPathId;

        fDistFrmStrtPnt = 0.0f;
        objDetInCurPath(nPID);
        fSearchDist = nextObject = 4.0f;
        fNxtObjWidth = 0.0f;
        fNxtObjMinDst = 0.0f;
        fXwhilePattern = 0.0f;
        nIdx2 = -1;
        canUseWhileLoop = false;
        int cntFrSplPwrSelection = 0;
        bCanPlace = false;
        // Selection takes no path argument; -1 returns before any scanning.
        int oId = specialPowerObjIndexSeletion_Chase();      // Special Power Selection
        if (oId == -1)
        {
            return;
        }
        // Same record layout and parsing as in splPowersInfoSelection, done once before the scan.
        string FileText = CALVILIO_FileReading.data[oId];
        string[] isstr = FileText.Split('~');
        nId = int.Parse(isstr[0]);
        nObjType = int.Parse(isstr[1]);
        nCOD = int.Parse(isstr[2]);
        strObjName = isstr[3];
        fX = float.Parse(isstr[4], CultureInfo.InvariantCulture);
        fHeight = float.Parse(isstr[5], CultureInfo.InvariantCulture);
        fWidth = float.Parse(isstr[6], CultureInfo.InvariantCulture);
        fDepth = float.Parse(isstr[7], CultureInfo.InvariantCulture);
        fMinDstBwObj = 0.5f + float.Parse(isstr[8], CultureInfo.InvariantCulture);
        bObjMoving = false;
        bObjRotating = false;
        fTimeWhenPlaced = Time.timeSinceLevelLoad;
        fDistThreshold_1 = float.Parse(isstr[9], CultureInfo.InvariantCulture);

        // Ends on placement, at 3 units (divisor) before the path end, or after 50 passes.
        while (!bCanPlace && fSearchDist < pathLength[nPID] - divisor && cntFrSplPwrSelection < 50)
        {
            //speacial power Jump and roll mark in Tutorial
            if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
            {
                if (nObjType == 901 || nObjType == 902)
                {
                    break;
                }
            }

            // The obstacle's width and spacing go into separate fNxtObj variables, so the parsed
            // fWidth and fMinDstBwObj of the record survive the scan.
            nIdx2 = findNxtObjIdBasedDistinFrwdPath(nextObject);
            if (nIdx2 == -1)
            {
                fXwhilePattern = pathLength[nPID] - 3.5f;
                fNxtObjMinDst = 0.0f;
                fNxtObjWidth = 0.0f;
            }
            else
            {
                fXwhilePattern = pObj.obj[nIdx2].fDistFrmStrtPnt;
                fNxtObjMinDst = pObj.obj[nIdx2].fMinDstBwObj;
                fNxtObjWidth = pObj.obj[nIdx2].fWidth;

                if (pObj.obj[nIdx2].objType == 3)
                {
                    if (pObj.obj[nIdx2].bVehicleCrossedCurPath)
                    {
                        if (pObj.obj[nIdx2].bVehicleDestPathTravRev)
                        {
                            fXwhilePattern = pathLength[pObj.obj[nIdx2].nPathId] - fXwhilePattern;
                        }
                    }
                }
            }

            // The step past the cursor is the record's spacing (already including the extra 0.5)
            // rather than fX. Example: cursor 4 and spacing 1.5 give 5.5; an obstacle at 9 with
            // width 2 and spacing 1 gives a limit of 7.5, so 5.5 fits and the cursor moves on by
            // half the record's height.
            if (nextObject + fMinDstBwObj < fXwhilePattern - fNxtObjWidth / 2 - fNxtObjMinDst / 2)
            {
                fDistFrmStrtPnt = nextObject + fMinDstBwObj;
                nextObject = fDistFrmStrtPnt + fHeight / 2;
                fSearchDist = fDistFrmStrtPnt;
                canUseWhileLoop = true;
            }
            else
            {
                // As in splPowersInfoSelection, the cursor skips past the obstacle when the spot
                // does not fit.
                nextObject = fXwhilePattern + fNxtObjWidth / 2;
                fSearchDist = nextObject;
                canUseWhileLoop = false;
            }

            // For restricting placing objects at the end of the path
            if (canUseWhileLoop && fDistFrmStrtPnt < pathLength[nPID] - divisor)
            {
                // For Preventings 2 or more Collcetions or Obstacles(only mongo) or coin magnet colliding
                if (!isSelectedObjColllidedWithAlreadyPlacedPattern(nPID, fDistFrmStrtPnt, fHeight, fMinDstBwObj))
                {
                    // The lane rules match splPowersInfoSelection: opposite a type 4 or 6
                    // neighbour for most powers, the same lane for 905 and 906, with the rear
                    // neighbour taking priority.
                    if (nObjType != 905 && nObjType != 906)
                    {
                        if (nIdx2 != -1)
                        {
                            if (pObj.obj[nIdx2].objType == 4 || pObj.obj[nIdx2].objType == 6)
                            {
                                if (pObj.obj[nIdx2].fOffset == fCenterOffset)
                                {
                                    fOffset = fPlacingOffsetList[0];
                                }
                                else
                                {
                                    fOffset = -(pObj.obj[nIdx2].fOffset);
                                }
                            }
                        }

                        int nIdx3 = findNxtObjIdBasedDistinRevPath(nextObject);
                        if (nIdx3 != -1)
                        {
                            if (pObj.obj[nIdx3].objType == 4 || pObj.obj[nIdx3].objType == 6)
                            {
                                if (pObj.obj[nIdx3].fOffset == fCenterOffset)
                                {
                                    fOffset = fPlacingOffsetList[0];
                                }
                                else
                                {
                                    fOffset = -(pObj.obj[nIdx3].fOffset);
                                }
                            }
                        }
                    }
                    else if (nObjType == 905 || nObjType == 906)
                    {
                        if (nIdx2 != -1)
                        {
                            if (pObj.obj[nIdx2].objType == 4 || pObj.obj[nIdx2].objType == 6)
                            {
                                fOffset = pObj.obj[nIdx2].fOffset;
                            }
                        }

                        int nIdx3 = findNxtObjIdBasedDistinRevPath(nextObject);
                        if (nIdx3 != -1)
                        {
                            if (pObj.obj[nIdx3].objType == 4 || pObj.obj[nIdx3].objType == 6)
                            {
                                fOffset = pObj.obj[nIdx3].fOffset;
                            }
                        }
                    }
                    else
                    {
                        fOffset = fPlacingOffsetList[CALVILIO_GameView.RandomValueGen_Obj(0, fPlacingOffsetList.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_SplObj, "sysRandomWithSeed_SplObj")];
                    }

                    // Same coin and mission-item lane adjustment as in splPowersInfoSelection.
                    fOffset = offset_Adjustment_fr_Splpowers(fOffset, nPID, fDistFrmStrtPnt);

                    vPos = findPos(nPID, fDistFrmStrtPnt, fOffset);
                    vRot = findRotation(posFrFndngRot, prevPosFrFndngRot);

                    pObj.splPowersObj_PlacedDetails.Add(new CALVILIO_ObjInfo(nId, nPID, fDistFrmStrtPnt, fOffset, vPos, vRot, nObjType, nCOD, strObjName, fX, fHeight, fWidth,
                        fDepth, bObjMoving, fTimeWhenPlaced, fDistThreshold_1, fMinDstBwObj, bObjRotating, 0));
                    bCanPlace = true;

                    // The list is passed by reference right after the add, so splPowersPlacing
                    // sees the new entry.
                    CALVILIO_ObjPlacing.splPowersPlacing(ref pObj.splPowersObj_PlacedDetails);

                    // jetpack disable
                    if (oId == 67)
                    {
                        // Row 0 of splPowers_Chase_placedObj gets a flag of 1 and the placement
                        // time for record 67; rows 1 and 2 do the same for records 70 or 71 and
                        // for record 74. Other records touch no row.
                        CALVILIO_Constants.splPowers_Chase_placedObj[0, 0] = 1;
                        CALVILIO_Constants.splPowers_Chase_placedObj[0, 1] = Time.time;
                    }
                    // protein joy and rock colliison disable
                    else if (oId == 70 || oId == 71)
                    {
                        CALVILIO_Constants.splPowers_Chase_placedObj[1, 0] = 1;
                        CALVILIO_Constants.splPowers_Chase_placedObj[1, 1] = Time.time;
                        // Interval_Coin changes from 60 to 120 only when it is exactly 60, so
                        // repeated placements do not keep doubling it, and other values are left
                        // as they are.
                        if (CALVILIO_Constants.Interval_Coin == 60f)
                        {
                            CALVILIO_Constants.Interval_Coin = 120f;
                        }
                    }
                    // bunny collision disable
                    else if (oId == 74)
                    {
                        CALVILIO_Constants.splPowers_Chase_placedObj[2, 0] = 1;
                        CALVILIO_Constants.splPowers_Chase_placedObj[2, 1] = Time.time;
                    }


                    // Set on every successful placement, whatever record was placed.
                    CALVILIO_Constants.splPowers_Chase_LastPlacedTime = Time.time;
                }
            }
            cntFrSplPwrSelection++;
        }
    }

    public float offset_Adjustment_fr_Splpowers(float oldOffset, int curPid, float distFrmStrt)
    {
        // Starts from the proposed lane and compares it with the first coin on the same path
        // strictly within one unit of distFrmStrt, then with the first such mission item.
        float newOffset = oldOffset;
        for (int i = pObj.pCoinDatas.Count, k = 0; k < i; k++)
        {
            if (pObj.pCoinDatas.ElementAt(k).nPathId == curPid)
            {
                float distfrmStp = pObj.pCoinDatas.ElementAt(k).fDistFrmStrtPnt;
                if (distFrmStrt > distfrmStp - 1.0f && distFrmStrt < distfrmStp + 1.0f)
                {
                    // If both are centred, the lane becomes negative; if both are on the same
                    // side, it is mirrored; if they are on opposite sides, it is unchanged.
                    // Example: proposed +d with a coin at +d 0.6 units away gives −d.
                    if (pObj.pCoinDatas.ElementAt(k).fOffset == 0 && oldOffset == 0)
                    {
                        newOffset = -fTotalOffsetDeviation;
                    }
                    else if ((pObj.pCoinDatas.ElementAt(k).fOffset < 0 && oldOffset < 0) || (pObj.pCoinDatas.ElementAt(k).fOffset > 0 && oldOffset > 0))
                    {
                        newOffset = -oldOffset;
                    }
                    // Only the first coin in range is considered, even when it leaves the lane
                    // unchanged.
                    break;
                }
            }
        }

        // The mission-item check compares against oldOffset, not the coin result, and when a rule
        // applies its value replaces the coin result. Example: proposed 0 with a centred coin
        // nearby gives −d; a mission item at +d nearby then matches no rule and −d stands.
        for (int i = 0; i < pObj.missionObj_PlacedDetails.Count; i++)
        {
            if (pObj.missionObj_PlacedDetails.ElementAt(i).nPathId == curPid)
            {
                float distfrmStp = pObj.missionObj_PlacedDetails.ElementAt(i).fDistFrmStrtPnt;
                if (distFrmStrt > distfrmStp - 1.0f && distFrmStrt < distfrmStp + 1.0f)
                {
                    if (pObj.missionObj_PlacedDetails.ElementAt(i).fOffset == 0 && oldOffset == 0)
                    {
                        newOffset = -fTotalOffsetDeviation;
                    }
                    else if ((pObj.missionObj_PlacedDetails.ElementAt(i).fOffset < 0 && oldOffset < 0) || (pObj.missionObj_PlacedDetails.ElementAt(i).fOffset > 0 && oldOffset > 0))
                    {
                        newOffset = -oldOffset;
                    }
                    break;
                }
            }
        }

        return newOffset;
    }

    public void removingTimeExceeded_missionItemDatas()
    {
        // Walks backward so RemoveAt does not shift entries not yet visited.
        for (int i = pObj.missionObj_PlacedDetails.Count - 1; i >= 0; i--)
        {
            // Keeps mission items on the current path or on any path in nAdjPIDs, and removes all
            // others.
            if (nAdjPIDs.Contains(pObj.missionObj_PlacedDetails[i].nPathId) || pObj.missionObj_PlacedDetails[i].nPathId == currentPathIndex)
            {
                continue;
            }

            pObj.missionObj_PlacedDetails.RemoveAt(i);
        }
    }

    public void collectionItemPlacementDataSel_Dynamic(List<int> PIDx)
    {
        // For every path in PIDx, lays plain collection items (type 1, width 0.35) into the gaps
        // between placed objects and cycles them across the three lanes. Each fitting spot is kept
        // with a chance of nCollItemPlacingProb percent. Items go into missionObj_PlacedDetails.
        int nId = 1, nObjType = 1, nCOD = -1;
        string strObjName = "null";
        float fX = 0.25f, fWidth = 0.35f, fHeight = 0.25f, fDepth = 0.25f;
        int nPID = -1;
        float fOffset = 0.0f;
        Vector3 vPos = Vector3.zero;
        Vector3 vRot = Vector3.zero;
        bool bObjMoving = false, bObjRotating = false;
        float fTimeWhenPlaced = Time.deltaTime, fDistThreshold_1 = 10.0f;
        float fDistFrmStrtPnt = 0.0f, fXwhilePattern = 0.0f, fNxtObjWidth = 0.0f, fSearchDist = 0.0f;
        bool canUseWhileLoop = false;
        float[] fPlacingOffsetList = new float[] { -fTotalOffsetDeviation, 0, fTotalOffsetDeviation };
        float nextObject;
        int placingOffsetListNum = 0;
        int nIdx2 = -1;
        // Fixed minimum gap between consecutive items, added to a random extra on every step.
        float fCollectionDist = CALVILIO_Constants.fMinDistBtwCollectionItems;
        float endCheckDiv = 3f;
        for (int k = 0; k < PIDx.Count; k++)
        {
            nPID = PIDx[k];
            fDistFrmStrtPnt = 0.0f;
            objDetInCurPath(nPID);
            // The start is randomised for each path: 4 plus a draw between 2.0 and 4.0.
            fSearchDist = nextObject = 4.0f + CALVILIO_GameView.RandomValueGen_Obj(2.0, 4.0, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
            fXwhilePattern = 0.0f;
            fNxtObjWidth = 0.0f;
            nIdx2 = -1;
            canUseWhileLoop = false;
            int infCnt = 0;
            // At most 200 passes per path; the scan ends when fSearchDist reaches 3 units before
            // the end.
            while (fSearchDist < pathLength[nPID] - endCheckDiv && infCnt < 200)
            {
                nIdx2 = findNxtObjIdBasedDistinFrwdPath(nextObject);
                if (nIdx2 == -1)
                {
                    // With nothing ahead, the barrier is the same end margin the loop uses, not
                    // the 3.5 used in the special-power scans.
                    fXwhilePattern = pathLength[nPID] - endCheckDiv;
                    fNxtObjWidth = 0.0f;
                }
                else
                {
                    fXwhilePattern = pObj.obj[nIdx2].fDistFrmStrtPnt;
                    fNxtObjWidth = pObj.obj[nIdx2].fWidth;

                    if (pObj.obj[nIdx2].objType == 3)
                    {
                        if (pObj.obj[nIdx2].bVehicleCrossedCurPath)
                        {
                            if (pObj.obj[nIdx2].bVehicleDestPathTravRev)
                            {
                                fXwhilePattern = pathLength[pObj.obj[nIdx2].nPathId] - fXwhilePattern;
                            }
                        }
                    }
                }

                // Extra spacing between 10% and 30% of fRandValFrObjPlacing, drawn on every pass
                // even when no spot results.
                float fDistBwObjs = CALVILIO_GameView.RandomValueGen_Obj((double)(CALVILIO_Constants.fRandValFrObjPlacing * 0.1f),
                                                                                (double)(CALVILIO_Constants.fRandValFrObjPlacing * 0.3f), CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
                // Keeps a fixed 0.5 clearance before the obstacle's near edge and ignores the
                // obstacle's own spacing. Example: cursor 7, gap 1 and extra 0.4 give 8.4; an
                // obstacle at 10 with width 1 gives a limit of 9, so 8.4 fits and the cursor moves
                // to 8.525 (fHeight 0.25).
                if (nextObject + fCollectionDist + fDistBwObjs < fXwhilePattern - fNxtObjWidth / 2 - 0.5f)
                {
                    fDistFrmStrtPnt = nextObject + fCollectionDist + fDistBwObjs;
                    nextObject = fDistFrmStrtPnt + fHeight / 2;
                    fSearchDist = fDistFrmStrtPnt;
                    canUseWhileLoop = true;
                }
                else
                {
                    // Jumps past the obstacle; its far edge becomes the new cursor.
                    nextObject = fXwhilePattern + fNxtObjWidth / 2;
                    fSearchDist = nextObject;
                    canUseWhileLoop = false;
                }

                // For restricting placing objects at the end of the path
                if (canUseWhileLoop && fDistFrmStrtPnt < pathLength[nPID] - endCheckDiv)
                {
                    // A fitting spot is still skipped when the draw fails, and because the cursor
                    // has already moved, that spot stays empty.
                    if (CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo") < CALVILIO_Constants.nCollItemPlacingProb)
                    {
                        fOffset = fPlacingOffsetList[placingOffsetListNum];
                        vPos = findPos(nPID, fDistFrmStrtPnt, fOffset);
                        vRot = findRotation(posFrFndngRot, prevPosFrFndngRot);
                        pObj.missionObj_PlacedDetails.Add(new CALVILIO_ObjInfo(nId, nPID, fDistFrmStrtPnt, fOffset, vPos, vRot, nObjType, nCOD, strObjName, fX, fHeight, fWidth,
                            fDepth, bObjMoving, fTimeWhenPlaced, fDistThreshold_1, fCollectionDist, bObjRotating, 0));
                    }
                }
                infCnt++;
                // The lane counter advances on every pass, placed or not, cycling 0, 1, 2 for
                // negative, centre and positive. It is declared outside the path loop, so it
                // carries over from one path to the next.
                placingOffsetListNum++;

                if (placingOffsetListNum > 2)
                {
                    placingOffsetListNum = 0;
                }
            }
        }
        return;
    }

    private void CollectionObjPlacementInObjstacles(List<int> PIDx)
    {
        // For each path in PIDx that was not filled in the last 30 seconds, lays collection items
        // whose type, spacing and chance come from the hero's mission data. On each pass an item
        // can go into a one-time straight cluster, onto an obstacle of type 0 or 1, or into a gap
        // as in collectionItemPlacementDataSel_Dynamic. Items go into missionObj_PlacedDetails.
        int nId = 1, nObjType = 1, nCOD = -1;
        string strObjName = "null";
        float fX = 0.25f, fWidth = 0.3f, fHeight = 0.25f, fDepth = 0.25f, fMinDstBwObj;
        int nPID = -1;
        float fOffset = 0.0f;
        Vector3 vPos = Vector3.zero;
        Vector3 vRot = Vector3.zero;
        bool bObjMoving = false, bObjRotating = false;
        float fTimeWhenPlaced = Time.deltaTime, fDistThreshold_1 = 2.0f;
        float fDistFrmStrtPnt = 0.0f, fXwhilePattern = 0.0f, fNxtObjWidth = 0.0f, fSearchDist = 0.0f;
        int objType = -1;
        int nIdx2 = -1;
        bool bCanPlace = false;
        float[] fPlacingOffsetList = new float[] { -fTotalOffsetDeviation, 0, fTotalOffsetDeviation };
        float nextObject;
        int placingOffsetListNum = 0;
        float fCollectionDist = CALVILIO_Constants.fMinDistBtwCollectionItems;

        bool icsrBlock = false;

        float endCheckDiv = 3f;
        // Holds the percent chance used by the rolls below. It starts as nCollItemPlacingProb and
        // may be replaced by a mission entry's value.
        int collectionInnerItemType = CALVILIO_Constants.nCollItemPlacingProb;
        for (int k = 0; k < PIDx.Count; k++)
        {
            nPID = PIDx[k];
            fDistFrmStrtPnt = 0.0f;

            // Called with 10 before the cooldown check, so it runs even for paths skipped just
            // below.
            patternBased_TrapItems_Placement(nPID, 10);

            // A stored time of 0 means the path was never filled. Otherwise the path is skipped
            // until 30 seconds of Time.time have passed since its last fill.
            if (collItemPlacdTimeInPath[nPID] != 0 && Time.time - collItemPlacdTimeInPath[nPID] < 30)
            { continue; }

            // Recorded before scanning, so the cooldown starts even if nothing ends up placed.
            collItemPlacdTimeInPath[nPID] = Time.time;

            objDetInCurPath(nPID);
            fSearchDist = nextObject = 4.0f;
            fXwhilePattern = 0.0f;
            fMinDstBwObj = 0.0f;
            fNxtObjWidth = 0.0f;
            nIdx2 = -1;
            // Cleared for each path, so every path can receive one cluster.
            icsrBlock = false;
            int infCnt = 0;
            while (fSearchDist < pathLength[nPID] - endCheckDiv && infCnt < 200)
            {
                // The mission data is read again on every pass. Type 0 uses its single inner item
                // type with the default spacing and chance.
                if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 0)
                {
                    nObjType = CALVILIO_GameView.pHero.pMissionData.nCollectionInnerItemType;
                    fCollectionDist = CALVILIO_Constants.fMinDistBtwCollectionItems;
                    collectionInnerItemType = CALVILIO_Constants.nCollItemPlacingProb;
                }
                else if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 5)
                {
                    // Type 5 picks an entry by running totals of the weights in column 1 compared
                    // with a draw; column 0 gives the type, column 3 the spacing and column 4 the
                    // chance. Example: weights 30, 50, 20 and a draw of 65 give 30 < 65 and 80 ≥
                    // 65, so the second entry is used. If no total reaches the draw, or for other
                    // mission types, the previous values stay.
                    int totalNum = 0, randNum = CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
                    for (int i = 0; i < CALVILIO_GameView.pHero.pMissionData.nNumOfMultipleCollection; i++)
                    {
                        totalNum += CALVILIO_GameView.pHero.pMissionData.nMultipleCollectionDatas[i, 1];
                        if (totalNum >= randNum)
                        {
                            nObjType = CALVILIO_GameView.pHero.pMissionData.nMultipleCollectionDatas[i, 0];
                            fCollectionDist = CALVILIO_GameView.pHero.pMissionData.nMultipleCollectionDatas[i, 3];
                            collectionInnerItemType = CALVILIO_GameView.pHero.pMissionData.nMultipleCollectionDatas[i, 4];
                            break;
                        }
                    }
                }
                bCanPlace = false;
                // Cleared each pass; set below only when a spot is chosen.
                nIdx2 = findNxtObjIdBasedDistinFrwdPath(nextObject);
                if (nIdx2 == -1)
                {
                    fXwhilePattern = pathLength[nPID] - endCheckDiv;
                    fMinDstBwObj = 0.0f;
                    fNxtObjWidth = 0.0f;
                    fOffset = 0.0f;
                    objType = -1;
                }
                else
                {
                    // Also keeps the obstacle's lane and type for on-obstacle placement; objType
                    // -1 stands for no obstacle ahead.
                    fXwhilePattern = pObj.obj[nIdx2].fDistFrmStrtPnt;
                    fMinDstBwObj = pObj.obj[nIdx2].fMinDstBwObj;
                    fNxtObjWidth = pObj.obj[nIdx2].fWidth;
                    fOffset = pObj.obj[nIdx2].fOffset;
                    objType = pObj.obj[nIdx2].objType;

                    if (pObj.obj[nIdx2].objType == 3)
                    {
                        if (pObj.obj[nIdx2].bVehicleCrossedCurPath)
                        {
                            if (pObj.obj[nIdx2].bVehicleDestPathTravRev)
                            {
                                fXwhilePattern = pathLength[pObj.obj[nIdx2].nPathId] - fXwhilePattern;
                            }
                        }
                    }
                }

                float fDistBwObjs = CALVILIO_GameView.RandomValueGen_Obj((double)(CALVILIO_Constants.fRandValFrObjPlacing * 0.1f),
                                                                        (double)(CALVILIO_Constants.fRandValFrObjPlacing * 0.3f), CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");

                // A cluster needs all of these: no cluster yet on this path, a chance roll, more
                // than 6 units between the cursor and the next obstacle's near edge, and a further
                // roll below 10. The && operators stop at the first failed test, so later draws
                // are only taken when earlier tests pass, which changes how many values come from
                // the generator.
                if (!icsrBlock && CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo"
                    ) < collectionInnerItemType &&
                    fXwhilePattern - fNxtObjWidth / 2 - fSearchDist > 6 &&
                    CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo") < 10)
                {
                    icsrBlock = true;
                    // The first item goes 1.5 gaps past the cursor in one random lane adjusted
                    // away from nearby coins and items, and every item in the cluster shares that
                    // lane.
                    fDistFrmStrtPnt = nextObject + fCollectionDist * 1.5f;
                    nextObject = fSearchDist = fDistFrmStrtPnt + fHeight / 2;
                    fOffset = offset_Adjustment_fr_Splpowers(fPlacingOffsetList[CALVILIO_GameView.RandomValueGen_Obj(0, 3, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo")], nPID, fDistFrmStrtPnt);

                    // The number of items comes from a draw between 2 and 4, and fewer are placed
                    // if the path end margin is reached.
                    int iterCnt = CALVILIO_GameView.RandomValueGen_Obj(2, 4, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
                    for (int i = 0; i < iterCnt; i++)
                    {
                        fWidth = 0.3f;
                        vPos = findPos(nPID, fDistFrmStrtPnt, fOffset);
                        vRot = findRotation(posFrFndngRot, prevPosFrFndngRot);
                        pObj.missionObj_PlacedDetails.Add(new CALVILIO_ObjInfo(nId, nPID, fDistFrmStrtPnt, fOffset, vPos, vRot, nObjType, nCOD, strObjName, fX, fHeight, fWidth,
                            fDepth, bObjMoving, fTimeWhenPlaced, fDistThreshold_1, fCollectionDist, bObjRotating, 0));

                        // Each later item goes 1.5 past the cursor, and the cursor then moves
                        // fHeight + 2 past the item. With fHeight 0.25, the second item lands
                        // 1.625 after the first and later ones 3.75 apart. Because icsrBlock is
                        // now set, this branch runs at most once per path, and infCnt and the lane
                        // counter advance only in the other branch.
                        fDistFrmStrtPnt = nextObject + 1.5f;
                        nextObject = fSearchDist = fDistFrmStrtPnt + fHeight + 2;

                        if (fSearchDist > pathLength[nPID] - endCheckDiv)
                        {
                            break;
                        }
                    }
                }
                else
                {

                    // On-obstacle placement needs a roll below 20, a chance roll, an obstacle of
                    // type 0 or 1, and that obstacle closer than item height + gap + its spacing +
                    // half its width. The item is then set at the obstacle's own distance.
                    if (CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo") < 20 &&
                        CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo") < collectionInnerItemType)
                    {
                        if (objType == 0 || objType == 1)
                        {
                            if (fXwhilePattern - nextObject < fHeight + fCollectionDist + fMinDstBwObj + (fNxtObjWidth / 2))
                            {
                                fDistFrmStrtPnt = fXwhilePattern;
                                // The cursor moves past the obstacle by gap, height and the random
                                // extra.
                                nextObject = fSearchDist = fDistFrmStrtPnt + fCollectionDist + fHeight + fDistBwObjs;
                                bCanPlace = true;
                                if (objType == 0)
                                {
                                    // Width 0.75 on type 0 obstacles and 0 on type 1.
                                    fWidth = 0.75f;
                                }
                                else if (objType == 1)
                                {
                                    fWidth = 0.0f;
                                }

                                // Snaps to the nearest lane: beyond −0.2 or +0.2 selects a side,
                                // otherwise the centre. Example: −0.5 gives the negative lane and
                                // 0.1 gives the centre.
                                if (fOffset < -0.2f)
                                {
                                    fOffset = fPlacingOffsetList[0];
                                }
                                else if (fOffset > 0.2f)
                                {
                                    fOffset = fPlacingOffsetList[2];
                                }
                                else
                                {
                                    fOffset = fPlacingOffsetList[1];
                                }
                            }
                        }
                    }

                    // Falls back to the gap rule using half the obstacle's spacing, with the lane
                    // taken from the cycling counter.
                    if (!bCanPlace)
                    {
                        if (nextObject + fCollectionDist + fDistBwObjs < fXwhilePattern - fNxtObjWidth / 2 - fMinDstBwObj / 2)
                        {
                            fDistFrmStrtPnt = nextObject + fCollectionDist + fDistBwObjs;
                            nextObject = fSearchDist = fDistFrmStrtPnt + fHeight / 2;
                            bCanPlace = true;
                            fWidth = 0.3f;
                            fOffset = fPlacingOffsetList[placingOffsetListNum];
                        }
                        else
                        {
                            // No spot before this obstacle, so the cursor moves to its far edge.
                            nextObject = fXwhilePattern + fNxtObjWidth / 2;
                            fSearchDist = nextObject;
                            bCanPlace = false;
                        }
                    }

                    // For restricting placing objects at the end of the path
                    if (bCanPlace && fDistFrmStrtPnt < pathLength[nPID] - endCheckDiv)
                    {
                        // Every chosen spot faces this further chance roll, so on-obstacle items
                        // pass the chance test twice; the lane is then adjusted away from nearby
                        // coins and items.
                        if (CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo") < collectionInnerItemType)
                        {
                            fOffset = offset_Adjustment_fr_Splpowers(fOffset, nPID, fDistFrmStrtPnt);
                            vPos = findPos(nPID, fDistFrmStrtPnt, fOffset);
                            vRot = findRotation(posFrFndngRot, prevPosFrFndngRot);
                            pObj.missionObj_PlacedDetails.Add(new CALVILIO_ObjInfo(nId, nPID, fDistFrmStrtPnt, fOffset, vPos, vRot, nObjType, nCOD, strObjName, fX, fHeight, fWidth,
                                fDepth, bObjMoving, fTimeWhenPlaced, fDistThreshold_1, fCollectionDist, bObjRotating, 0));
                        }
                    }
                    infCnt++;
                    placingOffsetListNum++;

                    if (placingOffsetListNum > 2)
                    {
                        placingOffsetListNum = 0;
                    }
                }
            }
        }
        return;
    }

    public Vector3 bringBackHere_DataSel(int curPathID)
    {
        // Places one mission item (type -1) on a randomly drawn path other than curPathID and path
        // 28, and returns its world position. Each of up to 200 tries draws a new path and tests a
        // single spot, and the loop stops once a spot fits.
        int nId = 1, nObjType = -1, nCOD = -1;
        string strObjName = "null";
        float fX = 0.5f, fWidth = 0.35f, fHeight = 0.25f, fDepth = 0.25f, fMinDstBwObj;
        int nPID = -1;
        float fOffset = 0.0f;
        Vector3 vPos = Vector3.zero;
        Vector3 vRot = Vector3.zero;
        bool bObjMoving = false, bObjRotating = false;
        float fTimeWhenPlaced = Time.deltaTime, fDistThreshold_1 = 10.0f;
        float fDistFrmStrtPnt = 0.0f, fXwhilePattern = 0.0f, fNxtObjWidth = 0.0f;
        bool bCanPlace = false;
        float[] fPlacingOffsetList = new float[] { -fTotalOffsetDeviation, 0, fTotalOffsetDeviation };
        float nextObject;
        // Minimum gap added ahead of the starting spot.
        float fCollectionDist = CALVILIO_Constants.fMinDistBtwCollectionItems;
        float endCheckDiv = 3f;
        // BringBackHere ITEM PLACING SETUP
        for (int i = 0; !bCanPlace && i < 200; i++)
        {
            // Drawn from all SWS waypoint paths and redrawn until the path is neither 28 nor
            // curPathID.
            nPID = CALVILIO_GameView.RandomValueGen_Obj(0, SWS.WaypointManager.Paths.Count, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");

            // Preventing AlpineAPark
            while (nPID == 28 || nPID == curPathID)
            { nPID = CALVILIO_GameView.RandomValueGen_Obj(0, SWS.WaypointManager.Paths.Count, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo"); }


            fDistFrmStrtPnt = 0.0f;
            objDetInCurPath(nPID);
            // The spot starts at 5 plus a draw between 2.0 and 4.0.
            fDistFrmStrtPnt = nextObject = 5.0f + CALVILIO_GameView.RandomValueGen_Obj(2.0, 4.0, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");

            fXwhilePattern = 0.0f;
            fMinDstBwObj = 0.0f;
            fNxtObjWidth = 0.0f;
            int nIdx2 = -1;

            nIdx2 = findNxtObjIdBasedDistinFrwdPath(nextObject);
            if (nIdx2 == -1)
            {
                // With nothing ahead, the path end minus 3 is the barrier.
                fXwhilePattern = pathLength[nPID] - endCheckDiv;
                fMinDstBwObj = 0.0f;
                fNxtObjWidth = 0.0f;
            }
            else
            {
                fXwhilePattern = pObj.obj[nIdx2].fDistFrmStrtPnt;
                fMinDstBwObj = pObj.obj[nIdx2].fMinDstBwObj;
                fNxtObjWidth = pObj.obj[nIdx2].fWidth;

                if (pObj.obj[nIdx2].objType == 3)
                {
                    if (pObj.obj[nIdx2].bVehicleCrossedCurPath)
                    {
                        if (pObj.obj[nIdx2].bVehicleDestPathTravRev)
                        {
                            fXwhilePattern = pathLength[pObj.obj[nIdx2].nPathId] - fXwhilePattern;
                        }
                    }
                }
            }

            float fDistBwObjs = CALVILIO_GameView.RandomValueGen_Obj((double)(CALVILIO_Constants.fRandValFrObjPlacing * 0.1f),
                                                                            (double)(CALVILIO_Constants.fRandValFrObjPlacing * 0.3f), CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
            // Example: cursor 8, gap 1 and extra 0.5 give 9.5; an obstacle at 14 with width 2 and
            // spacing 1 gives a limit of 12.5, so the item goes at 9.5 in a random lane.
            if (nextObject + fCollectionDist + fDistBwObjs < fXwhilePattern - fNxtObjWidth / 2 - fMinDstBwObj / 2)
            {
                fDistFrmStrtPnt = nextObject + fCollectionDist + fDistBwObjs;
                nextObject = fDistFrmStrtPnt + fHeight / 2;
                bCanPlace = true;
                fWidth = 0.35f;
                int oI = CALVILIO_GameView.RandomValueGen_Obj(0, fPlacingOffsetList.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
                fOffset = fPlacingOffsetList[oI];
            }
            else
            {
                // A failed spot just moves on to a new path draw on the next try.
                nextObject = fXwhilePattern + fNxtObjWidth / 2;
                bCanPlace = false;
            }

            // For restricting placing objects at the end of the path
            if (bCanPlace && fDistFrmStrtPnt < pathLength[nPID] - endCheckDiv)
            {
                // Dont Check the obstacle and magnet condition
                vPos = findPos(nPID, fDistFrmStrtPnt, fOffset);
                // Rotation uses the two stored positions, read straight after findPos.
                vRot = findRotation(posFrFndngRot, prevPosFrFndngRot);
                pObj.missionObj_PlacedDetails.Add(new CALVILIO_ObjInfo(nId, nPID, fDistFrmStrtPnt, fOffset, vPos, vRot, nObjType, nCOD, strObjName, fX, fHeight, fWidth,
                    fDepth, bObjMoving, fTimeWhenPlaced, fDistThreshold_1, fCollectionDist, bObjRotating, 0));
            }
        }
        // vPos is assigned only when an item is added, so the result is Vector3.zero when nothing
        // was placed.
        return vPos;
    }

    public Vector3 findPos_Based_GivenDist(int strtPID, int strtPointID, float dist, bool travRev)
    {
        // Returns the world point reached by travelling dist units from a point on strtPID across
        // randomly chosen linked paths, or Vector3.zero if 500 hops do not reach it.
        float distCoveredInGvnPath = 0.0f;
        float curPathLength = 0.0f;
        bool createNewPath = false;
        int[] adjs = new int[6];
        Vector3 retVal = Vector3.zero;

        // Gives the point's distance from its path start.
        curPathLength = objDistFrmStrtPoint(strtPID, strtPointID,
            new Vector3(pointPos[strtPID, strtPointID, 0], pointPos[strtPID, strtPointID, 1], pointPos[strtPID, strtPointID, 2]));

        if (travRev == false)
        {
            // Forward travel leaves the rest of the path, the length minus that distance; reverse
            // travel keeps the distance unchanged as the way back to the start.
            curPathLength = pathLength[strtPID] - curPathLength;
        }

        distCoveredInGvnPath = curPathLength;

        for (int i = 0; createNewPath == false && i < 500; i++)
        {
            // Picks a linked path from the current end using a draw between 0 and 3. adjs[0] is
            // the next path and adjs[1] its entry point; -1 means no link, and the same state is
            // retried with a new draw.
            adjs = findPathBasedInput(strtPID, travRev, CALVILIO_GameView.RandomValueGen_Obj(0, 3, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo"));

            if (adjs[0] != -1)
            {
                strtPID = adjs[0];
                strtPointID = adjs[1];
                // Entering at point 0 means travelling forward; any other entry point means
                // travelling in reverse.
                if (strtPointID == 0)
                {
                    travRev = false;
                }
                else
                {
                    travRev = true;
                }
                // A whole path is counted each hop, since travel enters at one of its ends.
                curPathLength = pathLength[strtPID];

                // Whole path lengths are added until the next would pass dist. Example: 12 left on
                // the start path, dist 30, then lengths 10 and 15 give 22 after the first hop; 37
                // > 30 on the second, so the point is 8 along it, or 15 − 8 = 7 from its start
                // when reversed.
                if ((distCoveredInGvnPath + curPathLength) > dist)
                {
                    createNewPath = true;

                    float tempDist = dist - distCoveredInGvnPath;
                    if (travRev == true)
                    {
                        tempDist = pathLength[strtPID] - tempDist;

                    }
                    // The lane offset is 0, so the point lies on the path's centre line.
                    retVal = findPos(strtPID, tempDist, 0);
                }
                else
                {
                    distCoveredInGvnPath += curPathLength;
                }
            }
        }

        return retVal;
    }
}
