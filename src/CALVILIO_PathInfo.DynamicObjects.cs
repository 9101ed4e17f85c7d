/*
 * Decides, for each path index passed in, where ball, bottle and health pickups, pattern groups
 * and other dynamic objects go along that path, and appends them to pObj.objFrDraw,
 * pObj.splPowersObj_PlacedDetails or the nPatternPlacementDetails table. Spacing for each pickup
 * kind comes from constants scaled by mode and upgrade state, and is measured either against
 * pickups already on the same path or against the lastPlaced*Dist totals kept between calls. Each
 * path is walked one unit at a time, forward from fOffset or backward from its far end, whichever
 * end the hero is nearer. Pickups that were selected but never placed are remembered per path in
 * the didntPlaced lists, which the next call reads and then clears. Every random choice goes
 * through CALVILIO_GameView.RandomValueGen_Obj with sysRandomWithSeed_ObjInfo.
 */
using System.Globalization;
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class CALVILIO_PathInfo
{
	public void DynamicObjInfoSelection (List<int> PIDx)
	{
		// Spacings between pickups of the same kind, in path-distance units; all of them are fixed
		// for the whole call before any path is scanned.
		double BottleDistance, BallDistance, NormHealthDist, SmallHealthDist, MinNormHealthDist, MinSmHealthDist;
		
		// Multiplayer ignores upgrades and uses a flat 0.8 factor, so every player gets the same
		// bottle and ball spacing.
		if(CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
		{
			BottleDistance = CALVILIO_Constants.MP_BottleDistance * 0.8;
			BallDistance = CALVILIO_Constants.MP_BallDistance * 0.8;
		}
		else
		{
			// Each upgrade level takes 0.05 off the factor, so a higher upgrade brings bottles
			// (upgrade slot 0) and balls (slot 1) closer together; for example level 2 gives 0.7,
			// so a base distance of 100 becomes 70.
			BottleDistance = CALVILIO_Constants.BottleDistance * (0.8 - (0.05 * CALVILIO_Constants.nUpgrade_CurState[0]));
			BallDistance = CALVILIO_Constants.BallDistance * (0.8 - (0.05 * CALVILIO_Constants.nUpgrade_CurState[1]));
		}
		
		// Health works the other way round: the distance is divided by the factor, so a higher
		// upgrade in slots 2 and 3 spreads health pickups further apart.
		NormHealthDist = CALVILIO_Constants.NormalHealthDistance / (0.8 - (0.05 * CALVILIO_Constants.nUpgrade_CurState[2]));
		SmallHealthDist = CALVILIO_Constants.SmallHealthDistance / (0.8 - (0.05 * CALVILIO_Constants.nUpgrade_CurState[3]));
		
		// The raw upgraded distance is averaged with the level-0 value to halve the upgrade
		// effect; with NormalHealthDistance 100 and level 2 this gives (142.86 + 125) / 2 ≈
		// 133.93, and at level 0 both terms are 125 so the average is unchanged.
		MinNormHealthDist = CALVILIO_Constants.NormalHealthDistance / 0.8;
		NormHealthDist = (NormHealthDist + MinNormHealthDist) / 2;
		
		MinSmHealthDist = CALVILIO_Constants.SmallHealthDistance / 0.8;
		SmallHealthDist = (SmallHealthDist + MinSmHealthDist) / 2;
		
		// Shorter spacings used only while the hero's health is at or below 0.23, so health can
		// appear sooner than the normal spacing allows.
		double LowHealth_SmallHealthDistance = CALVILIO_Constants.LowHealth_SmallHealthDistance;
		double LowHealth_NormalHealthDistance = CALVILIO_Constants.LowHealth_NormalHealthDistance;
				
		// Set when a pickup kind is selected anywhere in this call, not only when it is actually
		// placed; the end of the method uses them to move the lastPlaced*Dist markers.
		bool bIsBottlePlaced, bIsBallPlaced, bIsHealthPlaced;
		
		bIsBottlePlaced = false;
		bIsBallPlaced = false;
		bIsHealthPlaced = false;
		
		// Picks the health kind that is further behind its own schedule: 901 when SmallHealthDist
		// × (small count + 1) is below NormHealthDist × (normal count + 1), else 902. With
		// spacings 50 and 80 and counts 2 and 1, 150 < 160, so 901 is chosen.
		int healthId = 901;

		if((SmallHealthDist * (totalPlacedSmallHealthCount + 1)) < (NormHealthDist * (totalPlacedNormalHealthCount + 1)))
		{
			healthId = 901;
		}
		else
		{
			healthId = 902;
		}

		// The gap required before the next health depends on which kind was placed last, not on
		// which kind is about to be placed.
		if(prevPlacedHealthID == 901)
		{
			DistFromPrevHealth = SmallHealthDist;
		}
		else
		{
			DistFromPrevHealth = NormHealthDist;
		}

		// Fields of the object record being built; they are overwritten from the data table before
		// each single-object placement and then passed to the CALVILIO_ObjInfo constructor.
		int id = 0;
		int type = 0;
		int subType = 0;
		string imagename = "null";
		float w = 0;
		float h = 0;
		float ad = 0;
		float od = 0;
		float cd = 0;
		// Path index currently being scanned, taken from PIDx on each outer iteration.
		int closestObjNum = -1;
		float objOffset = 0;
		Vector3 Position = Vector3.zero;
		Vector3 Rotation = Vector3.zero;
		
		bool VehicleCrossedCurPth = false, VehicleDestPthTravRev = false;
		// Timestamp and a table field stored into each placed object; their values are only passed
		// through here.
		float boolSPOutter = 0;
		float boolSPTopBottom = 0;
		float placingDist = 0;
		
		// True only when the last spacing test found room before the next object; the placement
		// test below requires it.
		bool ChckWthCloseObj = false;
		float startPos = 0;
		float placePos = 0;
		float nextObjDist = 0;
		float distance = 0;
		float nextObjWidth = 0;
		int nextobjNum = -1;
		// Sub-type of the previous object placed on this path (0 at the start of each path), used
		// to widen the gap between two balls or two bottles and to mirror offsets between a ball
		// and a bottle.
		int lastdraw = 0;
		float prevOffset = 0;
		
		// Margin kept clear at both ends of every path; scanning starts and stops this far from
		// each end.
		float fOffset = 4f;

		// Pattern records are rebuilt on every call: 10 rows, one per pattern, with columns path
		// index, pattern index, total width, start distance, end distance, carried pickup id (700
		// bottle, 502 ball, 901/902 health, 0 none), distance travelled and the matching
		// last-placed distance. Unused rows stay -1.
		nPatternPlacedCount = 0;

		nPatternPlacementDetails = new int[10, 8];
		for (int i = 0; i < nPatternPlacementDetails.GetLength(0); i++)
		{
			for (int j = 0; j < nPatternPlacementDetails.GetLength(1); j++)
			{
				nPatternPlacementDetails[i, j] = -1;
			}
		}

		// Per-path selection and placement flags for the first three PIDx entries (start, middle,
		// end); entries past index 2 are never tracked and so never land in the didntPlaced lists.
		bool __start_bottlePlaced, __middle_bottlePlaced, __end_bottlePlaced;
		
		__start_bottlePlaced = false;
		__middle_bottlePlaced = false;
		__end_bottlePlaced = false;
		
		bool __start_bottleSelect, __middle_bottleSelect, __end_bottleSelect;
		
		__start_bottleSelect = false;
		__middle_bottleSelect = false;
		__end_bottleSelect = false;
		
		bool __start_ballPlaced, __middle_ballPlaced, __end_ballPlaced;
		
		__start_ballPlaced = false;
		__middle_ballPlaced = false;
		__end_ballPlaced = false;
		
		bool __start_BallSelected, __middle_BallSelected, __end_BallSelected;
		
		__start_BallSelected = false;
		__middle_BallSelected = false;
		__end_BallSelected = false;
		
		bool __start_healthPlaced, __middle_healthPlaced, __end_healthPlaced;
		
		__start_healthPlaced = false;
		__middle_healthPlaced = false;
		__end_healthPlaced = false;
		
		bool __start_HealthSelect, __middle_HealthSelect, __end_HealthSelect;
		
		__start_HealthSelect = false;
		__middle_HealthSelect = false;
		__end_HealthSelect = false;

		// A pickup that was selected last call but never placed on this path pulls the last-placed
		// marker back by one full spacing, so the spacing test here passes sooner. Health always
		// uses the small-health spacing for this.
		if(didntPlacedBottleList.Contains(currentPathIndex))
		{
			lastPlacedBottleDist -= BottleDistance;
		}

		if(didntPlacedBallList.Contains(currentPathIndex))
		{
			lastPlacedBallDist -= BallDistance;
		}

		if(didntPlacedHealthList.Contains(currentPathIndex))
		{
			lastPlacedHealthDist -= SmallHealthDist;
		}

		// The lists only describe the previous call; they are refilled from this call's flags at
		// the end of the method.
		didntPlacedBallList.Clear();
		didntPlacedBottleList.Clear();
		didntPlacedHealthList.Clear();

		// These initial values are overwritten by the mode checks below.
		bool isBottlePlacing = false;
		bool isBallPlacing = false;
		bool isHealthPlacing = true;
		
		// Balls are placed in game mode 0, and in mode 1 for mission type 2 or for mission type 1
		// whose inner item type is 0.
		if(((CALVILIO_GameView.pHero.nGameMode == 1 && 
		     ((CALVILIO_GameView.pHero.pMissionData.nMissionType == 2) || 
		 	 (CALVILIO_GameView.pHero.pMissionData.nMissionType == 1 && CALVILIO_GameView.pHero.pMissionData.nChallengesInnerItemType == 0))) ||
		    CALVILIO_GameView.pHero.nGameMode == 0))
		{
			isBallPlacing = true;
		}
		else
		{
			isBallPlacing = false;
		}
		
		// Bottles follow the same rule as balls, except that mission type 1 needs inner item type
		// 1.
		if(((CALVILIO_GameView.pHero.nGameMode == 1 && 
		     ((CALVILIO_GameView.pHero.pMissionData.nMissionType == 2) || 
		 	 (CALVILIO_GameView.pHero.pMissionData.nMissionType == 1 && CALVILIO_GameView.pHero.pMissionData.nChallengesInnerItemType == 1))) ||
		    CALVILIO_GameView.pHero.nGameMode == 0))
		{
			isBottlePlacing = true;
		}
		else
		{
			isBottlePlacing = false;
		}
		
		// Health is turned off in multiplayer and in mode 1 for mission types 0 and 5, or mission
		// type 1 with inner item type 2 or 3; everywhere else it is on.
		if(CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode ||
		   (CALVILIO_GameView.pHero.nGameMode == 1 && 
		   (CALVILIO_GameView.pHero.pMissionData.nMissionType == 0 || 
		 	CALVILIO_GameView.pHero.pMissionData.nMissionType == 5 || 
		   (CALVILIO_GameView.pHero.pMissionData.nMissionType == 1 && 
		 	(CALVILIO_GameView.pHero.pMissionData.nChallengesInnerItemType == 3 || CALVILIO_GameView.pHero.pMissionData.nChallengesInnerItemType == 2))))
		  )
		{
			isHealthPlacing = false;
		}
		else
		{
			isHealthPlacing = true;
		}

		// Data-table indices handed to DynObjSeletion when no pickup is chosen at a step; it is
		// cleared at the start of every step.
		List<int> objectsList = new List<int> ();
		
		//Loops will be shorten based on number of list it gets from method param PIDx
		for (int l = 0; l < PIDx.Count; l++)
		{
			bool bNearDiffObj = false;
			bool bLowHealthSelect = false;
			
			// Estimate of the total distance at the start of this path: the distance already
			// travelled plus 40% of the length of pObj.nPathID. Adding startPos to it gives
			// distTrav, which is compared with the lastPlaced*Dist markers.
			float minDist = fTotDistTraveled + (pathLength[pObj.nPathID] * 0.4f);
			
			bool bBottleSelect = false;
			
			int __start_bottleCnt = 0;
			Vector3 __start_bottlePos = Vector3.zero;
			
			int __start_ballCnt = 0;
			bool bBallSelect = false;
			Vector3 __start_ballPos = Vector3.zero;
			
			int __start_healthCnt = 0;
			bool bHealthSelect = false;

			// Defaults to the hero position until a health pickup already on this path, or one
			// placed during the walk, replaces it.
			Vector3 prevhealthPos = CALVILIO_GameView.pHero.PlayerObj._curPos;
			
			closestObjNum = PIDx [l];
			
			placingDist = 0;
			
			objDetInCurPath (closestObjNum);
			
			startPos = placePos = fOffset;
			
			nextObjDist = 0;
			distance = 0;
			nextObjWidth = 0;
			nextobjNum = -1;
			ChckWthCloseObj = false;
			lastdraw = 0;
			
			bool startsChecking = false;
			
			// The hero's distance to the two results of findPos decides the scan direction: when
			// the second (argument pointCount) is nearer, the path is walked backward from its far
			// end.
			Vector3 strtPnt = findPos (closestObjNum, 0, 0);
			Vector3 endPnt = findPos (closestObjNum, pointCount[closestObjNum], 0);

			if(Vector3.Distance(CALVILIO_GameView.pHero.PlayerObj._curPos, strtPnt) > Vector3.Distance(CALVILIO_GameView.pHero.PlayerObj._curPos, endPnt))
			{
				startsChecking = true;
				
				//First time Jump_Position From end
				startPos = placePos = pathLength [closestObjNum] - fOffset;
			}
			else
			{
				startsChecking = false;
			}

			// With probability nValfrStaticObjEnablingInPath out of 100, both the minimum object
			// gap and the random offset on this path shrink to 75%, packing objects closer.
			float ObjEnablingInPath = 1f;	
			if(CALVILIO_GameView.RandomValueGen_Obj (0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo") < CALVILIO_Constants.nValfrStaticObjEnablingInPath)
			{
				ObjEnablingInPath = 0.75f;
			}
			
			// Seeds the per-path counters and last positions from objects already on this path.
			// Walking forward, the list is read front to back so the last matching entry sets the
			// position; walking backward, it is read back to front so the first matching entry
			// wins.
			if (!startsChecking) 
			{
				// objType 6 counts as a bottle and objType 4 as a ball; anything else is checked
				// for the health ids 901 and 902.
				for (int i = 0; i < pObj.objFrDraw.Count; i++) 
				{
					if (closestObjNum == pObj.objFrDraw [i].nPathId) 
					{
						if (pObj.objFrDraw[i].objType == 6)
						{
							__start_bottlePos = pObj.objFrDraw[i].ObjPos;
							
							__start_bottleCnt++;
						}
						else
						{
							if (pObj.objFrDraw[i].objType == 4)
							{
								__start_ballPos = pObj.objFrDraw[i].ObjPos;
								
								__start_ballCnt++;
							}
							else
							{
								if (pObj.objFrDraw[i].objID == 901)
								{
									prevhealthPos = pObj.objFrDraw[i].ObjPos;
									
									__start_healthCnt++;
									
									DistFromPrevHealth = SmallHealthDist;
									
									prevPlacedHealthID = 901;
								}
								else
								{
									if (pObj.objFrDraw[i].objID == 902)
									{
										prevhealthPos = pObj.objFrDraw[i].ObjPos;
										
										__start_healthCnt++;
										DistFromPrevHealth = NormHealthDist;
										
										prevPlacedHealthID = 902;
									}
								}
							}
						}
					}
				}
				// Health pickups are stored in splPowersObj_PlacedDetails rather than objFrDraw,
				// so both lists must be read to find health already on this path.
				for(int pobjCount = 0; pobjCount < pObj.splPowersObj_PlacedDetails.Count; pobjCount++)
				{
					if(closestObjNum == pObj.splPowersObj_PlacedDetails[pobjCount].nPathId)
					{
						if(pObj.splPowersObj_PlacedDetails[pobjCount].objID == 901)
						{
							prevhealthPos = pObj.splPowersObj_PlacedDetails[pobjCount].ObjPos;
							__start_healthCnt ++;
							DistFromPrevHealth = SmallHealthDist;

							prevPlacedHealthID = 901;
						}
						else if(pObj.splPowersObj_PlacedDetails[pobjCount].objID == 902)
						{
							prevhealthPos = pObj.splPowersObj_PlacedDetails[pobjCount].ObjPos;
							__start_healthCnt ++;
							DistFromPrevHealth = NormHealthDist;

							prevPlacedHealthID = 902;
						}
					}
				}
			}
			else
			{
				// Same scan as the forward case with the list order reversed.
				for (int i = pObj.objFrDraw.Count - 1; i >= 0; i--) 
				{
					if (closestObjNum == pObj.objFrDraw [i].nPathId) 
					{
						if (pObj.objFrDraw[i].objType == 6)
						{
							__start_bottlePos = pObj.objFrDraw[i].ObjPos;
							
							__start_bottleCnt++;
						}
						else
						{
							if (pObj.objFrDraw[i].objType == 4)
							{
								__start_ballPos = pObj.objFrDraw[i].ObjPos;
								
								__start_ballCnt++;
							}
							else
							{
								if (pObj.objFrDraw[i].objID == 901)
								{
									prevhealthPos = pObj.objFrDraw[i].ObjPos;
									
									__start_healthCnt++;
									DistFromPrevHealth = SmallHealthDist;

									prevPlacedHealthID = 901;
								}
								else
								{
									if (pObj.objFrDraw[i].objID == 902)
									{
										prevhealthPos = pObj.objFrDraw[i].ObjPos;
										
										__start_healthCnt++;
										DistFromPrevHealth = NormHealthDist;

										prevPlacedHealthID = 902;
									}
								}
							}
						}
					}
				}

				for(int pobjCount = pObj.splPowersObj_PlacedDetails.Count - 1; pobjCount >= 0; pobjCount--)
				{
					if(closestObjNum == pObj.splPowersObj_PlacedDetails[pobjCount].nPathId)
					{
						if(pObj.splPowersObj_PlacedDetails[pobjCount].objID == 901)
						{
							prevhealthPos = pObj.splPowersObj_PlacedDetails[pobjCount].ObjPos;
							__start_healthCnt ++;
							DistFromPrevHealth = SmallHealthDist;

							prevPlacedHealthID = 901;
						}
						else if(pObj.splPowersObj_PlacedDetails[pobjCount].objID == 902)
						{
							prevhealthPos = pObj.splPowersObj_PlacedDetails[pobjCount].ObjPos;
							__start_healthCnt ++;
							DistFromPrevHealth = NormHealthDist;

							prevPlacedHealthID = 902;
						}
					}
				}
			}
			
			// Caps the backward walk at 101 steps; the forward walk has no such cap and ends only
			// when startPos reaches pathLength - fOffset.
			int loopCount = 0;

			// Forward: runs while startPos is short of the far margin. Backward: runs while
			// startPos lies between fOffset and pathLength - fOffset.
			while((startsChecking == false && startPos < pathLength [closestObjNum] - fOffset) || 
			      (startsChecking == true && (startPos > fOffset && startPos <= pathLength [closestObjNum] - fOffset && loopCount <= 100)))
			{
				loopCount++;

				objectsList.Clear();

				// Every step advances by one unit before anything else, so a `continue` further
				// down still makes progress.
				if(startsChecking)
				{
					startPos--;
				}
				else
				{
					startPos++;
				}

				// World position of the current step, used for distance checks against pickups
				// already on this path.
				Vector3 sDist1 = findPos(closestObjNum, startPos, 0);

				// In the forward case this is the estimated total distance at this step; the
				// low-health test just below always uses this forward form.
				float distTrav = minDist + startPos;

				// Low health overrides the normal spacing: with no health yet on this path, the
				// gap since lastPlacedHealthDist is tested against the low-health spacing of the
				// kind placed last; with health already on the path, the straight-line distance to
				// the last one must exceed the spacing times (count + 1).
				if(isHealthPlacing && CALVILIO_GameView.nHealth_hero <= 0.23f)
				{
					if(prevPlacedHealthID == 901 && __start_healthCnt == 0 && ((distTrav - lastPlacedHealthDist) >= LowHealth_SmallHealthDistance))
					{
						bLowHealthSelect = true;
					}
					else if(__start_healthCnt > 0 && (Vector3.Distance(prevhealthPos, sDist1) >= LowHealth_SmallHealthDistance * (__start_healthCnt + 1)))
					{
						bLowHealthSelect = true;
					}
					else
					{
						// Reached only when the small-health tests fail; it repeats them with the
						// normal-health spacing.
						if(prevPlacedHealthID == 902 && __start_healthCnt == 0 && ((distTrav - lastPlacedHealthDist) >= LowHealth_NormalHealthDistance))
						{
							bLowHealthSelect = true;
						}
						else if(__start_healthCnt > 0 && (Vector3.Distance(prevhealthPos, sDist1) >= LowHealth_NormalHealthDistance * (__start_healthCnt + 1)))
						{
							bLowHealthSelect = true;
						}
					}
				}

				// Backward walking measures the travelled distance from the far end, so the step
				// at pathLength - 10 counts as 10 units into the path.
				if(startsChecking)
				{
					distTrav = minDist + (pathLength [closestObjNum] - startPos);
				}
				
				// && binds tighter than ||, so this reads as (not low health and no ball on the
				// path and too close to the last placed ball) or (a ball on the path within 30% of
				// BallDistance); either case puts the indices 53 to 56 into objectsList.
				if (!bLowHealthSelect && (__start_ballCnt == 0 && (distTrav - lastPlacedBallDist) < BallDistance * 0.3) || (__start_ballCnt > 0 && Vector3.Distance(__start_ballPos, sDist1) < BallDistance * 0.3))
				{
					objectsList.Add (53);
					objectsList.Add (54);
					objectsList.Add (55);
					objectsList.Add (56);
				}
				else
				{
					// Same grouping: a ball is selected when the full spacing has passed since the
					// last placement, or since the last ball on this path; isBallPlacing and the
					// low-health check only guard the first case.
					if(!bLowHealthSelect && (isBallPlacing != false && __start_ballCnt == 0 && (distTrav - lastPlacedBallDist) >= BallDistance) || (__start_ballCnt > 0 && (Vector3.Distance(__start_ballPos, sDist1) >= BallDistance)))
					{
						bBallSelect = true;
					}
				}
				
				// Bottle counterpart of the ball test, adding index 57 to objectsList when a
				// bottle is too close.
				if (!bLowHealthSelect && (__start_bottleCnt == 0 && (distTrav - lastPlacedBottleDist) < BottleDistance * 0.3) || (__start_bottleCnt > 0 && Vector3.Distance(__start_bottlePos, sDist1) < BottleDistance * 0.3))
				{
					objectsList.Add(57);
				}
				else
				{
					if(!bLowHealthSelect && (isBottlePlacing != false && __start_bottleCnt == 0 && (distTrav - lastPlacedBottleDist) >= BottleDistance) || (__start_bottleCnt > 0 && (Vector3.Distance(__start_bottlePos, sDist1) >= BottleDistance)))
					{
						bBottleSelect = true;
					}
				}

				// The too-close branch for health is empty, so it only stops bHealthSelect from
				// being set at this step.
				if (!bLowHealthSelect && (__start_healthCnt == 0 && (distTrav - lastPlacedHealthDist) < DistFromPrevHealth * 0.3) || (__start_healthCnt > 0 && Vector3.Distance(prevhealthPos, sDist1) < DistFromPrevHealth * 0.3))
				{
				}
				else
				{
					// Normal health selection also needs hero health above 0.23, which keeps it
					// apart from the low-health path above.
					if(!bLowHealthSelect && (isHealthPlacing != false && CALVILIO_GameView.nHealth_hero > 0.23f && __start_healthCnt == 0 && (distTrav - lastPlacedHealthDist) >= DistFromPrevHealth) || (__start_healthCnt > 0 && (Vector3.Distance(prevhealthPos, sDist1) >= DistFromPrevHealth)))
					{
						bHealthSelect = true;
					}
				}
				
				// When two pickup kinds are due at once, the one with the smaller spacing ×
				// (placed count + 1) wins, so the kind furthest behind its schedule goes first.
				// Example: balls 50 × 3 = 150 against bottles 60 × 2 = 120 gives the bottle; ties
				// between bottle and ball go to the bottle.
				if (bBottleSelect && bBallSelect && !bHealthSelect)
				{
					double BallMinDist = BallDistance * (totalPlacedBallCount + 1);
					double BottleMinDist = BottleDistance * (totalPlacedBottleCount + 1);
					
					if(BottleMinDist > BallMinDist)
					{
						bBottleSelect = false;
						bBallSelect = true;
					}
					else
					{
						bBottleSelect = true;
						bBallSelect = false;
					}
				}
				else if(bBottleSelect && bHealthSelect && !bBallSelect)
				{
					// The health total adds the small and normal schedules together, so health
					// wins a tie only when it is strictly lower.
					double HealthMinDist = NormHealthDist * (totalPlacedNormalHealthCount + 1) + SmallHealthDist * (totalPlacedSmallHealthCount + 1);
					double BottleMinDist = BottleDistance * (totalPlacedBottleCount + 1);

					if(BottleMinDist > HealthMinDist)
					{
						bBottleSelect = false;
						bHealthSelect = true;
					}
					else
					{
						bBottleSelect = true;
						bHealthSelect = false;
					}
				}
				else if(bBallSelect && bHealthSelect && !bBottleSelect)
				{
					double HealthMinDist = NormHealthDist * (totalPlacedNormalHealthCount + 1) + SmallHealthDist * (totalPlacedSmallHealthCount + 1);
					double BallMinDist = BallDistance * (totalPlacedBallCount + 1);

					if(BallMinDist > HealthMinDist)
					{
						bBallSelect = false;
						bHealthSelect = true;
					}
					else
					{
						bBallSelect = true;
						bHealthSelect = false;
					}
				}
				else if(bBallSelect)
				{
					// All three due: the ball wins if its total is lowest or tied, then the
					// bottle, and health only when it is strictly lowest; one of the three
					// branches always matches.
					if(bHealthSelect)
					{
						if(bBottleSelect)
						{
							double HealthMinDist = NormHealthDist * (totalPlacedNormalHealthCount + 1) + SmallHealthDist * (totalPlacedSmallHealthCount + 1);
							double BottleMinDist = BottleDistance * (totalPlacedBottleCount + 1);
							double BallMinDist = BallDistance * (totalPlacedBallCount + 1);
							
							if(BallMinDist <= HealthMinDist && BallMinDist <= BottleMinDist)
							{
								bBallSelect = true;
								bHealthSelect = false;
								bBottleSelect = false;
							}
							else if(BottleMinDist <= HealthMinDist && BottleMinDist <= BallMinDist)
							{
								bBallSelect = false;
								bHealthSelect = false;
								bBottleSelect = true;
							}
							else if(BottleMinDist >= HealthMinDist && BallMinDist >= HealthMinDist)
							{
								bBallSelect = false;
								bHealthSelect = true;
								bBottleSelect = false;
							}
						}
					}
				}
				
				// Only one kind is recorded per step, in the order ball, bottle, health, and only
				// for the first three paths in PIDx.
				if (bBallSelect)
				{
					bIsBallPlaced = true;
					
					if(l == 0)
					{
						__start_BallSelected = true;
					}
					else if(l == 1)
					{
						__middle_BallSelected = true;
					}
					else if(l == 2)
					{
						__end_BallSelected = true;
					}
				}
				else if (bBottleSelect)
				{
					bIsBottlePlaced = true;
					
					if(l == 0)
					{
						__start_bottleSelect = true;
					}
					else if(l == 1)
					{
						__middle_bottleSelect = true;
					}
					else if(l == 2)
					{
						__end_bottleSelect = true;
					}
				}
				else if (bHealthSelect || bLowHealthSelect)
				{
					bIsHealthPlaced = true;
					
					if(l == 0)
					{
						__start_HealthSelect = true;
					}
					else if(l == 1)
					{
						__middle_HealthSelect = true;
					}
					else if(l == 2)
					{
						__end_HealthSelect = true;
					}
				}
				
				#region "Pattern Placing..."

				#region "Selecting patten to be placed"

				// findPatWithBallPlaced ends up true only when a pattern row is written at this
				// step; in that case no single object is placed at this step.
				bool findPatWithBallPlaced = false;
				// A pattern is not tried in multiplayer, when any pickup is due, or when the
				// mode-specific roll passes (above 75 in mode 0, above 30 for mission types 1 and
				// 2). Because of short-circuiting, how many RandomValueGen_Obj calls happen here
				// depends on the earlier terms, so reordering them changes the number of draws per
				// step.
				if((CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode || bLowHealthSelect || bBottleSelect || bBallSelect) ||
				   ((CALVILIO_GameView.pHero.nGameMode == 0 && (CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo") > 75)) ||
					(CALVILIO_GameView.pHero.nGameMode == 1 && CALVILIO_GameView.pHero.pMissionData.nMissionType == 1 && (CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo") > 30)) ||
					(CALVILIO_GameView.pHero.pMissionData.nMissionType == 2 && (CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo") > 30))))
				{
					findPatWithBallPlaced = false;
				}
				else
				{
					// A further roll below nDynamicObj_PlacingProb is needed before a pattern is
					// chosen.
					if(CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo") < CALVILIO_Constants.nDynamicObj_PlacingProb)
					{
						int nPatternSelected = patternIDselectionMethod(CALVILIO_Constants.nDynamicObj_PlacingProb, closestObjNum);

						// Pattern parameter 3 is the pattern's total width and parameter 4 the gap
						// before it; 3 more units are added to that gap.
						int selectedPattern_totalWidth = pCALVILIO_PatternDataLoading.nPatternParams[nPatternSelected][3];
						// Forward example: startPos 40, gap 5, width 20 gives a start of 48 and an
						// end of 68; the collision check then covers 48 to 76, and scanning
						// resumes at 76.
						int selectedPattern_minDist = (int) startPos + pCALVILIO_PatternDataLoading.nPatternParams[nPatternSelected][4] + 3;

						// Backward, the pattern extends toward the path start, so both ends are
						// subtracted and the end value is below the start value.
						if(startsChecking)
						{
							selectedPattern_minDist = (int) startPos - pCALVILIO_PatternDataLoading.nPatternParams[nPatternSelected][4] - 3;
						}

						int selectedPattern_maxDist = selectedPattern_minDist + selectedPattern_totalWidth;

						if(startsChecking)
						{
							selectedPattern_maxDist = selectedPattern_minDist - selectedPattern_totalWidth;
						}
						
						if(!startsChecking)
						{
							// The row is written only while the table has fewer than 10 rows, the
							// pattern ends before the far margin, and no object already on the
							// path overlaps the span including the trailing gap.
							if(nPatternPlacedCount < nPatternPlacementDetails.GetLength(0) && selectedPattern_maxDist < (pathLength[closestObjNum] - fOffset) && !isSelectedPatternColllidedWithAlreadyPlacedObjects(closestObjNum, selectedPattern_minDist, selectedPattern_maxDist + pCALVILIO_PatternDataLoading.nPatternParams[nPatternSelected][4] + 3f, startsChecking))
							{
								// Columns 0 to 4 of the row: path index, pattern index, total
								// width, start distance and end distance.
								nPatternPlacementDetails[nPatternPlacedCount, 0] = closestObjNum;
								nPatternPlacementDetails[nPatternPlacedCount, 1] = nPatternSelected;
								nPatternPlacementDetails[nPatternPlacedCount, 2] = selectedPattern_totalWidth;
								nPatternPlacementDetails[nPatternPlacedCount, 3] = selectedPattern_minDist;
								nPatternPlacementDetails[nPatternPlacedCount, 4] = selectedPattern_maxDist;

								bool _start_bottleSelect, _start_BallSelected, _start_HealthSelect;

								_start_bottleSelect = false;
								_start_BallSelected = false;
								_start_HealthSelect = false;

								// A pickup may ride along with the pattern only when its gap is
								// between 80% and 100% of its full spacing and none of that kind
								// is on this path yet; health checks the whole-call total instead
								// of a per-path count.
								if(isBallPlacing && __start_ballCnt == 0 && (distTrav - lastPlacedBallDist) >= (BallDistance * 0.8) && (distTrav - lastPlacedBallDist) <= BallDistance) 
								{
									_start_BallSelected = true;
								}							
								
								if(isBottlePlacing && __start_bottleCnt == 0 && (distTrav - lastPlacedBottleDist) >= (BottleDistance * 0.8) && (distTrav - lastPlacedBottleDist) <= BottleDistance) 
								{
									_start_bottleSelect = true;
								}
								
								if(isHealthPlacing && totalPlacedHealthCount == 0 && (distTrav - lastPlacedHealthDist) >= (DistFromPrevHealth * 0.8) && (distTrav - lastPlacedHealthDist) <= DistFromPrevHealth)
								{
									_start_HealthSelect = true;
								}
								
								// Same lowest-schedule rule as for single pickups, but as an
								// else-if chain; when both bottle and ball are due, health keeps
								// its flag, yet the assignment below tries bottle and ball first.
								if (_start_bottleSelect && _start_BallSelected)
								{
									double BallMinDist = BallDistance * (totalPlacedBallCount + 1);
									double BottleMinDist = BottleDistance * (totalPlacedBottleCount + 1);
									
									if(BottleMinDist > BallMinDist)
									{
										_start_bottleSelect = false;
										_start_BallSelected = true;
									}
									else
									{
										_start_bottleSelect = true;
										_start_BallSelected = false;
									}
								}
								else if(_start_bottleSelect && _start_HealthSelect)
								{
									double HealthMinDist = NormHealthDist * (totalPlacedNormalHealthCount + 1) + SmallHealthDist * (totalPlacedSmallHealthCount + 1);
									double BottleMinDist = BottleDistance * (totalPlacedBottleCount + 1);
									
									if(BottleMinDist > HealthMinDist)
									{
										_start_bottleSelect = false;
										_start_HealthSelect = true;
									}
									else
									{
										_start_bottleSelect = true;
										_start_HealthSelect = false;
									}
								}
								else if(_start_BallSelected && _start_HealthSelect)
								{
									double HealthMinDist = NormHealthDist * (totalPlacedNormalHealthCount + 1) + SmallHealthDist * (totalPlacedSmallHealthCount + 1);
									double BallMinDist = BallDistance * (totalPlacedBallCount + 1);
									
									if(BallMinDist > HealthMinDist)
									{
										_start_BallSelected = false;
										_start_HealthSelect = true;
									}
									else
									{
										_start_BallSelected = true;
										_start_HealthSelect = false;
									}
								}
								else if(_start_BallSelected)
								{
									if(_start_HealthSelect)
									{
										if(_start_bottleSelect)
										{
											double HealthMinDist = NormHealthDist * (totalPlacedNormalHealthCount + 1) + SmallHealthDist * (totalPlacedSmallHealthCount + 1);
											double BottleMinDist = BottleDistance * (totalPlacedBottleCount + 1);
											double BallMinDist = BallDistance * (totalPlacedBallCount + 1);
											
											if(BallMinDist <= HealthMinDist && BallMinDist <= BottleMinDist)
											{
												_start_BallSelected = true;
												_start_HealthSelect = false;
												_start_bottleSelect = false;
											}
											else if(BottleMinDist <= HealthMinDist && BottleMinDist <= BallMinDist)
											{
												_start_BallSelected = false;
												_start_HealthSelect = false;
												_start_bottleSelect = true;
											}
											else if(BottleMinDist >= HealthMinDist && BallMinDist >= HealthMinDist)
											{
												_start_BallSelected = false;
												_start_HealthSelect = true;
												_start_bottleSelect = false;
											}
										}
									}
								}

								// Only the first still-set flag is written into column 5, in the
								// order bottle, ball, health; the counters are bumped as if the
								// pickup had already been placed.
								if(_start_bottleSelect)
								{
									nPatternPlacementDetails[nPatternPlacedCount, 5] = 700;
									nPatternPlacementDetails[nPatternPlacedCount, 6] = (int) distTrav;
									nPatternPlacementDetails[nPatternPlacedCount, 7] = (int) lastPlacedBottleDist;
									
									bBottleSelect = false;
									
									__start_bottleCnt++;
									totalPlacedBottleCount++;

									if(l == 0)
									{
										__start_bottlePlaced = true;
									}
									else if(l == 1)
									{
										__middle_bottlePlaced = true;
									}
									else if(l == 2)
									{
										__end_bottlePlaced = true;
									}

									// Position is not recomputed for patterns; it still holds the
									// value from the most recent single placement in this call, or
									// Vector3.zero if there has been none.
									__start_bottlePos = Position;
								}
								else if(_start_BallSelected)
								{
									nPatternPlacementDetails[nPatternPlacedCount, 5] = 502;
									nPatternPlacementDetails[nPatternPlacedCount, 6] = (int) distTrav;
									nPatternPlacementDetails[nPatternPlacedCount, 7] = (int) lastPlacedBallDist;
									
									bBallSelect = false;
									
									__start_ballCnt++;
									totalPlacedBallCount++;
									
									if(l == 0)
									{
										__start_ballPlaced = true;
									}
									else if(l == 1)
									{
										__middle_ballPlaced = true;
									}
									else if(l == 2)
									{
										__end_ballPlaced = true;
									}
									__start_ballPos = Position;
								}
								else if(_start_HealthSelect)
								{
									nPatternPlacementDetails[nPatternPlacedCount, 5] = healthId;
									nPatternPlacementDetails[nPatternPlacedCount, 6] = (int) distTrav;
									nPatternPlacementDetails[nPatternPlacedCount, 7] = (int) lastPlacedHealthDist;
									
									bHealthSelect = false;
									
									__start_healthCnt++;
									
									totalPlacedHealthCount++;
									
									if(nPatternPlacementDetails[nPatternPlacedCount, 5] == 901)
									{
										totalPlacedSmallHealthCount ++;
									}
									else if(nPatternPlacementDetails[nPatternPlacedCount, 5] == 902)
									{
										totalPlacedNormalHealthCount ++;
									}
									
									if(l == 0)
									{
										__start_healthPlaced = true;
									}
									else if(l == 1)
									{
										__middle_healthPlaced = true;
									}
									else if(l == 2)
									{
										__end_healthPlaced = true;
									}
									
									prevhealthPos = Position;
								}
								else
								{
									// A 0 in column 5 means the pattern carries no pickup.
									nPatternPlacementDetails[nPatternPlacedCount, 5] = 0;
								}
								
								// The row is committed and scanning resumes just past the
								// pattern's trailing gap, so objects are not placed inside it.
								nPatternPlacedCount++;

								findPatWithBallPlaced = true;

								placePos = startPos = selectedPattern_maxDist + pCALVILIO_PatternDataLoading.nPatternParams[nPatternSelected][4] + 3f;
							}
						}
						else
						{
							// Backward counterpart: the end must lie between fOffset and
							// pathLength, and the collision span runs from the start down to the
							// end minus the gap.
							if(nPatternPlacedCount < nPatternPlacementDetails.GetLength(0) && selectedPattern_maxDist > fOffset && selectedPattern_maxDist < pathLength[closestObjNum] && !isSelectedPatternColllidedWithAlreadyPlacedObjects(closestObjNum, selectedPattern_minDist, selectedPattern_maxDist - pCALVILIO_PatternDataLoading.nPatternParams[nPatternSelected][4] - 3f, startsChecking))
							{
								nPatternPlacementDetails[nPatternPlacedCount, 0] = closestObjNum;
								nPatternPlacementDetails[nPatternPlacedCount, 1] = nPatternSelected;
								nPatternPlacementDetails[nPatternPlacedCount, 2] = selectedPattern_totalWidth;
								nPatternPlacementDetails[nPatternPlacedCount, 3] = selectedPattern_minDist;
								nPatternPlacementDetails[nPatternPlacedCount, 4] = selectedPattern_maxDist;
								
								bool _start_bottleSelect, _start_BallSelected, _start_HealthSelect;
								
								_start_bottleSelect = false;
								_start_BallSelected = false;
								_start_HealthSelect = false;

								if(isBallPlacing && __start_ballCnt == 0 && (distTrav - lastPlacedBallDist) >= (BallDistance * 0.8) && (distTrav - lastPlacedBallDist) <= BallDistance) 
								{
									_start_BallSelected = true;
								}							
								
								if(isBottlePlacing && __start_bottleCnt == 0 && (distTrav - lastPlacedBottleDist) >= (BottleDistance * 0.8) && (distTrav - lastPlacedBottleDist) <= BottleDistance) 
								{
									_start_bottleSelect = true;
								}
								
								if(isHealthPlacing && totalPlacedHealthCount == 0 && (distTrav - lastPlacedHealthDist) >= (DistFromPrevHealth * 0.8) && (distTrav - lastPlacedHealthDist) <= DistFromPrevHealth) 
								{
									_start_HealthSelect = true;
								}
								
								if (_start_bottleSelect && _start_BallSelected)
								{
									double BallMinDist = BallDistance * (totalPlacedBallCount + 1);
									double BottleMinDist = BottleDistance * (totalPlacedBottleCount + 1);
									
									if(BottleMinDist > BallMinDist)
									{
										_start_bottleSelect = false;
										_start_BallSelected = true;
									}
									else
									{
										_start_bottleSelect = true;
										_start_BallSelected = false;
									}
								}
								else if(_start_bottleSelect && _start_HealthSelect)
								{
									double HealthMinDist = NormHealthDist * (totalPlacedNormalHealthCount + 1) + SmallHealthDist * (totalPlacedSmallHealthCount + 1);
									double BottleMinDist = BottleDistance * (totalPlacedBottleCount + 1);
									
									if(BottleMinDist > HealthMinDist)
									{
										_start_bottleSelect = false;
										_start_HealthSelect = true;
									}
									else
									{
										_start_bottleSelect = true;
										_start_HealthSelect = false;
									}
								}
								else if(_start_BallSelected && _start_HealthSelect)
								{
									double HealthMinDist = NormHealthDist * (totalPlacedNormalHealthCount + 1) + SmallHealthDist * (totalPlacedSmallHealthCount + 1);
									double BallMinDist = BallDistance * (totalPlacedBallCount + 1);
									
									if(BallMinDist > HealthMinDist)
									{
										_start_BallSelected = false;
										_start_HealthSelect = true;
									}
									else
									{
										_start_BallSelected = true;
										_start_HealthSelect = false;
									}
								}
								else if(_start_BallSelected)
								{
									if(_start_HealthSelect)
									{
										if(_start_bottleSelect)
										{
											double HealthMinDist = NormHealthDist * (totalPlacedNormalHealthCount + 1) + SmallHealthDist * (totalPlacedSmallHealthCount + 1);
											double BottleMinDist = BottleDistance * (totalPlacedBottleCount + 1);
											double BallMinDist = BallDistance * (totalPlacedBallCount + 1);
											
											if(BallMinDist <= HealthMinDist && BallMinDist <= BottleMinDist)
											{
												_start_BallSelected = true;
												_start_HealthSelect = false;
												_start_bottleSelect = false;
											}
											else if(BottleMinDist <= HealthMinDist && BottleMinDist <= BallMinDist)
											{
												_start_BallSelected = false;
												_start_HealthSelect = false;
												_start_bottleSelect = true;
											}
											else if(BottleMinDist >= HealthMinDist && BallMinDist >= HealthMinDist)
											{
												_start_BallSelected = false;
												_start_HealthSelect = true;
												_start_bottleSelect = false;
											}
										}
									}
								}
								
								if(_start_bottleSelect)
								{
									nPatternPlacementDetails[nPatternPlacedCount, 5] = 700;
									nPatternPlacementDetails[nPatternPlacedCount, 6] = (int) distTrav;
									nPatternPlacementDetails[nPatternPlacedCount, 7] = (int) lastPlacedBottleDist;
									
									bBottleSelect = false;
									
									__start_bottleCnt++;
									totalPlacedBottleCount++;
									
									if(l == 0)
									{
										__start_bottlePlaced = true;
									}
									else if(l == 1)
									{
										__middle_bottlePlaced = true;
									}
									else if(l == 2)
									{
										__end_bottlePlaced = true;
									}
									__start_bottlePos = Position;
								}
								else if(_start_BallSelected)
								{
									nPatternPlacementDetails[nPatternPlacedCount, 5] = 502;
									nPatternPlacementDetails[nPatternPlacedCount, 6] = (int) distTrav;
									nPatternPlacementDetails[nPatternPlacedCount, 7] = (int) lastPlacedBallDist;
									
									bBallSelect = false;
									
									__start_ballCnt++;
									totalPlacedBallCount++;
									
									if(l == 0)
									{
										__start_ballPlaced = true;
									}
									else if(l == 1)
									{
										__middle_ballPlaced = true;
									}
									else if(l == 2)
									{
										__end_ballPlaced = true;
									}
									__start_ballPos = Position;
								}
								else if(_start_HealthSelect)
								{
									nPatternPlacementDetails[nPatternPlacedCount, 5] = healthId;
									nPatternPlacementDetails[nPatternPlacedCount, 6] = (int) distTrav;
									nPatternPlacementDetails[nPatternPlacedCount, 7] = (int) lastPlacedHealthDist;
									
									bHealthSelect = false;
									
									__start_healthCnt++;
									
									totalPlacedHealthCount++;
									
									if(nPatternPlacementDetails[nPatternPlacedCount, 5] == 901)
									{
										totalPlacedSmallHealthCount ++;
									}
									else if(nPatternPlacementDetails[nPatternPlacedCount, 5] == 902)
									{
										totalPlacedNormalHealthCount ++;
									}
									
									if(l == 0)
									{
										__start_healthPlaced = true;
									}
									else if(l == 1)
									{
										__middle_healthPlaced = true;
									}
									else if(l == 2)
									{
										__end_healthPlaced = true;
									}
									
									prevhealthPos = Position;
								}
								else
								{
									nPatternPlacementDetails[nPatternPlacedCount, 5] = 0;
								}
								
								nPatternPlacedCount++;
								
								findPatWithBallPlaced = true;
								
								// Scanning resumes below the pattern's far end, minus the gap and
								// the 3-unit margin.
								placePos = startPos = selectedPattern_maxDist - pCALVILIO_PatternDataLoading.nPatternParams[nPatternSelected][4] - 3f;
							}
						}
					}
				}

				#endregion

				// In mode 1, mission id 4, or a third or later retry of mission types 1 and 2,
				// always falls through to single-object placement, even when a pattern row was
				// just written at this step.
				if(CALVILIO_GameView.pHero.nGameMode == 1)
				{
					if(CALVILIO_GameView.pHero.nMissionID == 4 || ((CALVILIO_GameView.pHero.pMissionData.nRetryCount >= 3) &&
					                                          (CALVILIO_GameView.pHero.pMissionData.nMissionType == 1 || CALVILIO_GameView.pHero.pMissionData.nMissionType == 2)))
					{
						findPatWithBallPlaced = false;
					}
				}

				if(!findPatWithBallPlaced)
				{
					int placingObjType = -1;

					// The chosen pickup decides the data-table index: 68 for health id 901, 69 for
					// 902, 55 for a ball and 57 for a bottle; otherwise DynObjSeletion picks one
					// from objectsList.
					if(bHealthSelect || bLowHealthSelect)
					{
						if(healthId == 901)
						{
							placingObjType = 68;
						}
						else
						{
							placingObjType = 69;
						}
					}
					else if(bBallSelect)
					{
						placingObjType = 55;
					}
					else if(bBottleSelect)
					{
						placingObjType = 57;
					}
					else
					{
						placingObjType = DynObjSeletion (closestObjNum, objectsList);
					}
					
					// -1 means nothing to place at this step; the loop moves on to the next step.
					if(placingObjType == -1)
					{
						continue;
					}
					
					// Each data entry holds '~'-separated fields: id, type, subType, image name,
					// then width, height, two distances and cd, with field 9 last.
					string dataList = CALVILIO_FileReading.data [placingObjType];

					string[] strZ = dataList.Split('~');

					id = int.Parse (strZ [0]);
					type = int.Parse (strZ [1]);
					subType = int.Parse (strZ [2]);
					imagename = strZ [3];
					// Invariant culture makes '.' the decimal separator whatever the device locale
					// is.
					w = float.Parse (strZ [4], CultureInfo.InvariantCulture);
					h = float.Parse (strZ [5], CultureInfo.InvariantCulture);
					ad = float.Parse (strZ [6], CultureInfo.InvariantCulture);
					od = float.Parse (strZ [7], CultureInfo.InvariantCulture);
					cd = float.Parse (strZ [8], CultureInfo.InvariantCulture);
					
					VehicleCrossedCurPth = false;
					VehicleDestPthTravRev = false;
					
					boolSPOutter = Time.timeSinceLevelLoad;
					boolSPTopBottom = float.Parse (strZ [9], CultureInfo.InvariantCulture);
					
					// Two balls or two bottles in a row get a wider gap that grows with the count
					// on this path; with BallDistance 50 and one ball already placed, cd = 50 ×
					// 0.3 × 2 = 30.
					if ((lastdraw == 4) && (subType == 4)) 
					{
						cd = (float)(BallDistance * 0.3 * (__start_ballCnt + 1));
					} 
					else 
					{
						if ((lastdraw == 6) && (subType == 6)) 
						{
							cd = (float)(BottleDistance * 0.3 * (__start_bottleCnt + 1));
						}
					}

					// A ball next to a bottle (or the reverse) is placed on the side opposite the
					// previous offset further down.
					if (((lastdraw == 4) && (subType == 6)) || ((lastdraw == 6) && (subType == 4))) 
					{
						bNearDiffObj = true;
					}
					else
					{
						bNearDiffObj = false;
					}
					
					// Finds the next existing object ahead of placePos in the walking direction;
					// -1 means none, and the path margin is used as the limit instead.
					if(!startsChecking)
					{
						nextobjNum = findNxtObjIdBasedDistinFrwdPath(placePos);
					}
					else
					{
						nextobjNum = findNxtObjIdBasedDistinRevPath(placePos);
					}
					
					if (nextobjNum == -1) 
					{
						nextObjDist = pathLength [closestObjNum] - fOffset;
						
						if(startsChecking)
						{
							nextObjDist = fOffset;
						}
						
						distance = 0;
						nextObjWidth = 0;
					} 
					else 
					{
						// The next object's distance from the path start, its required clearance
						// and its width bound the space left for this placement.
						nextObjDist = pObj.obj[nextobjNum].fDistFrmStrtPnt;
						distance = pObj.obj[nextobjNum].fMinDstBwObj;
						nextObjWidth = pObj.obj[nextobjNum].fWidth;
						
						// Forward walking only: a type-3 object on a path travelled in reverse
						// after crossing has its distance flipped to pathLength of its own path
						// minus the stored distance.
						if ((pObj.obj[nextobjNum].objType == 3) && !startsChecking) 
						{
							if ((pObj.obj[nextobjNum].bVehicleCrossedCurPath == true) && (pObj.obj[nextobjNum].bVehicleDestPathTravRev == true) && !startsChecking) 
							{
								nextObjDist = pathLength [pObj.obj [nextobjNum].nPathId] - nextObjDist;
							} 
							else 
							{
								if ((pObj.obj[nextobjNum].bVehicleCrossedCurPath == true) && (pObj.obj[nextobjNum].bVehicleDestPathTravRev == true)) 
								{
									if(startsChecking) 
									{
										nextObjDist = fOffset + nextObjDist;
									}
								}
							}
						}
					}
					
					// Random extra gap between 30% and 100% of fRandValFrObjPlacing, scaled like
					// the clearance by ObjEnablingInPath.
					float RandomOffsetVal = CALVILIO_GameView.RandomValueGen_Obj ((double)(CALVILIO_Constants.fRandValFrObjPlacing * 0.3f), (double)CALVILIO_Constants.fRandValFrObjPlacing, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
					
					distance = distance * ObjEnablingInPath;
					RandomOffsetVal = RandomOffsetVal * ObjEnablingInPath;
					
					if(!startsChecking) 
					{
						// Forward example: placePos 10, cd 5, random 3 gives 18; with the next
						// object at 40, width 4 and clearance 6 the limit is 32, so the object
						// goes at 18 and placePos moves to 18 plus half its height.
						if ((placePos + cd + RandomOffsetVal) < (nextObjDist - nextObjWidth / 2f - distance))
						{
							placingDist = (placePos + cd + RandomOffsetVal);
							placePos = placingDist + (h) / 2f;
							startPos = placingDist;
							ChckWthCloseObj = true;
						} 
						else 
						{
							// No room: jump to the far edge of the next object and place nothing
							// at this step.
							placePos = (nextObjDist) + (nextObjWidth) / 2f;
							
							startPos = placePos;
							
							ChckWthCloseObj = false;
						}
					}
					else 
					{
						// Backward mirror: the candidate must stay above the next object's near
						// edge plus its clearance.
						if ((placePos - cd - RandomOffsetVal) > (nextObjDist + nextObjWidth / 2f + distance))
						{
							placingDist = (placePos - cd - RandomOffsetVal);
							placePos = placingDist - (h) / 2f;
							startPos = placingDist;
							ChckWthCloseObj = true;
						} 
						else 
						{
							placePos = (nextObjDist) - (nextObjWidth) / 2f;
							
							startPos = placePos;
							
							ChckWthCloseObj = false;
						}
					}

					// In practice, walking forward needs placingDist below the far margin and
					// walking backward needs it above fOffset, with no existing object within ±1
					// unit. A roll below nDynamicObj_PlacingProb can still admit a point the other
					// bound would allow, and each roll that is reached is one more
					// RandomValueGen_Obj call.
					if((bLowHealthSelect && ChckWthCloseObj && !startsChecking && placingDist < pathLength [closestObjNum] - fOffset && !isSelectedPatternColllidedWithAlreadyPlacedObjects (closestObjNum, placingDist - 1, placingDist + 1, startsChecking)) ||
					   (bLowHealthSelect && ChckWthCloseObj && startsChecking && placingDist > fOffset && placingDist < pathLength [closestObjNum] - fOffset && !isSelectedPatternColllidedWithAlreadyPlacedObjects (closestObjNum, placingDist - 1, placingDist + 1, startsChecking)) ||
					   (startsChecking == false && ChckWthCloseObj && placingDist < pathLength [closestObjNum] - fOffset && !isSelectedPatternColllidedWithAlreadyPlacedObjects (closestObjNum, placingDist - 1, placingDist + 1, startsChecking)) ||
					   (ChckWthCloseObj && placingDist < pathLength [closestObjNum] - fOffset && (CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo") < CALVILIO_Constants.nDynamicObj_PlacingProb) && !isSelectedPatternColllidedWithAlreadyPlacedObjects (closestObjNum, placingDist - 1, placingDist + 1, startsChecking)) || 
					   (startsChecking && ChckWthCloseObj && placingDist > fOffset && !isSelectedPatternColllidedWithAlreadyPlacedObjects (closestObjNum, placingDist - 1, placingDist + 1, startsChecking)) ||
					   (ChckWthCloseObj && placingDist > fOffset && (CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo") < CALVILIO_Constants.nDynamicObj_PlacingProb) && !isSelectedPatternColllidedWithAlreadyPlacedObjects (closestObjNum, placingDist - 1, placingDist + 1, startsChecking))) 
					{
						// Marks the selected pickup as placed for its PIDx slot so it is not added
						// to the didntPlaced lists at the end.
						if (bBallSelect)
						{
							if(l == 0)
							{
								__start_ballPlaced = true;
							}
							else if(l == 1)
							{
								__middle_ballPlaced = true;
							}
							else if(l == 2)
							{
								__end_ballPlaced = true;
							}
							
							bBallSelect = false;
						}
						else if (bBottleSelect)
						{
							if(l == 0)
							{
								__start_bottlePlaced = true;
							}
							else if(l == 1)
							{
								__middle_bottlePlaced = true;
							}
							else if(l == 2)
							{
								__end_bottlePlaced = true;
							}
							
							bBottleSelect = false;
						}
						else if (bHealthSelect || bLowHealthSelect)
						{
							if(l == 0)
							{
								__start_healthPlaced = true;
							}
							else if(l == 1)
							{
								__middle_healthPlaced = true;
							}
							else if(l == 2)
							{
								__end_healthPlaced = true;
							}
						}
						
						// Health counters follow the data index: 68 counts as small health and 69
						// as normal health.
						if(placingObjType == 68 || placingObjType == 69)
						{
							__start_healthCnt++;
							totalPlacedHealthCount++;

							if(placingObjType == 68)
							{
								totalPlacedSmallHealthCount++;
							}
							else if(placingObjType == 69)
							{
								totalPlacedNormalHealthCount++;
							}
						}
						
						if(placingObjType == 68 || placingObjType == 69)
						{
							if(bLowHealthSelect)
							{
								bLowHealthSelect = false;
							}

							// Health sits at one of three lateral offsets (left, centre, right by
							// fTotalOffsetDeviation), adjusted by offset_Adjustment_fr_Splpowers
							// before the position is taken.
							float[] AdOffsetValues = {-fTotalOffsetDeviation, 0, fTotalOffsetDeviation};
							objOffset = AdOffsetValues[CALVILIO_GameView.RandomValueGen_Obj(0, AdOffsetValues.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo")];
							objOffset = offset_Adjustment_fr_Splpowers(objOffset, closestObjNum, placingDist);
	    					Position = findPos (closestObjNum, placingDist, objOffset);
	    					prevhealthPos = Position;
	    					Rotation = findRotation(posFrFndngRot, prevPosFrFndngRot);

							// Health goes into splPowersObj_PlacedDetails, which the per-path scan
							// at the top of the loop reads back.
							pObj.splPowersObj_PlacedDetails.Add (new CALVILIO_ObjInfo (id, closestObjNum, placingDist, objOffset, Position, Rotation, type, subType, imagename, w, h, ad, od, VehicleCrossedCurPth, boolSPOutter, boolSPTopBottom, cd, VehicleDestPthTravRev, 0d));
						}
						else
						{
							// Other objects get an offset from fndRandOffset based on sub-type and
							// width.
							objOffset = fndRandOffset (subType, w, closestObjNum);
						
							// A ball after a bottle, or the reverse, takes the negated previous
							// offset unless that offset was 0.
							if(bNearDiffObj == true)
							{
								if(prevOffset != 0)
								{
									objOffset = -prevOffset;
								}
								
								bNearDiffObj = false;
							}
							
							Position = findPos (closestObjNum, placingDist, objOffset);
						
							Rotation = findRotation(posFrFndngRot, prevPosFrFndngRot);

							// Appending here makes the object visible to the per-path scans of
							// later calls through objFrDraw.
							pObj.objFrDraw.Add (new CALVILIO_ObjInfo (id, closestObjNum, placingDist, objOffset, Position, Rotation, type, subType, imagename, w, h, ad, od, VehicleCrossedCurPth, boolSPOutter, boolSPTopBottom, cd, VehicleDestPthTravRev, 0d));
						
							if(placingObjType == 57)
							{
								__start_bottlePos = Position;
							
								__start_bottleCnt++;
								totalPlacedBottleCount++;
							}
							else if (placingObjType >= 53 && placingObjType <= 56)
							{
								// Data indices 53 to 56 all count as balls for spacing purposes.
								__start_ballPos = Position;
								
								__start_ballCnt++;
								totalPlacedBallCount++;
							}
						}

						// lastdraw and prevOffset carry this placement into the next step's cd and
						// offset decisions.
						bHealthSelect = false;
						
						lastdraw = subType;
						
						prevOffset = objOffset;
					}
				}
				#endregion
			}
		}

		// A pickup selected on a path but never placed records that path index; on the next call,
		// if currentPathIndex matches, the lastPlaced marker is pulled back. The start flags can
		// only be set when PIDx has an entry at index 0.
		if(__start_bottleSelect && !__start_bottlePlaced)
		{
			didntPlacedBottleList.Add(PIDx[0]);
		}

		// The middle and end slots also check PIDx.Count before indexing.
		if(__middle_bottleSelect && !__middle_bottlePlaced && PIDx.Count > 1)
		{
			didntPlacedBottleList.Add(PIDx[1]);
		}

		if(__end_bottleSelect && !__end_bottlePlaced && PIDx.Count > 2)
		{
			didntPlacedBottleList.Add(PIDx[2]);
		}

		if(__start_BallSelected && !__start_ballPlaced)
		{
			didntPlacedBallList.Add(PIDx[0]);
		}

		if(__middle_BallSelected && !__middle_ballPlaced && PIDx.Count > 1)
		{
			didntPlacedBallList.Add(PIDx[1]);
		}

		if(__end_BallSelected && !__end_ballPlaced && PIDx.Count > 2)
		{
			didntPlacedBallList.Add(PIDx[2]);
		}

		if(__start_HealthSelect && !__start_healthPlaced)
		{
			didntPlacedHealthList.Add(PIDx[0]);
		}

		if(__middle_HealthSelect && !__middle_healthPlaced && PIDx.Count > 1)
		{
			didntPlacedHealthList.Add(PIDx[1]);
		}

		if(__end_HealthSelect && !__end_healthPlaced && PIDx.Count > 2)
		{
			didntPlacedHealthList.Add(PIDx[2]);
		}

		// Any selection during this call, placed or not, moves the matching marker to
		// fTotDistTraveled; these markers are what the spacing tests measure from when a path has
		// no pickup of that kind yet.
		if(bIsBottlePlaced)
		{
			lastPlacedBottleDist = fTotDistTraveled;
		}
		
		if(bIsBallPlaced)
		{
			lastPlacedBallDist = fTotDistTraveled;
		}
		
		if(bIsHealthPlaced)
		{
			lastPlacedHealthDist = fTotDistTraveled;
		}
	}
}
