/*
 * Picks which objects get placed on paths and keeps a per-path object view used for spacing
 * checks. objDetInCurPath gathers every placed entry for one path id into pObj.obj and records the
 * count in pObj.nTotObjinCurPath. The collision test calls it before looking up neighbours, so
 * that array always reflects the path being tested. The selection methods draw a value against
 * running totals of the weights in column 3 of pObj's probability tables and return the object id
 * from column 0, then filter by the path's location class, game mode and mission type.
 * StaticObjPlacingInfoselection appends chosen static objects to pObj.staticObj_PlacedDetails, and
 * RemoveTimeExceeded_DynamiObj prunes expired entries from a caller's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class CALVILIO_PathInfo
{
    /// <summary>
    /// Rebuilds pObj.obj from slot 0 on every call. It reads five sources in order: placed static,
    /// objFrDraw, moving, mission and special-power lists. Slots past the new count are not
    /// cleared, so pObj.nTotObjinCurPath is what marks the end of valid entries. pObj.obj is
    /// written by index, so it needs room for every match across all five lists.
    /// </summary>
    public void objDetInCurPath(int pid)
	{
		// One counter is shared by all five loops, so each later list appends after the matches of
		// the earlier ones.
		int nCount = 0;
		for (int i = 0; i < pObj.staticObj_PlacedDetails.Count; i++)
		{
			if(pid == pObj.staticObj_PlacedDetails[i].nPathId)
			{
				pObj.obj[nCount] = new CALVILIO_ObjInfo(pObj.staticObj_PlacedDetails[i].objPlaceType,pObj.staticObj_PlacedDetails[i].nPathId,pObj.staticObj_PlacedDetails[i].fDistFrmStrtPnt,
					pObj.staticObj_PlacedDetails[i].fOffset,pObj.staticObj_PlacedDetails[i].ObjPos,pObj.staticObj_PlacedDetails[i].objRot, 
					pObj.staticObj_PlacedDetails[i].objID, pObj.staticObj_PlacedDetails[i].objType, pObj.staticObj_PlacedDetails[i].objName,
					pObj.staticObj_PlacedDetails[i].fLength, pObj.staticObj_PlacedDetails[i].fWidth, 
					pObj.staticObj_PlacedDetails[i].fHeight, pObj.staticObj_PlacedDetails[i].fHeight1,
					pObj.staticObj_PlacedDetails[i].bplyrCrsd, pObj.staticObj_PlacedDetails[i].fObjPlacedTime,
					pObj.staticObj_PlacedDetails[i].fLifeTime, pObj.staticObj_PlacedDetails[i].fMinDstBwObj, pObj.staticObj_PlacedDetails[i].bDisabled);
				nCount++;   
			}
		}
		for (int i = 0; i < pObj.objFrDraw.Count; i++)
		{
			if (pid == pObj.objFrDraw[i].nPathId)
			{
				pObj.obj[nCount] = new CALVILIO_ObjInfo(pObj.objFrDraw[i].objPlaceType, 
					pObj.objFrDraw[i].nPathId, pObj.objFrDraw[i].fDistFrmStrtPnt,
                    pObj.objFrDraw[i].fOffset, pObj.objFrDraw[i].ObjPos, 
					pObj.objFrDraw[i].objRot,pObj.objFrDraw[i].objID, 
					pObj.objFrDraw[i].objType, pObj.objFrDraw[i].objName,
                    pObj.objFrDraw[i].fLength, pObj.objFrDraw[i].fWidth, 
					pObj.objFrDraw[i].fHeight, pObj.objFrDraw[i].fHeight1,
					pObj.objFrDraw[i].bplyrCrsd, pObj.objFrDraw[i].fObjPlacedTime, 
					pObj.objFrDraw[i].fLifeTime, pObj.objFrDraw[i].fMinDstBwObj,pObj.objFrDraw[i].bDisabled);
				nCount++;

			}
		}

		for (int i = 0; i < pObj.movingObj.Count; i++)
		{
			// A vehicle that has crossed onto its destination path is listed under
			// VehicleDestPathID instead of nPathId. For example, with nPathId 4, crossed set and
			// destination 7, it appears when pid is 7 and not when pid is 4.
			int tempPathId = pObj.movingObj[i].nPathId;
			if (pObj.movingObj[i].bVehicleCrossedCurPath)
			{
				tempPathId = pObj.movingObj[i].VehicleDestPathID;
			}
			if (pid == tempPathId)
			{
				if (!pObj.movingObj[i].bVehicleCrossedCurPath)
				{
					// Not crossed: the entry keeps the vehicle's own path id and bTravRev. The
					// trailing 0, 0, 3 are fixed arguments for every moving entry.
					pObj.obj[nCount] = new CALVILIO_ObjInfo(pObj.movingObj[i].fVechicleSpeed,
						pObj.movingObj[i].objPlaceType, 
						pObj.movingObj[i].nPathId, pObj.movingObj[i].fOffset, 
						pObj.movingObj[i].ObjPos, pObj.movingObj[i].objRot, 
						pObj.movingObj[i].objID, pObj.movingObj[i].objType, pObj.movingObj[i].objName,
						pObj.movingObj[i].fLength, pObj.movingObj[i].fWidth, 
						pObj.movingObj[i].fHeight, pObj.movingObj[i].fHeight1, pObj.movingObj[i].bvehicleMoveEnabled,
						pObj.movingObj[i].bvehicleReachd, pObj.movingObj[i].bdataInit, pObj.movingObj[i].CurPointID,
						pObj.movingObj[i].VehicleDestPos, pObj.movingObj[i].VehicleAnimPoint,
						pObj.movingObj[i].VehicleDestPathID, pObj.movingObj[i].NextPointID, pObj.movingObj[i].bTravRev,
						pObj.movingObj[i].NoOfTarReached, pObj.movingObj[i].VehicleDestPathCurPointID,
						pObj.movingObj[i].bVehicleDestPathTravRev, pObj.movingObj[i].bVehicleCrossedCurPath,
						pObj.movingObj[i].VehicleDestPathNextPntID, pObj.movingObj[i].fDistFrmStrtPnt,
						0, 0, 3);
					nCount++;
				}
				else
				{
					// Crossed: the entry takes VehicleDestPathID as its path id, and
					// bVehicleDestPathTravRev sits where the uncrossed branch passes bTravRev.
					pObj.obj[nCount] = new CALVILIO_ObjInfo(pObj.movingObj[i].fVechicleSpeed,
						pObj.movingObj[i].objPlaceType,
						pObj.movingObj[i].VehicleDestPathID,
						pObj.movingObj[i].fOffset,
						pObj.movingObj[i].ObjPos, pObj.movingObj[i].objRot,
						pObj.movingObj[i].objID, pObj.movingObj[i].objType, pObj.movingObj[i].objName,
						pObj.movingObj[i].fLength, pObj.movingObj[i].fWidth,
						pObj.movingObj[i].fHeight, pObj.movingObj[i].fHeight1, pObj.movingObj[i].bvehicleMoveEnabled,
						pObj.movingObj[i].bvehicleReachd, pObj.movingObj[i].bdataInit, pObj.movingObj[i].CurPointID,
						pObj.movingObj[i].VehicleDestPos, pObj.movingObj[i].VehicleAnimPoint,
						pObj.movingObj[i].VehicleDestPathID, pObj.movingObj[i].NextPointID,
						pObj.movingObj[i].bVehicleDestPathTravRev,
						pObj.movingObj[i].NoOfTarReached, pObj.movingObj[i].VehicleDestPathCurPointID,
						pObj.movingObj[i].bVehicleDestPathTravRev, pObj.movingObj[i].bVehicleCrossedCurPath,
						pObj.movingObj[i].VehicleDestPathNextPntID, pObj.movingObj[i].fDistFrmStrtPnt,
						0, 0, 3);
					nCount++;
				}
			}
		}
		for (int i = 0; i < pObj.missionObj_PlacedDetails.Count; i++)
		{
			if (pid == pObj.missionObj_PlacedDetails[i].nPathId)
			{
				pObj.obj[nCount] = new CALVILIO_ObjInfo(pObj.missionObj_PlacedDetails[i].objPlaceType, 
					pObj.missionObj_PlacedDetails[i].nPathId, pObj.missionObj_PlacedDetails[i].fDistFrmStrtPnt,
					pObj.missionObj_PlacedDetails[i].fOffset, pObj.missionObj_PlacedDetails[i].ObjPos,
					pObj.missionObj_PlacedDetails[i].objRot, pObj.missionObj_PlacedDetails[i].objID, 
					pObj.missionObj_PlacedDetails[i].objType, pObj.missionObj_PlacedDetails[i].objName,
					pObj.missionObj_PlacedDetails[i].fLength, pObj.missionObj_PlacedDetails[i].fWidth, 
					pObj.missionObj_PlacedDetails[i].fHeight, pObj.missionObj_PlacedDetails[i].fHeight1,
					pObj.missionObj_PlacedDetails[i].bplyrCrsd, pObj.missionObj_PlacedDetails[i].fObjPlacedTime, 
					pObj.missionObj_PlacedDetails[i].fLifeTime, pObj.missionObj_PlacedDetails[i].fMinDstBwObj,pObj.missionObj_PlacedDetails[i].bDisabled);
				nCount++;
			}
		}
		for (int i = 0; i < pObj.splPowersObj_PlacedDetails.Count; i++)
		{
			if (pid == pObj.splPowersObj_PlacedDetails[i].nPathId)
			{
				pObj.obj[nCount] = new CALVILIO_ObjInfo(pObj.splPowersObj_PlacedDetails[i].objPlaceType,
					pObj.splPowersObj_PlacedDetails[i].nPathId, pObj.splPowersObj_PlacedDetails[i].fDistFrmStrtPnt,
					pObj.splPowersObj_PlacedDetails[i].fOffset, pObj.splPowersObj_PlacedDetails[i].ObjPos,
					pObj.splPowersObj_PlacedDetails[i].objRot, pObj.splPowersObj_PlacedDetails[i].objID,
					pObj.splPowersObj_PlacedDetails[i].objType, pObj.splPowersObj_PlacedDetails[i].objName,
					pObj.splPowersObj_PlacedDetails[i].fLength, pObj.splPowersObj_PlacedDetails[i].fWidth,
					pObj.splPowersObj_PlacedDetails[i].fHeight, pObj.splPowersObj_PlacedDetails[i].fHeight1,
					pObj.splPowersObj_PlacedDetails[i].bplyrCrsd, pObj.splPowersObj_PlacedDetails[i].fObjPlacedTime,
					pObj.splPowersObj_PlacedDetails[i].fLifeTime, pObj.splPowersObj_PlacedDetails[i].fMinDstBwObj,pObj.splPowersObj_PlacedDetails[i].bDisabled);
				nCount++;
			}
		}
		// Published count read by the neighbour lookups. Valid entries are pObj.obj[0] to
		// pObj.obj[count-1].
		pObj.nTotObjinCurPath = nCount;
	}


	/// <summary>
	/// Walks the list backwards, so RemoveAt only shifts elements that were already visited and no
	/// entry is skipped. Types 7 and 8 follow their own rules. Every other type is kept while it
	/// sits on the current path, on an adjacent path (nAdjPIDs) or has place type 0. Otherwise it
	/// is dropped once its age exceeds fLifeTime.
	/// </summary>
	public void RemoveTimeExceeded_DynamiObj(ref List<CALVILIO_ObjInfo> datas)
	{
		for (int i = datas.Count - 1; i >= 0; i--)
		{
			if (datas[i].objType != 7 && datas[i].objType != 8)
			{
				if (nAdjPIDs.Contains(datas[i].nPathId) || datas[i].nPathId == currentPathIndex || datas[i].objPlaceType == 0) continue;

				// Age is measured on Time.timeSinceLevelLoad. For example, an entry placed at 30
				// with lifetime 20 is removed on the first call after 50.
				if (Time.timeSinceLevelLoad - datas[i].fObjPlacedTime > datas[i].fLifeTime)
				{
					// Expired type 6 entries at ThrowObj_Placed_Pos are kept while the hero holds
					// the thrown object.
					if (datas[i].objType == 6 && datas[i].ObjPos == CALVILIO_Objects.ThrowObj_Placed_Pos)
					{
						if (CALVILIO_Hero.bThrwObjPicked)
						{
							continue;
						}
					}

					datas.RemoveAt(i);
				}
			}
			else if (datas[i].objType == 7 || datas[i].objType == 8)
			{
				// On the current path, or with place type 0, types 7 and 8 ignore age and are
				// removed only once bplyrCrsd is set. The continue keeps them out of the timed
				// check below.
				if (datas[i].nPathId == currentPathIndex || datas[i].objPlaceType == 0)
				{
					if (datas[i].bplyrCrsd)
					{
						datas.RemoveAt(i);
					}
					continue;
				}

				// Elsewhere, types 7 and 8 go either on expiry or once the player has crossed
				// them.
				if (Time.timeSinceLevelLoad - datas[i].fObjPlacedTime > datas[i].fLifeTime || datas[i].bplyrCrsd)
				{
					datas.RemoveAt(i);
				}
				
			}
		}
	}
	
	/// <summary>
	/// Every time startFrame has moved more than 20 past the last stamp, the method raises
	/// difficulty. It adds 3 to the dynamic placing probability and 2 to static slot 2, then
	/// restamps. The 100 limit is tested before the addition, so a value of 100 still takes one
	/// more step, to 103.
	/// </summary>
	void objDiffcultySelection()
	{
		if (CALVILIO_Hero.startFrame - CALVILIO_Hero.fTimeFrObjDiffculty > 20 && CALVILIO_Constants.nDynamicObj_PlacingProb <= 100)
		{
			CALVILIO_Constants.nDynamicObj_PlacingProb = CALVILIO_Constants.nDynamicObj_PlacingProb + 3;
			CALVILIO_Constants.nValArrForEachStaticObjEnableProbability[2] += 2;
			// Runs after both values change so it sees the raised numbers. fRandValFrObjPlacing is
			// recomputed from the new probability right after.
			CumulativeProbCalc();
			CALVILIO_Constants.fRandValFrObjPlacing = (CALVILIO_Constants.fInitRandValfrObjPlacing / CALVILIO_Constants.nDynamicObj_PlacingProb) + CALVILIO_Constants.nConsValFrRandValSelection;
			CALVILIO_Hero.fTimeFrObjDiffculty = CALVILIO_Hero.startFrame;
		}

	}

	int getRandomNumber()
	{
		System.Random rand = new System.Random();
		// Sum of three remainders, with ranges 0–88, 0–9348 and 0–98178, so the result lies
		// between 0 and 107613.
		return rand.Next() % 89 + rand.Next() % 9349 + rand.Next() % 98179;
	}

	public int getRandomNumber(int maxRange)
	{
		// Folds one draw through three moduli and then takes it modulo maxRange. For example, ran
		// 100000 gives 53 + 6510 + 1821 = 8384, and with maxRange 100 the result is 84. A maxRange
		// of 0 throws DivideByZeroException, and a positive one gives a result from 0 to
		// maxRange-1.
		int ran = CALVILIO_GameView.RandomValueGen(0, 999999);
		int finalRanValue = (ran % 89 + ran % 9349 + ran % 98179);
		return finalRanValue % maxRange;
	}
	//return objid to place based on probability


	public int DynObjSeletion(int PathID, List<int> neverPlaceList)
	{
		// Weighted pick over DynamicObjIndexBasedProbability. Its row count is nobjLen minus the
		// moving, energy and static-total counts, and the same bound is used in both loops. The
		// method returns -1 when no attempt is accepted.
		int objIndex = -1, noOfProbIn = 0;
		int randValue = 0;
		int safecount = 0;


		//to remove never place object


		int neverPlaceSum = 0;
		// Adds up the weights of excluded ids so the draw range shrinks by exactly their share.
		// For example, with weights 10, 20 and 30 and nSumOfProb_DynamicObj at 60, excluding the
		// second row leaves 40. The running totals become 10 and 40, so a draw of 25 lands on the
		// third row.
		foreach (var negaObjId in neverPlaceList)
		{
			for (int i = 0; i < (CALVILIO_FileReading.nobjLen - CALVILIO_Constants.nNoOfMovingObj - CALVILIO_Constants.nNoOfEnergyItems - pObj.staticObj_TotalDetails.Count); i++)
			{
				if (pObj.DynamicObjIndexBasedProbability[i, 0] == negaObjId)
				{
					neverPlaceSum += pObj.DynamicObjIndexBasedProbability[i, 3];
				}
			}
		}



		// Allows at most 100 attempts. Each attempt redraws from the seeded object generator and
		// restarts the running total.
		while (objIndex == -1 && safecount < 100)
		{
			noOfProbIn = 0;
			randValue = CALVILIO_GameView.RandomValueGen_Obj(0, CALVILIO_Constants.nSumOfProb_DynamicObj - neverPlaceSum, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");

			for (int i = 0; i < (CALVILIO_FileReading.nobjLen - CALVILIO_Constants.nNoOfMovingObj - CALVILIO_Constants.nNoOfEnergyItems - pObj.staticObj_TotalDetails.Count); i++)
			{
				if (neverPlaceList.Count > 0 && neverPlaceList.Contains(pObj.DynamicObjIndexBasedProbability[i, 0]))
				{
					noOfProbIn = noOfProbIn;
					continue;//for never place

				}

				noOfProbIn = noOfProbIn + (pObj.DynamicObjIndexBasedProbability[i, 3]);
				// The first row whose running total reaches the draw becomes the candidate. The
				// break at the end of this block means each attempt tests only one candidate.
				if (noOfProbIn >= randValue)
				{
					int finalObjIndex = pObj.DynamicObjIndexBasedProbability[i, 0];
					// The object's data row is '~'-separated. Field 12 holds one digit per
					// location class, and field 2 is the value the checks below compare with 4 and
					// 6.
					string indexofObj = CALVILIO_FileReading.data[finalObjIndex];
					string[] data1 = indexofObj.Split('~');

					//Object Location selection

					string locationString = data1[12];//12th index contains location
					int[] locationBinary = new int[10];
					// Each character is parsed as a single digit, so a non-digit in field 12
					// raises FormatException.
					locationBinary = locationString.Select(x => int.Parse(x.ToString())).ToArray();

					// pathLocation[PathID] chooses which digit must be 1. For example, with
					// "0110", locations 1 and 2 accept and 0 and 3 reject. Any other location
					// value leaves objIndex at -1, so the loop retries.
					switch (pathLocation[PathID])
					{
						case 0:
							if (locationBinary[0] == 1)
							{
								objIndex = finalObjIndex;
							}
							break;
						case 1:
							if (locationBinary[1] == 1)
							{
								objIndex = finalObjIndex;
							}
							break;
						case 2:
							if (locationBinary[2] == 1)
							{
								objIndex = finalObjIndex;
							}
							break;
						case 3:

							if (locationBinary[3] == 1)
							{
								objIndex = finalObjIndex;
							}

							break;
						default:
							break;
					}

					// Mission handling in roadblock
					if (CALVILIO_GameView.pHero.nGameMode == 1)
					{
						// In game mode 1, mission types 0, 3, 4 and 5 reject candidates whose
						// field 2 is 4 or 6, even after the location check has passed.
						if ((CALVILIO_GameView.pHero.pMissionData.nMissionType == 4 || CALVILIO_GameView.pHero.pMissionData.nMissionType == 0 || CALVILIO_GameView.pHero.pMissionData.nMissionType == 5) || CALVILIO_GameView.pHero.pMissionData.nMissionType == 3)
						{
							if ((int.Parse(data1[2]) == 4) || (int.Parse(data1[2]) == 6))
							{
								objIndex = -1;
							}
						}
						else if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 1)
						{
							// Mission type 1 rejects field-2 value 4 when the inner item type is
							// 1, and value 6 when it is 0.
							if (((int.Parse(data1[2]) == 4) && (CALVILIO_GameView.pHero.pMissionData.nChallengesInnerItemType == 1)) ||
								(((int.Parse(data1[2]) == 6) && (CALVILIO_GameView.pHero.pMissionData.nChallengesInnerItemType == 0))))
							{
								objIndex = -1;
							}

							// With inner item type 2 or 3, both 4 and 6 are rejected.
							if (((CALVILIO_GameView.pHero.pMissionData.nChallengesInnerItemType == 3) &&
								(int.Parse(data1[2]) == 4 || int.Parse(data1[2]) == 6))
								|| ((CALVILIO_GameView.pHero.pMissionData.nChallengesInnerItemType == 2) &&
								(int.Parse(data1[2]) == 4 || int.Parse(data1[2]) == 6)))
							{
								objIndex = -1;
							}
						}
					}


					// On paths 4, 5 and 25, a field-2 value of 4 survives only when an extra draw
					// is 2 or below. That draw uses the same seeded generator instance, so it
					// advances the sequence for later picks.
					if (int.Parse(data1[2]) == 4)
					{
						if ((PathID == 4) || (PathID == 5) || (PathID == 25))
						{
                            if (CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo") > 2)
							{
								objIndex = -1;
							}
						}
					}
					// Leaves the row loop after the first candidate whether or not it was
					// accepted. The while condition then decides whether to try again.
					break;
				}
			}
		}
		return objIndex;
	}



	/// <summary>
	/// Same weighted pick over CoinObjIndexBasedProbability with nNoOfEnergyItems rows, checking
	/// only the location digit. There is no attempt cap: it keeps drawing until a candidate's
	/// location digit is 1.
	/// </summary>
	public int EnergyObjIndexSeletion(int PathID)
	{
		int objIndex = -1, noOfProbIn = 0;
		int randValue = 0;
		while (objIndex == -1)
		{
			noOfProbIn = 0;
            // The draw range comes from nSumOfProb_CoinObj, and the running total adds column 3
            // row by row until it reaches the draw.
            randValue = CALVILIO_GameView.RandomValueGen_Obj(0, CALVILIO_Constants.nSumOfProb_CoinObj, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");

			for (int i = 0; i < CALVILIO_Constants.nNoOfEnergyItems; i++)
			{

				noOfProbIn = noOfProbIn + (pObj.CoinObjIndexBasedProbability[i, 3]);
				if (noOfProbIn >= randValue)
				{
					int finalObjIndex = pObj.CoinObjIndexBasedProbability[i, 0];

					string indexofObj = CALVILIO_FileReading.data[finalObjIndex];
					string[] data1 = indexofObj.Split('~');
					string locationString = data1[12];
					int[] locationBinary = new int[10];
					locationBinary = locationString.Select(x => int.Parse(x.ToString())).ToArray();

					//Object Location selection

					switch (pathLocation[PathID])
					{
						case 0:
							if (locationBinary[0] == 1)
							{
								objIndex = finalObjIndex;
							}
							break;
						case 1:
							if (locationBinary[1] == 1)
							{
								objIndex = finalObjIndex;
							}
							break;
						case 2:
							if (locationBinary[2] == 1)
							{
								objIndex = finalObjIndex;
							}
							break;
						case 3:

							if (locationBinary[3] == 1)
							{
								objIndex = finalObjIndex;
							}
							break;
					}

					break;
				}
			}
		}
		return objIndex;
	}



	/// <summary>
	/// Returns 72 when the total special-power weight is 0. Unlike specialPowerObjIndexSeletion,
	/// this method collects every row at or past the point where the running total reaches the
	/// draw, filters them, and then picks one uniformly. It returns -1 when nothing survives.
	/// </summary>
	public int specialPowerObjIndexSeletionModified(int PathID, float dist)//with preplanned probability
	{
		int objIndex = -1;
		int noOfProbIn = 0, i = 0;
		if (CALVILIO_Constants.nSumOfProb_SplPowersObj == 0)
		{
			return 72;//multiplayer
		}
		bool addHealth = false;
		// Health is allowed while hero health is above 0.23 and the distance since the last health
		// pickup is within 10%–80% of DistFromPrevHealth. For example, with DistFromPrevHealth
		// 1000 and the last pickup at 2000, dist must be 2100–2800.
		if (CALVILIO_GameView.nHealth_hero > 0.23f && (dist - lastPlacedHealthDist) >= (DistFromPrevHealth * 0.1) && (dist - lastPlacedHealthDist) <= (DistFromPrevHealth * 0.8))
		{
			addHealth = true;
		}
		// In mission types 0 and 5, and in type 1 with inner item type 2 or 3, health is switched
		// off whatever the distance.
		if (CALVILIO_GameView.pHero.nGameMode == 1)
		{
			if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 0 || CALVILIO_GameView.pHero.pMissionData.nMissionType == 5 ||
				(CALVILIO_GameView.pHero.pMissionData.nMissionType == 1 && (CALVILIO_GameView.pHero.pMissionData.nChallengesInnerItemType == 3 ||
				CALVILIO_GameView.pHero.pMissionData.nChallengesInnerItemType == 2))
				)
			{
				addHealth = false;
			}
		}


		List<int> specialPowerCanBePlaced = new List<int>();
		noOfProbIn = 0;
		int randValue = 0;
		if (addHealth)
		{
			randValue = getRandomNumber(CALVILIO_Constants.nSumOfProb_SplPowersObj);
		}
		else
		{
			// Without health, the weights in rows 1 and 2 are left out of the draw range.
			randValue = getRandomNumber(CALVILIO_Constants.nSumOfProb_SplPowersObj - pObj.specialPowersIndexBasedProbability[1, 3] - pObj.specialPowersIndexBasedProbability[2, 3]);
		}

		for (i = 0; i < CALVILIO_Constants.nNoOfSplPowers; i++)
		{
			// The weight is added before the health filter below, so skipped rows still push later
			// rows past the draw.
			noOfProbIn = noOfProbIn + (pObj.specialPowersIndexBasedProbability[i, 3]);


			if (noOfProbIn >= randValue)
			{
				// Without health, ids 68 and 69 are never collected.
				if (!addHealth)
				{
					if (pObj.specialPowersIndexBasedProbability[i, 0] == 68 || pObj.specialPowersIndexBasedProbability[i, 0] == 69)
					{
						continue;
					}
				}
				// Mode 0 accepts everything but 67. With health, 70, 71, 74 and 75 are excluded.
				// In any mode other than 0 without health, nothing is collected, so the method
				// returns -1.
				if ((CALVILIO_GameView.pHero.nGameMode == 0 && pObj.specialPowersIndexBasedProbability[i, 0] != 67) ||
					(addHealth && pObj.specialPowersIndexBasedProbability[i, 0] != 70 &&
					pObj.specialPowersIndexBasedProbability[i, 0] != 71 &&
					pObj.specialPowersIndexBasedProbability[i, 0] != 74 &&
					pObj.specialPowersIndexBasedProbability[i, 0] != 75)
					)

				{
					specialPowerCanBePlaced.Add(pObj.specialPowersIndexBasedProbability[i, 0]);
				}
			}
		}

		if (specialPowerCanBePlaced.Count == 0)
		{
			return objIndex;
		}
		// Uniform choice among the collected ids, using the seeded special-object generator.
		int remainingPowerId = CALVILIO_GameView.RandomValueGen_Obj(0, specialPowerCanBePlaced.Count, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_SplObj, "sysRandomWithSeed_SplObj");
		objIndex = specialPowerCanBePlaced[remainingPowerId];
		specialPowerCanBePlaced.Clear();
		if (addHealth)
		{
			if (objIndex == 68 || objIndex == 59)
			{
				Debug.Log("plcaed health in spl pwoer");
			}
		}

		return objIndex;
	}

	public int specialPowerObjIndexSeletion(int PathID)
	{
		// Works the same way as the method above, but it uses fTotDistTraveled for distance and a
		// 30%–80% window, and it takes the first row that reaches the draw.
		float dist = fTotDistTraveled;
		int objIndex = -1;
		int noOfProbIn = 0, i = 0;
		if (CALVILIO_Constants.nSumOfProb_SplPowersObj == 0)
		{
			return 72;//multiplayer
		}
		int safeCount = 0;
		bool addHealth = false;
		if (CALVILIO_GameView.nHealth_hero > 0.23f && (dist - lastPlacedHealthDist) >= (DistFromPrevHealth * 0.3) && (dist - lastPlacedHealthDist) <= (DistFromPrevHealth * 0.8))
		{
			addHealth = true;
		}
		if (CALVILIO_GameView.pHero.nGameMode == 1)
		{
			if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 0 || CALVILIO_GameView.pHero.pMissionData.nMissionType == 5 ||
				(CALVILIO_GameView.pHero.pMissionData.nMissionType == 1 && (CALVILIO_GameView.pHero.pMissionData.nChallengesInnerItemType == 3 ||
				CALVILIO_GameView.pHero.pMissionData.nChallengesInnerItemType == 2))
				)
			{
				addHealth = false;
			}
		}
		// Allows at most 50 attempts. If none reaches the draw, objIndex stays -1 and goes through
		// the mode filters below.
		while (objIndex == -1 && safeCount < 50)
		{
			noOfProbIn = 0;
			int randValue = 0;
			if (addHealth)
			{
				randValue = getRandomNumber(CALVILIO_Constants.nSumOfProb_SplPowersObj);
			}
			else
            {
				randValue = getRandomNumber(CALVILIO_Constants.nSumOfProb_SplPowersObj - pObj.specialPowersIndexBasedProbability[1, 3] - pObj.specialPowersIndexBasedProbability[2, 3]);
			}
			for (i = 0; i < CALVILIO_Constants.nNoOfSplPowers; i++)
			{

					// Without health, ids 68 and 69 add no weight, so they take no share of the
					// shrunken range.
					if (addHealth || (pObj.specialPowersIndexBasedProbability[i, 0] != 68 && pObj.specialPowersIndexBasedProbability[i, 0] != 69))
					{
						noOfProbIn = noOfProbIn + (pObj.specialPowersIndexBasedProbability[i, 0 + 3]);
					}


				if (noOfProbIn >= randValue)
				{
					objIndex = pObj.specialPowersIndexBasedProbability[i, 0];
					break;
				}
			}
			safeCount++;
		}


		// In mode 0, a disallowed pick makes the method call itself, so a whole new selection runs
		// under the same rules.
		if (CALVILIO_GameView.pHero.nGameMode == 0)
		{
			//magnet and life and coin in speed trial 
			if (objIndex == 67 || objIndex == 70 || objIndex == 71 || objIndex == 74 || objIndex == 75)
			{
				objIndex = specialPowerObjIndexSeletion(PathID);
			}
		}
		else if (CALVILIO_GameView.pHero.nGameMode == 1)
		{
			// Mission types 0 and 5 reject 67, 68, 69, 70, 71 and 76 by re-running the selection.
			if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 0 || CALVILIO_GameView.pHero.pMissionData.nMissionType == 5)
			{
				//in mission 0..coin magnet and life not be placed
				if (objIndex == 67 || objIndex == 68 || objIndex == 69 || objIndex == 70 || objIndex == 71 || objIndex == 76)
				{
					objIndex = specialPowerObjIndexSeletion(PathID);
				}
			}
			else if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 1 || CALVILIO_GameView.pHero.pMissionData.nMissionType == 2)
			{
				if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 1)
				{
					// For mission type 1, inner item types 2 and 3 force 72 and discard the
					// weighted pick.
					if (CALVILIO_GameView.pHero.pMissionData.nChallengesInnerItemType == 2 || CALVILIO_GameView.pHero.pMissionData.nChallengesInnerItemType == 3)
					{
						objIndex = 72;
					}
					else
					{
						//In car challenges new rule bolt will be placed or health will be placed at a random interval of distance, for remaining duration only bolt will be placed.
						if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
						{
							objIndex = 72;
						}
						else if (CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_SplObj, "sysRandomWithSeed_SplObj") < 60 && addHealth != false)
						{
							objIndex = 68;
						}
						else
						{
							objIndex = 72;
						}
					}
				}
				else
				{
					// Mission type 2 uses the same rule: 72 in multiplayer, else 68 on a draw
					// below 60 with health allowed, else 72.
					if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
					{
						objIndex = 72;
					}
					else if (CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_SplObj, "sysRandomWithSeed_SplObj") < 60 && addHealth != false)
					{
						objIndex = 68;
					}
					else
					{
						objIndex = 72;
					}

				}

			}//mission type =3,Distance
			else if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 4 || CALVILIO_GameView.pHero.pMissionData.nMissionType == 3)
			{
				//magnet,shield,bolt,life and coin not be placed
				if (objIndex == 67 || objIndex == 69 || objIndex == 70 || objIndex == 71 || objIndex == 73 || objIndex == 74)
				{
					// Mission types 3 and 4 reject 67, 69, 70, 71, 73 and 74 by re-running the
					// selection.
					objIndex = specialPowerObjIndexSeletion(PathID);
				}
			}
		}

		return objIndex;
	}


	/// <summary>
	/// Rows 0, 1 and 2 of splPowers_Chase_placedObj stand for magnet, coins and shield. Column 0 is
	/// a placed flag and column 1 a time that is compared with Time.time. This method only reads
	/// column 1 and clears column 0; it never sets either. It returns -1 when no kind is ready.
	/// </summary>
	public int specialPowerObjIndexSeletion_Chase()//importantly enters fron new path.
	{
		int objIndex = -1;


		// Once all three flags are set, all are cleared so every kind can be offered again.
		if (CALVILIO_Constants.splPowers_Chase_placedObj[0, 0] == 1f && CALVILIO_Constants.splPowers_Chase_placedObj[1, 0] == 1f && CALVILIO_Constants.splPowers_Chase_placedObj[2, 0] == 1f)
		{
			CALVILIO_Constants.splPowers_Chase_placedObj[0, 0] = 0f;
			CALVILIO_Constants.splPowers_Chase_placedObj[1, 0] = 0f;
			CALVILIO_Constants.splPowers_Chase_placedObj[2, 0] = 0f;
		}


		List<int> placeables = new List<int>();//magnet 0, coins 1, shield 2.

		//check if object can be placed.
		for (int i = 0; i < 3; i++)
		{
			// A kind qualifies only when unflagged and when more than its interval has passed
			// since the time in column 1.
			if (CALVILIO_Constants.splPowers_Chase_placedObj[i, 0] == 0f)//that obj is not placed
			{
				float timeInterval = 0f;
				if (i == 0)
				{
					timeInterval = CALVILIO_Constants.Interval_Magnet;
				}
				else if (i == 1)
				{
					timeInterval = CALVILIO_Constants.Interval_Coin;
				}
				else if (i == 2)
				{
					timeInterval = CALVILIO_Constants.Interval_Shield;

				}

				//below check ,if interval time exceeds

				if (Time.time - CALVILIO_Constants.splPowers_Chase_placedObj[i, 1] > timeInterval)
				{
					// Candidates go into a list so the choice below is uniform among the ready
					// kinds.
					placeables.Add(i);//this object can be placed.
				}
			}
		}

		//now select the object to place from this list

		if (placeables.Count > 0)
		{
			int ranIndex = CALVILIO_GameView.RandomValueGen_Obj(0, placeables.Count, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_SplObj, "sysRandomWithSeed_SplObj");
			int ranVal = placeables.ElementAt(ranIndex);
			if (ranVal == 0)//magnet
			{
				objIndex = 67;
			}
			else if (ranVal == 1)//coins
			{
				// Coins become 70 on a draw below 66 and 71 otherwise.
				if (CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_SplObj, "sysRandomWithSeed_SplObj") < 66)
				{
					objIndex = 70;
				}
				else
				{
					objIndex = 71;
				}
			}
			else if (ranVal == 2)//shield
			{
				objIndex = 74;
			}
		}

		return objIndex;
	}


	/// <summary>
	/// For each path id in PIDx, it may add static objects to pObj.staticObj_PlacedDetails. The
	/// current Time.time is the placed time and the disabled flag is false.
	/// </summary>
	public void StaticObjPlacingInfoselection(List<int> PIDx)
	{
		bool sameStaticObjGroupIsSelected = false;

		for (int i = 0; i < PIDx.Count; i++)
		{
			if (!sameStaticObjGroupIsSelected)
			{
				// A path takes part only when this draw is at most nValfrStaticObjEnablingInPath.
				// For example, with a value of 40, draws 0–40 proceed, which is 41 of the 100
				// outcomes.
				int ranVal = getRandomNumber(100);
				if (ranVal > CALVILIO_Constants.nValfrStaticObjEnablingInPath)
				{
					continue;
				}

				int staticObjPlaceProbability = CALVILIO_Constants.nValArrForEachStaticObjEnableProbability[0];
				List<CALVILIO_ObjInfo> statObjects = new List<CALVILIO_ObjInfo>();

				// The candidate static objects for this path. Each one is judged on its own.
				statObjects = StaticObjDetailsInGivenPath(PIDx[i]);//here we get all static objects in path

				// below method checks if alreadt static objects of given type was placed on path.
				for (int kk = 0; kk < statObjects.Count; kk++)
				{
					// The id check searches the placed list across all paths, so an id already
					// placed anywhere is skipped here.
					if (!isStaticObjAlreadyPlaced(statObjects[kk].objID))
					{
						//select obj only if the chosen obj is not colliding with other objects (dynamic and static) placed in the given path.

						if (!isSelectedStaticObjCollidedWithAlreadyPlacedObjects(statObjects[kk]))
						{
							// The collision test before this rebuilds pObj.obj for the candidate's
							// path. That view includes statics added earlier in this same loop, so
							// those take part in spacing.
							int ranValStatObj = CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
							// Each surviving candidate is placed with the chance in slot 0. Ids
							// 600 and 601 are excluded.
							if (ranValStatObj <= staticObjPlaceProbability && statObjects[kk].objID != 600 && statObjects[kk].objID != 601)
							{
								pObj.staticObj_PlacedDetails.Add(new CALVILIO_ObjInfo(statObjects[kk].objPlaceType, statObjects[kk].nPathId, statObjects[kk].fDistFrmStrtPnt,
									statObjects[kk].fOffset,
									statObjects[kk].ObjPos, statObjects[kk].objRot, statObjects[kk].objID, statObjects[kk].objType,
									statObjects[kk].objName,
									statObjects[kk].fLength, statObjects[kk].fWidth,
									statObjects[kk].fHeight, statObjects[kk].fHeight1, statObjects[kk].bplyrCrsd, Time.time,
									statObjects[kk].fLifeTime, statObjects[kk].fMinDstBwObj, false));
							}
						}

					}
				}
			}
			else
			{
				// Copies every static object of the path, with no chance, id or collision check.
				for (int j = 0; j < pObj.staticObj_TotalDetails.Count; j++)
				{
					if (PIDx[i] == pObj.staticObj_TotalDetails[j].nPathId)
					{
						pObj.staticObj_PlacedDetails.Add(new CALVILIO_ObjInfo(pObj.staticObj_TotalDetails[j].objPlaceType, pObj.staticObj_TotalDetails[j].nPathId, pObj.staticObj_TotalDetails[j].fDistFrmStrtPnt,
							pObj.staticObj_TotalDetails[j].fOffset,
							pObj.staticObj_TotalDetails[j].ObjPos, pObj.staticObj_TotalDetails[j].objRot, pObj.staticObj_TotalDetails[j].objID, pObj.staticObj_TotalDetails[j].objType,
							pObj.staticObj_TotalDetails[j].objName,
							pObj.staticObj_TotalDetails[j].fLength, pObj.staticObj_TotalDetails[j].fWidth,
							pObj.staticObj_TotalDetails[j].fHeight, pObj.staticObj_TotalDetails[j].fHeight1, pObj.staticObj_TotalDetails[j].bplyrCrsd, Time.time,
							pObj.staticObj_TotalDetails[j].fLifeTime, pObj.staticObj_TotalDetails[j].fMinDstBwObj, false));
					}
				}
			}
		}
	}


	/// <summary>
	/// Returns true when the candidate would come too close to its nearest neighbour on the same
	/// path. The forward neighbour is checked first, and the reverse neighbour only if the forward
	/// one raised no conflict. It overwrites pObj.obj and pObj.nTotObjinCurPath.
	/// </summary>
	private bool isSelectedStaticObjCollidedWithAlreadyPlacedObjects(CALVILIO_ObjInfo pobjInfo)
	{
		bool bRetTrue = false;
		float prevDistFrmStrtPnt = 0;
		float prevMinBwObjDist = 0;
		float prevObjWidth = 0;
		int temp1 = -1;

		//forward obj check

		objDetInCurPath(pobjInfo.nPathId);
		// Returns an index into pObj.obj, or -1 when there is no neighbour. It relies on the view
		// built by the line above.
		temp1 = findNxtObjIdBasedDistinFrwdPath(pobjInfo.fDistFrmStrtPnt);
		if (temp1 != -1)
		{
			prevDistFrmStrtPnt = pObj.obj[temp1].fDistFrmStrtPnt;
			prevMinBwObjDist = pObj.obj[temp1].fMinDstBwObj;
			prevObjWidth = pObj.obj[temp1].fWidth;

			// Compares the candidate's front edge plus its gap with the neighbour's back edge
			// minus its gap. For example, a candidate at 50 with width 4 and gap 10 reaches 62. A
			// neighbour at 70 with width 6 and gap 5 starts at 62, so there is no conflict; at 69
			// it starts at 61, which conflicts.
			if ((pobjInfo.fDistFrmStrtPnt + pobjInfo.fWidth / 2 + pobjInfo.fMinDstBwObj) >
				(prevDistFrmStrtPnt - prevObjWidth / 2 - prevMinBwObjDist))
			{
				bRetTrue = true;
				
				// A place-type-0 neighbour at a different offset does not count as a conflict.
				if ((pObj.obj[temp1].objPlaceType == 0) && (pObj.obj[temp1].fOffset != pobjInfo.fOffset)) 
					bRetTrue = false;
			}
			
			// Type 3 neighbours get a fixed 5-unit margin instead. This can set the flag again
			// even after the offset exception above.
			if (pObj.obj[temp1].objType == 3)
            {
				if (pObj.obj[temp1].bVehicleCrossedCurPath && pObj.obj[temp1].bTravRev)
				{
					// A crossed vehicle travelling in reverse has its distance mirrored: with
					// pathLength 200, a distance of 30 becomes 170.
					prevDistFrmStrtPnt = pathLength[pObj.obj[temp1].nPathId] - prevDistFrmStrtPnt;
				}
				if ((pobjInfo.fDistFrmStrtPnt + pobjInfo.fWidth / 2 + pobjInfo.fMinDstBwObj) > (prevDistFrmStrtPnt - 5f))
				{
					bRetTrue = true;
				}
			}
		}


		//Reverse obj(infront of) check
		if (bRetTrue == false)
		{
			// Mirror of the forward check: the neighbour's front edge plus its gap is compared
			// with the candidate's back edge minus its gap.
			temp1 = findNxtObjIdBasedDistinRevPath(pobjInfo.fDistFrmStrtPnt);
			if (temp1 != -1)
			{
				prevDistFrmStrtPnt = pObj.obj[temp1].fDistFrmStrtPnt;
				prevMinBwObjDist = pObj.obj[temp1].fMinDstBwObj;
				prevObjWidth = pObj.obj[temp1].fWidth;

				if (prevDistFrmStrtPnt + prevObjWidth / 2 + prevMinBwObjDist >
					(pobjInfo.fDistFrmStrtPnt - pobjInfo.fWidth / 2 - pobjInfo.fMinDstBwObj))
				{

					bRetTrue = true;
					if ((pObj.obj[temp1].objPlaceType == 0) && (pObj.obj[temp1].fOffset != pobjInfo.fOffset))
						bRetTrue = false;
				}
				
				// Same vehicle rule on the reverse side: the mirrored distance plus 5 must stay
				// behind the candidate's back edge.
				if (pObj.obj[temp1].objType == 3)
				{
					if (pObj.obj[temp1].bVehicleCrossedCurPath && pObj.obj[temp1].bTravRev)
					{
						prevDistFrmStrtPnt = pathLength[pObj.obj[temp1].nPathId] - prevDistFrmStrtPnt;
					}
					if ((prevDistFrmStrtPnt + 5) > (pobjInfo.fDistFrmStrtPnt - pobjInfo.fWidth / 2 - pobjInfo.fMinDstBwObj))
					{
						bRetTrue = true;
					}
				}
			}
		}
		return bRetTrue;
	}

	public bool isStaticObjAlreadyPlaced(int objId)
	{
		bool bRetTrue = false;
		// Linear scan that stops at the first placed entry with a matching id.
		for (int i = 0; i < pObj.staticObj_PlacedDetails.Count; i++)
		{
			if (pObj.staticObj_PlacedDetails[i].objID.Equals(objId))
			{
				bRetTrue = true;
				break;
			}
		}

		return bRetTrue;
	}
}
