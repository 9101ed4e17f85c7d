/*
 * Runs object spawning along the current path in steps. CumulativeProbCalc turns the '~'-separated
 * rows in CALVILIO_FileReading.data into per-kind weight tables and totals in CALVILIO_Constants.
 * objplaceInfo runs one spawning step per call, chosen by an index. The steps share pObj's
 * placement lists, currentPathIndex and nAdjPIDs, and step 0 refreshes the adjacent path ids that
 * the later removal and selection steps read, so it has to come first in a cycle. Each object kind
 * goes through the same order: drop stale entries, choose new ones, then bring the scene objects
 * in line with the lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class CALVILIO_PathInfo
{
	/// <summary>
	/// Builds weight tables from the rows in CALVILIO_FileReading.data, split on '~'. Rows are laid
	/// out in blocks: static objects first, then dynamic, then coins, then special powers at the
	/// end. Each table row holds [row index, base prob, diff prob, weight], with weight = base *
	/// diff, and each block's weights are summed into its CALVILIO_Constants total.
	/// </summary>
	public void CumulativeProbCalc()
	{
		// The chained assignment sets all four totals to 0, so each call rebuilds the totals
		// instead of adding to the previous ones.
		CALVILIO_Constants.nSumOfProb_DynamicObj = (CALVILIO_Constants.nSumOfProb_StaticObj = (CALVILIO_Constants.nSumOfProb_CoinObj = (CALVILIO_Constants.nSumOfProb_SplPowersObj = 0)));
		CALVILIO_Constants.nNoOfStaticObj = 0;
		// num is the write row in the current table and restarts at 0 for each block, while column
		// 0 keeps the absolute data row index.
		int num = 0;
		// There is one static row per staticObj_TotalDetails entry, starting at data row 0, so
		// data must hold at least that many rows. Static rows take base and diff from fields 12
		// and 13; the other blocks use fields 10 and 11. Example: base 5 and diff 4 give weight
		// 20, which is added to nSumOfProb_StaticObj.
		for (int i = 0; i < pObj.staticObj_TotalDetails.Count; i++)
		{
			string[] array = CALVILIO_FileReading.data[i].Split(new char[1] { '~' });
			pObj.StaticObjIndexBasedProbability[num, 0] = i;
			pObj.StaticObjIndexBasedProbability[num, 1] = int.Parse(array[12]);
			pObj.StaticObjIndexBasedProbability[num, 2] = int.Parse(array[13]);
			pObj.StaticObjIndexBasedProbability[num, 3] = pObj.StaticObjIndexBasedProbability[num, 1] * pObj.StaticObjIndexBasedProbability[num, 2];
			CALVILIO_Constants.nSumOfProb_StaticObj += pObj.StaticObjIndexBasedProbability[num, 3];
			num++;
			CALVILIO_Constants.nNoOfStaticObj++;
		}
		num = 0;
		CALVILIO_Constants.nNoOfDynamicObj = 0;
		// The dynamic block starts right after the statics and runs up to and including nobjLen
		// minus the moving, energy and special-power counts. Example: nobjLen 50, 10 statics, 5
		// moving, 6 energy and 10 powers give rows 10 through 29, which is 20 dynamic rows.
		for (int j = pObj.staticObj_TotalDetails.Count; j <= CALVILIO_FileReading.nobjLen - CALVILIO_Constants.nNoOfMovingObj - CALVILIO_Constants.nNoOfEnergyItems - CALVILIO_Constants.nNoOfSplPowers; j++)
		{
			string[] array2 = CALVILIO_FileReading.data[j].Split(new char[1] { '~' });
			pObj.DynamicObjIndexBasedProbability[num, 0] = j;
			pObj.DynamicObjIndexBasedProbability[num, 1] = int.Parse(array2[10]);
			pObj.DynamicObjIndexBasedProbability[num, 2] = int.Parse(array2[11]);
			// In game mode 1 with mission type 1, the challenge item's base and diff values are
			// added to rows whose field 2 matches the inner item type: 0 matches kind 4, 1 matches
			// kind 6, 2 matches kind 0 and 3 matches kind 1. Any other inner type adds nothing.
			// The boost comes before the product, so base 3+2 and diff 4+1 give 25 instead of 12.
			if (CALVILIO_GameView.pHero.nGameMode == 1 && CALVILIO_GameView.pHero.pMissionData.nMissionType == 1)
			{
				switch (CALVILIO_GameView.pHero.pMissionData.nChallengesInnerItemType)
				{
				case 0:
					if (int.Parse(array2[2]) == 4)
					{
						pObj.DynamicObjIndexBasedProbability[num, 1] += CALVILIO_GameView.pHero.pMissionData.nChallengeItem_BaseProb;
						pObj.DynamicObjIndexBasedProbability[num, 2] += CALVILIO_GameView.pHero.pMissionData.nChallengeItem_DiffProb;
					}
					break;
				case 1:
					if (int.Parse(array2[2]) == 6)
					{
						pObj.DynamicObjIndexBasedProbability[num, 1] += CALVILIO_GameView.pHero.pMissionData.nChallengeItem_BaseProb;
						pObj.DynamicObjIndexBasedProbability[num, 2] += CALVILIO_GameView.pHero.pMissionData.nChallengeItem_DiffProb;
					}
					break;
				case 2:
					if (int.Parse(array2[2]) == 0)
					{
						pObj.DynamicObjIndexBasedProbability[num, 1] += CALVILIO_GameView.pHero.pMissionData.nChallengeItem_BaseProb;
						pObj.DynamicObjIndexBasedProbability[num, 2] += CALVILIO_GameView.pHero.pMissionData.nChallengeItem_DiffProb;
					}
					break;
				case 3:
					if (int.Parse(array2[2]) == 1)
					{
						pObj.DynamicObjIndexBasedProbability[num, 1] += CALVILIO_GameView.pHero.pMissionData.nChallengeItem_BaseProb;
						pObj.DynamicObjIndexBasedProbability[num, 2] += CALVILIO_GameView.pHero.pMissionData.nChallengeItem_DiffProb;
					}
					break;
				}
			}
			pObj.DynamicObjIndexBasedProbability[num, 3] = pObj.DynamicObjIndexBasedProbability[num, 1] * pObj.DynamicObjIndexBasedProbability[num, 2];
			// Field 2 is the same kind value the challenge switch compared. Kinds 6 and 4 go
			// through several scalings in turn, and each one truncates to int.
			int num2 = int.Parse(array2[2]);
			if (num2 == 6)
			{
				// In multiplayer both kinds use a fixed factor of 5 in place of their own
				// Multiplier_Bottle or Multiplier_Ball.
				if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
				{
					pObj.DynamicObjIndexBasedProbability[num, 3] = (int)((float)pObj.DynamicObjIndexBasedProbability[num, 3] * CALVILIO_Constants.nKick_Throw_AdjFactor * 5f);
				}
				else
				{
					pObj.DynamicObjIndexBasedProbability[num, 3] = (int)((float)pObj.DynamicObjIndexBasedProbability[num, 3] * CALVILIO_Constants.nKick_Throw_AdjFactor * CALVILIO_Constants.Multiplier_Bottle);
				}
			}
			if (num2 == 4)
			{
				if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
				{
					pObj.DynamicObjIndexBasedProbability[num, 3] = (int)((float)pObj.DynamicObjIndexBasedProbability[num, 3] * CALVILIO_Constants.nKick_Throw_AdjFactor * 5f);
				}
				else
				{
					pObj.DynamicObjIndexBasedProbability[num, 3] = (int)((float)pObj.DynamicObjIndexBasedProbability[num, 3] * CALVILIO_Constants.nKick_Throw_AdjFactor * CALVILIO_Constants.Multiplier_Ball);
				}
			}
			// In game mode 1 the weight is divided by the mission difficulty value capped at 1. A
			// value of 0.5 doubles the weight, and a value of 1 or more leaves it unchanged.
			if (CALVILIO_GameView.pHero.nGameMode == 1 && (num2 == 6 || num2 == 4))
			{
				float fDiffSpd_CurVal_Mission = CALVILIO_Constants.fDiffSpd_CurVal_Mission;
				if (fDiffSpd_CurVal_Mission >= 1f)
				{
					fDiffSpd_CurVal_Mission = 1f;
				}
				pObj.DynamicObjIndexBasedProbability[num, 3] = (int)((float)pObj.DynamicObjIndexBasedProbability[num, 3] / fDiffSpd_CurVal_Mission);
			}
			// Both kinds end with a 0.1 scale. Trace: weight 20 times a combined factor of 2.5
			// gives 50; a mission value of 0.5 gives 100; the 0.1 scale gives 10.
			if (num2 == 6)
			{
				pObj.DynamicObjIndexBasedProbability[num, 3] = (int)((double)pObj.DynamicObjIndexBasedProbability[num, 3] * 0.1);
			}
			else if (num2 == 4)
			{
				pObj.DynamicObjIndexBasedProbability[num, 3] = (int)((double)pObj.DynamicObjIndexBasedProbability[num, 3] * 0.1);
			}
			// The total sums the adjusted column-3 values, so it stays consistent with the table
			// after all scalings.
			CALVILIO_Constants.nSumOfProb_DynamicObj += pObj.DynamicObjIndexBasedProbability[num, 3];
			num++;
			// nNoOfDynamicObj, together with nNoOfStaticObj, gives the start row of the coin loop.
			CALVILIO_Constants.nNoOfDynamicObj++;
		}
		num = 0;
		// Coins take the rows after the dynamics, up to but not including nobjLen minus the moving
		// and special-power counts. With the numbers above, that is rows 30 through 34.
		for (int k = CALVILIO_Constants.nNoOfStaticObj + CALVILIO_Constants.nNoOfDynamicObj; k < CALVILIO_FileReading.nobjLen - CALVILIO_Constants.nNoOfMovingObj - CALVILIO_Constants.nNoOfSplPowers; k++)
		{
			string[] array3 = CALVILIO_FileReading.data[k].Split(new char[1] { '~' });
			pObj.CoinObjIndexBasedProbability[num, 0] = k;
			pObj.CoinObjIndexBasedProbability[num, 1] = int.Parse(array3[10]);
			pObj.CoinObjIndexBasedProbability[num, 2] = int.Parse(array3[11]);
			// Coin weights are the plain base-times-diff product with no adjustments.
			pObj.CoinObjIndexBasedProbability[num, 3] = pObj.CoinObjIndexBasedProbability[num, 1] * pObj.CoinObjIndexBasedProbability[num, 2];
			CALVILIO_Constants.nSumOfProb_CoinObj += pObj.CoinObjIndexBasedProbability[num, 3];
			num++;
		}
		num = 0;
		// Special powers are the last nNoOfSplPowers rows; with the numbers above, rows 40 through
		// 49. Field 1 holds the id tested below.
		for (int l = CALVILIO_FileReading.nobjLen - CALVILIO_Constants.nNoOfSplPowers; l < CALVILIO_FileReading.nobjLen; l++)
		{
			string[] array4 = CALVILIO_FileReading.data[l].Split(new char[1] { '~' });
			pObj.specialPowersIndexBasedProbability[num, 0] = l;
			pObj.specialPowersIndexBasedProbability[num, 1] = int.Parse(array4[10]);
			pObj.specialPowersIndexBasedProbability[num, 2] = int.Parse(array4[11]);
			pObj.specialPowersIndexBasedProbability[num, 3] = pObj.specialPowersIndexBasedProbability[num, 1] * pObj.specialPowersIndexBasedProbability[num, 2];
			int num3 = int.Parse(array4[1]);
			// Ids 900 to 904 and 907 take the positive factor; 905, 906, 908 and 909 take the
			// negative factor. Any other id keeps its plain product.
			if (num3 == 900 || num3 == 901 || num3 == 902 || num3 == 903 || num3 == 904 || num3 == 907)
			{
				pObj.specialPowersIndexBasedProbability[num, 3] *= CALVILIO_Constants.nSplPow_Pos_AdjFactor;
			}
			else if (num3 == 905 || num3 == 906 || num3 == 908 || num3 == 909)
			{
				pObj.specialPowersIndexBasedProbability[num, 3] *= CALVILIO_Constants.nSplPow_Neg_AdjFactor;
			}
			// Ids 901 and 902 are multiplied by their upgrade level plus one, read from
			// nUpgrade_CurState slots 2 and 3. Level 0 leaves the weight unchanged and level 2
			// triples it.
			if (num3 == 901)
			{
				pObj.specialPowersIndexBasedProbability[num, 3] *= CALVILIO_Constants.nUpgrade_CurState[2] + 1;
			}
			else if (num3 == 902)
			{
				pObj.specialPowersIndexBasedProbability[num, 3] *= CALVILIO_Constants.nUpgrade_CurState[3] + 1;
			}
			// In multiplayer, ids 901 and 902 are set to -1, which replaces all earlier scaling.
			// In single player they keep 60 percent, truncated. Example: 10 after the positive
			// factor, times 3 for upgrade level 2, is 30, and 60 percent of that is 18.
			if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
			{
				if (num3 == 901 || num3 == 902)
				{
					pObj.specialPowersIndexBasedProbability[num, 3] = -1;
				}
			}
			else if (num3 == 901 || num3 == 902)
			{
				pObj.specialPowersIndexBasedProbability[num, 3] = (int)((double)pObj.specialPowersIndexBasedProbability[num, 3] * 0.6);
			}
			// A -1 weight is added to the total as it stands, like any other value.
			CALVILIO_Constants.nSumOfProb_SplPowersObj += pObj.specialPowersIndexBasedProbability[num, 3];
			num++;
		}
	}

	/// <summary>
	/// Runs the spawning step chosen by Index; indices 4 to 6 and any index above 14 do nothing.
	/// Case 0 sets pObj.nPathID and nAdjPIDs for the current path and direction, and later steps
	/// read both. For each kind, removing stale entries comes before choosing new ones, which comes
	/// before placing scene objects.
	/// </summary>
	public void objplaceInfo(int Index)
	{
		switch (Index)
		{
		case 0:
			objDiffcultySelection();
			pObj.nPathID = currentPathIndex;
			nAdjPIDs.Clear();
			// The adjacent path ids depend on the traversal direction in bTraverseReverse as well
			// as the current path.
			nAdjPIDs = findAdjPathFrObjPlacing(currentPathIndex, bTraverseReverse);
			break;
		case 1:
			// Steps 1 to 3 handle static objects: drop expired ones, choose new ones near the
			// current and adjacent paths, then update the scene.
			RemoveTimeExceeded_StaticObj();
			break;
		case 2:
			StaticObjPlacingInfoselection(nAdjPIDs);
			break;
		case 3:
			Enable_PlacedStaticObjects();
			break;
		case 7:
			// The trap pattern list is emptied here, so step 8's pattern placement starts from an
			// empty list each cycle.
			RemoveTimeExceeded_DynamiObj(ref pObj.objFrDraw);
			pObj.patternBasedTrapItemsDetails.Clear();
			break;
		case 8:
			DynamicObjInfoSelection(nAdjPIDs);
			patternBasedDynamicObjPlacement();
			break;
		case 9:
			// The scene objects are rebuilt from objFrDraw. The per-path caches are then refreshed
			// from the lists as they stand after placement: the hero's path, plus the AI player's
			// own path when one exists.
			CALVILIO_ObjPlacing.objDestruction();
			CALVILIO_ObjPlacing.objPlaceAtRuntime(ref pObj.objFrDraw);
			pObj.ObjListInCurPathOfHero = objDetInGivenPath(pObj.nPathID);
			if (CALVILIO_GameView.pHero.isAIplayerAvailable)
			{
				CALVILIO_AIPlayer.ObjListInCurPathOfAIPlayer = objDetInGivenPath(CALVILIO_AIPlayer.AI_PlayerObj.currentPathIndex);
			}
			break;
		case 10:
			// Mission item expiry runs only for mission types 0, 5 and 3, which are the types that
			// place extra items in step 11.
			if (CALVILIO_GameView.pHero.nGameMode == 1 && (CALVILIO_GameView.pHero.pMissionData.nMissionType == 0 || CALVILIO_GameView.pHero.pMissionData.nMissionType == 5 || CALVILIO_GameView.pHero.pMissionData.nMissionType == 3))
			{
				removingTimeExceeded_missionItemDatas();
			}
			RemoveTimeExceeded_DynamiObj(ref pObj.pCoinDatas);
			break;
		case 11:
			// Ordinary coins are always chosen. In mission mode, type 0 with inner type 0 adds a
			// second coin pass flagged as a coin mission. Type 0 with other inner types, and type
			// 5, place collection items in obstacles. Type 3 places characters using the mission's
			// probability and per-20-metre count.
			Coin_PlacingInfoSel(nAdjPIDs);
			if (CALVILIO_GameView.pHero.nGameMode != 1)
			{
				break;
			}
			if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 0)
			{
				if (CALVILIO_GameView.pHero.pMissionData.nCollectionInnerItemType == 0)
				{
					Coin_PlacingInfoSel(nAdjPIDs, bCoinMission: true);
				}
				else if (CALVILIO_GameView.pHero.pMissionData.nCollectionInnerItemType != 0)
				{
					CollectionObjPlacementInObjstacles(nAdjPIDs);
				}
			}
			else if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 5)
			{
				CollectionObjPlacementInObjstacles(nAdjPIDs);
			}
			else if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 3)
			{
				WF_CharPlacementSel(nAdjPIDs, CALVILIO_GameView.pHero.pMissionData.nWF_OringinalCharPlacingProb, CALVILIO_GameView.pHero.pMissionData.nWF_NoOfCharPer_20Meters);
			}
			break;
		case 12:
			// Collection items are recreated only for mission types 0 and 5, and coin-style
			// collection items are rotated like coins. Ordinary coins are always destroyed, placed
			// again from pCoinDatas and then rotated.
			if (CALVILIO_GameView.pHero.nGameMode == 1 && (CALVILIO_GameView.pHero.pMissionData.nMissionType == 0 || CALVILIO_GameView.pHero.pMissionData.nMissionType == 5))
			{
				CALVILIO_ObjPlacing.collectionItemsDestruction();
				CALVILIO_ObjPlacing.CollectionItemPlacing(ref pObj.missionObj_PlacedDetails);
				if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 0 && CALVILIO_GameView.pHero.pMissionData.nCollectionInnerItemType == 0)
				{
					CALVILIO_ObjPlacing.Rotate_CollectionItems_Coins();
				}
			}
			CALVILIO_ObjPlacing.Coin_Destruction();
			CALVILIO_ObjPlacing.Coin_Placing(ref pObj.pCoinDatas);
			CALVILIO_ObjPlacing.Rotation_Coin();
			break;
		case 13:
			// Special powers do removal, selection and scene placement in this single step.
			removingTimeExceeded_SplPowersDatas();
			splPowersInfoSelection(nAdjPIDs);
			CALVILIO_ObjPlacing.splPowersPlacing(ref pObj.splPowersObj_PlacedDetails);
			break;
		case 14:
			CALVILIO_GameView.pHero.SurpriseAIPlayerDataSelection();
			break;
		}
	}

	/// <summary>
	/// Empties the placement lists and removes the matching scene objects. With
	/// bDestroyOnlyObjstacles true, only the drawn dynamic, static and moving objects are cleared;
	/// coins, mission items, special powers, traps and glow objects stay.
	/// </summary>
	public void DestroyAllTypesofObjects(bool bDestroyOnlyObjstacles = false)
	{
		pObj.objFrDraw.Clear();
		CALVILIO_ObjPlacing.objDestruction();
		pObj.staticObj_PlacedDetails.Clear();
		// This runs after the static list is emptied, so its first pass leaves only objects whose
		// names end in Cap active and silences the rest.
		Enable_PlacedStaticObjects();
		pObj.movingObj.Clear();
		CALVILIO_MovingObjPlacing.MovObjDestruction();
		if (!bDestroyOnlyObjstacles)
		{
			pObj.pCoinDatas.Clear();
			CALVILIO_ObjPlacing.Coin_Destruction();
			pObj.missionObj_PlacedDetails.Clear();
			CALVILIO_ObjPlacing.collectionItemsDestruction();
			pObj.splPowersObj_PlacedDetails.Clear();
			CALVILIO_ObjPlacing.splPowersobjDestruction();
			pObj.patternBasedTrapItemsDetails.Clear();
			CALVILIO_ObjPlacing.glowObjDestruction();
			// Casting to UnityEngine.Object uses Unity's equality, so a destroyed hero also counts
			// as null here.
			if ((UnityEngine.Object)CALVILIO_GameView.pHero != (UnityEngine.Object)null)
			{
				CALVILIO_GameView.pHero.destroyUnwantedGameobjects();
			}
		}
	}

	/// <summary>
	/// Removes vehicles (objType 3) that are on neither the current path nor an adjacent path. A
	/// vehicle is removed once it reached its target more than 5 seconds ago, or when it was never
	/// initialised, is not moving and has a reach time of 0. The loop runs backward so RemoveAt
	/// does not shift entries that have not been visited yet.
	/// </summary>
	public void RemoveTimeExceeded_Vehicles(ref List<CALVILIO_ObjInfo> datas)
	{
		for (int num = datas.Count - 1; num >= 0; num--)
		{
			if (datas[num].objType == 3)
			{
				// A vehicle that crossed onto another path is judged by its destination path id
				// instead of its starting path.
				int num2 = datas[num].nPathId;
				if (datas[num].bVehicleCrossedCurPath)
				{
					num2 = datas[num].VehicleDestPathID;
				}
				// Example: a vehicle that reached its target at 12 seconds is dropped once
				// timeSinceLevelLoad passes 17, provided its path is not current or adjacent.
				if (num2 != currentPathIndex && !nAdjPIDs.Contains(num2) && ((datas[num].bvehicleReachd && Time.timeSinceLevelLoad - datas[num].VehicleReachTime > 5f) || (!datas[num].bdataInit && !datas[num].bvehicleMoveEnabled && datas[num].VehicleReachTime == 0f)))
				{
					datas.RemoveAt(num);
				}
			}
		}
	}

	/// <summary>
	/// Removes only placements of objPlaceType 0 whose path is neither current nor adjacent and
	/// whose age exceeds their lifetime. Example: placed at 10 seconds with a lifetime of 30, it is
	/// dropped after 40. The loop runs backward for safe RemoveAt.
	/// </summary>
	public void RemoveTimeExceeded_StaticObj()
	{
		for (int num = pObj.staticObj_PlacedDetails.Count - 1; num >= 0; num--)
		{
			if (pObj.staticObj_PlacedDetails[num].objPlaceType == 0 && !nAdjPIDs.Contains(pObj.staticObj_PlacedDetails[num].nPathId) && pObj.staticObj_PlacedDetails[num].nPathId != currentPathIndex && Time.timeSinceLevelLoad - pObj.staticObj_PlacedDetails[num].fObjPlacedTime > pObj.staticObj_PlacedDetails[num].fLifeTime)
			{
				pObj.staticObj_PlacedDetails.RemoveAt(num);
			}
		}
	}

	/// <summary>
	/// Brings StaticGameObjectsArray in line with staticObj_PlacedDetails in two passes: a reset
	/// pass, then one pass per placed entry.
	/// </summary>
	public void Enable_PlacedStaticObjects()
	{
		// The reset turns on names ending in Cap and turns off all others with their audio
		// stopped, so anything not matched below stays hidden. Objects without the Cap suffix are
		// expected to carry an AudioSource.
		for (int i = 0; i < pObj.StaticGameObjectsArray.Length; i++)
		{
			if (pObj.StaticGameObjectsArray[i].name.EndsWith(CALVILIO_Constants.Cap))
			{
				pObj.StaticGameObjectsArray[i].SetActive(value: true);
			}
			else
			{
				pObj.StaticGameObjectsArray[i].GetComponent<AudioSource>().Stop();
				pObj.StaticGameObjectsArray[i].SetActive(value: false);
			}
		}
		for (int j = 0; j < pObj.staticObj_PlacedDetails.Count; j++)
		{
			// Disabled entries are skipped, so their objects keep the reset state.
			if (pObj.staticObj_PlacedDetails[j].bDisabled)
			{
				continue;
			}
			for (int k = 0; k < pObj.StaticGameObjectsArray.Length; k++)
			{
				// Ids whose integer division by 100 is 3 (300 to 399) hide their Cap-suffixed
				// object. Other entries show their exact-named object and play its audio when
				// nSound is 0. The search stops at the first object that matches either test, so
				// for ids 300 to 399 the array order decides which of the two names is handled.
				if (pObj.staticObj_PlacedDetails[j].objID / 100 == 3 && pObj.StaticGameObjectsArray[k].name.Equals(pObj.staticObj_PlacedDetails[j].objName + CALVILIO_Constants.Cap))
				{
					pObj.StaticGameObjectsArray[k].SetActive(value: false);
					break;
				}
				if (pObj.StaticGameObjectsArray[k].name.Equals(pObj.staticObj_PlacedDetails[j].objName))
				{
					pObj.StaticGameObjectsArray[k].SetActive(value: true);
					if (CALVILIO_GameView.pHero.nSound == 0)
					{
						pObj.StaticGameObjectsArray[k].GetComponent<AudioSource>().Play();
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Gathers new entries for every object on path pid from five lists, in order: static, drawn
	/// dynamic, moving vehicles, mission items, then special powers. The returned list is newly
	/// built, and it is empty when nothing matches.
	/// </summary>
	public List<CALVILIO_ObjInfo> objDetInGivenPath(int pid)
	{
		List<CALVILIO_ObjInfo> list = new List<CALVILIO_ObjInfo>();
		for (int i = 0; i < pObj.staticObj_PlacedDetails.Count; i++)
		{
			if (pid == pObj.staticObj_PlacedDetails[i].nPathId)
			{
				list.Add(new CALVILIO_ObjInfo(pObj.staticObj_PlacedDetails[i].objPlaceType, pObj.staticObj_PlacedDetails[i].nPathId, pObj.staticObj_PlacedDetails[i].fDistFrmStrtPnt, pObj.staticObj_PlacedDetails[i].fOffset, pObj.staticObj_PlacedDetails[i].ObjPos, pObj.staticObj_PlacedDetails[i].objRot, pObj.staticObj_PlacedDetails[i].objID, pObj.staticObj_PlacedDetails[i].objType, pObj.staticObj_PlacedDetails[i].objName, pObj.staticObj_PlacedDetails[i].fLength, pObj.staticObj_PlacedDetails[i].fWidth, pObj.staticObj_PlacedDetails[i].fHeight, pObj.staticObj_PlacedDetails[i].fHeight1, pObj.staticObj_PlacedDetails[i].bplyrCrsd, pObj.staticObj_PlacedDetails[i].fObjPlacedTime, pObj.staticObj_PlacedDetails[i].fLifeTime, pObj.staticObj_PlacedDetails[i].fMinDstBwObj, pObj.staticObj_PlacedDetails[i].bDisabled, 0d));
			}
		}
		for (int j = 0; j < pObj.objFrDraw.Count; j++)
		{
			if (pid == pObj.objFrDraw[j].nPathId)
			{
				list.Add(new CALVILIO_ObjInfo(pObj.objFrDraw[j].objPlaceType, pObj.objFrDraw[j].nPathId, pObj.objFrDraw[j].fDistFrmStrtPnt, pObj.objFrDraw[j].fOffset, pObj.objFrDraw[j].ObjPos, pObj.objFrDraw[j].objRot, pObj.objFrDraw[j].objID, pObj.objFrDraw[j].objType, pObj.objFrDraw[j].objName, pObj.objFrDraw[j].fLength, pObj.objFrDraw[j].fWidth, pObj.objFrDraw[j].fHeight, pObj.objFrDraw[j].fHeight1, pObj.objFrDraw[j].bplyrCrsd, pObj.objFrDraw[j].fObjPlacedTime, pObj.objFrDraw[j].fLifeTime, pObj.objFrDraw[j].fMinDstBwObj, pObj.objFrDraw[j].bDisabled, 0d));
			}
		}
		for (int k = 0; k < pObj.movingObj.Count; k++)
		{
			// A vehicle that crossed paths is matched on its destination path instead of its
			// starting path.
			int num = pObj.movingObj[k].nPathId;
			if (pObj.movingObj[k].bVehicleCrossedCurPath)
			{
				num = pObj.movingObj[k].VehicleDestPathID;
			}
			if (pid != num)
			{
				continue;
			}
			if (!pObj.movingObj[k].bVehicleCrossedCurPath)
			{
				list.Add(new CALVILIO_ObjInfo(pObj.movingObj[k].fVechicleSpeed, pObj.movingObj[k].objPlaceType, pObj.movingObj[k].nPathId, pObj.movingObj[k].fOffset, pObj.movingObj[k].ObjPos, pObj.movingObj[k].objRot, pObj.movingObj[k].objID, pObj.movingObj[k].objType, pObj.movingObj[k].objName, pObj.movingObj[k].fLength, pObj.movingObj[k].fWidth, pObj.movingObj[k].fHeight, pObj.movingObj[k].fHeight1, pObj.movingObj[k].bvehicleMoveEnabled, pObj.movingObj[k].bvehicleReachd, pObj.movingObj[k].bdataInit, pObj.movingObj[k].CurPointID, pObj.movingObj[k].VehicleDestPos, pObj.movingObj[k].VehicleAnimPoint, pObj.movingObj[k].VehicleDestPathID, pObj.movingObj[k].NextPointID, pObj.movingObj[k].bTravRev, pObj.movingObj[k].NoOfTarReached, pObj.movingObj[k].VehicleDestPathCurPointID, pObj.movingObj[k].bVehicleDestPathTravRev, pObj.movingObj[k].bVehicleCrossedCurPath, pObj.movingObj[k].VehicleDestPathNextPntID, pObj.movingObj[k].fDistFrmStrtPnt, 0f, 0f, 3f));
			}
			else
			{
				// A crossed vehicle is rebuilt with VehicleDestPathID as its path id, so the entry
				// reports the path it was matched on.
				list.Add(new CALVILIO_ObjInfo(pObj.movingObj[k].fVechicleSpeed, pObj.movingObj[k].objPlaceType, pObj.movingObj[k].VehicleDestPathID, pObj.movingObj[k].fOffset, pObj.movingObj[k].ObjPos, pObj.movingObj[k].objRot, pObj.movingObj[k].objID, pObj.movingObj[k].objType, pObj.movingObj[k].objName, pObj.movingObj[k].fLength, pObj.movingObj[k].fWidth, pObj.movingObj[k].fHeight, pObj.movingObj[k].fHeight1, pObj.movingObj[k].bvehicleMoveEnabled, pObj.movingObj[k].bvehicleReachd, pObj.movingObj[k].bdataInit, pObj.movingObj[k].CurPointID, pObj.movingObj[k].VehicleDestPos, pObj.movingObj[k].VehicleAnimPoint, pObj.movingObj[k].VehicleDestPathID, pObj.movingObj[k].NextPointID, pObj.movingObj[k].bVehicleDestPathTravRev, pObj.movingObj[k].NoOfTarReached, pObj.movingObj[k].VehicleDestPathCurPointID, pObj.movingObj[k].bVehicleDestPathTravRev, pObj.movingObj[k].bVehicleCrossedCurPath, pObj.movingObj[k].VehicleDestPathNextPntID, pObj.movingObj[k].fDistFrmStrtPnt, 0f, 0f, 3f));
			}
		}
		for (int l = 0; l < pObj.missionObj_PlacedDetails.Count; l++)
		{
			if (pid == pObj.missionObj_PlacedDetails[l].nPathId)
			{
				list.Add(new CALVILIO_ObjInfo(pObj.missionObj_PlacedDetails[l].objPlaceType, pObj.missionObj_PlacedDetails[l].nPathId, pObj.missionObj_PlacedDetails[l].fDistFrmStrtPnt, pObj.missionObj_PlacedDetails[l].fOffset, pObj.missionObj_PlacedDetails[l].ObjPos, pObj.missionObj_PlacedDetails[l].objRot, pObj.missionObj_PlacedDetails[l].objID, pObj.missionObj_PlacedDetails[l].objType, pObj.missionObj_PlacedDetails[l].objName, pObj.missionObj_PlacedDetails[l].fLength, pObj.missionObj_PlacedDetails[l].fWidth, pObj.missionObj_PlacedDetails[l].fHeight, pObj.missionObj_PlacedDetails[l].fHeight1, pObj.missionObj_PlacedDetails[l].bplyrCrsd, pObj.missionObj_PlacedDetails[l].fObjPlacedTime, pObj.missionObj_PlacedDetails[l].fLifeTime, pObj.missionObj_PlacedDetails[l].fMinDstBwObj, pObj.missionObj_PlacedDetails[l].bDisabled, 0d));
			}
		}
		for (int m = 0; m < pObj.splPowersObj_PlacedDetails.Count; m++)
		{
			if (pid == pObj.splPowersObj_PlacedDetails[m].nPathId)
			{
				list.Add(new CALVILIO_ObjInfo(pObj.splPowersObj_PlacedDetails[m].objPlaceType, pObj.splPowersObj_PlacedDetails[m].nPathId, pObj.splPowersObj_PlacedDetails[m].fDistFrmStrtPnt, pObj.splPowersObj_PlacedDetails[m].fOffset, pObj.splPowersObj_PlacedDetails[m].ObjPos, pObj.splPowersObj_PlacedDetails[m].objRot, pObj.splPowersObj_PlacedDetails[m].objID, pObj.splPowersObj_PlacedDetails[m].objType, pObj.splPowersObj_PlacedDetails[m].objName, pObj.splPowersObj_PlacedDetails[m].fLength, pObj.splPowersObj_PlacedDetails[m].fWidth, pObj.splPowersObj_PlacedDetails[m].fHeight, pObj.splPowersObj_PlacedDetails[m].fHeight1, pObj.splPowersObj_PlacedDetails[m].bplyrCrsd, pObj.splPowersObj_PlacedDetails[m].fObjPlacedTime, pObj.splPowersObj_PlacedDetails[m].fLifeTime, pObj.splPowersObj_PlacedDetails[m].fMinDstBwObj, pObj.splPowersObj_PlacedDetails[m].bDisabled, 0d));
			}
		}
		return list;
	}
}
