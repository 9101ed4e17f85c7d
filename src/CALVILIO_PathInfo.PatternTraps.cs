/*
 * Places pattern-driven pickups on a path and checks whether patterns and objects fit there.
 * patternBased_TrapItems_Placement walks the pattern trap entries for one path and place type. It
 * rolls the seeded object generator, gets a sideways offset from patternBasedOffsetSel, and
 * appends the results to the special-power or mission-object lists on pObj. The collision helpers
 * compare distance ranges along a path against objects already placed or against the
 * nPatternPlacementDetails table. isSelectedPatternCanPlace rejects patterns that hold a 4xx cell
 * on paths whose shape type is 0 or 2.
 */
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class CALVILIO_PathInfo
{
    /// <summary>
    /// These totals are static, so every instance shares them and they keep their values between
    /// instances.
    /// </summary>
    public static int totalPlacedBottleCount = 0;
	public static int totalPlacedBallCount = 0;
	public static int totalPlacedHealthCount = 0;

    public static int totalPlacedSmallHealthCount = 0;
    public static int totalPlacedNormalHealthCount = 0;

    /// <summary>
    /// Distance of the last placed item of each kind; static, and each starts at 1.
    /// </summary>
    public static double lastPlacedBottleDist = 1;
	public static double lastPlacedBallDist = 1;
	public static double lastPlacedHealthDist = 1;

	public static double DistFromPrevHealth = CALVILIO_Constants.NormalHealthDistance;
	public static int prevPlacedHealthID = 902;

    /// <summary>
    /// Handles only entries whose path id equals pid and whose place type equals objTypId. Place
    /// type 20 yields special powers, 10 yields mission collectibles, and any other type adds
    /// nothing. Every roll draws from the seeded generator sysRandomWithSeed_ObjInfo, so adding,
    /// removing or reordering a call here shifts every later value drawn from it.
    /// </summary>
    private void patternBased_TrapItems_Placement(int pid,int objTypId)
    {
        for (int i = 0; i < pObj.patternBasedTrapItemsDetails.Count; i++)
        {
            if (pObj.patternBasedTrapItemsDetails.ElementAt(i).nPathId == pid && pObj.patternBasedTrapItemsDetails.ElementAt(i).objPlaceType == objTypId)
            {
                int nPlaceType = pObj.patternBasedTrapItemsDetails.ElementAt(i).objPlaceType;
                if (nPlaceType == 20)
                {
                    // A special power is skipped when one already placed on the same path lies
                    // less than 10 distance units away; for example, an existing one at 40 blocks
                    // new ones from 30.01 to 49.99.
                    bool isSplPowerNearby = false;
                    for (int k = 0; k < pObj.splPowersObj_PlacedDetails.Count; k++)
                    {
                        if (pObj.splPowersObj_PlacedDetails[k].nPathId == pObj.patternBasedTrapItemsDetails.ElementAt(i).nPathId
                            && Mathf.Abs(pObj.patternBasedTrapItemsDetails.ElementAt(i).fDistFrmStrtPnt - pObj.splPowersObj_PlacedDetails[k].fDistFrmStrtPnt) < 10f)
                        {
                            isSplPowerNearby = true;
                            break;
                        }
                    }
                    if (!isSplPowerNearby && CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo") < CALVILIO_Constants.nSplPowers_PlacingProb)
                    {
                        int nPatternDatasIdx = specialPowerObjIndexSeletion(pObj.patternBasedTrapItemsDetails.ElementAt(i).nPathId);
                        // With no data row available, move on to the next pattern entry without
                        // placing anything.
                        if (nPatternDatasIdx == -1)
                        {
                          continue;
                        }
                        string splDatas = CALVILIO_FileReading.data[nPatternDatasIdx];
                        // The row holds '~'-separated fields: index, type, danger level, id,
                        // object length, x, y, z, length and time-up. The floats use the invariant
                        // culture, so a '.' decimal parses on any device locale.
                        string[] splDatasSplit = splDatas.Split(new char[] {'~' });
                        int nObjIdx = int.Parse(splDatasSplit[0]);
                        int nObjTyp = int.Parse(splDatasSplit[1]);
                        int nDangerLvl = int.Parse(splDatasSplit[2]);
                        string obs_id = splDatasSplit[3];

                        float fObsLen = float.Parse(splDatasSplit[4], CultureInfo.InvariantCulture);
                        float fXPos = float.Parse(splDatasSplit[5], CultureInfo.InvariantCulture);
                        float fYPos = float.Parse(splDatasSplit[6], CultureInfo.InvariantCulture);
                        float fZPos = float.Parse(splDatasSplit[7], CultureInfo.InvariantCulture);
                        float fLen = float.Parse(splDatasSplit[8], CultureInfo.InvariantCulture);

                        bool specifiedPos = false;
                        bool isPathReverse = false;
                        float Time_Patt_Placed = Time.timeSinceLevelLoad;
                        float total_time_up = float.Parse(splDatasSplit[9], CultureInfo.InvariantCulture);
                        // The danger level is passed as patternBasedOffsetSel's type argument, and
                        // the entry's stored offset is truncated to an int pattern id (0, 2, or
                        // anything else for the centre).
                        float fOffset = patternBasedOffsetSel(nDangerLvl, fObsLen, pObj.patternBasedTrapItemsDetails.ElementAt(i).nPathId, (int)pObj.patternBasedTrapItemsDetails.ElementAt(i).fOffset);
                        Vector3 pos = findPos(pid, pObj.patternBasedTrapItemsDetails.ElementAt(i).fDistFrmStrtPnt, fOffset);
                        Vector3 rotation = findRotation(posFrFndngRot, prevPosFrFndngRot);

                        pObj.splPowersObj_PlacedDetails.Add(new CALVILIO_ObjInfo(nObjIdx, pObj.patternBasedTrapItemsDetails.ElementAt(i).nPathId, pObj.patternBasedTrapItemsDetails.ElementAt(i).fDistFrmStrtPnt, fOffset, pos, rotation, nObjTyp, nDangerLvl, obs_id, fObsLen, fXPos, fYPos, fZPos, specifiedPos, Time_Patt_Placed, total_time_up, fLen, isPathReverse, 0d));
                    }
                }
                else if (nPlaceType == 10)
                {
                    // Fixed defaults for a collectible. Danger level -1 makes
                    // patternBasedOffsetSel return the plain lane offset with no edge correction.
                    int nObjIdx = 1;
                    int nDangerLvl = -1;
                    string obs_id = "null";
                    float fObsLen = 0.4f;
                    float fXPos = 0.25f;
                    float fYPos = 0.35f;
                    float fZPos = 0.25f;
                    bool specifiedPos = false;
                    bool isPathReverse = false;
                    float Time_Patt_Placed = Time.deltaTime;
                    float total_time_up = 2f;
                    int nObjTyp = CALVILIO_GameView.pHero.pMissionData.nCollectionInnerItemType;
                    float fLen = 1.5f;
                    float fOffset = patternBasedOffsetSel(nDangerLvl, fObsLen, pObj.patternBasedTrapItemsDetails.ElementAt(i).nPathId, (int)pObj.patternBasedTrapItemsDetails.ElementAt(i).fOffset);
                    Vector3 pos = findPos(pid, pObj.patternBasedTrapItemsDetails.ElementAt(i).fDistFrmStrtPnt, fOffset);
                    Vector3 rotation = findRotation(posFrFndngRot, prevPosFrFndngRot);
                    int nPlacingProb = CALVILIO_Constants.nCollItemPlacingProb;

                    if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 0)
                    {
                        nObjTyp = CALVILIO_GameView.pHero.pMissionData.nCollectionInnerItemType;
                        fLen = CALVILIO_Constants.fMinDistBtwCollectionItems;
                        nPlacingProb = CALVILIO_Constants.nCollItemPlacingProb;
                    }
                    else if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 5)
                    {
                        // Weighted pick: column 1 of each row is a weight, summed row by row until
                        // the total reaches the roll. For example, weights 30, 50, 20 with a roll
                        // of 45 give 30 and then 80, so row 1 is chosen; its columns 0, 3 and 4
                        // then supply the type, length and placing chance. If the weights never
                        // reach the roll, the defaults above stay.
                        int nCumulativeProb = 0;
                        int nRandVal = CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
                        for (int idx = 0; idx < CALVILIO_GameView.pHero.pMissionData.nNumOfMultipleCollection; idx++)
                        {
                            nCumulativeProb += CALVILIO_GameView.pHero.pMissionData.nMultipleCollectionDatas[idx, 1];
                            if (nCumulativeProb >= nRandVal)
                            {
                                nObjTyp = CALVILIO_GameView.pHero.pMissionData.nMultipleCollectionDatas[idx, 0];
                                fLen = CALVILIO_GameView.pHero.pMissionData.nMultipleCollectionDatas[idx, 3];
                                nPlacingProb = CALVILIO_GameView.pHero.pMissionData.nMultipleCollectionDatas[idx, 4];
                                break;
                            }
                        }
                    }

                    // A second, independent roll decides whether the collectible is actually
                    // added; pos and rotation were computed above even when it is not.
                    if (CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo") < nPlacingProb)
                    {
                        pObj.missionObj_PlacedDetails.Add(new CALVILIO_ObjInfo(nObjIdx, pObj.patternBasedTrapItemsDetails.ElementAt(i).nPathId, pObj.patternBasedTrapItemsDetails.ElementAt(i).fDistFrmStrtPnt, fOffset, pos, rotation, nObjTyp, nDangerLvl, obs_id, fObsLen, fXPos, fYPos, fZPos, specifiedPos, Time_Patt_Placed, total_time_up, fLen, isPathReverse, 0d));
                    }
                }
            }

        } 
    }
    /// <summary>
    /// Returns the sideways offset for an object. Types 4, 6, -1 and 9 get a half-width from
    /// fTotalOffsetDeviation plus a fixed margin, and any other type uses 70% of half the path
    /// width. Pattern id 0 puts the object at the negative edge, 2 at the positive edge, and any
    /// other id at 0.
    /// </summary>
    public float patternBasedOffsetSel(int Objtyp, float objLen, int pId, int offsetPatternID)
    {
        float halfStrtWid = 0;
        float offsetVal = 0;

        if (Objtyp == 4)
        {
            halfStrtWid = fTotalOffsetDeviation + 0.15f;
        }
        else if (Objtyp == 6)
        {
            halfStrtWid = fTotalOffsetDeviation + 0.1f;
        }
        else if (Objtyp == -1 || Objtyp == 9)
        {
            halfStrtWid = fTotalOffsetDeviation;
        }
        else
        {
            halfStrtWid = (pathWidth[pId] / 2f) * 0.7f;
        }
        if (offsetPatternID == 0)
        {
            offsetVal = -halfStrtWid;
        }
        else if (offsetPatternID == 2)
        {
            offsetVal = halfStrtWid;
        }
        else
        {
            offsetVal = 0;
        }
        // Types -1 and 9 keep the raw edge offset, with no room made for their length.
        if (Objtyp == -1 || Objtyp == 9)
        {
            return offsetVal;
        }
        // Pull the object inward so its far edge stays within the half-width. For example,
        // half-width 1.4 (path width 4), length 0.8 and pattern 2 give offset 1.4 and right edge
        // 1.8, an excess of 0.4, so the result is 1.0, spanning 0.6 to 1.4.
        if (offsetVal < 0)
        {
            float fLeft = offsetVal - (objLen / 2f);
            if (fLeft < -halfStrtWid)
            {
                float fDiff = fLeft + halfStrtWid;
                offsetVal = offsetVal - fDiff;
            }
        }
        else if (offsetVal > 0)
        {
            float fRight = offsetVal + (objLen / 2f);
            if (fRight > halfStrtWid)
            {
                float fDiff = fRight - halfStrtWid;
                offsetVal = offsetVal - fDiff;
            }
        }
        return offsetVal;
    }
    /// <summary>
    /// Reports whether the distance range from strtDist to endDist overlaps any object on pathID,
    /// where each object spans fDistFrmStrtPnt ± fWidth/2. It flags a range start inside an object,
    /// or an object's centre or either edge inside the range. All tests are strict, so ranges that
    /// only touch do not collide. With no objects on the path it returns false.
    /// </summary>
    bool isSelectedPatternColllidedWithAlreadyPlacedObjects(int pathID, float strtDist , float endDist , bool isPathReverse)
	{
		bool colliding = false;
		List<CALVILIO_ObjInfo> curObjInfo = objDetInGivenPath(pathID);

		if (!isPathReverse)
		{
			for (int i = 0; i < curObjInfo.Count; i++)
			{
				float objPlcStrtDist = curObjInfo[i].fDistFrmStrtPnt - curObjInfo[i].fWidth / 2f;
				float objPlcEndDist = curObjInfo[i].fDistFrmStrtPnt + curObjInfo[i].fWidth / 2f;

				// For example, an object at 50 with width 4 spans 48 to 52: the range 52 to 60
				// only touches it, so there is no collision, while 51 to 60 starts inside it.
				if ((strtDist > objPlcStrtDist && strtDist < objPlcEndDist) ||
					(curObjInfo[i].fDistFrmStrtPnt > strtDist && curObjInfo[i].fDistFrmStrtPnt < endDist) ||
					(curObjInfo[i].fDistFrmStrtPnt + (curObjInfo[i].fWidth / 2) > strtDist && curObjInfo[i].fDistFrmStrtPnt + (curObjInfo[i].fWidth / 2) < endDist) ||
					(curObjInfo[i].fDistFrmStrtPnt - (curObjInfo[i].fWidth / 2) > strtDist && curObjInfo[i].fDistFrmStrtPnt - (curObjInfo[i].fWidth / 2) < endDist))
				{
					colliding = true;
					break;
				}
			}
		}
		else
		{
			// On a reversed path distances fall, so strtDist is the larger end and every
			// comparison is mirrored.
			for (int i = 0; i < curObjInfo.Count; i++)
			{
				float objPlcStrtDist = curObjInfo[i].fDistFrmStrtPnt + curObjInfo[i].fWidth / 2f;
				float objPlcEndDist = curObjInfo[i].fDistFrmStrtPnt - curObjInfo[i].fWidth / 2f;

				if ((strtDist < objPlcStrtDist && strtDist > objPlcEndDist) ||
					(curObjInfo[i].fDistFrmStrtPnt < strtDist && curObjInfo[i].fDistFrmStrtPnt > endDist) ||
					((curObjInfo[i].fDistFrmStrtPnt - (curObjInfo[i].fWidth / 2) < strtDist) && ((curObjInfo[i].fDistFrmStrtPnt - (curObjInfo[i].fWidth / 2) > endDist))) ||
					((curObjInfo[i].fDistFrmStrtPnt + (curObjInfo[i].fWidth / 2) < strtDist) && ((curObjInfo[i].fDistFrmStrtPnt + (curObjInfo[i].fWidth / 2) > endDist))))
				{
					colliding = true;
					break;
				}
			}
		}
		return colliding;
	}

	/// <summary>
	/// Checks only the first nPatternPlacedCount rows of nPatternPlacementDetails, where column 0
	/// is the path id and columns 3 and 4 bound the pattern's range. Just two points are tested:
	/// the object's centre pushed out by minDist plus half its width on each side, and each must
	/// fall strictly inside a range. For example, centre 100, width 2 and minDist 5 test 106 and
	/// 94, and a pattern from 90 to 95 catches 94.
	/// </summary>
	public bool isSelectedObjColllidedWithAlreadyPlacedPattern(int pathID, float ObjDistFrmStart, float ObjWid, float minDist)
	{
		bool colliding = false;
		for (int i = 0; i < nPatternPlacedCount; i++)
		{
			if (nPatternPlacementDetails[i,0] == pathID)
			{
				if (ObjDistFrmStart + minDist + ObjWid / 2f > nPatternPlacementDetails[i, 3]
					&& ObjDistFrmStart + minDist + ObjWid / 2f < nPatternPlacementDetails[i, 4])
				{
					colliding = true;
					break;
				}
				else if (ObjDistFrmStart - minDist - ObjWid / 2f > nPatternPlacementDetails[i, 3]
					&& ObjDistFrmStart - minDist - ObjWid / 2f < nPatternPlacementDetails[i, 4])
				{
					colliding = true;
					break;
				}
			}
		}
		return colliding;
	}

	/// <summary>
	/// A pattern counts as low when any cell value, integer-divided by 100, equals 4 (for example
	/// 412). Such a pattern is refused on paths whose path_Shape_Type is 0 or 2, and every other
	/// pattern is allowed.
	/// </summary>
	bool isSelectedPatternCanPlace(int pathId , int patternID)
	{
		bool isallow = true;

		bool isLowPattern = false;
		for (int i = 0; i < pCALVILIO_PatternDataLoading.nPatternDatas[patternID].Length; i++)
		{
			for (int j = 0; j < pCALVILIO_PatternDataLoading.nPatternDatas[patternID][i].Length; j++)
			{
				int withIdx = pCALVILIO_PatternDataLoading.nPatternDatas[patternID][i][j];
				withIdx /= 100;
				if (withIdx == 4)
				{
					isLowPattern = true;
					// This break leaves only the inner row loop; later rows are still scanned, but
					// the flag stays true.
					break;
				}
			}
		}

		if (isLowPattern)
		{
			if (path_Shape_Type[pathId] == 0 || path_Shape_Type[pathId] == 2)
			{
				isallow = false;
			}
		}
		return isallow;
	}

	/// <summary>
	/// Turns a single digit character into its value; int.Parse throws FormatException for anything
	/// that is not a digit.
	/// </summary>
	private static int ahn(char c) {
		return int.Parse(c.ToString());
	}

	private static int aho(char c) {
		return int.Parse(c.ToString());
	}
}
