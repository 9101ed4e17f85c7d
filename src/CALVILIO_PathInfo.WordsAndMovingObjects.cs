/*
 * Picks positions along waypoint paths for letter collectables and for moving vehicles, adding
 * letters to pObj.missionObj_PlacedDetails and vehicles to pObj.movingObj. A spot is a path index,
 * a distance along that path and a side offset. findPos turns that spot into a world position.
 * findRotation is then read from posFrFndngRot and prevPosFrFndngRot, so each placement calls
 * findPos first and findRotation right after it. Random choices come from
 * CALVILIO_GameView.RandomValueGen_Obj with one of two generator objects from the multiplayer
 * manager. Adding, removing or reordering a draw changes every later value taken from that
 * generator. Code that scans objects already on a path reads pObj.obj and pObj.nTotObjinCurPath
 * after objDetInCurPath has been called for that path.
 */
using System.Globalization;
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using SWS;

public partial class CALVILIO_PathInfo
{
    /// <summary>
    /// Visits every path except strtPID and index 28, in the order left by CALVILIO_Suffle.Shuffle.
    /// On each path it starts 1–3 units in and steps forward 1–3 units at a time, for at most 50
    /// steps, stopping 2.5 units before the path end. The first point whose straight-line distance
    /// from the start point lies between 80% and 150% of absDist is recorded as an ALPHABET entry
    /// and returned. For example, absDist 20 accepts 16 to 30. If no path gives such a point, it
    /// returns Vector3.zero.
    /// </summary>
    public Vector3 findPos_Based_AbsoluteDist(int strtPID, int strtPointID, bool travRev, float absDist)
    { 
        bool bFnd = false;
        Vector3 fndpos = Vector3.zero;
        // pointPos is indexed [path, point, axis], with axis 0, 1 and 2 giving x, y and z.
        Vector3 strtPos = new Vector3(pointPos[strtPID, strtPointID, 0], pointPos[strtPID, strtPointID, 1], pointPos[strtPID, strtPointID, 2]);
        // fOft stays 0 here, so every candidate lies on the path's centre offset.
        float fDist = 0; float fOft = 0;
        int curPID = -1;
        List<int> nPathList = new List<int>();
        for (int nPID = 0; nPID < WaypointManager.Paths.Count; nPID++)
        {
            if (nPID != strtPID && nPID != 28)
                nPathList.Add(nPID);
        }

        CALVILIO_Suffle.Shuffle(nPathList);

        for (int i = 0; i < nPathList.Count; i++)
        {
            curPID = nPathList[i];
            // The distance restarts for each path, so earlier paths do not shift the search on
            // later ones.
            fDist = CALVILIO_GameView.RandomValueGen_Obj(1d, 3d, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
            for (int j = 0; (!bFnd && (fDist < pathLength[curPID] - 2.5f) && j < 50); j++)
            {
                fndpos = findPos(curPID, fDist, fOft);
                float dist = Vector3.Distance(strtPos, fndpos);
                // The lower bound is absDist × 0.8 and the upper bound is absDist × 1.5, so the
                // band is lopsided toward farther points.
                if (dist >= (absDist - (absDist * 0.2f)) && dist <= (absDist + (absDist * 0.5f)))
                {
                    bFnd = true;
                    pObj.missionObj_PlacedDetails.Add(new CALVILIO_ObjInfo((int)CALVILIO_Constants.CALVILIO_ObjTypes.ALPHABET, curPID, fDist, fOft, fndpos,
                        findRotation(posFrFndngRot, prevPosFrFndngRot),
                        -1, -1, "null",
                        0.25f, 0.25f, 0.35f, 0.35f,
                        false, Time.time, 10, CALVILIO_Constants.fMinDistBtwCollectionItems, false, 0));
                    // Returning inside the loop ends the whole search after the first match, so at
                    // most one entry is added per call.
                    return fndpos;
                }
                fDist += CALVILIO_GameView.RandomValueGen_Obj(1d, 3d, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
            }
        }
        return Vector3.zero;
    }

    public float findShortestDistToBringBackTarget(Vector3 heroCurPos, int heroCurPathID, bool isRev)
    {
        // Straight-line distance from the hero to the first placed entry, not a distance along
        // paths. An empty list makes the index access throw ArgumentOutOfRangeException.
        float dist = Vector3.Distance(heroCurPos, pObj.missionObj_PlacedDetails[0].ObjPos);
        return dist;
    }

    /// <summary>
    /// Clears the placed list, then picks random paths until nTargetCount items are placed or 2000
    /// attempts are used. Every attempt counts, placed or not, so the call can end with fewer items
    /// than asked. The start distance depends on how many objects objDetInCurPath reports for the
    /// path. With none, it is 2 plus 1–2. With one, it is just past the end of the first object
    /// plus 0.5–1.25. With two, it is just past the end of the second. With three or more, the path
    /// is skipped. To that it adds fminDist (5) and between half and all of fRandValFrObjPlacing.
    /// </summary>
    public void collectionItemPlacementDataSel_Static(CALVILIO_Missions pCalvilioMission)
    {
        pObj.missionObj_PlacedDetails.Clear();
        int nObjtype = (int)CALVILIO_Constants.CALVILIO_ObjTypes.ALPHABET;
        int nTarType = 1;
        int nTarImgPos = -1;
        string strTarID = "null";
        float fwidtOnMap = 0.25f;
        float fheightOnMap = 0.25f;
        float fwidct = 0.35f;
        float fheight = 0.25f;
        float fminDist = 5;

        int nPathIdx = -1;
        float fOffset = 0;
        Vector3 pos = Vector3.zero;
        Vector3 rot = Vector3.zero;

        bool bInActiveState = false;
        bool bVehicleCrossedCurPath = false;

        float fDt = Time.deltaTime;
        float ftCurTime = 10;

        float fStrtDist = 0;
        float fAftrErrRemvalPos = 0;

        int nmaxtryCount = 0;
        int nObjsPlacedinCurPath = 0;
        while (nObjsPlacedinCurPath < pCalvilioMission.nTargetCount && nmaxtryCount < 2000)
        {
            nPathIdx = CALVILIO_GameView.RandomValueGen_Obj(0, WaypointManager.Paths.Count, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
            // objDetInCurPath runs before the index-28 check, so it also runs for that path even
            // though the attempt is then dropped.
            objDetInCurPath(nPathIdx);
            if (nPathIdx == 28)
            {
                nmaxtryCount++;
                continue;
            }

            fStrtDist = 0;
            fAftrErrRemvalPos = 0;

            if (pObj.nTotObjinCurPath == 0)
            {
                // Example for an empty path: a draw of 1.5 gives 3.5. With fminDist the start
                // becomes 8.5 plus the random spread drawn below.
                fAftrErrRemvalPos = (2) + CALVILIO_GameView.RandomValueGen_Obj(1d, 2d, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
            }
            else if (pObj.nTotObjinCurPath == 1)
            {
                fAftrErrRemvalPos = pObj.obj[0].fDistFrmStrtPnt + pObj.obj[0].fWidth + CALVILIO_GameView.RandomValueGen_Obj(0.5, 1.25, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
            }
            else if (pObj.nTotObjinCurPath == 2)
            {
                fAftrErrRemvalPos = pObj.obj[1].fDistFrmStrtPnt + pObj.obj[1].fWidth;
            }
            else
            {
                nmaxtryCount++;
                continue;
            }

            // The candidate must still be short of the path end minus 2.5, or the attempt places
            // nothing and only uses up a try.
            fStrtDist = fAftrErrRemvalPos + fminDist + CALVILIO_GameView.RandomValueGen_Obj((double)(CALVILIO_Constants.fRandValFrObjPlacing * 0.5f), (double)CALVILIO_Constants.fRandValFrObjPlacing, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");

            if (fStrtDist < (pathLength[nPathIdx] - 2.5f))
            {
                // Three lanes are used: left, centre and right, at minus, zero and plus
                // fTotalOffsetDeviation.
                float[] nLaneChngArr = new float[] { -fTotalOffsetDeviation, 0, fTotalOffsetDeviation };
                fOffset = nLaneChngArr[CALVILIO_GameView.RandomValueGen_Obj(0, nLaneChngArr.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo")];

                pos = findPos(nPathIdx, fStrtDist, fOffset);
                rot = findRotation(posFrFndngRot, prevPosFrFndngRot);

                pObj.missionObj_PlacedDetails.Add(new CALVILIO_ObjInfo(nObjtype, nPathIdx, fStrtDist, fOffset,
                                              pos, rot, nTarType, nTarImgPos, strTarID,
                                              fwidtOnMap, fheightOnMap, fwidct, fheight,
                                              bInActiveState, fDt, ftCurTime, fminDist,
                                              bVehicleCrossedCurPath, 0));
                // Only successful placements count toward nTargetCount. nmaxtryCount still rises
                // below, so the 2000 limit covers both outcomes.
                nObjsPlacedinCurPath++;
            }
            nmaxtryCount++;
        }
    }

    #region Alphabet Placing

    /// <summary>
    /// Returns an index into CALVILIO_ObjPlacing.Alphabetics, whose entries are compared with
    /// chars, so they hold character codes. In the first branch, when no word letter is requested
    /// and more than 20 seconds have passed since the shared fWF_OriginalCharPlacedTime, it
    /// restarts that clock and tries up to 50 times for a letter of givenWord. The chosen letter
    /// must match an entry in the hero's pCharArray whose isEnable is false. In the second branch
    /// the same search runs with probability nWF_OringinalCharPlacingProb percent. Otherwise it
    /// picks a letter outside the word. A final random pick covers any search that ends at -1.
    /// </summary>
    private int findLetterIdx(string givenWord, bool isSelectOriginalChar)
    {
        int nSelIndex = -1;

        if (isSelectOriginalChar == false && (Time.time - CALVILIO_Constants.fWF_OriginalCharPlacedTime > 20))
        {
            // The timestamp is updated before the search, whether or not a letter is found. For
            // the next 20 seconds, calls go to the probability branch instead.
            CALVILIO_Constants.fWF_OriginalCharPlacedTime = Time.time;

            int safetyT = 0;
            bool isOrignalChrFnd = false;
            while (nSelIndex == -1 && (safetyT < 50))
            {
                // givenWord.ElementAt yields a char, which is widened to int for Array.IndexOf
                // against the character codes in Alphabetics.
                nSelIndex = getIndexBasedonGivenValueinArray(ref CALVILIO_ObjPlacing.Alphabetics, givenWord.ElementAt(CALVILIO_GameView.RandomValueGen_Obj(0, givenWord.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_WordObj, "sysRandomWithSeed_WordObj")));
                for (int i = 0; i < CALVILIO_GameView.pHero.pCharArray.Length; i++)
                {
                    if (CALVILIO_GameView.pHero.pCharArray[i].character == CALVILIO_ObjPlacing.Alphabetics[nSelIndex] && !CALVILIO_GameView.pHero.pCharArray[i].isEnable)
                    {
                        isOrignalChrFnd = true;
                        break;
                    }
                }
                // An attempt whose letter has no matching hero entry with isEnable false is thrown
                // away, and the loop draws again until its 50-try limit.
                if (!isOrignalChrFnd)
                    nSelIndex = -1;
                safetyT++;
            }
        }
        else
        {
            int selProb = CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_WordObj, "sysRandomWithSeed_WordObj");
            // Example: if nWF_OringinalCharPlacingProb is 40, draws 0 to 39 take this word-letter
            // search. This branch is also taken only when isSelectOriginalChar is false.
            if (isSelectOriginalChar == false && (selProb < CALVILIO_GameView.pHero.pMissionData.nWF_OringinalCharPlacingProb))
            {
                int safetyT = 0;
                bool isOrignalChrFnd = false;
                while (nSelIndex == -1 && safetyT < 50)
                {
                    nSelIndex = getIndexBasedonGivenValueinArray(ref CALVILIO_ObjPlacing.Alphabetics, givenWord.ElementAt(CALVILIO_GameView.RandomValueGen_Obj(0, givenWord.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_WordObj, "sysRandomWithSeed_WordObj")));
                    // A letter of the word that is not in Alphabetics gives -1, and that draw is
                    // skipped before pCharArray is indexed with it.
                    if (nSelIndex == -1)
                    {
                        continue;
                    }
                    for (int i = 0; i < CALVILIO_GameView.pHero.pCharArray.Length; i++)
                    {
                        if (CALVILIO_GameView.pHero.pCharArray[i].character == CALVILIO_ObjPlacing.Alphabetics[nSelIndex] && !CALVILIO_GameView.pHero.pCharArray[i].isEnable)
                        {
                            isOrignalChrFnd = true;
                            break;
                        }
                    }
                    if (!isOrignalChrFnd)
                        nSelIndex = -1;
                    safetyT++;
                }
            }
            else
            {
                selProb = CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_WordObj, "sysRandomWithSeed_WordObj");
                // A second, fresh draw gives a 20% chance to first try, up to 10 times, a random
                // hero entry whose isEnable is true.
                if (selProb < 20)
                {
                    for (int i = 0; nSelIndex == -1 && i < 10; i++)
                    {
                        int maxsafety = CALVILIO_GameView.RandomValueGen_Obj(0, CALVILIO_GameView.pHero.pCharArray.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_WordObj, "sysRandomWithSeed_WordObj");
                        if (CALVILIO_GameView.pHero.pCharArray[maxsafety].isEnable)
                        {
                            nSelIndex = getIndexBasedonGivenValueinArray(ref CALVILIO_ObjPlacing.Alphabetics, CALVILIO_GameView.pHero.pCharArray[maxsafety].character);
                        }
                    }
                }
                // Runs only if nothing was picked yet. It rejects letters that occur in givenWord,
                // so the result is a letter absent from the word, unless all 50 draws hit word
                // letters.
                for (int i = 0; nSelIndex == -1 && i < 50; i++)
                {
                    nSelIndex = CALVILIO_GameView.RandomValueGen_Obj(0, CALVILIO_ObjPlacing.Alphabetics.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_WordObj, "sysRandomWithSeed_WordObj");
                    if (givenWord.Contains((char)CALVILIO_ObjPlacing.Alphabetics[nSelIndex]))
                        nSelIndex = -1;
                }
            }
        }

        // This fallback can return any letter, including one from the word.
        if (nSelIndex == -1)
            nSelIndex = CALVILIO_GameView.RandomValueGen_Obj(0, CALVILIO_ObjPlacing.Alphabetics.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_WordObj, "sysRandomWithSeed_WordObj");

        return nSelIndex;
    }

    /// <summary>
    /// For each path in PIDx, places letters from the path start forward. Spacing is kept around
    /// the objects listed in pObj.obj for that path. A path that was filled less than 20 seconds
    /// ago is skipped; otherwise its timestamp is set now. Letters already on the path count toward
    /// a per-path cap, and the start moves past them. The loop then alternates between placing at a
    /// nearby coin or letter and placing in the free gap before the next object. After all paths,
    /// the full list goes to CALVILIO_ObjPlacing.wordPlacing.
    /// </summary>
    private void WF_CharPlacementSel(List<int> PIDx, int originalcharProb, int charPer20m)
    {
        int nMaxCharPerPath = charPer20m;
        string givenWord = CALVILIO_GameView.pHero.pMissionData.WordTobeFind;
        float fMinObjDistBtwObj = 0.35f;
        const float fCurIntvlDist = 0.35f;
        const float ft_DstarrivesBtwCoin = 1;

        const float fPlcdTime = 0.25f;
        Vector3 fndpos = Vector3.zero, fndpos2 = Vector3.zero;

        float fLastDist = 0f;
        const float fObjdistBtwElse = 1;

        bool isOriginalCharProbable = false;
        for (int j = 0; j < PIDx.Count; j++)
        {
            int nCrntNoOf2mCharCnt = 0;
            int nPathID = PIDx[j];

            // The cap scales with path length and is truncated. Example: charPer20m 3 on a path 50
            // long gives 3 × 50 / 20 = 7.5, so 7.
            nMaxCharPerPath = (int)((charPer20m) * pathLength[nPathID] / 20.0f);

            // A timestamp of 0 means the path was never filled, so it is never skipped on that
            // ground.
            if (collItemPlacdTimeInPath[nPathID] != 0 && (Time.time - collItemPlacdTimeInPath[nPathID]) < 20)//skipping reset
                continue;
            else collItemPlacdTimeInPath[nPathID] = Time.time;

            float fOffset = 0;

            Vector3 pos = Vector3.zero;

            float[] offsetsFrChar = { -fTotalOffsetDeviation, 0, fTotalOffsetDeviation };

            // fdistBtwChar and fTempdistBtwChar both hold the next candidate distance along the
            // path, and every update sets them together.
            float fdistBtwChar = 4;
            float fTempdistBtwChar = 4;
            float fStChar4mCurPath = 3;
            float fIdelCharPlcdOffSetFrmAlredyPlcdChar = 5;

            float fAlreadyPlacedObjOffset = 0;
            float fVehPlacedObjOffset = 0;
            float fVehDistBwObj = 0;
            int findNxtObPos = -1;
            float fNotDesireableDist = 0;
            float fLstObjType = -1;
            bool isPlaced = false;


            int nPlacedAlredyCnt = 0;

            objDetInCurPath(nPathID);
            // Reset for each path, so each path may get at most one word letter before later picks
            // there go to findLetterIdx's non-word branch.
            isOriginalCharProbable = false;

            int ounter4wTC = 0;
            // Each letter already on this path counts toward the cap and pushes the start to its
            // placedDist + 1 + fWidth + 5. The last matching entry in list order sets the value.
            // Example: placedDist 12 with width 0.35 gives 18.35.
            for (int i = 0; i < pObj.missionObj_PlacedDetails.Count; i++)
            {
                if (pObj.missionObj_PlacedDetails[i].nPathId == nPathID)
                {
                    nCrntNoOf2mCharCnt++;
                    Debug.Log("char already placed int path = " + nPathID + " nMaxCharPerPath = " + nMaxCharPerPath);
                    fdistBtwChar = fTempdistBtwChar = pObj.missionObj_PlacedDetails[i].placedDist + fObjdistBtwElse + pObj.missionObj_PlacedDetails[i].fWidth + fIdelCharPlcdOffSetFrmAlredyPlcdChar;
                }
            }

            // Stops at the cap, at the path end minus 3, or after 50 passes, whether or not those
            // passes placed anything.
            while (nCrntNoOf2mCharCnt < nMaxCharPerPath && fdistBtwChar < (pathLength[nPathID] - fStChar4mCurPath) && ounter4wTC < 50)
            {
                isPlaced = false;
                // Index in pObj.obj of the nearest object strictly ahead of the candidate, or -1
                // if there is none.
                findNxtObPos = findNxtObjIdBasedDistinFrwdPath(fTempdistBtwChar);

                if (findNxtObPos == -1)
                {
                    // With nothing ahead, the limit is the path end minus 3, with a 0.5 gap and
                    // zero width and offset.
                    fNotDesireableDist = pathLength[nPathID] - fStChar4mCurPath;
                    fVehDistBwObj = 0.5f;
                    fVehPlacedObjOffset = 0;
                    fAlreadyPlacedObjOffset = 0;
                    fLstObjType = -1;
                }
                else
                {
                    fNotDesireableDist = pObj.obj[findNxtObPos].fDistFrmStrtPnt;
                    fVehDistBwObj = pObj.obj[findNxtObPos].fMinDstBwObj;
                    fVehPlacedObjOffset = pObj.obj[findNxtObPos].fWidth;
                    fAlreadyPlacedObjOffset = pObj.obj[findNxtObPos].fOffset;
                    fLstObjType = pObj.obj[findNxtObPos].objType;

                    // A vehicle that has crossed onto this path and travels reversed has its
                    // distance mirrored to the other end. Example: path length 40 and distance 10
                    // give 30.
                    if (pObj.obj[findNxtObPos].objType == (int)CALVILIO_Constants.CALVILIO_ObjTypes.VEHICLE &&
                        pObj.obj[findNxtObPos].bVehicleCrossedCurPath &&
                        pObj.obj[findNxtObPos].bVehicleDestPathTravRev)
                        fNotDesireableDist = pathLength[pObj.obj[findNxtObPos].nPathId] - fNotDesireableDist;
                }

                // Extra random spacing per placement, between 10% and 30% of fRandValFrObjPlacing.
                float AddExtraDistForEachObj = CALVILIO_GameView.RandomValueGen_Obj((double)(CALVILIO_Constants.fRandValFrObjPlacing * 0.1f), (double)(CALVILIO_Constants.fRandValFrObjPlacing * 0.3f), CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_WordObj, "sysRandomWithSeed_WordObj");

                // Chance to try placing on top of the next coin or letter: 30%, or 80% in
                // multiplayer mode.
                int SelProb = 30;
                if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
                    SelProb = 80;

                bool doitrly = CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_WordObj, "sysRandomWithSeed_WordObj") < SelProb ? true : false;
                if (doitrly)
                {
                    if (fLstObjType == (int)CALVILIO_Constants.CALVILIO_ObjTypes.COINS || fLstObjType == (int)CALVILIO_Constants.CALVILIO_ObjTypes.ALPHABET)
                    {
                        // Taken when the gap to that object is smaller than 1 + 1 + its gap value
                        // + half its width. The letter is then placed at the object's own
                        // distance. Example: a coin at 10 with gap 0.5 and width 1, and a
                        // candidate at 8.5, give a gap of 1.5, which is below 3. The letter goes
                        // at 10, and the next candidate is 10 + 1 + 0.5 + 1 + extra + 5, that is
                        // 17.5 plus extra.
                        if (fNotDesireableDist - fTempdistBtwChar < ft_DstarrivesBtwCoin + fObjdistBtwElse + fVehDistBwObj + fVehPlacedObjOffset / 2)
                        {
                            fLastDist = fNotDesireableDist;

                            fTempdistBtwChar = fdistBtwChar = fLastDist + fObjdistBtwElse + fVehDistBwObj + ft_DstarrivesBtwCoin + AddExtraDistForEachObj + fIdelCharPlcdOffSetFrmAlredyPlcdChar;

                            isPlaced = true;
                            if (isPlaced)
                            {
                                // Rejects the spot if any letter already on this path lies within
                                // 5 units of the centre-line point at that distance. The candidate
                                // has already moved on, so a rejected spot is not retried.
                                bool Tempdont = true;
                                for (int i = 0; i < pObj.missionObj_PlacedDetails.Count; i++)
                                {
                                    Vector3 calcpos = findPos(nPathID, fLastDist, 0);
                                    if (pObj.missionObj_PlacedDetails[i].nPathId == nPathID && Vector3.Distance(pObj.missionObj_PlacedDetails[i].ObjPos, calcpos) <= 5)
                                    {
                                        Tempdont = false;
                                        Debug.Log("made false");
                                    }
                                }
                                if (!Tempdont)
                                    isPlaced = false;
                            }
                            // The value stored with the entry is 0.75 beside a coin and 0 beside a
                            // letter.
                            if (fLstObjType == (int)CALVILIO_Constants.CALVILIO_ObjTypes.COINS)
                                fMinObjDistBtwObj = 0.75f;
                            else if (fLstObjType == (int)CALVILIO_Constants.CALVILIO_ObjTypes.ALPHABET)
                                fMinObjDistBtwObj = 0f;
                            fOffset = fAlreadyPlacedObjOffset;

                            // Snaps to the lane of the object it shares: below -0.2 goes left,
                            // above 0.2 goes right, and anything else goes to the centre.
                            if (fOffset < -0.2f)
                                fOffset = offsetsFrChar[0];
                            else if (fOffset > 0.2f)
                                fOffset = offsetsFrChar[2];
                            else
                                fOffset = offsetsFrChar[1];
                        }
                    }
                } // End of Try with Already placed object

                if (!isPlaced)
                {
                    // Places at the candidate only if candidate + 1 still ends before the next
                    // object's near edge minus half its gap. Example: a candidate at 4 and an
                    // object at 12 with width 2 and gap 1 give 5 < 10.5, so the letter goes at 4.
                    // The next candidate is then 4 + 1 + 1 + extra + 1 + 5, that is 12 plus extra.
                    if (fTempdistBtwChar + fObjdistBtwElse < fNotDesireableDist - fVehPlacedObjOffset / 2 - fVehDistBwObj / 2)
                    {
                        fLastDist = fTempdistBtwChar;

                        fdistBtwChar = fTempdistBtwChar = fLastDist + ft_DstarrivesBtwCoin + fObjdistBtwElse + AddExtraDistForEachObj + fVehDistBwObj + fIdelCharPlcdOffSetFrmAlredyPlcdChar;
                        isPlaced = true;
                        if (isPlaced)
                        {
                            bool Tempdont = true;
                            for (int i = 0; i < pObj.missionObj_PlacedDetails.Count; i++)
                            {
                                Vector3 calcpos = findPos(nPathID, fLastDist, 0);
                                if (pObj.missionObj_PlacedDetails[i].nPathId == nPathID && Vector3.Distance(pObj.missionObj_PlacedDetails[i].ObjPos, calcpos) <= 5)
                                {
                                    Tempdont = false;
                                    Debug.Log("made false");
                                }
                            }
                            if (!Tempdont)
                                isPlaced = false;
                        }
                        fMinObjDistBtwObj = 0.3f;
                        // The lane follows the pass counter, which wraps 0, 1, 2. It counts
                        // passes, not placements, so rejected passes still rotate the lane.
                        fOffset = offsetsFrChar[nPlacedAlredyCnt];

                        // Also rejects a spot within 1 unit of the nearest object behind it.
                        int nObjectPos = findNxtObjIdBasedDistinRevPath(fLastDist);
                        if (nObjectPos != -1 && fLastDist < pObj.obj[nObjectPos].fDistFrmStrtPnt + 1 && fLastDist > pObj.obj[nObjectPos].fDistFrmStrtPnt - 1)
                            isPlaced = false;
                    }
                    else
                    {
                        // No room before the next object, so the candidate jumps past it (its
                        // distance plus half its width) without placing.
                        fTempdistBtwChar = fdistBtwChar = fNotDesireableDist + fVehPlacedObjOffset / 2;
                        isPlaced = false;
                    }
                }

                // The spot must still be short of the path end minus 3 after the jumps above.
                if (isPlaced && (fLastDist < pathLength[nPathID] - fStChar4mCurPath) && CALVILIO_GameView.RandomValueGen_Obj(0, 100, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_WordObj, "sysRandomWithSeed_WordObj") < 100)
                {
                    fOffset = offset_Adjustment_fr_Splpowers(fOffset, nPathID, fLastDist);
                    pos = findPos(nPathID, fLastDist, fOffset);

                    // Once a letter of the word is placed on this path, the flag makes later picks
                    // on the same path avoid the word-letter searches.
                    int nSelIndex = findLetterIdx(givenWord, isOriginalCharProbable);

                    if (givenWord.Contains((char)CALVILIO_ObjPlacing.Alphabetics[nSelIndex]))
                        isOriginalCharProbable = true;

                    pObj.missionObj_PlacedDetails.Add(new CALVILIO_ObjInfo((int)CALVILIO_Constants.CALVILIO_ObjTypes.ALPHABET, nPathID, fLastDist, fOffset,
                                                  pos, findRotation(posFrFndngRot, prevPosFrFndngRot), nSelIndex,
                                                  -1, "null",
                                                  fPlcdTime, ft_DstarrivesBtwCoin, fMinObjDistBtwObj, fCurIntvlDist,
                                                  false, Time.time, 10, 4, false, 0));
                    nCrntNoOf2mCharCnt++;
                }

                ounter4wTC++;
                // Rotates the lane index used by the gap placement through 0, 1 and 2.
                nPlacedAlredyCnt++;
                if (nPlacedAlredyCnt > 2)
                    nPlacedAlredyCnt = 0;
            }
        }
        // Runs once after all paths, on the whole list, including entries placed by earlier calls.
        CALVILIO_ObjPlacing.wordPlacing(ref pObj.missionObj_PlacedDetails);
    }

    /// <summary>
    /// Cap from word length: lengths 2–4 multiply by 4, lengths 5–6 by 3, and all others by 2, with
    /// a ceiling of 20. Examples: 3 gives 12, 6 gives 18, 8 gives 16, and 12 gives 24, capped to
    /// 20.
    /// </summary>
    private int noOfMaxCharCalc(int wordLength)
    {
        int n2mCharMaxCnt = wordLength * 2;
        if (wordLength >= 2 && wordLength <= 4)
        {
            n2mCharMaxCnt = wordLength * 4;
        }
        else if (wordLength == 5 || wordLength == 6)
        {
            n2mCharMaxCnt = wordLength * 3;
        }
        else
            n2mCharMaxCnt = wordLength * 2;

        if (n2mCharMaxCnt > 20)
            n2mCharMaxCnt = 20;

        return n2mCharMaxCnt;
    }
    #endregion

    /// <summary>
    /// Places letters in three phases around a start point. Phase one puts at most one letter per
    /// shuffled path, excluding strtPid and 28, on paths with no entry yet. A letter is placed
    /// where its straight-line distance from the start is 75%–150% of absDist. Phase two, if
    /// letters remain, reshuffles and widens the band to 25%–150%. It now only rejects spots too
    /// close to an entry already on that path. Phase three gives every still-empty path except 28
    /// one letter that is not in the word.
    /// </summary>
    public void wordPlacement(int strtPid, int strtPoint, string word, float absDist, float noOfTimesLettersinWordCanPlaced)
    {
        bool revDir = false;
        // revDir is true when the start point lies in the second half of its path's points.
        if (strtPoint < pointCount[strtPid] / 2)
            revDir = false;
        else
            revDir = true;

        Vector3 strtPos = new Vector3(pointPos[strtPid, strtPoint, 0], pointPos[strtPid, strtPoint, 1], pointPos[strtPid, strtPoint, 2]);

        bool isExtra = true;
        int noofPlacments = 25;

        // Example: "CAT" with factor 2.5 gives ceil(7.5) = 8 letters, never more than 25.
        int noBetPlacigs = (int)(Mathf.Ceil(word.Length * noOfTimesLettersinWordCanPlaced));

        if (noBetPlacigs > noofPlacments)
            noBetPlacigs = noofPlacments;

        char[] wordArr = word.ToCharArray();

        char[] randIndx = new char[noBetPlacigs];

        int i;
        // The word's own letters come first in order, and the remaining slots repeat random
        // letters of the word. With "CAT" and 8 slots: C, A, T and then five random picks from C,
        // A and T.
        for (i = 0; i < noBetPlacigs; i++)
        {
            if (i < wordArr.Length)
                randIndx[i] = wordArr[i];
            else
                randIndx[i] = wordArr[CALVILIO_GameView.RandomValueGen_Obj(0, wordArr.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_WordObj, "sysRandomWithSeed_WordObj")];
        }

        int nPathIndx = -1;
        float fDist = 0;
        bool found = false;
        Vector3 fndpos = Vector3.zero;
        float[] offsets = { -fTotalOffsetDeviation, 0, fTotalOffsetDeviation };
        float fOffsetr = 0;

        int nExactCoins = 0;

        List<int> nPathList = new List<int>();
        for (int tempi = 0; tempi < WaypointManager.Paths.Count; tempi++)
        {
            if (tempi != strtPid && tempi != 28)
                nPathList.Add(tempi);
        }

        CALVILIO_Suffle.Shuffle(nPathList);

        // Letters are consumed in the order of randIndx, so the word's first letters are always
        // placed first.
        for (i = 0; i < nPathList.Count && nExactCoins < noBetPlacigs; i++)
        {
            nPathIndx = nPathList[i];

            fDist = CALVILIO_GameView.RandomValueGen_Obj(1d, 3d, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_WordObj, "sysRandomWithSeed_WordObj");
            int tempsafety = 0;

            found = false;

            // One lane is drawn per path and used for every step on that path.
            fOffsetr = offsets[CALVILIO_GameView.RandomValueGen_Obj(0, offsets.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_WordObj, "sysRandomWithSeed_WordObj")];

            while (!found && (fDist < pathLength[nPathIndx] - 2.5f)
                  && tempsafety < 50
                )
            {
                fndpos = findPos(nPathIndx, fDist, fOffsetr);

                float dist = Vector3.Distance(strtPos, fndpos);
                // Example: absDist 20 accepts 15 to 30. Paths that already hold any entry are
                // skipped entirely.
                if (dist >= (absDist - (absDist * 0.25f)) && dist <= (absDist + (absDist * 0.5f))
                    && !isGivenPathAlreadyInMissionObjPlacdDetatils(nPathIndx))
                {
                    found = true;

                    // getIndexBasedonGivenValueinArray returns -1 if the letter is not in
                    // Alphabetics.
                    int letterInd = getIndexBasedonGivenValueinArray(ref CALVILIO_ObjPlacing.Alphabetics, randIndx[nExactCoins]);
                    pObj.missionObj_PlacedDetails.Add(new CALVILIO_ObjInfo(1, nPathIndx, fDist, fOffsetr, fndpos,
                        findRotation(posFrFndngRot, prevPosFrFndngRot),
                        letterInd, -1, "null",
                        0.25f, 0.25f, 0.35f, 0.35f,
                        false, Time.time, 10, 4, false, 0));
                    nExactCoins++;
                }
                else
                    fDist += CALVILIO_GameView.RandomValueGen_Obj(1d, 3d, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_WordObj, "sysRandomWithSeed_WordObj");

                tempsafety++;
            }
        }

        if (nExactCoins < noBetPlacigs)
        {
            CALVILIO_Suffle.Shuffle(nPathList);
            for (i = 0; i < nPathList.Count && nExactCoins < noBetPlacigs; i++)
            {
                nPathIndx = nPathList[i];

                // Phase two starts 2–4 units in and steps 4–6 units, so it covers a path in fewer
                // steps than phase one.
                fDist = CALVILIO_GameView.RandomValueGen_Obj(2d, 4d, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_WordObj, "sysRandomWithSeed_WordObj");
                int tempsafety = 0;

                found = false;

                fOffsetr = offsets[CALVILIO_GameView.RandomValueGen_Obj(0, offsets.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_WordObj, "sysRandomWithSeed_WordObj")];

                while (!found && (fDist < pathLength[nPathIndx] - 2.5f)
                      && tempsafety < 50
                    )
                {
                    fndpos = findPos(nPathIndx, fDist, fOffsetr);

                    float dist = Vector3.Distance(strtPos, fndpos);
                    // Example: absDist 20 now accepts 5 to 30, and paths that already hold letters
                    // may take another one.
                    if (dist >= (absDist - (absDist * 0.75f)) && dist <= (absDist + (absDist * 0.5f))
                        && !isGivenDistCollideWithAlreadyPlacedObjInMissionObjPlacdDetatils(nPathIndx, fDist))
                    {
                        found = true;

                        int letterInd = getIndexBasedonGivenValueinArray(ref CALVILIO_ObjPlacing.Alphabetics, randIndx[nExactCoins]);
                        pObj.missionObj_PlacedDetails.Add(new CALVILIO_ObjInfo(1, nPathIndx, fDist, fOffsetr, fndpos,
                            findRotation(posFrFndngRot, prevPosFrFndngRot),
                            letterInd, -1, "null",
                            0.25f, 0.25f, 0.35f, 0.35f,
                            false, Time.time, 10, 4, false, 0));
                        nExactCoins++;
                    }
                    else
                        fDist += CALVILIO_GameView.RandomValueGen_Obj(4d, 6d, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_WordObj, "sysRandomWithSeed_WordObj");

                    tempsafety++;
                }
            }
        }

        if (isExtra)
        {
            #region Extra Word Chars
            nPathList.Clear();

            // Collects every path, strtPid included, that still has no entry after the two phases
            // above.
            for (int k = 0; k < WaypointManager.Paths.Count; k++)
            {
                if (k == 28)
                    continue;
                if (!isGivenPathAlreadyInMissionObjPlacdDetatils(k))
                    nPathList.Add(k);
            }

            int leftcoins = nPathList.Count;

            if (leftcoins < 0)
                leftcoins = 0;

            // Slots not filled within 100 draws keep the default char '\0'.
            char[] letterIdx = new char[leftcoins];
            if (leftcoins > 0)
            {
                int ik = 0, j = 0;
                // Only letters absent from the word are accepted, so these extra letters never
                // spell out the word.
                while (ik < leftcoins && j < 100)
                {
                    int random = CALVILIO_GameView.RandomValueGen_Obj(0, CALVILIO_ObjPlacing.Alphabetics.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_WordObj, "sysRandomWithSeed_WordObj");
                    if (!word.Contains((char)CALVILIO_ObjPlacing.Alphabetics[random]))
                    {
                        letterIdx[ik] = (char)CALVILIO_ObjPlacing.Alphabetics[random];
                        ik++;
                    }
                    j++;
                }

                int n = 0;
                for (i = 0; i < leftcoins; i++)
                {
                    nPathIndx = nPathList[i];
                    fOffsetr = offsets[CALVILIO_GameView.RandomValueGen_Obj(0, offsets.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_WordObj, "sysRandomWithSeed_WordObj")];
                    // A random distance from 6 to the path length minus 3.
                    fDist = CALVILIO_GameView.RandomValueGen_Obj(6d, (double)(pathLength[nPathIndx] - 3), CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_WordObj, "sysRandomWithSeed_WordObj");

                    if (nPathIndx == strtPid)
                    {
                        // On the start path the distance is drawn from the second half. It is
                        // mirrored into the first half when revDir is set. Example: length 40 and
                        // a draw of 30 give 10.
                        fDist = CALVILIO_GameView.RandomValueGen_Obj((double)(pathLength[nPathIndx] / 2), (double)(pathLength[nPathIndx] - 3), CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_WordObj, "sysRandomWithSeed_WordObj");
                        if (revDir)
                        {
                            fDist = pathLength[strtPid] - fDist;
                        }
                    }
                    fndpos = findPos(nPathIndx, fDist, fOffsetr);

                    int letterInd = getIndexBasedonGivenValueinArray(ref CALVILIO_ObjPlacing.Alphabetics, letterIdx[n]);
                    pObj.missionObj_PlacedDetails.Add(new CALVILIO_ObjInfo(1, nPathIndx, fDist, fOffsetr, fndpos,
                                                  findRotation(posFrFndngRot, prevPosFrFndngRot),
                                                  letterInd, -1, "null",
                                                  0.25f, 0.25f, 0.35f, 0.35f,
                                                  false, Time.time, 10, 4, false, 0));
                    n++;
                }
            }
            #endregion
        }
    }

    /// <summary>
    /// True if any placed entry lists the given path index.
    /// </summary>
    private bool isGivenPathAlreadyInMissionObjPlacdDetatils(int pid)
    {
        bool isFnd = false;
        for (int j = 0; j < pObj.missionObj_PlacedDetails.Count; j++)
        {
            if (pid == pObj.missionObj_PlacedDetails[j].nPathId)
            {
                isFnd = true;
                break;
            }
        }
        return isFnd;
    }

    private int getIndexBasedonGivenValueinArray(ref int[] arr, int val)
    {
        return Array.IndexOf(arr, val);
    }

    /// <summary>
    /// Checks only the first placed entry on the path, because of the break. It reports a collision
    /// when dist lies within that entry's fMinDstBwObj on either side. Example: an entry at 20 with
    /// gap 4 collides with 17 (17 + 4 &gt; 20) and 22 (22 − 4 &lt; 20), but not with 15.
    /// </summary>
    private bool isGivenDistCollideWithAlreadyPlacedObjInMissionObjPlacdDetatils(int pid, float dist)
    {
        bool isFnd = false;
        for (int j = 0; j < pObj.missionObj_PlacedDetails.Count; j++)
        {
            if (pid == pObj.missionObj_PlacedDetails[j].nPathId)
            {
                if (dist < pObj.missionObj_PlacedDetails[j].fDistFrmStrtPnt)
                {
                    if ((dist + pObj.missionObj_PlacedDetails[j].fMinDstBwObj) > pObj.missionObj_PlacedDetails[j].fDistFrmStrtPnt)
                        isFnd = true;
                }
                else
                {
                    if ((dist - pObj.missionObj_PlacedDetails[j].fMinDstBwObj) < pObj.missionObj_PlacedDetails[j].fDistFrmStrtPnt)
                        isFnd = true;
                }
                break;
            }
        }
        return isFnd;
    }

    /// <summary>
    /// Returns the pObj.obj index with the smallest fDistFrmStrtPnt strictly greater than
    /// givenDist, or -1. minDist 0 marks "none found yet". Example: objects at 5, 12 and 9 with
    /// givenDist 6 give the object at 9.
    /// </summary>
    public int findNxtObjIdBasedDistinFrwdPath(float givenDist)
    {
        int indx = -1;
        float minDist = 0;
        for (int i = 0; i < pObj.nTotObjinCurPath; i++)
        {
            if (givenDist < pObj.obj[i].fDistFrmStrtPnt)
            {
                if (minDist == 0)
                {
                    minDist = pObj.obj[i].fDistFrmStrtPnt;
                    indx = i;
                }
                else if (minDist > pObj.obj[i].fDistFrmStrtPnt)
                {
                    minDist = pObj.obj[i].fDistFrmStrtPnt;
                    indx = i;
                }
            }
        }
        return indx;
    }

    /// <summary>
    /// Mirror of the forward search: the nearest object strictly behind givenDist, or -1. Example:
    /// objects at 5, 12 and 9 with givenDist 10 give the object at 9.
    /// </summary>
    public int findNxtObjIdBasedDistinRevPath(float givenDist)
    {
        int indx = -1;
        float minDist = 0;
        for (int i = 0; i < pObj.nTotObjinCurPath; i++)
        {
            if (givenDist > pObj.obj[i].fDistFrmStrtPnt)
            {
                if (minDist == 0)
                {
                    minDist = pObj.obj[i].fDistFrmStrtPnt;
                    indx = i;
                }
                else if (minDist < pObj.obj[i].fDistFrmStrtPnt)
                {
                    minDist = pObj.obj[i].fDistFrmStrtPnt;
                    indx = i;
                }
            }
        }
        return indx;
    }

    /// <summary>
    /// Adds at most one vehicle per call, with probability nVehicle_SelProb percent. It picks a
    /// neighbouring path with findPathBasedInput, first in mode 1, then in mode 2. It leaves when
    /// that path's shape type is 0 or 2, or when element 4 of the result is below 2. It also leaves
    /// if any moving object is on, or heading to, a path listed in nAdjPIDs. The vehicle starts at
    /// the middle point of the chosen path, shifted sideways, and needs a destination from mode 0
    /// that no other vehicle already targets.
    /// </summary>
    public void MovingObjInfoSelection()
    {
        int nVehicle_SelProb = CALVILIO_Constants.nVehicle_SelProb;
        int nCurSelProb = getRandomNumber(100);

        // The call returns when the draw exceeds the probability, so draws up to and including
        // nVehicle_SelProb go on.
        if (nCurSelProb > nVehicle_SelProb)
            return;

        int[] vlblpath_Indxs = new int[8];
        // The array created above is replaced by the returned one, so its size comes from
        // findPathBasedInput.
        vlblpath_Indxs = findPathBasedInput(currentPathIndex, bTraverseReverse, 1);
        if (vlblpath_Indxs[0] == -1)
            vlblpath_Indxs = findPathBasedInput(currentPathIndex, bTraverseReverse, 2);

        if (path_Shape_Type[vlblpath_Indxs[0]] == 2 || path_Shape_Type[vlblpath_Indxs[0]] == 0)
            return;

        if (vlblpath_Indxs[4] >= 2)
        {
            int f_pathindx = vlblpath_Indxs[0];
            for (int j = 0; j < pObj.movingObj.Count; j++)
            {
                if (nAdjPIDs.Contains(pObj.movingObj[j].nPathId) || nAdjPIDs.Contains(pObj.movingObj[j].VehicleDestPathID))
                {
                    return;
                }
            }

            // Draws a row from the band that ends just before the last nNoOfSplPowers rows of
            // CALVILIO_FileReading.data. Example: nobjLen 50, 6 moving objects and 4 special
            // powers give bounds 40 and 46.
            int tempVaue = CALVILIO_GameView.RandomValueGen_Obj(CALVILIO_FileReading.nobjLen - CALVILIO_Constants.nNoOfMovingObj - CALVILIO_Constants.nNoOfSplPowers, CALVILIO_FileReading.nobjLen - CALVILIO_Constants.nNoOfSplPowers, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
            string line = CALVILIO_FileReading.data[tempVaue];
            // Fields are split on '~' and read as type, car id, wagon id, name, width, height, map
            // width, map height and a distance. A malformed field makes Parse throw
            // FormatException.
            string[] entry = line.Split('~');
            int objType = int.Parse(entry[0]);
            int carID = int.Parse(entry[1]);
            int wagonId = int.Parse(entry[2]);
            string wagonName = entry[3];
            // The invariant culture makes '.' the decimal separator whatever the device locale.
            float fwidth = float.Parse(entry[4], CultureInfo.InvariantCulture);
            float fheight = float.Parse(entry[5], CultureInfo.InvariantCulture);
            float fwidthOnMap = float.Parse(entry[6], CultureInfo.InvariantCulture);
            float fheightOnMap = float.Parse(entry[7], CultureInfo.InvariantCulture);
            float fDisAwyCurpath = float.Parse(entry[8], CultureInfo.InvariantCulture) + CALVILIO_GameView.RandomValueGen_Obj(0.5, 1.5, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
            bool bcollvhlpf = false;
            bool bactiveSate = false;
            bool bcrssedPath = false;

            int strtPtpass;
            int endPtpass;
            int passPoint;
            int noOfPointsPassed;

            // Integer division. Example: 11 points give half = 5.
            int half = pointCount[f_pathindx] / 2;

            //true: means reverse 
            bool bRevPath;
            // Example with 11 points: when element 1 is 0 (reverse), the start is point 5, the end
            // is point 4, the pass point is 6 and 6 points are passed. Otherwise the start is 6,
            // the end is 7, the pass point is 5 and 7 points are passed.
            if (vlblpath_Indxs[1] == 0)
            {
                bRevPath = true;

                strtPtpass = half;
                endPtpass = half - 1;

                passPoint = half + 1;
                noOfPointsPassed = pointCount[f_pathindx] - strtPtpass;
            }
            else
            {
                bRevPath = false;

                strtPtpass = pointCount[f_pathindx] - (half);
                endPtpass = (int)(pointCount[f_pathindx] - (half - 1));

                passPoint = (int)(pointCount[f_pathindx] - (half + 1));
                noOfPointsPassed = strtPtpass + 1;
            }

            Vector3 strtPoint = new Vector3(pointPos[f_pathindx, strtPtpass, 0], pointPos[f_pathindx, strtPtpass, 1], pointPos[f_pathindx, strtPtpass, 2]);
            Vector3 passPoint2 = new Vector3(pointPos[f_pathindx, passPoint, 0], pointPos[f_pathindx, passPoint, 1], pointPos[f_pathindx, passPoint, 2]);

            float[] nLaneChngArr = new float[] { -(fTotalOffsetDeviation / 1.5f), (fTotalOffsetDeviation / 1.5f) };

            float rand_distofsetFrmPath = nLaneChngArr[CALVILIO_GameView.RandomValueGen_Obj(0, nLaneChngArr.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo")];

            // Direction from the pass point to the start point, normalised. Vector3.Normalize sets
            // a near-zero vector to zero, so matching points give no sideways shift.
            float a = strtPoint.x - passPoint2.x;
            float b = strtPoint.y - passPoint2.y;
            float c = strtPoint.z - passPoint2.z;
            Vector3 point = new Vector3(a, b, c);
            point.Normalize();
            // Crossing with up gives a horizontal vector at right angles to the path direction, so
            // the offset moves the vehicle sideways.
            Vector3 heading = Vector3.Cross(Vector3.up, point);

            Vector3 Pos_fr_wagon = strtPoint + heading * (rand_distofsetFrmPath);

            // The rotation is built from the shifted start and the equally shifted pass point, so
            // the facing matches the lane.
            Vector3 rot_fr_wagon = findRotation(Pos_fr_wagon, passPoint2 + heading * (rand_distofsetFrmPath));

            // Distance along the path of the start point, mirrored when the vehicle runs in
            // reverse.
            float fDistAway_frPath = objDistFrmStrtPoint(f_pathindx, strtPtpass, strtPoint);
            if (bRevPath)
                fDistAway_frPath = pathLength[f_pathindx] - fDistAway_frPath;
                
            int[] destVhlblpth_Indxs = new int[8];
            destVhlblpth_Indxs = findPathBasedInput(f_pathindx, bRevPath, 0);
            // Leaves when no destination is found or when it is path 4, 5 or 25.
            if (destVhlblpth_Indxs[0] == -1
                || destVhlblpth_Indxs[0] == 4
                || destVhlblpth_Indxs[0] == 5
                || destVhlblpth_Indxs[0] == 25
                )
                return;

            int f_destinationId = destVhlblpth_Indxs[0];
            int destPathPnts = destVhlblpth_Indxs[3];
            int nDestPathAdjCnts = destVhlblpth_Indxs[1];
            int nDestNowPathStates = destVhlblpth_Indxs[2];
            bool bDestRevPath;
            bool bDestPathCrossed = false;
            // A nonzero element 1 marks a reversed destination, and the stored count is reduced by
            // one. Example: 3 is stored as 2.
            if (nDestPathAdjCnts == 0)
            {
                bDestRevPath = false;
            }
            else
            {
                bDestRevPath = true;
                nDestPathAdjCnts--;
            }

            //Check dest path existed in list
            for (int p = 0; p < pObj.movingObj.Count; p++)
            {
                // Only one vehicle may head to each destination path.
                if (pObj.movingObj[p].VehicleDestPathID == f_destinationId)
                    return;
            }

            Vector3 destPos = new Vector3(pointPos[f_destinationId, destPathPnts, 0], pointPos[f_destinationId, destPathPnts, 1], pointPos[f_destinationId, destPathPnts, 2]);

            // The same object is built twice, once for the collision test and once to store, so
            // both argument lists must stay identical.
            if (isSelectedVEHICLEObjCollidedWithAlreadyPlacedObjects(new CALVILIO_ObjInfo(
                                                                        fDisAwyCurpath,
                                                                        objType,  
                                                                        f_pathindx,
                                                                        rand_distofsetFrmPath,
                                                                        strtPoint,
                                                                        rot_fr_wagon,
                                                                        carID,
                                                                        wagonId,
                                                                        wagonName,
                                                                        fwidth,
                                                                        fheight,
                                                                        fwidthOnMap,
                                                                        fheightOnMap,
                                                                        bactiveSate,
                                                                        bcrssedPath,
                                                                        bcollvhlpf,
                                                                        strtPtpass,
                                                                        destPos,
                                                                        Pos_fr_wagon,
                                                                        f_destinationId,
                                                                        endPtpass,
                                                                        bRevPath,
                                                                        noOfPointsPassed,
                                                                        nDestPathAdjCnts,
                                                                        bDestRevPath,
                                                                        bDestPathCrossed,
                                                                        nDestNowPathStates,
                                                                        fDistAway_frPath,
                                                                        0,
                                                                        0,
                                                                        3)))
                return;
            pObj.movingObj.Add(new CALVILIO_ObjInfo(fDisAwyCurpath,
                                              objType,
                                              f_pathindx, rand_distofsetFrmPath,
                                              strtPoint,
                                              rot_fr_wagon,
                                              carID,
                                              wagonId,
                                              wagonName,
                                              fwidth,
                                              fheight,
                                              fwidthOnMap,
                                              fheightOnMap,
                                              bactiveSate,
                                              bcrssedPath,
                                              bcollvhlpf,
                                              strtPtpass,
                                              destPos,
                                              Pos_fr_wagon,
                                              f_destinationId,
                                              endPtpass,
                                              bRevPath,
                                              noOfPointsPassed,
                                              nDestPathAdjCnts,
                                              bDestRevPath,
                                              bDestPathCrossed,
                                              nDestNowPathStates,
                                              fDistAway_frPath,
                                              0,
                                              0,
                                              3));
        }
    }
}
