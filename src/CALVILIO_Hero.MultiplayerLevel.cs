/*
 * Loads a multiplayer mission into pMissionData and then resets the multiplayer in-game HUD to
 * suit that mission. MP_LevelLoad builds the mission from one of three sources: a predefined
 * table, a packed entry in GeneratedLevelDatas, or a fully generated level. It then fixes the
 * start path, start point, counters and speed factor before handing off to endless-mode selection
 * and analytics. MP_SetLevelData clears the player-detail list, runs setLevelData and then
 * MP_SetLeveData_SetLevelImg. That last method shows or hides HUD panels by nGameMode and
 * nMissionType and writes their starting texts and sprites through pMP_GameCanvasData and
 * CALVILIO_GameView statics.
 */
using System;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Linq;

public partial class CALVILIO_Hero : MonoBehaviour, CALVILIO_PurchaseFlowListner
{
    #region Level_MP

    /// <summary>
    /// Chooses the mission source by where nMissionID falls. IDs below the predefined row count use
    /// the table. The next GeneratedLevelDatas.Length IDs use packed generated entries. Any higher
    /// ID is generated with both parameters set to -1.
    /// </summary>
    void MP_LevelLoad()
    {
        // Columns 0 and 1 of the row at nMissionID are passed as the two level parameters of the
        // predefined starter level.
        if (nMissionID < nPreDefinedMultiplayerLevelInfo.GetLength(0))
        {
            pMissionData = pCALVILIO_LevGenerator.StarterLevelDatas_Multiplayer(nMissionID, nPreDefinedMultiplayerLevelInfo[nMissionID, 0], nPreDefinedMultiplayerLevelInfo[nMissionID, 1]);
        }
        else if (nMissionID - nPreDefinedMultiplayerLevelInfo.GetLength(0) < GeneratedLevelDatas.Length)
        {
            // The generated list is indexed past the predefined rows. With 10 predefined rows,
            // mission 12 reads GeneratedLevelDatas[2].
            int temp = GeneratedLevelDatas[nMissionID - nPreDefinedMultiplayerLevelInfo.GetLength(0)];
            // Unpacks two values from one int. For temp = 37, s = 37 / 5 % 6 = 7 % 6 = 1 and e =
            // 37 % 5 = 2, so s falls in 0..5 and e in 0..4 for non-negative entries.
            int s = temp / 5 % 6;
            int e = temp % 5;
            pMissionData = pCALVILIO_LevGenerator.LevelGenerationDatas_Multiplayer(nMissionID, s, e);
        }
        else
        {
            // Past the end of both lists, -1 is passed for both parameters instead of packed
            // values.
            pMissionData = pCALVILIO_LevGenerator.LevelGenerationDatas_Multiplayer(nMissionID, -1, -1);
        }

        // The zone's start path and direction are copied into the mission, so nStartPathID and
        // bTravRev always follow whatever selectStartPathInfo returned for this zone.
        pCalvilioZoneData = selectStartPathInfo(pMissionData.nZoneID);
        pMissionData.nStartPathID = pCalvilioZoneData.nPathID;
        pMissionData.bTravRev = pCalvilioZoneData.bIsReverse;

        // The start point is offset from whichever end of the path the run begins at. Mission
        // types other than 4 start 2 in: with 50 points, forward gives 2 and reverse gives 50 - 2
        // - 1 = 47. Type 4 gives 7 forward and 43 reverse. PlayerObj.pointCount must have an entry
        // for the chosen path.
        if (pMissionData.nMissionType != 4)
        {
            if (pCalvilioZoneData.bIsReverse)
                pMissionData.nStartPointID = PlayerObj.pointCount[pCalvilioZoneData.nPathID] - 2 - 1;
            else
                pMissionData.nStartPointID = 2;
        }
        else
        {
            if (pCalvilioZoneData.bIsReverse)
                pMissionData.nStartPointID = PlayerObj.pointCount[pCalvilioZoneData.nPathID] - 6 - 1;
            else
                pMissionData.nStartPointID = 6 + 1;
        }
        // A freshly loaded mission starts with no retries, and the star count is set to -1 rather
        // than 0.
        pMissionData.nRetryCount = 0;
        pMissionData.nLevelStarCount = -1;
        // The speed factor is derived per mission ID, so it is recomputed on every load.
        pMissionData.spdFactor = Mission_Spd_Adjustments(nMissionID);

        Endless_Mode_DataSel();
        // The mission type name is taken by position from Enum.GetNames, which lists names in
        // order of value. The name reported therefore matches nMissionType only while MissionTypes
        // values run contiguously from zero, and an out-of-range type throws here.
        post_Analytics_Missions(nMissionID, Enum.GetNames(typeof(MissionTypes)).GetValue(pMissionData.nMissionType).ToString(), pMissionData.nRetryCount);
    }

    /// <summary>
    /// Entry point for setting up a multiplayer level. The order matters: the player-detail list is
    /// emptied first, then level data is set from missionNum (default -1), and only then is the HUD
    /// refreshed from the resulting pMissionData and nGameMode.
    /// </summary>
    public void MP_SetLevelData(int missionNum = -1)
    {
        Player localPlayerNumber = PhotonNetwork.LocalPlayer.GetNext();
        Player localPlayer = PhotonNetwork.LocalPlayer;
        // Cleared before setLevelData so the level setup starts from an empty player-detail list.
        List_MP_PlayerDetails.Clear();
        setLevelData(missionNum);

        MP_SetLeveData_SetLevelImg();
    }

    /// <summary>
    /// Resets the multiplayer game canvas for a new round. Every Transform.Find path used here must
    /// exist under the canvas objects, because Unity returns null for a missing child and the
    /// chained GetComponent or gameObject call would then throw.
    /// </summary>
    public void MP_SetLeveData_SetLevelImg()
    {
        // These resets run for every mode and mission type: the coin count goes back to zero and
        // the single-objective icon loses any scale left from a previous round.
        pMP_GameCanvasData.obj_GameCanvas_Image_Coin.transform.Find("CoinCnt_Text").GetComponent<TextMeshProUGUI>().text = "0";
        pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("One_Obj").transform.Find("1Obj1_Image").GetComponent<Image>().rectTransform.localScale = Vector3.one;
        // Mode 0 and the time-trial mission type show the player total in the position panel,
        // while every other case shows it under OneObjParent. The total is the current count of
        // CALVILIO_MP_NetworkManager.players.
        if (nGameMode == 0 || (nGameMode == 1 && pMissionData.nMissionType == (int)MissionTypes.e_TimeTrial))
            pMP_GameCanvasData.obj_GameCanvas_Image_Pos.transform.Find("Tot_Text").GetComponent<TextMeshProUGUI>().text = "" + CALVILIO_MP_NetworkManager.players.Count();
        else
            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("OneObjParent/Tot_Text").GetComponent<TextMeshProUGUI>().text = "" + CALVILIO_MP_NetworkManager.players.Count();
        // Uses the same mode and mission split as the total text, so the timer text turned white
        // is the one that layout displays.
        if (nGameMode == 0 || (nGameMode == 1 && pMissionData.nMissionType == (int)MissionTypes.e_TimeTrial))
            pMP_GameCanvasData.obj_GameCanvas_Image_Time.transform.Find("Text_Time").GetComponent<TextMeshProUGUI>().color = Color.white;
        else
            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("OneObjParent/Image_Time/Text_Time").GetComponent<TextMeshProUGUI>().color = Color.white;

        // Hides the end-of-game timer and the four character slots Char_0 to Char_3. The loop
        // bound is fixed at 4, so the canvas must have exactly those children available.
        CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.transform.Find("GameEndTime").gameObject.SetActive(false);
        for (int i = 0; i < 4; i++)
            CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.transform.Find("Char_" + i).gameObject.SetActive(false);

        // Mode 0 is the hero-versus-AI layout, showing position, time, score, coins, the AI
        // distance map and the head-to-head health bars. The objective and word widgets are hidden
        // in this mode.
        if (nGameMode == 0)
        {
            pMP_GameCanvasData.obj_GameCanvas_Image_Pos.SetActive(true);
            pMP_GameCanvasData.obj_GameCanvas_Image_Time.SetActive(true);
            pMP_GameCanvasData.obj_GameCanvas_Image_Score.SetActive(true);
            pMP_GameCanvasData.obj_GameCanvas_AI_MapObj.SetActive(true);
            pMP_GameCanvasData.obj_GameCanvas_Image_Coin.SetActive(true);
            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.SetActive(true);
            pMP_GameCanvasData.obj_GameCanvas_BB_MapObj.SetActive(false);

            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").gameObject.SetActive(false);
            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("One_Obj").gameObject.SetActive(false);
            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("OneObjParent").gameObject.SetActive(false);
            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Two_Obj").gameObject.SetActive(false);
            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Three_Obj").gameObject.SetActive(false);

            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Image_Head").gameObject.SetActive(true);
            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("HeroPar").gameObject.SetActive(true);
            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("AIPar").gameObject.SetActive(true);

            // Only the background Image components are disabled; the panels stay active so their
            // child texts remain visible.
            pMP_GameCanvasData.obj_GameCanvas_Image_Time.GetComponent<Image>().enabled = false;
            pMP_GameCanvasData.obj_GameCanvas_Image_Pos.GetComponent<Image>().enabled = false;

            // The hero and AI face sprites are picked by nHeroIndex and nAIPlayerIndex, which must
            // be valid indices into heroFaceSprites, enemyFaceSprite and pAIPlayerData.
            pMP_GameCanvasData.obj_GameCanvas_AI_MapObj.transform.Find("HeroFace").GetComponent<Image>().sprite = heroFaceSprites[nHeroIndex];
            pMP_GameCanvasData.obj_GameCanvas_AI_MapObj.transform.Find("AIObj").GetComponent<Image>().sprite = enemyFaceSprite[nAIPlayerIndex];
            // The distance is formatted with one decimal, so 12.345 shows as "12.3 m".
            pMP_GameCanvasData.obj_GameCanvas_AI_MapObj.transform.Find("Text_Dist").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.fDirMapDist.ToString("F1") + " m";

            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("HeroPar" + "/Hero_Text").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.strNickName;
            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("AIPar" + "/AI_Text").GetComponent<TextMeshProUGUI>().text = pAIPlayerData[nAIPlayerIndex].Name;
            // Health is stored as a fraction. The label scales it by 100 and truncates, so 0.756
            // shows "75%", while the bar's fillAmount takes the fraction directly.
            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("HeroPar" + "/HeroHealth_Text").GetComponent<TextMeshProUGUI>().text = (int)(CALVILIO_GameView.nHealth_hero * 100f) + "%";
            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("AIPar" + "/AIHealth_Text").GetComponent<TextMeshProUGUI>().text = (int)(CALVILIO_GameView.nHelath_Enemy * 100f) + "%";
            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("HeroPar" + "/Hero_HealthPar").GetComponent<Image>().fillAmount = CALVILIO_GameView.nHealth_hero;
            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("AIPar" + "/AI_HealthPar").GetComponent<Image>().fillAmount = CALVILIO_GameView.nHelath_Enemy;

            pMP_GameCanvasData.obj_GameCanvas_Image_Coin.transform.Find("CoinCnt_Text").GetComponent<TextMeshProUGUI>().text = "0";

            pMP_GameCanvasData.obj_GameCanvas_Image_Score.transform.Find("Score_Title").GetComponent<TextMeshProUGUI>().text = CALVILIO_Constants.Score;
            pMP_GameCanvasData.obj_GameCanvas_Image_Score.transform.Find("Score_Text").GetComponent<TextMeshProUGUI>().text = "0";

            // The loop count comes from the Image_Rank child count under MP_Game_canvas, but the
            // sprites are set on children named Rank_1 to Rank_n of obj_GameCanvas_Image_Rank.
            // Both objects must hold matching Rank_ children. The same pattern repeats in each
            // mission branch below.
            for (int i = 0; i < CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.transform.Find("Image_Rank").transform.childCount; i++)
                pMP_GameCanvasData.obj_GameCanvas_Image_Rank.transform.Find("Rank_" + (i + 1)).GetComponent<Image>().sprite = LearnToChase_Img;

            // Caches the hero face marker transform on the AI map in trans_Hero.
            trans_Hero = pMP_GameCanvasData.obj_GameCanvas_AI_MapObj.transform.Find("HeroFace").transform;

            // The coin panel keeps its y position but sits at x = 32 in mode 0 and at x = -32 in
            // the other branch.
            Vector2 pos = pMP_GameCanvasData.obj_GameCanvas_Image_Coin.GetComponent<RectTransform>().anchoredPosition;
            pMP_GameCanvasData.obj_GameCanvas_Image_Coin.GetComponent<RectTransform>().anchoredPosition = new Vector2(32, pos.y);
        }
        else
        {
            Vector2 pos = pMP_GameCanvasData.obj_GameCanvas_Image_Coin.GetComponent<RectTransform>().anchoredPosition;
            pMP_GameCanvasData.obj_GameCanvas_Image_Coin.GetComponent<RectTransform>().anchoredPosition = new Vector2(-32, pos.y);
            // Non-zero modes lay out the HUD by mission type. A type not handled here keeps
            // whatever panel visibility the canvas already had, apart from the resets made above.
            switch (pMissionData.nMissionType)
            {
                // Chase missions show a single-objective counter and the coin panel, with
                // position, time and score hidden.
                case (int)MissionTypes.e_ChaseMission:
                    pMP_GameCanvasData.obj_GameCanvas_Image_Pos.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_Image_Time.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_Image_Score.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_Image_Coin.SetActive(true);
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.SetActive(true);
                    pMP_GameCanvasData.obj_GameCanvas_BB_MapObj.SetActive(false);

                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").gameObject.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Image_Head").gameObject.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("One_Obj").gameObject.SetActive(true);
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("OneObjParent").gameObject.SetActive(true);
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Two_Obj").gameObject.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Three_Obj").gameObject.SetActive(false);

                    // Both the objective count and the coin count start at "0".
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("One_Obj" + "/1Obj1_Text").GetComponent<TextMeshProUGUI>().text = "0";
                    pMP_GameCanvasData.obj_GameCanvas_Image_Coin.transform.Find("CoinCnt_Text").GetComponent<TextMeshProUGUI>().text = "0";

                    // The inner item decides the mission text, the texture name and
                    // ChallengeMsnImg's sprite. MissionInfo is built by ReplaceWord on a constant
                    // from CALVILIO_Constants. Ball and bottle show the AI distance map; jump and
                    // slide hide it.
                    switch (pMissionData.nChallengesInnerItemType)
                    {
                        case (int)ChallengeInnerItem.e_KickBall:
                            CALVILIO_GameView.pMissionInfo_TextureName = CALVILIO_Constants._Ball;
                            CALVILIO_GameView.MissionInfo = CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.KickBall, "2", string.Empty);

                            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("HeroPar").gameObject.SetActive(false);
                            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("AIPar").gameObject.SetActive(false);
                            pMP_GameCanvasData.obj_GameCanvas_AI_MapObj.SetActive(true);

                            pMP_GameCanvasData.obj_GameCanvas_AI_MapObj.transform.Find("HeroFace").GetComponent<Image>().sprite = heroFaceSprites[nHeroIndex];
                            pMP_GameCanvasData.obj_GameCanvas_AI_MapObj.transform.Find("AIObj").GetComponent<Image>().sprite = enemyFaceSprite[nAIPlayerIndex];
                            // Unlike mode 0, the distance here is written with the default
                            // ToString, with no fixed decimal format.
                            pMP_GameCanvasData.obj_GameCanvas_AI_MapObj.transform.Find("Text_Dist").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.fDirMapDist.ToString() + " m";
                            CALVILIO_GameView.ChallengeMsnImg.sprite = Ball_Img;
                            break;
                        case (int)ChallengeInnerItem.e_ThrowBottle:
                            CALVILIO_GameView.pMissionInfo_TextureName = CALVILIO_Constants._Bottle;
                            CALVILIO_GameView.MissionInfo = CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.ThrowBottle, "2", string.Empty);

                            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("HeroPar").gameObject.SetActive(false);
                            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("AIPar").gameObject.SetActive(false);
                            pMP_GameCanvasData.obj_GameCanvas_AI_MapObj.SetActive(true);

                            pMP_GameCanvasData.obj_GameCanvas_AI_MapObj.transform.Find("HeroFace").GetComponent<Image>().sprite = heroFaceSprites[nHeroIndex];
                            pMP_GameCanvasData.obj_GameCanvas_AI_MapObj.transform.Find("AIObj").GetComponent<Image>().sprite = enemyFaceSprite[nAIPlayerIndex];
                            pMP_GameCanvasData.obj_GameCanvas_AI_MapObj.transform.Find("Text_Dist").GetComponent<TextMeshProUGUI>().text = CALVILIO_GameView.fDirMapDist.ToString() + " m";
                            CALVILIO_GameView.ChallengeMsnImg.sprite = Bottle_Img;
                            break;
                        case (int)ChallengeInnerItem.e_Jump:
                            CALVILIO_GameView.MissionInfo = CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.JumpHurdles, "99", string.Empty);
                            CALVILIO_GameView.pMissionInfo_TextureName = CALVILIO_Constants._Jump;

                            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("HeroPar").gameObject.SetActive(false);
                            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("AIPar").gameObject.SetActive(false);
                            pMP_GameCanvasData.obj_GameCanvas_AI_MapObj.SetActive(false);
                            CALVILIO_GameView.ChallengeMsnImg.sprite = Jump_Img;
                            break;
                        case (int)ChallengeInnerItem.e_Slide:
                            CALVILIO_GameView.MissionInfo = CALVILIO_GameView.ReplaceWord(CALVILIO_Constants.SlideObstacles, "99", string.Empty);
                            CALVILIO_GameView.pMissionInfo_TextureName = CALVILIO_Constants._Slide;

                            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("HeroPar").gameObject.SetActive(false);
                            pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("AIPar").gameObject.SetActive(false);
                            pMP_GameCanvasData.obj_GameCanvas_AI_MapObj.SetActive(false);
                            CALVILIO_GameView.ChallengeMsnImg.sprite = Slide_Img;
                            break;
                    }
                    // Copies ChallengeMsnImg's sprite to the objective icon and every rank slot
                    // after the inner switch. If the inner item matched no case, the sprite left
                    // from an earlier round is used.
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("One_Obj" + "/1Obj1_Image").GetComponent<Image>().sprite = CALVILIO_GameView.ChallengeMsnImg.sprite;
                    for (int i = 0; i < CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.transform.Find("Image_Rank").transform.childCount; i++)
                        pMP_GameCanvasData.obj_GameCanvas_Image_Rank.transform.Find("Rank_" + (i + 1)).GetComponent<Image>().sprite = CALVILIO_GameView.ChallengeMsnImg.sprite;
                    break;
                // Time trial uses the word panel. Coins, score and the AI map are hidden, and the
                // word score starts at "0".
                case (int)MissionTypes.e_TimeTrial:
                    pMP_GameCanvasData.obj_GameCanvas_Image_Pos.SetActive(true);
                    pMP_GameCanvasData.obj_GameCanvas_Image_Time.SetActive(true);
                    pMP_GameCanvasData.obj_GameCanvas_Image_Score.gameObject.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_AI_MapObj.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_Image_Coin.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.SetActive(true);
                    pMP_GameCanvasData.obj_GameCanvas_BB_MapObj.SetActive(false);

                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Image_Head").gameObject.SetActive(true);
                    // Word_Text's own Image is disabled while the object itself is activated
                    // below, so its children show without the background graphic.
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").GetComponent<Image>().enabled = false;
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("HeroPar").gameObject.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("AIPar").gameObject.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("One_Obj").gameObject.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("OneObjParent").gameObject.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Two_Obj").gameObject.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Three_Obj").gameObject.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").gameObject.SetActive(true);
                    pMP_GameCanvasData.obj_GameCanvas_Image_Coin.transform.Find("CoinCnt_Text").GetComponent<TextMeshProUGUI>().text = "0";
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text/Word_Score").GetComponentInChildren<TextMeshProUGUI>().text = "0";
                    pMP_GameCanvasData.obj_GameCanvas_Image_Time.GetComponent<Image>().enabled = false;
                    pMP_GameCanvasData.obj_GameCanvas_Image_Pos.GetComponent<Image>().enabled = false;

                    // MP_FillWord runs after the word panel has been activated and its score
                    // reset.
                    MP_FillWord();

                    // Every rank slot shows the word-find sprite in time trial.
                    for (int i = 0; i < CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.transform.Find("Image_Rank").transform.childCount; i++)
                        pMP_GameCanvasData.obj_GameCanvas_Image_Rank.transform.Find("Rank_" + (i + 1)).GetComponent<Image>().sprite = WordFind_Img;
                    break;
                // Mission type 0 uses the single-objective counter with coins, position, time,
                // score and the map all hidden.
                case 0:
                    pMP_GameCanvasData.obj_GameCanvas_Image_Pos.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_Image_Time.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_Image_Score.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_AI_MapObj.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_Image_Coin.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.SetActive(true);
                    pMP_GameCanvasData.obj_GameCanvas_BB_MapObj.SetActive(false);

                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Word_Text").gameObject.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Image_Head").gameObject.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("HeroPar").gameObject.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("AIPar").gameObject.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("One_Obj").gameObject.SetActive(true);
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("OneObjParent").gameObject.SetActive(true);
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Two_Obj").gameObject.SetActive(false);
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("Three_Obj").gameObject.SetActive(false);
                    // The collection icon for both the objective and the rank slots is
                    // CanvasCollectionImg at nCollectionInnerItemType, which must be a valid index
                    // into that array.
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("One_Obj" + "/1Obj1_Image").GetComponent<Image>().sprite = CanvasCollectionImg[pMissionData.nCollectionInnerItemType];
                    pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("One_Obj" + "/1Obj1_Text").GetComponent<TextMeshProUGUI>().text = "0";

                    for (int i = 0; i < CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.transform.Find("Image_Rank").transform.childCount; i++)
                        pMP_GameCanvasData.obj_GameCanvas_Image_Rank.transform.Find("Rank_" + (i + 1)).GetComponent<Image>().sprite = CanvasCollectionImg[pMissionData.nCollectionInnerItemType];
                    break;
            }
        }
    }

    #endregion Level_MP
}
