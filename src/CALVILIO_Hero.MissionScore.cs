/*
 * Works out and saves the result of a finished mission, and handles the hero's per-frame
 * encounters with AI runners and the per-frame mission completion checks. ScoreCalc_Missions picks
 * one of three paths (daily challenge, tutorial or level 13, or a normal level), writes the best
 * score and stars back into pMissionData and calls HighScore_calc. HighScore_calc updates the
 * chase or mission high score and adds coins to the stored total. missionStarAcheivemetnsCalc then
 * raises star achievements. These steps share nScore_Current, nStar_Current, nTotScore_Mission and
 * the static coin counters in CALVILIO_Constants, so the score must be set before HighScore_calc
 * runs. The update-time methods move the AI runner, trigger the catch animation and call
 * setData_MissionCompleted when a mission's goal is met.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using DG.Tweening;


public partial class CALVILIO_Hero : MonoBehaviour, CALVILIO_PurchaseFlowListner
{

	/// <summary>
	/// Computes this run's score and stars, keeps the better of old and new, and updates the
	/// running mission total. It then saves the level, updates coins and high scores, and fires
	/// achievements, the rate prompt and the feed story. The daily-challenge path returns early, so
	/// none of the steps after the branches run for it.
	/// </summary>
	private void ScoreCalc_Missions(){
        //Mission Comp && Daily challenge
        
        int prevStarVal;

        
        // Daily challenge: the run always counts as a full 50000-point, 3-star result, whatever
        // was collected.
        if (CALVILIO_GameView.bDailyChallenge) {

            pCALVILIO_DailyChallenge[CALVILIO_GameView.nDailyChallengeCurIndex].bFinished = true;
            // The finished flag is written before scoring so the challenge list shows this entry
            // as done.
            save_DailyChallenge_Details();

            // This runs before the score is fixed at 50000. With bDailyChallenge set,
            // HighScore_calc skips its high-score part and only adds coins.
            HighScore_calc();//chase new + daily challenge calc
            this.pMissionData.nLevelScore = 50000; this.nScore_Current = 50000;
            this.pMissionData.nLevelStarCount = 3; this.nStar_Current = 3;
            // The result goes to the daily-challenge store instead of Save_LevelData. The return
            // skips the mission total, achievements, rate prompt and feed story.
            Save_DailyChallenge_LevelData(nMissionID, 1, pMissionData);
            return;

        }//DailyChallenge
        else if (this.nMissionID < nTutorialLevelCount || nMissionID == 13)
        {
            // Tutorial levels and level 13 always get full marks. A star count of -1 is how the
            // code marks a level never cleared, so coins from level index 4 are only added on the
            // first clear.
            if (nMissionID == 4 && pMissionData.nLevelStarCount == -1)//in mission 5
				CALVILIO_Constants.nNoOfCollectedCoins += this.nCollectedItemCount;

            // The old star count is kept because missionStarAcheivemetnsCalc needs it to spot a
            // first 3-star result.
            prevStarVal = pMissionData.nLevelStarCount;
			pMissionData.nLevelStarCount = nStar_Current =3;

			int prevScore = pMissionData.nLevelScore;
			this.pMissionData.nLevelScore = nScore_Current = 50000;
            // The fixed 50000 is added to the running total only when the level had no score
            // before, so replays never add it twice.
            if (prevScore <= 0) {
                this.nTotScore_Mission += this.nScore_Current;
            }
        }
        else {
            // Normal levels: score is a mission part (0 to 35000) plus a time part (0 to 15000).
            // Stars depend only on the mission part.
            int prevScore = this.pMissionData.nLevelScore;
            prevStarVal = pMissionData.nLevelStarCount;
            nScore_Current = 0;

            float fMissionScore = 0.0f;
            switch (this.pMissionData.nMissionType){
            case 0://cc
                // Expected crossings are the target raised by the missing-item probability and
                // rounded up. Each crossing beyond the target lowers the score. Example: target
                // 10, probability 0.2 gives 12 expected and 2916.67 per crossing; 14 crossings
                // gives 4 extra, so (12-4)*2916.67 = 23333.
                float numOfObjCrossed = Mathf.Ceil(pMissionData.nTargetCount + (pMissionData.nTargetCount * CALVILIO_Constants.fMissionItemMissingProb));
                float nNoOfExtraObjCrossed =  this.nNoOfCollectionObjHeroCrossed - pMissionData.nTargetCount;
                if (nNoOfExtraObjCrossed < 0) nNoOfExtraObjCrossed = 0;
                float fEachObjCrossScore = 35000.0f/ numOfObjCrossed;
                fMissionScore = (numOfObjCrossed - nNoOfExtraObjCrossed)* fEachObjCrossScore;

                // On a first clear of a collection mission with inner type 0, the collected items
                // are added to the collected-coin count.
                if (pMissionData.nCollectionInnerItemType == 0 && pMissionData.nLevelStarCount == -1)//in mission 1
					CALVILIO_Constants.nNoOfCollectedCoins += this.nCollectedItemCount;
                break;
            case 1://cac
                // Same formula as type 0, but the expected count is raised by the challenge
                // probability.
                float numOfObjCrossedChaCac = Mathf.Ceil(pMissionData.nTargetCount +  (pMissionData.nTargetCount * CALVILIO_Constants.fChallengeItemCrossedProb));
                float nNoOfExtraObjCrossedChaCac =  this.nNoOfCollectionObjHeroCrossed - pMissionData.nTargetCount;
                if (nNoOfExtraObjCrossedChaCac < 0) nNoOfExtraObjCrossedChaCac = 0;
                float fEachObjCrossScoreChaCac = 35000.0f/ numOfObjCrossedChaCac;
                fMissionScore = (numOfObjCrossedChaCac - nNoOfExtraObjCrossedChaCac)* fEachObjCrossScoreChaCac;
                break;
            case 2:     //Catch and Escape
                // Catch-and-escape is scored by its inner type. Any inner type other than 0, 1 or
                // 2 leaves the mission part at 0.
                int cace_type = pMissionData.nCatchingInnerItemType;
                switch (cace_type) {
                case 1: //terget_oriented
                    float terTarget = pMissionData.nTargetCount;
                    // Distance type: the score grows with the part of the target distance not
                    // used, after the travelled distance is scaled to real-world units. Example:
                    // target 1000 and a scaled distance of 400 leave 600, giving 35000/1000*600 =
                    // 21000.
                    float distMiss =   pMissionData.nTargetCount - (PlayerObj.fTotDistTraveled*CALVILIO_Constants.GAME_TO_REAL_WORLD_DIST_MULTIPLIER);

                    if (distMiss > terTarget) distMiss = terTarget;
                    if (distMiss < 0) distMiss = 0;
                    fMissionScore = (35000.0f/ terTarget)*  distMiss;
                break;
                case 0: //time_oriented
                    float terTarget_time = pMissionData.nTargetCount;
                    // Time type: the score grows with the target seconds left over. Example:
                    // target 120 with 30 s elapsed leaves 90, giving 26250.
                    float distMiss_time =(float)( pMissionData.nTargetCount - (Time.time - dMissionStrtTime));

                    if (distMiss_time > terTarget_time) distMiss_time = terTarget_time;
                    if (distMiss_time < 0) distMiss_time = 0;
                    fMissionScore = (35000.0f/ terTarget_time)*  distMiss_time;
                break;
                
                case 2: //energy_oriented
                    float cace_startEnergy = pMissionData.HeroStartEnergy;
                    // The energy meter is multiplied by 100 before it is compared with
                    // HeroStartEnergy and clamped to it. Example: start 100, meter 0.5 gives 50,
                    // so the score is 17500.
                    float cace_curEnergy   = PlayerObj.nEnergyMeter * 100;

                    if (cace_curEnergy > cace_startEnergy) cace_curEnergy = cace_startEnergy;
                    if (cace_curEnergy < 0f) cace_curEnergy = 0f;
                    fMissionScore = (35000.0f/ cace_startEnergy)*cace_curEnergy;

                    
                break;
                }
            break;

            case 3://wordFind
                // Word find: each character crossed beyond the word's length costs one character's
                // share of the score, up to the whole word. Example: a 5-letter word with 7
                // crossed gives 2 extra, so (5-2)*7000 = 21000.
                float nWordLength = pMissionData.WordTobeFind.Length;
                float nWF_CharDistMiss = this.nNoOf_WF_CharCrossed - nWordLength;
                if (nWF_CharDistMiss > nWordLength) nWF_CharDistMiss = nWordLength;
                if (nWF_CharDistMiss < 0f) nWF_CharDistMiss = 0;

                float fWF_CharScore = (35000.0f/ nWordLength);
                fMissionScore = ( nWordLength - nWF_CharDistMiss)*fWF_CharScore;
                break;
            case 4://Bring Back
                // Bring back: the score lies between 25000 and 35000. Travel up to 1.3 times the
                // mission distance gets the maximum, and the score falls linearly over the next
                // half mission distance. Example: BB_TarAbsDistfrmStrt 10 gives 30, 39 and 15;
                // travelling 45 misses by 6, so 25000 + (9/15)*10000 = 31000.
                float fMissionDist = BB_TarAbsDistfrmStrt*3f;//AIR WAY/2
				float fDistToCoverToGetFinishTime = fMissionDist*1.3f;
                float fDistInWhichShoutaplayerTime = fMissionDist/2f;

				float fDistMiss_BB = PlayerObj.fTotDistTraveled -fDistToCoverToGetFinishTime;
                if (fDistMiss_BB > fDistInWhichShoutaplayerTime) fDistMiss_BB = fDistInWhichShoutaplayerTime;
                if (fDistMiss_BB < 0) fDistMiss_BB = 0;

                fMissionScore = (fDistInWhichShoutaplayerTime - fDistMiss_BB)/(fDistInWhichShoutaplayerTime);
                fMissionScore = (fMissionScore*10000.0f)+ 25000.0f;
                break;

            case 5://cc_mulObjs [2,5]
                // Multi-collection: column 2 of each of the first three rows is taken as that
                // item's target. Each row is raised by the missing probability and rounded up
                // separately, then all three are summed.
                float numOfObjCrossedInMCC = Mathf.Ceil(pMissionData.nMultipleCollectionDatas[0, 2] + (pMissionData.nMultipleCollectionDatas[0, 2] * CALVILIO_Constants.fMissionItemMissingProb)) +
                    Mathf.Ceil(pMissionData.nMultipleCollectionDatas[1, 2] + (pMissionData.nMultipleCollectionDatas[1, 2] *CALVILIO_Constants.fMissionItemMissingProb)) +
                                     Mathf.Ceil(pMissionData.nMultipleCollectionDatas[2, 2] + (pMissionData.nMultipleCollectionDatas[2, 2] *CALVILIO_Constants.fMissionItemMissingProb));
                            
                // Extra crossings are clamped per item, so a shortfall on one item never offsets a
                // surplus on another.
                float nNoOfExtraObjCrossedInMCC_1 = this.nNoOfMultiColObjCrossedUntillTargetAcheived[0] - pMissionData.nMultipleCollectionDatas[0, 2];
                if (nNoOfExtraObjCrossedInMCC_1 < 0) nNoOfExtraObjCrossedInMCC_1 = 0;

                float nNoOfExtraObjCrossedInMCC_2 = this.nNoOfMultiColObjCrossedUntillTargetAcheived[1] - pMissionData.nMultipleCollectionDatas[1, 2];
                if (nNoOfExtraObjCrossedInMCC_2 < 0) nNoOfExtraObjCrossedInMCC_2 = 0;

                float nNoOfExtraObjCrossedInMCC_3 = this.nNoOfMultiColObjCrossedUntillTargetAcheived[2] - pMissionData.nMultipleCollectionDatas[2, 2];
                if (nNoOfExtraObjCrossedInMCC_3 < 0) nNoOfExtraObjCrossedInMCC_3 = 0;

                float totExtraObj = nNoOfExtraObjCrossedInMCC_1 + nNoOfExtraObjCrossedInMCC_2 + nNoOfExtraObjCrossedInMCC_3;
                if (totExtraObj < 0) totExtraObj = 0;

                float fEachObjCrossScoreMultiScore = 35000.0f / numOfObjCrossedInMCC;
                fMissionScore = (numOfObjCrossedInMCC - totExtraObj) * fEachObjCrossScoreMultiScore;
                break;
            }


            // The mission part is clamped to 0..35000. Negative values from many extra crossings
            // become 0.
            if (fMissionScore > 35000f) fMissionScore = 35000f;
            if (fMissionScore < 0f) fMissionScore = 0f;
            // The time bonus falls linearly from 15000 at 0 s to 0 at 300 s. Elapsed time is cut
            // to whole seconds. Example: 120 s gives (180/300)*15000 = 9000.
            float targetMissionTime = 300f;

            int nCurMissionTime = (int)(Time.time - dMissionStrtTime);  // 00:00:00  in secs
            float fMTScore = (targetMissionTime - nCurMissionTime)/targetMissionTime;
            fMTScore = fMTScore *15000f;
            if (fMTScore > 15000f) fMTScore = 15000f;
            if (fMTScore < 0f) fMTScore = 0f;

            nScore_Current = (int)(fMissionScore + fMTScore);

            // Stars: above 25000 gives 3, above 10000 gives 2, else 1. A bring-back run always
            // earns at least 2 stars, because its mission part starts at 25000.
            if (fMissionScore > 25000f){nStar_Current = 3;}
            else if (fMissionScore > 10000f && fMissionScore <= 25000f){nStar_Current = 2;}
            else{nStar_Current = 1;}

			if (this.pMissionData.nMissionType == 4 || this.pMissionData.nMissionType == 1 || this.pMissionData.nMissionType == 2
				|| ((this.pMissionData.nMissionType == 3 || this.pMissionData.nMissionType == 5) && prevStarVal == -1))
			{
				// For these mission types, and on a first clear of word-find and multi-collection
				// missions, the collected coins are added to the saved total here.
				// HighScore_calc, called later, adds coins again based on its own rules.
				CALVILIO_Constants.nTotNoOfCoins = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins) + CALVILIO_Constants.nNoOfCollectedCoins; 
				CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);
			}

            // The stored score only rises, and the stored stars never drop. A previous -1 is
            // replaced by any star count from 1 to 3.
            if (nScore_Current >= prevScore){pMissionData.nLevelScore = nScore_Current;}
			if (nStar_Current > prevStarVal){pMissionData.nLevelStarCount = nStar_Current;}
			else {pMissionData.nLevelStarCount = prevStarVal;}

            // The running total swaps the old best for the new one. Example: old 30000 and new
            // 42000 remove 30000 and add 42000, a net gain of 12000. Equal scores change nothing,
            // and a first clear only adds.
            if (prevScore > 0 && prevScore < nScore_Current) {
                this.nTotScore_Mission -= prevScore;
            }
            if (nScore_Current > prevScore) {
                this.nTotScore_Mission += nScore_Current;
            }

        }
        

		// Reached by the tutorial and normal paths only; the total is saved even when it did not
		// change.
		CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotScore_Mission, nTotScore_Mission);

		// Achievement 3 is reported on every completion once the total reaches one million.
		if (nTotScore_Mission >= 1000000) {
			CALVILIO_Achivements.completeAchivements(3, nTotScore_Mission);
		}

        // Saves pMissionData after its score and stars have been raised to the best values.
        Save_LevelData(nMissionID,1, pMissionData);
        
        // HighScore_calc reads this run's nScore_Current, not the stored best. By now the stored
        // star count is already updated, which its coin rules check.
        HighScore_calc();

        // The rate prompt receives the 1-based level number and is only consulted when online.
        if (isConnectedInternet())
            CALVILIO_GameView.pRateit.canShowRateItAlert(1 + nMissionID);

        // Milestone achievements use the 1-based level number: 20, 50, 100, 250 and 500.
        if ((nMissionID + 1) == 20 || (nMissionID + 1) == 50 || (nMissionID + 1) == 100 || (nMissionID + 1) == 250 || (nMissionID + 1) == 500) {
            CALVILIO_Achivements.completeAchivements(1, (nMissionID + 1));
        }

		// prevStarVal is the stored count before this run (-1 if never cleared); nStar_Current is
		// this run's own result.
		missionStarAcheivemetnsCalc(prevStarVal, nStar_Current);
            
        // The completion callback is optional and receives the stored best stars and the running
        // total.
        if (CALVILIO_GameView.pMissionLevelComplitedInfo != null)
            CALVILIO_GameView.pMissionLevelComplitedInfo(nMissionID, pMissionData.nLevelStarCount, nTotScore_Mission, 1);

        // When the rate prompt will show, the achievement alert and the feed story below are both
        // held back.
        if (CALVILIO_GameView.pRateit.bShowRateItAlert)
        {
            CALVILIO_GameView.bAchievementAlert = false;
        }

        //************FeedStroy Calc*********************************
        if (!CALVILIO_GameView.pRateit.bShowRateItAlert)
        {
            // A feed story is offered after every odd block of five levels. Example: level 15
            // gives 3 blocks with none left over, and 3 is odd, so it posts if the saved share
            // count is below 3. Level 10 gives 2 blocks, which is even, so nothing is posted.
            int tempLevelCount = 1 + nMissionID;
            int closedlevels = (tempLevelCount / 5);
            int remLevels = (tempLevelCount % 5);
            if (closedlevels % 2 != 0 && remLevels == 0)
            {
                if (CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_feedShareCount, 0) < closedlevels)
                {
                    CALVILIO_GameView.postFeedStory(0, tempLevelCount.ToString(), "0");
                }
            }
        }
        //************************************************************

	}

	/// <summary>
	/// Star achievements. While the flag under the first preference key is 0, it adds up the saved
	/// stars of level indices 0 to 9, skipping missing and -1 entries; a total of 30 means all ten
	/// have 3 stars.
	/// </summary>
	private void missionStarAcheivemetnsCalc(int prevStarVal, int CurStarVal){
		int nTempScore,nTot3Star;
		if (CALVILIO_Preference.getInstance()._Get<int>("CggItIiI7zkQAhAd", 0) == 0)
		{
			nTempScore = 0;
            for (int n = 0; n < 10; n++){
                
				CALVILIO_Missions tempDispData = retrive_Saved_LevelData(n, 1);
				if (tempDispData != null)
				{
					if (tempDispData.nLevelStarCount != -1)
					{
						nTempScore = nTempScore + tempDispData.nLevelStarCount;
					}
				}
			}

			if (nTempScore == 30)
			{
				CALVILIO_Achivements.completeAchivements(5, nTempScore);
			}
		}
		// The stored count of 3-star levels rises only when a level goes from below 3 to exactly 3
		// in this run, so replays at 3 stars never count twice.
		nTot3Star = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_Tot3StarCount, 0);

        if (prevStarVal < 3 && CurStarVal == 3)
		{
			nTot3Star = nTot3Star +1;
			CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_Tot3StarCount, nTot3Star);
			CALVILIO_Preference.getInstance()._SaveAll();
		}

		// At 25, 100 or 200 three-star levels, achievement 5 is reported if any of the three
		// stored flags is still 0.
		if (nTot3Star == 25 || nTot3Star == 100 || nTot3Star == 200)
		{
			if (CALVILIO_Preference.getInstance()._Get<int>("CggItIiI7zkQAhAG", 0) == 0 || 
                CALVILIO_Preference.getInstance()._Get<int>("CggItIiI7zkQAhAI", 0) == 0 ||
                CALVILIO_Preference.getInstance()._Get<int>("CggItIiI7zkQAhAD", 0) == 0)
			{
				CALVILIO_Achivements.completeAchivements(5, nTot3Star);
			}
		}
	}

	/// <summary>
	/// Outside daily challenges, updates the chase or mission high score and the chase total. In
	/// every mode it then adds this run's coins to the stored coin total and saves all preferences.
	/// </summary>
	private void HighScore_calc(){

		if (!CALVILIO_GameView.bDailyChallenge)
		{
			if (nGameMode == 0)//chase
			{
				if (nScore_Current > CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_HighScore_Chase, 0))
				{
					nHigh_Score_Chase = nScore_Current;
					//getting highScore
					if (!CALVILIO_GameView.pRateit.bShowRateItAlert && nScore_Current > (CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_HighScore_Chase, 0) + 100000))
					{
						isShowFeedStoryinChase = true;
						string scoreString = string.Empty;
						// Integer division truncates: 2450000 shows as "2 Million", and 345678 as
						// "345K".
						if (nScore_Current >= 1000000)
						{
							scoreString = ((nScore_Current / 1000000)).ToString() + " Million";
						}
						else
						{
							scoreString = (nScore_Current / 1000).ToString() + "K";
						}

						CALVILIO_GameView.feedString = scoreString;
						CALVILIO_GameView.canpostFeedStory = true;
						bool bHeroCaughtbyAI = false;
						// The post is held back if any AI runner before nAIPlayerIndex has a
						// caught count of 1 while the rate flow is unfinished.
						for (int n = 0; n < pAIPlayerData.Count; n++)
						{
							if (n < nAIPlayerIndex && pCALVILIO_CaughtDet.ElementAt(n).nCaughtCount == 1 && CALVILIO_RateIt.nRateItFinished == 0)
							{
								bHeroCaughtbyAI = true;
							}
						}
						if (!bHeroCaughtbyAI)
						{
							CALVILIO_GameView.postFeedStory((1), "0", scoreString);
						}
					}
					//------------------------------------------------------------------
					CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_HighScore_Chase, nHigh_Score_Chase);
				}
				// Every chase run adds to the chase total, whether or not it set a high score.
				nTotScore_Chase = nTotScore_Chase + nScore_Current;
				CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotScore_Chase, nTotScore_Chase);
                // nHigh_Score_Chase may hold the earlier value when no new high was set.
                // Achievement 2 is reported on each run while it is at least 100000.
                if (nHigh_Score_Chase >= 100000)
                {
                    CALVILIO_Achivements.completeAchivements(2, nHigh_Score_Chase);
                }
			}
			else
			{
				if (nScore_Current > CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_HighScore_Mission, 0))
				{
					nHigh_Score_Mission = nScore_Current;
					CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_HighScore_Mission, nHigh_Score_Mission);
				}
			}
		}

		// Coins to add start from the collected-coin count. In mission mode, a type-0 inner-type-0
		// mission whose stored stars are -1 adds the collected items. Any other mission type with
		// a set star count adds nothing.
		int temp = CALVILIO_Constants.nNoOfCollectedCoins;
        if (this.nGameMode == 1)
		{
			if (this.pMissionData.nMissionType == 0 && this.pMissionData.nCollectionInnerItemType == 0 && this.pMissionData.nLevelStarCount == -1) {
				temp = temp + nCollectedItemCount;
			} else if (this.pMissionData.nMissionType != 0 && this.pMissionData.nLevelStarCount != -1) {
				temp = 0;
			}
		}
        // With a stored total, coins are added to the saved value. Without one, they are added to
        // the in-memory total, which is then written as the first stored value.
        if (CALVILIO_Preference.getInstance()._isKey_AlreadyPresent(CALVILIO_Constants.playerPref_TotCoins))
		{
			CALVILIO_Constants.nTotNoOfCoins = CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins) + temp;
			CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);
		}
		else
        {
            CALVILIO_Constants.nTotNoOfCoins = CALVILIO_Constants.nTotNoOfCoins + temp;
			CALVILIO_Preference.getInstance()._Set<int>(CALVILIO_Constants.playerPref_TotCoins, CALVILIO_Constants.nTotNoOfCoins);
		}

		CALVILIO_Preference.getInstance()._SaveAll();
		// After saving, the collected-coin counter for type-0 inner-type-0 missions is set to the
		// run's item count.
		if (nGameMode == 1 && this.pMissionData.nMissionType == 0 && this.pMissionData.nCollectionInnerItemType == 0) //if cc then completionInDiamonds 
		{
			CALVILIO_Constants.nNoOfCollectedCoins = nCollectedItemCount;
		}
	}

	/// <summary>
	/// Shows or hides the platform's busy indicator on handheld devices.
	/// </summary>
	public void setActivitySpinner(bool bStart){

		if (bStart) Handheld.StartActivityIndicator();
		else Handheld.StopActivityIndicator();
	}


	/// <summary>
	/// Starts the surprise AI runner once, while bCanStart is still false. Actions 0 and 1 start it
	/// at once. Action 2 waits until the hero is within 20 units, then switches to action 1 and
	/// plays a 3D sound from it when nSound is 0. Other action values do nothing.
	/// </summary>
	private void surprisePlayerActionInit(){
        if (isSurpriseAiAvailable) {
            
            if (CALVILIO_SurpriseAIplayer.SurpriseAI != null && CALVILIO_SurpriseAIplayer.bCanStart == false)
            {

                switch (CALVILIO_SurpriseAIplayer.playerAction)
                {
                    case 0:
                        CALVILIO_SurpriseAIplayer.bCanStart = true;
                        break;

                    case 1:
                        CALVILIO_SurpriseAIplayer.bCanStart = true;
                        break;

                    case 2:
                        if (Vector3.Distance(player.transform.position, CALVILIO_SurpriseAIplayer.SurpriseAI.transform.position) < 20f)
                        {
                            CALVILIO_SurpriseAIplayer.bCanStart = true;

                            CALVILIO_SurpriseAIplayer.setSurprisePlayerAction(1);
                            // An AudioSource is added on first use with full 3D blend, so the clip
                            // is heard from the AI's position.
                            if (CALVILIO_SurpriseAIplayer.SurpriseAI.GetComponent<AudioSource>() == null)
                            { CALVILIO_SurpriseAIplayer.SurpriseAI.AddComponent<AudioSource>().spatialBlend = 1.0f; }
                            CALVILIO_SurpriseAIplayer.SurpriseAI.GetComponent<AudioSource>().volume = 0.6f;

                            if (nSound == 0)
                            {
                                // Surprise players 1 and 4 use the same clip at a higher pitch.
                                if (surprisePlayerId == 1 || surprisePlayerId == 4)
                                {
                                    CALVILIO_SurpriseAIplayer.SurpriseAI.GetComponent<AudioSource>().pitch = 1.35f;
                                    CALVILIO_SurpriseAIplayer.SurpriseAI.GetComponent<AudioSource>().PlayOneShot( CALVILIO_GameView.pHero._AudioClips[29]);
                                }
                                else
                                {
                                    CALVILIO_SurpriseAIplayer.SurpriseAI.GetComponent<AudioSource>().pitch = 1f;
                                    CALVILIO_SurpriseAIplayer.SurpriseAI.GetComponent<AudioSource>().PlayOneShot(CALVILIO_GameView.pHero._AudioClips[29]);
                                }
                            }

                        }
                        break;
                }
            }
        }
	}

    //-----------------

    #region LevelUpUnder Check

	//********************************AI related Code******************************************************************************
	void Checking_LevelUp()	{
        // Type-1 missions in mission mode skip all AI level-up and pacing logic.
        // nAIPlayerActionState is 1 once the approach has begun, 2 once the catch animation has
        // played, and goes back to 0 when the runners separate.
        if (nGameMode == 1 && pMissionData.nMissionType == 1)   return;

        if (nAIPlayerActionState != 2 && !bLevelUp)
        {
            
            // The approach needs both runners on the same path in the same direction, both moved
            // off the start point, and the hero not in animation state 16 or 18.
            if (PlayerObj.currentPathIndex == CALVILIO_AIPlayer.AI_PlayerObj.currentPathIndex
                 && PlayerObj.bTraverseReverse == CALVILIO_AIPlayer.AI_PlayerObj.bTraverseReverse
                && PlayerObj.fDistFrmStrtPnt !=0 && CALVILIO_AIPlayer.AI_PlayerObj.fDistFrmStrtPnt !=0 
                && CALVILIO_AnimStatesCntrler.nHeroAnimState !=16 && CALVILIO_AnimStatesCntrler.nHeroAnimState !=18 )
            {
                // Once state 1 is set, this branch keeps running while both stay on the path. The
                // AI loses energy at twice its normal rate, never going below 0.02.
                if (nAIPlayerActionState == 1 ||
                    Vector3.Distance(player.transform.position, CALVILIO_AIPlayer.AI_Player.transform.position) < CALVILIO_Constants.fLevelUpOuterRadius
                    || CALVILIO_AIPlayer.AI_PlayerObj.fDistFrmStrtPnt - PlayerObj.fDistFrmStrtPnt < CALVILIO_Constants.fLevelUpOuterRadius)//level up BOSS  -activated here
                {
                    nAIPlayerActionState = 1;//for being level up for 10 secs;

                    if (CALVILIO_AIPlayer.AI_PlayerObj.nEnergyMeter <= 0.02f)        CALVILIO_AIPlayer.AI_PlayerObj.nEnergyMeter = 0.02f;
                    else CALVILIO_AIPlayer.AI_PlayerObj.nEnergyMeter = CALVILIO_AIPlayer.AI_PlayerObj.nEnergyMeter - (Time.deltaTime * (CALVILIO_AIPlayer.AI_PlayerObj.EnergyDeAcceleratorFactorPerSecond * 2f));

                    // The AI's energy is copied to the enemy health display and its
                    // previous-energy field, so the two stay in step.
                    CALVILIO_GameView.nHelath_Enemy = CALVILIO_AIPlayer.AI_PlayerObj.nEnergyMeterPrev = CALVILIO_AIPlayer.AI_PlayerObj.nEnergyMeter;

                    // Within the inner radius, by path distance or straight-line distance, or when
                    // the hero's path has no objects, the AI speed moves 10% of the way toward the
                    // hero's speed each frame.
                    if ((CALVILIO_AIPlayer.AI_PlayerObj.fDistFrmStrtPnt - PlayerObj.fDistFrmStrtPnt < CALVILIO_Constants.fLevelUpInnerRadius)
                    || ((Vector3.Distance(player.transform.position, CALVILIO_AIPlayer.AI_Player.transform.position) < CALVILIO_Constants.fLevelUpInnerRadius)
                        || (PlayerObj.pObj.ObjListInCurPathOfHero.Count == 0)))
                    {   //dist < 2.5f
                        //crossing through obs
                        CALVILIO_AIPlayer.AI_PlayerObj.speed = (CALVILIO_AIPlayer.AI_PlayerObj.speed * .9f) + (PlayerObj.speed * .1f);
                        // The catch is tried when the hero's path is empty and the hero is past
                        // 1.5 units, or when CanPlayLevelUpSeq allows it.
                        if ((PlayerObj.pObj.ObjListInCurPathOfHero.Count == 0 && PlayerObj.fDistFrmStrtPnt > 1.5f) || CanPlayLevelUpSeq())
                        {
                            offsetSel_HeroMovingTowardsAI();
                            // The hero is first steered into the AI's lane. If still outside the
                            // inner radius, the AI slows to 75% of the hero's speed with no
                            // energy; otherwise the catch plays and the state becomes 2.
                            if (Vector3.Distance(player.transform.position, CALVILIO_AIPlayer.AI_Player.transform.position) > CALVILIO_Constants.fLevelUpInnerRadius)
                            {
                                CALVILIO_AIPlayer.AI_PlayerObj.speed = PlayerObj.speed * (.75f);
                                CALVILIO_AIPlayer.AI_PlayerObj.nEnergyMeter = 0f;
                            }
                            else{
                                CALVILIO_AnimStatesCntrler.nHeroAnimState = 16;
                                CALVILIO_AnimStatesCntrler.HeroAnimator.Play("GameOverHit", 1);
                                nAIPlayerActionState = 2;
                                CALVILIO_AIPlayer.AI_PlayerObj.speed = (CALVILIO_AIPlayer.AI_PlayerObj.speed * .85f);

                                ReducingPlayerAlphaWhileUsingUseKey(true);

                                // Walks the list backwards so RemoveAt does not skip entries. It
                                // removes special-power items 905 and 906 on the current path,
                                // then places the rest again.
                                for (int n = (PlayerObj.pObj.splPowersObj_PlacedDetails.Count - 1); n >= 0; n--)
                                {
                                    if ((PlayerObj.pObj.splPowersObj_PlacedDetails[n].nPathId == PlayerObj.currentPathIndex)){
                                        if (PlayerObj.pObj.splPowersObj_PlacedDetails[n].objID == 905
                                            || PlayerObj.pObj.splPowersObj_PlacedDetails[n].objID == 906)
                                        {
                                            PlayerObj.pObj.splPowersObj_PlacedDetails.RemoveAt(n);
                                        }
                                    }
                                }
                                CALVILIO_ObjPlacing.splPowersPlacing(ref PlayerObj.pObj.splPowersObj_PlacedDetails);
                            }
                        }
                    }
                }
            }
        }

    


        //animorder
		if (CALVILIO_AnimStatesCntrler.nHeroAnimState != 16 && CALVILIO_AnimStatesCntrler.nHeroAnimState != 18)
        {
            // Pacing: the AI is kept just ahead, at the hero's speed plus 0.8, when within 0.2 on
            // the same path. It gets the same speed when the hero has finished its path and is
            // within 0.25 in the same lane or 0.35 in another lane.
            if (PlayerObj.currentPathIndex == CALVILIO_AIPlayer.AI_PlayerObj.currentPathIndex
                 && PlayerObj.bTraverseReverse == CALVILIO_AIPlayer.AI_PlayerObj.bTraverseReverse
                && PlayerObj.fDistFrmStrtPnt != 0 && CALVILIO_AIPlayer.AI_PlayerObj.fDistFrmStrtPnt != 0 
                && (CALVILIO_AIPlayer.AI_PlayerObj.fDistFrmStrtPnt - PlayerObj.fDistFrmStrtPnt) < 0.2f)
            {
               CALVILIO_AIPlayer.AI_PlayerObj.speed = PlayerObj.speed + 0.8f;
            }
            else if (PlayerObj.bMovingFinishdInPath && offset_Laneoffset == CALVILIO_AIPlayer.AI_offset_Laneoffset &&
                Vector3.Distance(player.transform.position, CALVILIO_AIPlayer.AI_Player.transform.position) < 0.25f
                  || PlayerObj.bMovingFinishdInPath && offset_Laneoffset != CALVILIO_AIPlayer.AI_offset_Laneoffset  && Vector3.Distance(player.transform.position, CALVILIO_AIPlayer.AI_Player.transform.position) < 0.35f)        {
                CALVILIO_AIPlayer.AI_PlayerObj.speed = PlayerObj.speed + 0.8f;

            }
        }

        // Beyond twice the outer radius, the level-up state clears so a new approach can start.
        if (nAIPlayerActionState != 0 && Vector3.Distance(player.transform.position, CALVILIO_AIPlayer.AI_Player.transform.position) > CALVILIO_Constants.fLevelUpOuterRadius*2)
        {
            bLevelUp            = false; //whether chance for energy to be recovered
            nAIPlayerActionState = 0;
        }

    }

    //------------------------------------------------------------------------------------------------------------
    void DemoLevels_LevelUp_Checking()
    {
        // In demo levels the catch plays as soon as the hero is within the outer radius, with no
        // energy drain or speed blending first.
        if (!bLevelUp && nAIPlayerActionState != 2 && CALVILIO_AnimStatesCntrler.nHeroAnimState != 16 && CALVILIO_AnimStatesCntrler.nHeroAnimState != 18)
        {
            //respective level-up checks
            if (Vector3.Distance(player.transform.position, CALVILIO_AIPlayer.AI_Player.transform.position) < CALVILIO_Constants.fLevelUpOuterRadius)//level up BOSS  -activated here
            {
                offsetSel_HeroMovingTowardsAI();

                    CALVILIO_AnimStatesCntrler.nHeroAnimState = 16;
                    CALVILIO_AnimStatesCntrler.HeroAnimator.Play("GameOverHit", 1);
                    nAIPlayerActionState = 2;
               
            }
        }

        //Aspecial: AI Change every level
        //check if ai0 needs a tweak*
        if (nMissionID == 3)
        {
            // In level 3, an AI that reaches path 13 off-centre is sent back to the centre lane,
            // and its switch time is reset.
            if (CALVILIO_AIPlayer.AI_PlayerObj.currentPathIndex == 13 && CALVILIO_AIPlayer.AI_offset_Laneoffset != 0f)
            {
                CALVILIO_Constants.AI_dStrtTimefrOffsetSwitchng = Time.time;
                CALVILIO_AIPlayer.AI_fprevOffet = CALVILIO_AIPlayer.AI_offset_Laneoffset;
                CALVILIO_AIPlayer.AI_DestinationOffset = 0f;
            }

            // On every path except 13 and 29, the hero's energy drain is set to 0.075 per second.
            if (PlayerObj.currentPathIndex != 29 && PlayerObj.currentPathIndex != 13)
            {
                PlayerObj.EnergyDeAcceleratorFactorPerSecond = 0.075f;
            }
        }
    }
    //---------------------method Called from ObstacleScript----------------------------------------------
    //bool   bLeftLaneShift do it here
    void offsetSel_HeroMovingTowardsAI(){
        // Starts a lane shift that takes the hero into the AI's lane. Lanes are the centre and
        // plus or minus fTotalOffsetDeviation, matched by exact equality. The switch time is
        // always stamped, but when already in the AI's lane or between lanes, no shift is set up.
        CALVILIO_Constants.AI_dStrtTimefrOffsetSwitchng = Time.time;
        if (CALVILIO_AIPlayer.AI_offset_Laneoffset == centerOffset)//0f
        {
            if (offset_Laneoffset == -PlayerObj.fTotalOffsetDeviation)
            {
                bRightLaneShift = true;
                fprevOffet = offset_Laneoffset;
                fDestinationLaneOffset = centerOffset;
            }
            else if (offset_Laneoffset == PlayerObj.fTotalOffsetDeviation)
            {
                bLeftLaneShift = true;
                fprevOffet = offset_Laneoffset;
                fDestinationLaneOffset = centerOffset;
            }
        }
        else if (CALVILIO_AIPlayer.AI_offset_Laneoffset == -PlayerObj.fTotalOffsetDeviation)
        {
            if (offset_Laneoffset == centerOffset)
            {
                bLeftLaneShift = true;
                fprevOffet = offset_Laneoffset;
                fDestinationLaneOffset = -PlayerObj.fTotalOffsetDeviation;
            }
            else if (offset_Laneoffset == PlayerObj.fTotalOffsetDeviation)
            {
                // From the far side the destination is the AI's lane directly, so the shift
                // crosses two lanes.
                bLeftLaneShift = true;
                fprevOffet = offset_Laneoffset;
                fDestinationLaneOffset = -PlayerObj.fTotalOffsetDeviation;
            }
        }
        else if (CALVILIO_AIPlayer.AI_offset_Laneoffset == PlayerObj.fTotalOffsetDeviation)
        {
            if (offset_Laneoffset == centerOffset)
            {
                bRightLaneShift = true;
                fprevOffet = offset_Laneoffset;
                fDestinationLaneOffset = PlayerObj.fTotalOffsetDeviation;
            }
            else if (offset_Laneoffset == -PlayerObj.fTotalOffsetDeviation)
            {
                bRightLaneShift = true;
                fprevOffet = offset_Laneoffset;
                fDestinationLaneOffset = PlayerObj.fTotalOffsetDeviation;
            }
        }
    }

    #endregion

	//-------- Mission Specific checks made in update --------------------

    void MP_MultiplayerCompletionChecking()
    {
        // Multiplayer bring-back only: keeps the carried item on the hero's wrist and shows the
        // heroine near the start path. Unlike MissionCompletionChecking, reaching her only hides
        // the item and does not complete the mission.
        if (pMissionData.nMissionType == 4)
        {
            
            if (BB_CollectionItem != null && bHasPicked_BBitem)
            {
                BB_CollectionItem.transform.position = Hero_HandWristPos.transform.position;
                BB_CollectionItem.transform.rotation = player.transform.rotation;
                BB_CollectionItem.transform.localScale = new Vector3(25f, 25f, 25f);
            }
            // The heroine logic waits 10 s after the mission starts. She shows only while the item
            // is carried and the hero is on, or next to, the start path.
            if (Heroine.transform != null && (Time.time - dMissionStrtTime) > 10.0f)
            {
                if (bHasPicked_BBitem && (PlayerObj.nAdjPIDs.Contains(PlayerObj.nGameStrtPath) || (PlayerObj.currentPathIndex == PlayerObj.nGameStrtPath)))
                {

                    if (!Heroine.activeSelf)  Heroine.SetActive(true);
                    else Heroine.transform.LookAt(player.transform);

                    if ((Vector3.Distance(player.transform.position, Heroine.transform.position) < 1.50f)
                        && bHasPicked_BBitem && BB_CollectionItem != null)
                    {
                        BB_CollectionItem.SetActive(false);
                    }

                }//bubbleGum5 && oppositePlayer0
                else if (Heroine.activeSelf) Heroine.SetActive(false);

            }
            // Direction-map arrows blink for 3 s after fDirMapBlink_StartTime, then the blink flag
            // is cleared.
            display_BringBackHereMap();//dir Map display and onOff

            //Blink the dirmap arrows for 3sec
            if (CALVILIO_GameView.bDirMapBlink && (Time.time - CALVILIO_GameView.fDirMapBlink_StartTime) > 3.0f)
            {
                CALVILIO_GameView.bDirMapBlink = false;
            }
        }
    }

    //Obs :make sure the surrounding associatedObjs,
    //       partTracks & others are disabled before entering this func.
    void MissionCompletionChecking()
    {        
				// manualMissionEnding runs on every call while bMissionManualEnding is false.
				if (!bMissionManualEnding) 
				{
					manualMissionEnding ();
				}

			if (!CALVILIO_GameView.bDailyChallenge)
			{
				// Outside daily challenges, levels 1 and 2 finish when the exact target is
				// collected and no kicked or picked object is still in flight, whatever their
				// mission type.
				if (nMissionID == 1 || nMissionID == 2)
				{
					if (this.pMissionData.nTargetCount == this.nCollectedItemCount && !bkickObjFly && !bPickdObjCanThrow)
					{
						setData_MissionCompleted();
					}
				}
			}
        
        switch (pMissionData.nMissionType)
        {
            case 0://cc - shieldboost
                // Collection completes at or above the target. Type 1 needs an exact match and
                // nothing in flight.
                if (pMissionData.nTargetCount <= nCollectedItemCount)
                {
                setData_MissionCompleted();
                } break;

			case 1://cac - autopilot
                if (pMissionData.nTargetCount == nCollectedItemCount && !bkickObjFly && !bPickdObjCanThrow)
                {
                setData_MissionCompleted();
                }
                break;

            case 3:     //Word Find
                // The flag is set when any character is still disabled, so completion needs every
                // entry enabled and a non-empty array.
                bool bAllcharCaptured = false;

                for (int n = 0; n < pCharArray.Length; n++) {
                    if (pCharArray[n].isEnable == false) {
                        bAllcharCaptured = true;
                        break;
                    }
                }
                
                if (bAllcharCaptured == false && pCharArray.Length >0)
                    setData_MissionCompleted();

            
            // The hero's energy meter is updated here only for word-find and bring-back missions.
            EnergyMeterCalcHero();

            break;

            case 4:     //Bring Back
                if (BB_CollectionItem != null && bHasPicked_BBitem)
                {
                    BB_CollectionItem.transform.position = Hero_HandWristPos.transform.position;
                    BB_CollectionItem.transform.rotation = player.transform.rotation;
                    BB_CollectionItem.transform.localScale = new Vector3(25f, 25f, 25f);
                }
                if (Heroine.transform != null && (Time.time - dMissionStrtTime) > 10.0f)
                {
                    if (bHasPicked_BBitem && (PlayerObj.nAdjPIDs.Contains(PlayerObj.nGameStrtPath) || (PlayerObj.currentPathIndex == PlayerObj.nGameStrtPath)))
                    {

                        if (!Heroine.activeSelf) Heroine.SetActive(true);
                        else Heroine.transform.LookAt(player.transform);

                        // Carrying the item to within 1.5 units of the visible heroine completes
                        // the mission and hides the item.
                        if ((Vector3.Distance(player.transform.position, Heroine.transform.position) < 1.50f))
                        {
                            setData_MissionCompleted();
                            if (bHasPicked_BBitem && BB_CollectionItem != null)
                                BB_CollectionItem.SetActive(false);
                        }


                    }//heroine5 && oppositePlayer0
                    else if (Heroine.activeSelf) Heroine.SetActive(false);

                }
                display_BringBackHereMap();//dir Map display and onOff
                EnergyMeterCalcHero();

                //Blink the dirmap arrows for 3sec
                if (CALVILIO_GameView.bDirMapBlink && (Time.time - CALVILIO_GameView.fDirMapBlink_StartTime) > 3.0f)
                {
                    CALVILIO_GameView.bDirMapBlink = false;
                }
                break;

            case 5://cc_mulObjs [2,5]
                //check if all of required no of items are collected
                if (this.nCollectedMultipleItemCount[0] >= pMissionData.nMultipleCollectionDatas[0, 2]
                    && this.nCollectedMultipleItemCount[1] >= pMissionData.nMultipleCollectionDatas[1, 2]
                    && this.nCollectedMultipleItemCount[2] >= pMissionData.nMultipleCollectionDatas[2, 2])
                {
                    setData_MissionCompleted();
                }
                break;

            // Catch-and-escape never completes here.
            case 2://CaE
                break;

            default:break;
        }
    }
}
