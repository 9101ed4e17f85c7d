using System;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using TMPro;
using Tabtale.TTPlugins;
#if UNITY_ANDROID
#else
using Facebook.Unity;
#endif

public partial class CALVILIO_Hero : MonoBehaviour, CALVILIO_PurchaseFlowListner
{
	public void countDownChange()
	{
		if (bCanResume)
		{
			double timeelapsed = Mathf.FloorToInt(Time.time - CALVILIO_Constants.fResumeCountDownStartTime);
			CALVILIO_GameView.nCountDownNum = CALVILIO_Constants.fResumeCountDownTotTime - timeelapsed;
			bPauseButton = false;
			bCanResume = false;
			CALVILIO_AnimStatesCntrler.HeroAnimator.StopPlayback();
			if (isAIplayerAvailable)
			{
				CALVILIO_AIPlayer.pAIPlayerAnimController.AIHeroAnimator.StopPlayback();
			}
			if (isSurpriseAiAvailable)
			{
				CALVILIO_SurpriseAIplayer.surpriseAIAnimator.StopPlayback();
			}

			if(nGameMode == (int)CALVILIO_GameMode.Mode_Mission && nMissionID < nTutorialLevelCount - 1 && CALVILIO_GameView.bDailyChallenge == false &&
				CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode == false)
			{
				CALVILIO_GameView.setScreenMode((int)StaticObjReferences.CalvilioScrnIds.GameHud);
			}
			else
			{
				CALVILIO_GameView.setScreenMode((int)StaticObjReferences.CalvilioScrnIds.Read);
			}

			if(bReduceAlpha)
			{
				CALVILIO_Constants.useKeyLifeStartTime += Time.time - CALVILIO_Constants.fPauseScreenStrtTime;
			}

			if (nGameMode == (int)CALVILIO_GameMode.Mode_Mission)
			{
				dMissionStrtTime += Time.time - CALVILIO_Constants.fPauseScreenStrtTime;
				CALVILIO_Constants.fWF_OriginalCharPlacedTime += Time.time - CALVILIO_Constants.fPauseScreenStrtTime;
				if (nMissionID == 13 && CALVILIO_GameView.bBringBackDemoTapToContinueAlert == true && 
					CALVILIO_GameView.bDailyChallenge == false && CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode == false)
				{
					CALVILIO_GameView.fBringBack_Demo__TaptoContinue_StartTime = Time.time;
					CALVILIO_GameView.bBringBackDemoTapToContinueAlert = true;
					CALVILIO_GameView.freezeGame(true);
				}
			}
			else
			{
				CALVILIO_Constants.splPowers_Chase_LastPlacedTime += Time.time - CALVILIO_Constants.fPauseScreenStrtTime;
				dChaseModeStrtTime += Time.time - CALVILIO_Constants.fPauseScreenStrtTime;
			}

			if (bSplPowersActivated)
			{
				if (bMagnet)
				{
					CALVILIO_Constants.fMagnetPowerStartTime += Time.time - CALVILIO_Constants.fPauseScreenStrtTime;
				}
				if (bCoin_2x)
				{
					CALVILIO_Constants.fCoin_2x_StartTime += Time.time - CALVILIO_Constants.fPauseScreenStrtTime;
				}
				if (bCoin_3x)
				{
					CALVILIO_Constants.fCoin_3x_StartTime += Time.time - CALVILIO_Constants.fPauseScreenStrtTime;
				}
				if (bInvisibleMode)
				{
					CALVILIO_Constants.fInvisbleMode_StartTime += Time.time - CALVILIO_Constants.fPauseScreenStrtTime;
				}
				if (bSpdInc)
				{
					CALVILIO_Constants.fSpdInc_StartTime += Time.time - CALVILIO_Constants.fPauseScreenStrtTime;
				}
				if (bSpdDec)
				{
					CALVILIO_Constants.fSpdDec_StartTime += Time.time - CALVILIO_Constants.fPauseScreenStrtTime;
				}

				if (CALVILIO_GameView.pCalvilioDispProp.Count > 0)
				{
					for (int idx = 0; idx < CALVILIO_GameView.pCalvilioDispProp.Count; idx++)
					{
						switch (CALVILIO_GameView.pCalvilioDispProp.ElementAt(idx).ID)
						{
							case (int)PopUpBoardReferences.PopUpBoard.Shield:
								CALVILIO_GameView.pCalvilioDispProp.ElementAt(idx).fStrtTime = CALVILIO_Constants.fMagnetPowerStartTime;
								break;
							case (int)PopUpBoardReferences.PopUpBoard.Coins_2X:
								CALVILIO_GameView.pCalvilioDispProp.ElementAt(idx).fStrtTime = CALVILIO_Constants.fCoin_2x_StartTime;
								break;
							case (int)PopUpBoardReferences.PopUpBoard.Coins_3X:
								CALVILIO_GameView.pCalvilioDispProp.ElementAt(idx).fStrtTime = CALVILIO_Constants.fCoin_3x_StartTime;
								break;
							case (int)PopUpBoardReferences.PopUpBoard.Invisibillity:
								CALVILIO_GameView.pCalvilioDispProp.ElementAt(idx).fStrtTime = CALVILIO_Constants.fInvisbleMode_StartTime;
								break;
							case (int)PopUpBoardReferences.PopUpBoard.SpeedUp:
								CALVILIO_GameView.pCalvilioDispProp.ElementAt(idx).fStrtTime = CALVILIO_Constants.fSpdInc_StartTime;
								break;
							case (int)PopUpBoardReferences.PopUpBoard.SpeedDown:
								CALVILIO_GameView.pCalvilioDispProp.ElementAt(idx).fStrtTime = CALVILIO_Constants.fSpdDec_StartTime;
								break;
						}
					}
				}
			}
			isPausedSounds(false);
			CALVILIO_GameView.audioclipstartTime = CALVILIO_Constants.fPauseScreenStrtTime;
		}

		if (bUseKey)
		{
			double timeelapsed = Mathf.FloorToInt(Time.time - CALVILIO_Constants.fUseKeyCountDownStrtTime);

			CALVILIO_AnimStatesCntrler.nGameOverAnimFinshd = 0;
			bGameOver = false;
			CALVILIO_AnimStatesCntrler.HeroAnimator.Play("IdleToRun", 0, 0.35f);
			CALVILIO_AnimStatesCntrler.nHeroAnimState = 1;
			if (isAIplayerAvailable)
			{
				CALVILIO_AIPlayer.pAIPlayerAnimController.AIHeroAnimator.Play("Idle", 0);
				CALVILIO_AIPlayer.pAIPlayerAnimController.nHeroAnimState = 1;
				CALVILIO_AIPlayer.pAIPlayerAnimController.AIHeroAnimator.Play("Running", 0);
			}
			NxtPathSelectionWhileUsing_UseKey();

			CALVILIO_Constants.useKeyLifeStartTime = Time.time;

			bReduceAlpha = true;

			CALVILIO_GameView.audioclipstartTime = CALVILIO_Constants.fPauseScreenStrtTime + CALVILIO_GameView.audioclipstartTime;
			bUseKey = false;
			nUserInput = 0;
			bPauseButton = false;
			bCanResume = false;
			CALVILIO_GameView.pAnim_MissionCompleted_star1.resetAllValues();

			if(nGameMode == (int)CALVILIO_GameMode.Mode_Mission && nMissionID < nTutorialLevelCount - 1 && CALVILIO_GameView.bDailyChallenge == false &&
				CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode == false)
			{
				CALVILIO_GameView.setScreenMode((int)StaticObjReferences.CalvilioScrnIds.GameHud);
			}
			else
			{
				CALVILIO_GameView.setScreenMode((int)StaticObjReferences.CalvilioScrnIds.Read);
			}
			Hero_shadow_projector.SetActive(false);
			Hero_shadow_projector1.SetActive(true);
			if (bHasPicked_BBitem && BB_CollectionItem != null)
			{
				BB_CollectionItem.SetActive(true);
			}

			if (PlayerObj.nEnergyMeter <= 0.0f)
			{
				PlayerObj.nEnergyMeter += 0.2f;
			}
			if (nGameMode == (int)CALVILIO_GameMode.Mode_Mission)
			{
				dMissionStrtTime += Time.time - CALVILIO_Constants.fSurviveScreenStrtTime + timeelapsed;
				CALVILIO_Constants.fWF_OriginalCharPlacedTime += Time.time - CALVILIO_Constants.fSurviveScreenStrtTime + (float)timeelapsed;
				return;
			}
			dChaseModeStrtTime += Time.time - CALVILIO_Constants.fSurviveScreenStrtTime + timeelapsed;
		}
	}
}

public class CALVILIO_HeroData
{
	public string Name;

	public int nIndex;

	public float BaseSpeed;
	public float MinSpeed;
	public float MaxSpeed;
	public float SpdAccelerationFactor;
	public float EnergyDeAccelerationFactorPerSecond;
	public float EnergyIncreasingMinValue;
	public float EnergyIncreasingMaxVal;
	public float prevSpdProPortion;

	public CALVILIO_HeroData(int idx, string name, float BaseSpd, float MinSpd, float MaxSpd, float
		spdAccelFactor, float spdDeAccelFactor, float EnergyIncMinVal, float EnergyIncMaxVal, float prevSpdProp)
	{
		nIndex = idx;
		Name = name;
		BaseSpeed = BaseSpd;
		MinSpeed = MinSpd;
		MaxSpeed = MaxSpd;
		SpdAccelerationFactor = spdAccelFactor;
		EnergyDeAccelerationFactorPerSecond = spdDeAccelFactor;
		EnergyIncreasingMinValue = EnergyIncMinVal;
		EnergyIncreasingMaxVal = EnergyIncMaxVal;
		prevSpdProPortion = prevSpdProp;
	}
}

public class CALVILIO_Missions
{
	public int nMissionType;
	public int nCollectionInnerItemType;
	public int nTargetCount;

	public int nHeroIdx;

	public bool bIsAiPlayerNeed;
	public int nAIplayerIdx;

	public int nStaticObjEnablingInPathVal;
	public int StaticObjPlacingDifficulty;

	public int nDynamicObjPlacingProb;

	public float fMinDistBtwCollectionObj;
	public int nCollectionItemPlacingProb;

	public int fBringBackitem_AbsDistfrmStrt;

	public int nCatchingInnerItemType;

	public int nChallengesInnerItemType;
	public int nChallengeItem_BaseProb;
	public int nChallengeItem_DiffProb;

	public string WordTobeFind;
	public int nWF_OringinalCharPlacingProb;
	public int nWF_NoOfCharPer_20Meters;

	public int[,] nMultipleCollectionDatas = new int[3, Enum.GetNames(typeof(MultipleCollectionDetails)).Length];

	public int nSurpriseplayerProb;

	public int nSplPowersProb;
	public int nVehicleProb;

	public float nKickThrowAdjVal;
	public int nSpl_Pos_AdjVal;
	public int nSpl_Neg_AdjVal;

	public int nCoinPlacingProb;

	public int nZoneID;
	public int nStartPathID;
	public int nStartPointID;
	public bool bTravRev;

	public int nNumOfMultipleCollection;

	public string pMultipleCollectionDatasString;

	public int nRetryCount;
	public int nLevelStarCount;
	public int nLevelScore;

	public float fCollectionItem_MissingProb;
	public float fChallengeCrossedProb;

	public float spdFactor;

	public int HeroStartEnergy;
	public int EnemyStartEnergy;

	public int AIEndIdx;

	public string[] MP_WordTobeFind = new string[5];

	public string incrementData;
	public int nBaseLevelIdx;
	public int nBringBackItemInnerType;
}

public class CALVILIO_CharArray
{
	public char character;
	public bool isEnable;
	public float X;
	public float Y;
	public float fwidth;
	public float fHeight;
	public int fFontSize;
	public CALVILIO_CharArray(char letter, bool bEnable, float x, float y, float wid, float height, int fontSize) {
		character = letter;
		isEnable = bEnable;
		X = x;
		Y = y;
		fwidth = wid;
		fHeight = height;
		fFontSize = fontSize;
	}
}

public class CALVILIO_PlayerInfo
{
	public string Name;
	public int DistanceTraveled;

	public CALVILIO_PlayerInfo(string name, int dist)
	{
		Name = name;
		DistanceTraveled = dist;
	}
}
