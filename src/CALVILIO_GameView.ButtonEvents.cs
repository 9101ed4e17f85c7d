using System.Linq;
using System;
using System.Collections.Generic;

#if UNITY_EDITOR
    using UnityEditor;
#endif

#if UNITY_ANDROID
using Unity.Notifications.Android;
using UnityEngine.Android;
#endif

#if UNITY_IOS
using UnityEngine.iOS;
using Unity.Notifications.iOS;
#endif

using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

using DG.Tweening;

using Photon.Pun;
using Photon.Realtime;

using GooglePlayGames;

using Facebook.Unity;
using Facebook.Unity.Example;

using TMPro;

using Photon.Chat;

using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using UnityEngine.Advertisements;

#if !UNITY_WEBGL
using Stores;
#endif

public partial class CALVILIO_GameView : MonoBehaviour {

	// -----------------------------------------------------------------

	private void draw_GameScreen()
	{
		if (pHero.nGameMode == CALVILIO_Constants.GAME_MODE_CHASE ||
            (pHero.nGameMode == CALVILIO_Constants.GAME_MODE_MISSION && pHero.pMissionData.nMissionType == CALVILIO_Constants.MISSIONTYPE_CATCH) ||
            (pHero.nGameMode == CALVILIO_Constants.GAME_MODE_MISSION && pHero.pMissionData.nMissionType == CALVILIO_Constants.MISSIONTYPE_CHALLENGE && (pHero.pMissionData.nChallengesInnerItemType == CALVILIO_Constants.MISSION_COLLECTTYPE_TEXTTYPE_1 || pHero.pMissionData.nChallengesInnerItemType == CALVILIO_Constants.MISSION_COLLECTTYPE_SINGLE))
		   )
		{
			if (string.Equals(strNickName, "Guest")) { 
						nickNameTxt.text = "You"; 
			}
			else {
						nickNameTxt.text = strNickName;
			}
		
			robberNameTxt.text = pHero.pAIPlayerData[pHero.nAIPlayerIndex].Name;
			lifebarHeroTxt.text = ((int)(nHealth_hero*100)) + "%"; 
			lifebarRobberTxt.text = ((int)(nHelath_Enemy*100)) + "%"; 
					
			distanceBetweenTxt.text = fDirMapDist.ToString("F1") + " m";
			coinCount.text = CALVILIO_Constants.nNoOfCollectedCoins.ToString();
					
			EnemyFace.anchoredPosition = new Vector2(Mathf.Sin(enemyAngle*0.017444445f)*22, Mathf.Cos(enemyAngle*0.017444445f)*22);
					
			if(bLowEnergy_Hero &&((Time.time-fLowEnergy_Hero_StrtTime)*1000)%500 <= 500 && ((Time.time-fLowEnergy_Hero_StrtTime)*1000)%1000 <= 500)
			{
						if(lifebarHeroTxt.isActiveAndEnabled)
						{
							lifebarHeroTxt.enabled = false;
							heroLifeRedBar.enabled = false;
							heroLifeBar.enabled = false;
							nickNameTxt.enabled = false;
						}
			}
			else
			{
						if(!lifebarHeroTxt.isActiveAndEnabled)
						{
							lifebarHeroTxt.enabled = true;
							heroLifeRedBar.enabled = true;
							heroLifeBar.enabled = true;
							nickNameTxt.enabled = true;
						}
			}
				
			if(bLowEnergy_Enemy &&((Time.time-fLowEnergy_Enemy_StrtTime)*1000)%500 <= 500 && ((Time.time-fLowEnergy_Enemy_StrtTime)*1000)%1000 <= 500){
						if(robberNameTxt.isActiveAndEnabled){
							lifebarRobberTxt.enabled = false;
							robberNameTxt.enabled = false;
							EnemyLifeRedBar.enabled = false;
							EnemyLifeBar.enabled = false;
						}
			}else{
						if(!robberNameTxt.isActiveAndEnabled){
							lifebarRobberTxt.enabled = true;
							robberNameTxt.enabled = true;
							EnemyLifeRedBar.enabled = true;
							EnemyLifeBar.enabled = true;
						}
			}
			
			heroLifeRedBar.fillAmount = 1.0f-nHealth_hero;
		
			EnemyLifeRedBar.fillAmount = 1.0f-nHelath_Enemy;
					
					
			if(pHero.nGameMode == CALVILIO_Constants.GAME_MODE_MISSION)
			{
				if(pHero.pMissionData.nMissionType == CALVILIO_Constants.MISSIONTYPE_CATCH)
				{
							float tempTime;
							
							if(pHero.pMissionData.nCatchingInnerItemType == CALVILIO_Constants.MISSION_TIMEBOUND)
							{
								headingTxt.text = CALVILIO_Constants.Time;
								tempTime = Time.time - (float)pHero.dMissionStrtTime;
								tempTime = (float)pHero.pMissionData.nTargetCount - tempTime;
								if(tempTime < 0){
									tempTime = 0;
								}
								if(!bCatchMode_End || ((Time.time - fCatchMode_StartTime)*1000)%500 > 500 || (((Time.time - fCatchMode_StartTime)*1000)%1000 > 500))
									scoreTxt.text = (Mathf.Floor(tempTime/60) + ":" + string.Format("{0:00}", tempTime%60)).ToString();
							}
							else if(pHero.pMissionData.nCatchingInnerItemType == CALVILIO_Constants.MISSION_DISTANCEBOUND){
								headingTxt.text = CALVILIO_Constants.Distance;
								if(!bCatchMode_End || ((Time.time - fCatchMode_StartTime)*1000)%500 > 500 || (((Time.time - fCatchMode_StartTime)*1000)%1000 > 500))
									scoreTxt.text = (((int)(pHero.PlayerObj.fTotDistTraveled * CALVILIO_Constants.GAME_TO_REAL_WORLD_DIST_MULTIPLIER))+ " / " + pHero.pMissionData.nTargetCount).ToString();
							}
				}
				else if(pHero.pMissionData.nMissionType == CALVILIO_Constants.MISSIONTYPE_CHALLENGE){
							ChallengeCountTxt.text = pHero.nCollectedItemCount.ToString() + " / " + pHero.pMissionData.nTargetCount.ToString();
				}
			}
			else if(pHero.nGameMode == CALVILIO_Constants.GAME_MODE_CHASE){
						headingTxt.text = CALVILIO_Constants.Score;
						scoreTxt.text = pHero.sDispChaseScore;
			}

		}
		else if(pHero.nGameMode == CALVILIO_Constants.GAME_MODE_MISSION)
		{
					switch(pHero.pMissionData.nMissionType){
						case CALVILIO_Constants.MISSIONTYPE_CATCH:
									break;
					
						case CALVILIO_Constants.MISSIONTYPE_SINGLE: 
									Single_CountVsTarget.text = (pHero.nCollectedItemCount + "/" + pHero.pMissionData.nTargetCount);
									break;
					
						case CALVILIO_Constants.MISSIONTYPE_CHALLENGE: 
									ChallengeMsnCount.text = (pHero.nCollectedItemCount + "/" + pHero.pMissionData.nTargetCount);
									ChallengeCoinCount.text = CALVILIO_Constants.nNoOfCollectedCoins.ToString(); 
									break;
						
						case CALVILIO_Constants.MISSIONTYPE_WORDFINDING:
									WF_Heading.text = CALVILIO_Constants.Time;
									WF_TimeCount.text = (Mathf.Floor((float)(pHero.nTimeLeft_in_WordFindingMode/60)) + ":" + string.Format("{0:00}", (pHero.nTimeLeft_in_WordFindingMode%60))).ToString();
							
									if(!bLowEnergy_Hero || ((Time.time-fLowEnergy_Hero_StrtTime)*1000)%500 > 500 || (((Time.time-fLowEnergy_Hero_StrtTime)*1000)%1000 > 500))
									{
										WF_LifeBarHeroRed.fillAmount = 1.0f-nHealth_hero;
											
										if(string.Equals(strNickName, "Guest")) {
												WF_NickName.text = "You"; 
										}
										else {
												WF_NickName.text = strNickName;
										}
							
										WF_HeroLifePercent.text = ((int)(nHealth_hero*100)) + "%"; 
							
										if(!WF_LifeBarHero.isActiveAndEnabled)
										{
											WF_LifeBarHero.enabled = true;
											WF_LifeBarHeroRed.enabled = true;
											WF_NickName.enabled = true;
											WF_HeroLifePercent.enabled = true;
										}
									}
									else 
									{
										if(WF_LifeBarHero.isActiveAndEnabled)
										{
											WF_LifeBarHero.enabled = false;
											WF_LifeBarHeroRed.enabled = false;
											WF_NickName.enabled = false;
											WF_HeroLifePercent.enabled = false;
										}
									}
							
									for(int i=0; i<pHero.pCharArray.Length; i++){
										if(pHero.pCharArray[i].isEnable){
											YellowTextAry[i].color = Color.yellow;
										}else{
											YellowTextAry[i].color = Color.grey;
										}
									}
									break;
						
						case CALVILIO_Constants.MISSIONTYPE_BRINGBACK:
									if(!bLowEnergy_Hero || ((Time.time-fLowEnergy_Hero_StrtTime)*1000)%500 > 500 || (((Time.time-fLowEnergy_Hero_StrtTime)*1000)%1000 > 500))
									{
										BB_heroRedBar.fillAmount = 1.0f-nHealth_hero;
									
										if(string.Equals(strNickName, "Guest"))
										{ 
												BB_HeroNameText.text = "You"; 
										}
										else 
										{
												BB_HeroNameText.text = strNickName;
										}
								
										BB_HeroLifePercent.text = ((int)(nHealth_hero*100)) + "%";
								
										if(!BB_HeroLifePercent.isActiveAndEnabled)
										{
											BB_HeroLifePercent.enabled = true;
											BB_heroGreenBar.enabled = true;
											BB_heroRedBar.enabled = true;
											BB_HeroNameText.enabled = true;
										}
									}
									else 
									{
										if(BB_HeroLifePercent.isActiveAndEnabled)
										{
											BB_HeroLifePercent.enabled = false;
											BB_heroGreenBar.enabled = false;
											BB_HeroNameText.enabled = false;
											BB_heroRedBar.enabled = false;
										}
									}

									BB_Timer.text = (Mathf.Floor((float)(pHero.nTimeLeft_in_BringBackMode/60)) + ":" + string.Format("{0:00}", (pHero.nTimeLeft_in_BringBackMode%60))).ToString();
									if(pHero.bHasPicked_BBitem){
										BB_Tick.enabled = true;
									}else{
										BB_Tick.enabled = false;
									}

									if(bBringBackAlert)
									{
										if(bBringBackAlert_Alpha)
										{
											float alpha = (Time.time - fBringBack_Alert_Alpha_StartTime);
											CALVILIO_EaseFunction.Linear_ease(alpha, 1, 0.1f, 0.5f);

											if(alpha > 0.5f)
											{
												bBringBackAlert = false;
												bBringBackAlert_Alpha = false;
												
												if(pHero.nMissionID == 13 && bDailyChallenge==false && !pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
												{
													fBringBack_Demo__TaptoContinue_StartTime = Time.time;
													bBringBackDemoTapToContinueAlert = true;
													freezeGame(true);
												}
												
											}
										}
										else
										{
											float alpha = (Time.time - fBringBack_Alert_Alpha_StartTime);
											if(alpha > 0.5f)
												alpha = 0.5f;
											CALVILIO_EaseFunction.Linear_ease(alpha, 0.2f, 1, 0.5f);
										}
							
										if((Time.time - fBringBack_Alert_StrtTime) > fBringBack_Alert_TotTime && !bBringBackAlert_Alpha)
										{
											fBringBack_Alert_Alpha_StartTime = Time.time;
											bBringBackAlert_Alpha = true;
										}
										rect_BringBackAlert.x = Camera.main.WorldToScreenPoint(pHero.Hero_HeadPos.transform.position).x-CALVILIO_UIcommonFunc.ScaleX(15f);
										rect_BringBackAlert.y = Camera.main.WorldToScreenPoint(pHero.Hero_HeadPos.transform.position).y+CALVILIO_UIcommonFunc.ScaleY(125f);
									}
									
									if(bBringBackAlert)
									{
										TalkCloud.gameObject.SetActive(true);
										TalkingTxt.text = sBringBackAlertText;
										TalkCloud.CrossFadeAlpha(0.5f, 4, true);
										TalkingTxt.CrossFadeAlpha(0.5f, 4, true);
									}
									else
									{
										TalkCloud.gameObject.SetActive(false);
									}
									
									if(pHero.nMissionID == 13 && bBringBackDemoTapToContinueAlert && bDailyChallenge==false && !pMultiplayerManager.pMultiplyerData.bMultiPlayerMode){
								
											GreyLayForDemo.enabled = true;
											BringBackDemoBlue.enabled = true;
											ArrowPicForDemo.enabled = true;
											SeeMaptxt.text = sBringBackDemoText;
											SeeMaptxt.enabled = true;
											if((Time.time - fBringBack_Demo__TaptoContinue_StartTime) > 3){
												BBDemo_TapToContinueTxt.text = CALVILIO_Constants.Tap+ "...";
												BBDemo_TapToContinueTxt.enabled = true;
											}else{
												BBDemo_TapToContinueTxt.enabled = false;
											}
											
									}else{
										GreyLayForDemo.enabled = false;
										BringBackDemoBlue.enabled = false;
										ArrowPicForDemo.enabled = false;
										SeeMaptxt.enabled = false;
										BBDemo_TapToContinueTxt.enabled = false;
									}
							
									if(pHero.bHasPicked_BBitem)
									{
										BB_HeroineFace.enabled = true;
										BB_MapCollection.enabled = false;
										BB_heroineFaceRect.anchoredPosition = new Vector2(Mathf.Sin(BB_mapItem*0.017444445f)*22, Mathf.Cos(BB_mapItem*0.017444445f)*22);
										float AngB_H = Vector2.SignedAngle(BB_heroineFaceRect.anchoredPosition, BB_HeroFace.gameObject.GetComponent<RectTransform>().anchoredPosition);
										BB_mapArrowRect.localRotation = Quaternion.Euler (new Vector3(0.0f, 0.0f, -(-5f + AngB_H )));
									}
									else
									{
										BB_HeroineFace.enabled = false;
										BB_MapCollection.enabled = true;
										BB_ItemRect.anchoredPosition = new Vector2(Mathf.Sin(BB_mapItem*0.017444445f)*22, Mathf.Cos(BB_mapItem*0.017444445f)*22);
										float AngB_H = Vector2.SignedAngle(BB_ItemRect.anchoredPosition, BB_HeroFace.gameObject.GetComponent<RectTransform>().anchoredPosition);
										BB_mapArrowRect.localRotation = Quaternion.Euler (new Vector3(0.0f, 0.0f, -(-5f + AngB_H )));
									}
									BB_MapDistance.text = fDirMapDist.ToString("F1") + " m";
									break;
						
						
						case CALVILIO_Constants.MISSIONTYPE_MULTI_COLLECTION:
									if(pHero.pMissionData.nNumOfMultipleCollection == 2)
									{
										Double_CountVsTarget1.text = pHero.nCollectedMultipleItemCount[0] + "/" + pHero.pMissionData.nMultipleCollectionDatas[0,2];
										if(pHero.nCollectedMultipleItemCount[0] >= pHero.pMissionData.nMultipleCollectionDatas[0,2])
										{
											Double_Tick1.enabled = true;  
										}
										else
										{
											Double_Tick1.enabled = false;  
										}
										Double_CountVsTarget2.text = pHero.nCollectedMultipleItemCount[1] + "/" + pHero.pMissionData.nMultipleCollectionDatas[1,2];
										if(pHero.nCollectedMultipleItemCount[1] >= pHero.pMissionData.nMultipleCollectionDatas[1,2])
										{
											Double_Tick2.enabled = true;  
										}
										else
										{
											Double_Tick2.enabled = false;  
										}
									}
									else if(pHero.pMissionData.nNumOfMultipleCollection == 3)
									{
										Triple_CountVsTarget1.text = pHero.nCollectedMultipleItemCount[0] + "/" + pHero.pMissionData.nMultipleCollectionDatas[0,2];
										if(pHero.nCollectedMultipleItemCount[0] >= pHero.pMissionData.nMultipleCollectionDatas[0,2])
										{
											Triple_Tick1.enabled = true;  
										}
										else
										{
											Triple_Tick1.enabled = false;  
										}
										
										Triple_CountVsTarget2.text = pHero.nCollectedMultipleItemCount[1] + "/" + pHero.pMissionData.nMultipleCollectionDatas[1,2];
										if(pHero.nCollectedMultipleItemCount[1] >= pHero.pMissionData.nMultipleCollectionDatas[1,2])
										{
											Triple_Tick2.enabled = true;  
										}
										else
										{
											Triple_Tick2.enabled = false;  
										}
										
										Triple_CountVsTarget3.text = pHero.nCollectedMultipleItemCount[2] + "/" + pHero.pMissionData.nMultipleCollectionDatas[2,2];
										if(pHero.nCollectedMultipleItemCount[2] >= pHero.pMissionData.nMultipleCollectionDatas[2,2])
										{
											Triple_Tick3.enabled = true;  
										}
										else
										{
											Triple_Tick3.enabled = false;  
										}
									}
									break;
					}
				}
	}

	static public string ReplaceWord(string line, string wordToReplace, string new_Word){
		string newString;
		newString = line.Replace(wordToReplace, new_Word);
		return newString;
	}

	private void MP_draw_GameScreen()
	{
		for(int i=0; i<CALVILIO_MP_NetworkManager.players.Count; i++)
		{
				if(CALVILIO_MP_NetworkManager.players[i].isLocalPlayer)
				{
						if(pHero.nGameMode == CALVILIO_Constants.GAME_MODE_CHASE || 
							(pHero.nGameMode == CALVILIO_Constants.GAME_MODE_MISSION && pHero.pMissionData.nMissionType == CALVILIO_Constants.MISSIONTYPE_WORDFINDING))
						{
							pHero.pMP_GameCanvasData.obj_GameCanvas_Image_Pos.transform.Find("Pos_Text").GetComponent<TextMeshProUGUI>().text = string.Empty + CALVILIO_MP_NetworkManager.players[i].nPlayerRank;
						}
						else
						{
							pHero.pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("OneObjParent").transform.Find("Pos_Text").GetComponent<TextMeshProUGUI>().text = string.Empty + CALVILIO_MP_NetworkManager.players[i].nPlayerRank;
						}
				}
		}
		
		if(pMP_timer == null)
		{
			if(GameObject.FindGameObjectWithTag(CALVILIO_Constants.Tag_Player).GetComponent<CALVILIO_MP_Timer>() != null)
				pMP_timer = GameObject.FindGameObjectWithTag(CALVILIO_Constants.Tag_Player).GetComponent<CALVILIO_MP_Timer>();
		}
		
		if(pHero.nGameMode == CALVILIO_Constants.GAME_MODE_CHASE)
		{
			pHero.pMP_GameCanvasData.obj_GameCanvas_AI_MapObj.transform.Find("AIObj").GetComponent<RectTransform>().anchoredPosition = new Vector2(Mathf.Sin(enemyAngle*0.017444445f)*22, Mathf.Cos(enemyAngle*0.017444445f)*22);
			pHero.pMP_GameCanvasData.obj_GameCanvas_AI_MapObj.transform.Find("Text_Dist").GetComponent<TextMeshProUGUI>().text = fDirMapDist.ToString("F1") + " m";
			pHero.pMP_GameCanvasData.obj_GameCanvas_Image_Score.transform.Find("Score_Text").GetComponent<TextMeshProUGUI>().text = pHero.sDispChaseScore;
			pHero.pMP_GameCanvasData.obj_GameCanvas_Image_Coin.transform.Find("CoinCnt_Text").GetComponent<TextMeshProUGUI>().text = CALVILIO_Constants.nNoOfCollectedCoins.ToString(); 
			pHero.pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("HeroPar").transform.Find("HeroHealth_Text").GetComponent<TextMeshProUGUI>().text = ((int)(nHealth_hero*100)) + "%"; 
			pHero.pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("AIPar").transform.Find("AIHealth_Text").GetComponent<TextMeshProUGUI>().text = ((int)(nHelath_Enemy*100)) + "%"; 
			pHero.pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("HeroPar").transform.Find("Hero_HealthPar").GetComponent<Image>().fillAmount = nHealth_hero;
			pHero.pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("AIPar").transform.Find("AI_HealthPar").GetComponent<Image>().fillAmount = nHelath_Enemy;
			pHero.pMP_GameCanvasData.obj_GameCanvas_AI_MapObj.transform.Find("HeroFace").GetComponent<Image>().sprite = pHero.heroFaceSprites[pHero.nHeroIndex];
			pHero.pMP_GameCanvasData.obj_GameCanvas_AI_MapObj.transform.Find("AIObj").GetComponent<Image>().sprite = pHero.enemyFaceSprite[pHero.nAIPlayerIndex];
			pHero.pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("HeroPar").transform.Find("Hero_Text").GetComponent<TextMeshProUGUI>().text = strNickName;
			pHero.pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("AIPar").transform.Find("AI_Text").GetComponent<TextMeshProUGUI>().text = pHero.pAIPlayerData[pHero.nAIPlayerIndex].Name;
		}
		else if(pHero.nGameMode == CALVILIO_Constants.GAME_MODE_MISSION)
		{
					switch(pHero.pMissionData.nMissionType)
					{
						case CALVILIO_Constants.MISSIONTYPE_SINGLE:
									pHero.pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("One_Obj").transform.Find("1Obj1_Text").GetComponent<TextMeshProUGUI>().text = pHero.nCollectedItemCount.ToString();
									break;
							
						case CALVILIO_Constants.MISSIONTYPE_CHALLENGE:
									pHero.pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("One_Obj").transform.Find("1Obj1_Text").GetComponent<TextMeshProUGUI>().text = pHero.nCollectedItemCount.ToString();
									pHero.pMP_GameCanvasData.obj_GameCanvas_Image_Coin.transform.Find("CoinCnt_Text").GetComponent<TextMeshProUGUI>().text = CALVILIO_Constants.nNoOfCollectedCoins.ToString(); 
									if(pHero.pMissionData.nChallengesInnerItemType == CALVILIO_Constants.MISSION_COLLECTTYPE_TEXTTYPE_1 || pHero.pMissionData.nChallengesInnerItemType == CALVILIO_Constants.MISSION_COLLECTTYPE_SINGLE)
									{
											pHero.pMP_GameCanvasData.obj_GameCanvas_AI_MapObj.transform.Find("AIObj").GetComponent<RectTransform>().anchoredPosition = new Vector2(Mathf.Sin(enemyAngle*0.017444445f)*22, Mathf.Cos(enemyAngle*0.017444445f)*22);
											pHero.pMP_GameCanvasData.obj_GameCanvas_AI_MapObj.transform.Find("Text_Dist").GetComponent<TextMeshProUGUI>().text = fDirMapDist.ToString("F1") + " m";
									}
									break;
					}
		}
	}

	// -----------------------------------------------------------------

	void drawDebugMsg()
	{
		if(nScreenMode == 1){
			for (int i = 0; i < PhotonNetwork.PlayerList.Length; i++)
			{
				GUI.Label(new Rect(100, 40 + i * 40, 120, 60), ""+PhotonNetwork.PlayerList[i].ActorNumber+" === "+i);
			}
		}
		
		if(nScreenMode == 1){
			     
			if(GUI.Button(new Rect(CALVILIO_UIcommonFunc.ScaleX(50), CALVILIO_UIcommonFunc.ScaleY(45), CALVILIO_UIcommonFunc.ScaleX(30), CALVILIO_UIcommonFunc.ScaleY(36)), "GameFinish"))
			{
					PlayerAnim1();
			}
					
			if(GUI.Button(new Rect(CALVILIO_UIcommonFunc.ScaleX(100), CALVILIO_UIcommonFunc.ScaleY(45), CALVILIO_UIcommonFunc.ScaleX(30), CALVILIO_UIcommonFunc.ScaleY(36)), "GameFinish"))
			{
					PlayerAnim2();
			}
					
			if(GUI.Button(new Rect(CALVILIO_UIcommonFunc.ScaleX(150), CALVILIO_UIcommonFunc.ScaleY(45), CALVILIO_UIcommonFunc.ScaleX(30), CALVILIO_UIcommonFunc.ScaleY(36)), "GameFinish"))
			{
					PlayerAnim3();
			}
					
			if(GUI.Button(new Rect(CALVILIO_UIcommonFunc.ScaleX(200), CALVILIO_UIcommonFunc.ScaleY(45), CALVILIO_UIcommonFunc.ScaleX(30), CALVILIO_UIcommonFunc.ScaleY(36)), "GameFinish"))
			{
					PlayerAnim4();
			}
					
			if(GUI.Button(new Rect(CALVILIO_UIcommonFunc.ScaleX(250), CALVILIO_UIcommonFunc.ScaleY(45), CALVILIO_UIcommonFunc.ScaleX(30), CALVILIO_UIcommonFunc.ScaleY(36)), "GameFinish"))
			{
					PlayerAnim5();
			}
					
			if(GUI.Button(new Rect(CALVILIO_UIcommonFunc.ScaleX(300), CALVILIO_UIcommonFunc.ScaleY(45), CALVILIO_UIcommonFunc.ScaleX(30), CALVILIO_UIcommonFunc.ScaleY(36)), "GameFinish"))
			{
					PlayerAnim6();
			}
		}
		
		
		if(nScreenMode == 0){
	
			int parsedLevelnum;
			if(int.TryParse(GUI.TextField(new Rect(CALVILIO_UIcommonFunc.ScaleX(75), CALVILIO_UIcommonFunc.ScaleY(45), CALVILIO_UIcommonFunc.ScaleX(65), CALVILIO_UIcommonFunc.ScaleY(24)), ""+nLevelnum), out parsedLevelnum))
				nLevelnum = parsedLevelnum;
			
			if(GUI.Button(new Rect(CALVILIO_UIcommonFunc.ScaleX(75), CALVILIO_UIcommonFunc.ScaleY(105), CALVILIO_UIcommonFunc.ScaleX(100), CALVILIO_UIcommonFunc.ScaleY(30)), "AIMode : "+pHero.bAIMode))
			{
				pHero.bAIMode = !pHero.bAIMode;
			}

			if(GUI.Button(new Rect(CALVILIO_UIcommonFunc.ScaleX(20), CALVILIO_UIcommonFunc.ScaleY(160), CALVILIO_UIcommonFunc.ScaleX(65), CALVILIO_UIcommonFunc.ScaleY(30)), "Clear Data"))
			{
				clearData();
				Application.Quit();
			}
		}

        if (nScreenMode == 23)
        {
            GUI.Button(new Rect(CALVILIO_UIcommonFunc.ScaleX(110), CALVILIO_UIcommonFunc.ScaleY(45), CALVILIO_UIcommonFunc.ScaleX(80), CALVILIO_UIcommonFunc.ScaleY(36)), "level increase");
        }
	}
	// -----------------------------------------------------------------


	public static void Start_Toast(string text)
	{
		if(ToastCanvas.activeInHierarchy)
			ToastCanvas.SetActive(false);
		
		ToastCanvas.SetActive(true);
		
		Tst_Text.text = text;
		Tst_Text.enabled = true;
	}

	public static string iOSInstalledAppList()
	{
		string _iosInstalledAppList = string.Empty;

		for (int i = 0; i < CALVILIO_Constants.iosBundleId.Count(); i++)
		{
			if (pMoregame.isInstalledApp("com.zensafen." + CALVILIO_Constants.iosBundleId[i]))
			{
				if (_iosInstalledAppList.Equals(string.Empty))
				{
					_iosInstalledAppList = CALVILIO_Constants.iosBundleId[i];
				}
				else
				{
					_iosInstalledAppList = _iosInstalledAppList + "~" + CALVILIO_Constants.iosBundleId[i];
				}
			}
		}
		return _iosInstalledAppList;
	}

	// -----------------------------------------------------------------
	// Button events of the game

	// The endless chase: the robbery intro starts, and the game screen follows it.
	public static void Chase_ButtonEvents()
	{
		bDailyChallenge = false;
		pHero.nGameMode = CALVILIO_Constants.GAME_MODE_CHASE;
		// The chase starts with the first robber, who snatches the bag on path 25 (the robbery scene).
		pHero.AIPlayerSelection(0, 25, 0);
		pHero.setLevelData();
		CALVILIO_Hero.bStrtButton = true;
		CALVILIO_Hero.bMissionIntro = true;
		setScreenMode(20);
		pHero.post_Analytics_Screen_Button_Datas("HomeScreen", "Chase", true);
	}

	/// <summary>
	/// Starts a mission (or the daily challenge nMission while bDailyChallenge): the level is set
	/// up and its mission info shown; tapping it starts the run. Only the tutorial missions open with
	/// the robbery scene.
	/// </summary>
	public static void mission_ButtonEvents(int nMission)
	{
		pHero.nGameMode = CALVILIO_Constants.GAME_MODE_MISSION;
		if (bDailyChallenge)
			nDailyChallengeCurIndex = nMission;
		// The robbery-set reset destroys the rival: a retry (bRestart) keeps its rival, unless it opens with the robbery scene.
		if (!pHero.bRestart || (!bDailyChallenge && nMission <= 2))
			pHero.Chase_RobbScene_DataSel();
		// The first tutorials open with the robbery scene: their robber is there before the level is set.
		if (!bDailyChallenge && !pMultiplayerManager.pMultiplyerData.bMultiPlayerMode && nMission <= 2)
			pHero.AIPlayerSelection(pHero.nTutorialAIindex[nMission], pHero.nTutorialStartPath[nMission], 0);
		CALVILIO_Hero.bRobbingSceneFinished = bDailyChallenge || pMultiplayerManager.pMultiplyerData.bMultiPlayerMode || nMission >= pHero.nTutorialLevelCount - 1;
		pHero.setLevelData(nMission);
		CALVILIO_Hero.bStrtButton = true;
		CALVILIO_Hero.bMissionIntro = false;
		setScreenMode(7);
	}

	// The daily-challenge screen's play button: challenge nChallenge starts as a mission run.
	public static void dailyChallenge_ButtonEvents(int nChallenge)
	{
		bDailyChallenge = true;
		mission_ButtonEvents(nChallenge);
	}

	public static void Msn_NextBtnEvent()
	{
		if (canPlayGameUsingLife() || (pHero.nMissionID + 1) < 10)
			mission_ButtonEvents(pHero.nMissionID + 1);
		else
			NoMoLiveAlertScreen();
	}

	// Home: the scene goes back to the robbery set and the home screen shows; from multiplayer
	// the match is left first.
	public static void homeScreenButtonEvents()
	{
		if (pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
		{
			MultiplayerBackButtonEvent();
			return;
		}
		bDailyChallenge = false;
		pHero.ReducingPlayerAlphaWhileUsingUseKey(true);
		pHero.Chase_RobbScene_DataSel();
		setScreenMode(0);
	}

	// A game may start while a life is left.
	public static bool canPlayGameUsingLife()
	{
		return pHero.pCalviLio_LifeCalc.getCurrentLifeCount() > 0;
	}

	public static void NoMoLiveAlertScreen()
	{
		bNoMoreLiveAlert = true;
		NoMoreLivesCanvas.SetActive(true);
		pHero.post_Analytics_Popup("NoMoreLives");
	}

	// Pause: the run stops behind the pause alert. In multiplayer the match goes on and only the
	// leave alert shows.
	public static void pauseButtonEvents()
	{
		if (pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
		{
			CanMultiPlayerGameQuitCanvas.SetActive(true);
			return;
		}
		CALVILIO_Hero.bPauseButton = true;
		pHero.bCanResume = false;
		setScreenMode(2);
		CALVILIO_Constants.fPauseScreenStrtTime = Time.time;
		freezeAnimators(true);
		pHero.isPausedSounds(true);
	}

	public static void MP_ResumeButtonEvents()
	{
		CanMultiPlayerGameQuitCanvas.SetActive(false);
	}

	// The save-me offer was declined or ran out: the run fails.
	public static void surviveCloseButEvents()
	{
		SaveMeAlertCanvas.SetActive(false);
		CALVILIO_Hero.bLevelFailed = true;
		CALVILIO_AnimStatesCntrler.nGameOverAnimFinshd = 0;
	}

	/// <summary>
	/// Saved: with bPayKeys the keys are paid (the next save costs twice as many), then the run
	/// goes on after the count down.
	/// </summary>
	public static void UsekeyButEvent(bool bPayKeys)
	{
		if (bPayKeys)
		{
			CALVILIO_Constants.nTotKeysCount -= CALVILIO_Constants.nNoOfKeysToRevive;
			CALVILIO_Constants.nNoOfKeysToRevive *= 2;
			CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotKeyCount, CALVILIO_Constants.nTotKeysCount);
		}
		SaveMeAlertCanvas.SetActive(false);
		pHero.bUseKey = true;
		CALVILIO_Constants.fUseKeyCountDownStrtTime = Time.time;
		inst.CountDownCanvas.SetActive(true);
	}

	// Holds (true) or releases the run, as behind the bring-back demo.
	public static void freezeGame(bool bFreeze)
	{
		CALVILIO_Hero.bPauseButton = bFreeze;
		freezeAnimators(bFreeze);
	}

	static void freezeAnimators(bool bFreeze)
	{
		if (CALVILIO_AnimStatesCntrler.HeroAnimator != null)
		{
			if (bFreeze)
				CALVILIO_AnimStatesCntrler.HeroAnimator.StartPlayback();
			else
				CALVILIO_AnimStatesCntrler.HeroAnimator.StopPlayback();
		}
		if (pHero.isAIplayerAvailable && CALVILIO_AIPlayer.pAIPlayerAnimController != null)
		{
			if (bFreeze)
				CALVILIO_AIPlayer.pAIPlayerAnimController.AIHeroAnimator.StartPlayback();
			else
				CALVILIO_AIPlayer.pAIPlayerAnimController.AIHeroAnimator.StopPlayback();
		}
	}

	// -----------------------------------------------------------------
	// Multiplayer

	// The multiplayer home: the league board with its play button.
	public static void MultiplayerButtonEvent()
	{
		pMultiplayerManager.pMultiplyerData.bMultiPlayerMode = false;
		pMultiplayerManager.bMP_PlayBtnClicked = false;
		bMP_GameOverFinishedBtnClick = false;
		pHero.Chase_RobbScene_DataSel();
		pMultiplayerManager.createMP_Manager();
		setScreenMode(23);
		if (pMultiplayerManager.pMP_LeaderboardScript != null)
		{
			pMultiplayerManager.pMP_LeaderboardScript.setMP_CanvasData();
			pMultiplayerManager.pMP_LeaderboardScript.setMP_PlayCanvasData(false);
		}
	}

	// Play: the league's entry coins must be there (they are paid when the match starts); then the
	// network manager looks for a room and the timer starts the match.
	public static void MultiplayerPlayBtn_Event()
	{
		int nCoin = getLeagueEntryCoins();
		if (CALVILIO_Constants.nTotNoOfCoins < nCoin)
		{
			pMultiplayerManager.pMP_LeaderboardScript.setMP_NotEnoughCoinAlert(nCoin);
			return;
		}
		if (!pHero.isConnectedInternet())
		{
			HS_ShowNoInternetAlert();
			return;
		}
		pMultiplayerManager.createMP_Manager();
		pMultiplayerManager.createTimer();
		pMultiplayerManager.bMP_PlayBtnClicked = true;
		pMultiplayerManager.pMP_LeaderboardScript.setMP_PlayCanvasData(true);
	}

	static int getLeagueEntryCoins()
	{
		int[] coins = pMultiplayerManager.pMultiplyerData.arr_LeagueCoin;
		return coins[Math.Min(pMultiplayerManager.pMultiplyerData.nCurrLeague, coins.Length - 1)];
	}

	// The match's entry coins are paid and the attempt counted.
	public static void Decrease_Coin_SavePref()
	{
		CALVILIO_Constants.nTotNoOfCoins -= getLeagueEntryCoins();
		CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);
		pMultiplayerManager.pMultiplyerData.nMPAttempts++;
		CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_MPAttempts, pMultiplayerManager.pMultiplyerData.nMPAttempts);
		CALVILIO_Preference.getInstance()._SaveAll();
	}

	// Leaves the multiplayer home (or a search for a room) for the home screen.
	public static void MultiplayerBackButtonEvent()
	{
		leaveMatch();
		pMultiplayerManager.bMP_PlayBtnClicked = false;
		pMultiplayerManager.pMultiplyerData.bMultiPlayerMode = false;
		pHero.Chase_RobbScene_DataSel();
		setScreenMode(0);
	}

	// The match's level: a mode row by the mode odds (sMp_ModeProbData), then one of its levels.
	public static int MP_ModeProbData()
	{
		string[] sProb = sMp_ModeProbData.Split('~');
		nArrModeProb = new int[sProb.Length];
		for (int i = 0; i < sProb.Length; i++)
			nArrModeProb[i] = int.Parse(sProb[i]);

		int[,] levels = pMultiplayerManager.pMultiplyerData.MP_ModeLevelData;
		int nRand = RandomValueGen(0, 100);
		int nRow = levels.GetLength(0) - 1;
		int nSum = 0;
		for (int i = 0; i < nArrModeProb.Length && i < levels.GetLength(0); i++)
		{
			nSum += nArrModeProb[i];
			if (nRand < nSum)
			{
				nRow = i;
				break;
			}
		}
		nMP_ModeGameType = 2;
		return levels[nRow, RandomValueGen(0, levels.GetLength(1))];
	}

	// The match starts on its level, as a mission without the robbery scene.
	public static void MP_mission_ButtonEvents(int nLevel)
	{
		dGameStartTime = currentTimeSecs();
		mission_ButtonEvents(nLevel);
	}

	/// <summary>
	/// The local player's match is over (nState 0 game over, 1 out of energy, 2 connection lost):
	/// the score goes to the room; then the finish too, and the multiplayer game over shows the
	/// racers by rank. A lost connection has no game over screen.
	/// </summary>
	public static void MultiplayerGameoverEvent(int nScore, int nState)
	{
		pMultiplayerManager.bMultiPlayerGameOver = true;
		pMultiplayerManager.pMultiplyerData.bMultiplayerGameOver = true;
		if (nScore >= 0)
			CALVILIO_MP_NetworkManager.UpdateLocalPlayerScore(nScore);
		CALVILIO_Hero.bStrtButton = false;
		if (nState == (int)CALVILIO_GameEnums.eMP_GameStates.eMGS_ConnectionLost)
			return;
		PhotonNetwork.LocalPlayer.Set_MP_PlayerCompletedStatus(true);
		bMP_GameOverFinishedBtnClick = true;
		setScreenMode(24);
		MP_setGameOverList();
	}

	// The game over's result rows, one per racer at its rank; results arriving later rebuild them.
	public static void MP_setGameOverList()
	{
		CALVILIO_MP_CanvasManager.Canvas_GameOver_Clear();
		foreach (playerInfo player in CALVILIO_MP_NetworkManager.players)
		{
			player.playerGroupRank = player.nPlayerRank;
			pMultiplayerManager.pMP_GameOverScript.Canvas_GameOver_CreatePlayer(player, player.nPlayerRank - 1);
		}
	}

	// Back from the multiplayer game over to the multiplayer home.
	public static void GameInterfaceButtonEvent()
	{
		leaveMatch();
		MultiplayerButtonEvent();
	}

	// The connection, the timer and the network manager go, and the racers with them.
	static void leaveMatch()
	{
		pMultiplayerManager.disconnect();
		pMultiplayerManager.destroyTimer();
		pMultiplayerManager.destroyMP_Manager();
		CALVILIO_MP_NetworkManager.players.Clear();
	}

	// The league, level and points saved for the league board.
	public static void setMP_LeagueInfo()
	{
		nRewardPoints_pref = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_MP_Points, 0);
		nLevelNo_pref = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_MP_LevelNum, 0);
		nLeagueNo_pref = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_MP_LeagueNum, 0);
	}

	// Ranks the racers by score; a racer whose rank changed moves on the board.
	public static void MP_playerGroupSwapLogic()
	{
		List<playerInfo> players = CALVILIO_MP_NetworkManager.players;
		for (int i = 0; i < players.Count; i++)
		{
			int nRank = 1;
			for (int j = 0; j < players.Count; j++)
			{
				if (players[j].nNextScore > players[i].nNextScore || (players[j].nNextScore == players[i].nNextScore && j < i))
					nRank++;
			}
			if (nRank != players[i].nPlayerRank)
			{
				players[i].nPlayer_PreRank = players[i].nPlayerRank;
				players[i].nPlayerRank = nRank;
				players[i].bChangeAnim = true;
				players[i].fMoveAnimTime = 0;
			}
		}
	}

	// Test racers: the player and the first robbers.
	public static void testPlayers()
	{
		for (int i = 0; i < 4; i++)
		{
			playerInfo player = new playerInfo();
			player.PlayerID = player.nPlayerIndex = i;
			player.nPlayerRank = i + 1;
			player.isLocalPlayer = (i == 0);
			player.name = (i == 0) ? strNickName : pHero.pAIPlayerData[i].Name;
			player.bIsPlaying = true;
			CALVILIO_MP_NetworkManager.players.Add(player);
		}
	}

	// Debug buttons: racer n finishes.
	static void PlayerAnim(int n)
	{
		if (n < CALVILIO_MP_NetworkManager.players.Count)
		{
			CALVILIO_MP_NetworkManager.players[n].bIsGameCompleted = true;
			bPlayerMoveGOverAnim = true;
		}
	}
	void PlayerAnim1() { PlayerAnim(0); }
	void PlayerAnim2() { PlayerAnim(1); }
	void PlayerAnim3() { PlayerAnim(2); }
	void PlayerAnim4() { PlayerAnim(3); }
	void PlayerAnim5() { PlayerAnim(4); }
	void PlayerAnim6() { PlayerAnim(5); }
}
