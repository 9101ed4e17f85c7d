/*
 * Builds the list of objects to draw near the start of a path and hands it to CALVILIO_ObjPlacing,
 * which destroys the old objects and places the new ones at runtime. Normal play fills
 * nPatternPlacementDetails with randomly chosen patterns spaced along the path. Tutorial missions
 * instead add fixed objects, each read from a '~'-separated record in CALVILIO_FileReading.data.
 * Every placing method ends the same way: it refreshes the object list for the hero's path and,
 * when an AI player is present, the list for the AI's own path. Two helpers snap the offsets of
 * objects with objType 6 on the paths returned by findPathBasedInput, and drop special-power
 * entries that lie outside the current and adjacent paths.
 */
using System.Globalization;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public partial class CALVILIO_PathInfo
{
    /// <summary>
    /// Makes three lookups with findPathBasedInput, one per index 0 to 2, each using the current
    /// path and traversal direction. For every path it gets back, each drawn object of objType 6
    /// with a nonzero offset has its lateral offset snapped to a fixed value, and its position is
    /// then recomputed.
    /// </summary>
    private void AdjustThrowObjOffset()
    {
      int[] pt = new int[6];

      for (int i = 0; i < 3; i++)
      {
        // Only pt[0] and pt[1] of the returned array are read here; pt[0] is compared with each
        // object's nPathId.
        pt = findPathBasedInput(currentPathIndex, bTraverseReverse, i);
        // Skips the lookup when it gives -1 as the path, or when its second value is 0.
        if (pt[0] != -1 && pt[1] != 0)
        {
          // for dynamic obs, throwable obs, PU:
          for (int j = 0; j < pObj.objFrDraw.Count; j++)
          {
            // Only objects on the found path with objType 6 are touched; every other type keeps
            // its offset and position.
            if (pt[0] == pObj.objFrDraw[j].nPathId && pObj.objFrDraw[j].objType == 6)
            {
              // An object at offset 0 is left where it is, so only objects already off-centre are
              // snapped.
              if (pObj.objFrDraw[j].fOffset != 0)
              {
                // Only the sign of the old offset matters. For example, -1.2 becomes -0.5, while
                // 0.8 becomes 0.35, and an offset already at -0.5 or 0.35 keeps its value.
                if(pObj.objFrDraw[j].fOffset < 0)
                  pObj.objFrDraw[j].fOffset = -.5f;
                else
                  pObj.objFrDraw[j].fOffset = 0.35f;

                // ObjPos was derived from the old offset, so it is recomputed from the path id,
                // the distance from the path start and the new offset; without this the object
                // would keep its old position.
                pObj.objFrDraw[j].ObjPos = findPos(pObj.objFrDraw[j].nPathId, pObj.objFrDraw[j].fDistFrmStrtPnt, pObj.objFrDraw[j].fOffset);
              }
            }
          }
        }
      }

    }


    /// <summary>
    /// Placement of  the Dynamic objects at the starting of the path.
    /// </summary>
    /// <param name="pathID"></param>
    public void placingObjAtStartPah(int pathID)
    {
      // Resets the count so this call writes rows of nPatternPlacementDetails from row 0. Rows at
      // or beyond the count are left over from earlier calls and are not valid.
      nPatternPlacedCount = 0;
      // fGameStrtDist is the distance from which the pattern scan is measured.
      float dist = fGameStrtDist;

      if (bTraverseReverse)
      {
        // When traversing in reverse, the start distance is flipped to the far end of the path.
        // For example, a path of length 100 with a start distance of 20 gives dist = 80.
        dist = pathLength[pathID] - dist;
      }
      int min, endOffset;
      // Going forward, the first pattern window starts 5 units past the start, rounded up, and the
      // last 3 units of the path stay free. For example, dist 12.3 gives min = 18.
      min = Mathf.CeilToInt(dist + 5);
      endOffset = 3;

      if (bTraverseReverse)
      {
        // Going in reverse, the scan runs from distance 5 up to a bound just short of the player's
        // start. For example, with length 100 and start distance 20, dist is 80 and endOffset is
        // 86, so the bound is 100 - 86 = 14 and patterns may fill only the range from 5 to 14.
        min = 5;
        endOffset = Mathf.CeilToInt(dist + 6);
      }

      // The i < 50 cap limits the loop to 50 passes, and no more rows are written than
      // nPatternPlacementDetails holds. The loop also ends once min passes the end bound.
      for (int i = 0; min < pathLength[pathID] - endOffset && i < 50; i++)
      {
        // Picks a pattern id from the placing-probability constant and the path; the chosen id
        // indexes the rows of nPatternParams.
        int nPatternID = patternIDselectionMethod(CALVILIO_Constants.nDynamicObj_PlacingProb, pathID);

        // Column 3 of the pattern's parameters is its length, and column 4 is a gap added both
        // before and after the pattern.
        int nMax = pCALVILIO_PatternDataLoading.nPatternParams[nPatternID][3];
        // Example: with min 18, a gap of 2 and a length of 10, Startdist is 18 + 2 + 3 = 23 and
        // Enddist is 33. The next min is then 33 + 2 + 2 = 37.
        int Startdist = (min + pCALVILIO_PatternDataLoading.nPatternParams[nPatternID][4])+3;
        //wait 3 sec before spawing the next obj
        int Enddist = Startdist + nMax;

        //make sure pattern not placed exactly at the end
        if (nPatternPlacedCount < nPatternPlacementDetails.GetLength(0) && Enddist < pathLength[pathID] - endOffset)
        {
          // A row is stored only when the table has room and the pattern ends before the bound. A
          // rejected pattern still moves min forward, so its stretch stays empty. The columns are
          // path, pattern id, length, start distance and end distance.
          nPatternPlacementDetails[nPatternPlacedCount, 0] = pathID;
          nPatternPlacementDetails[nPatternPlacedCount, 1] = nPatternID;
          nPatternPlacementDetails[nPatternPlacedCount, 2] = nMax;
          nPatternPlacementDetails[nPatternPlacedCount, 3] = Startdist;
          nPatternPlacementDetails[nPatternPlacedCount, 4] = Enddist;
          nPatternPlacedCount++;
        }

        //check how much time needed for next pattern
        min = Enddist + pCALVILIO_PatternDataLoading.nPatternParams[nPatternID][4] + 2;
      }
      // The draw list is emptied and old objects are destroyed before
      // patternBasedDynamicObjPlacement runs on the freshly filled table. The list is then passed
      // by ref to objPlaceAtRuntime.
      pObj.objFrDraw.Clear();
      CALVILIO_ObjPlacing.objDestruction();
      patternBasedDynamicObjPlacement();
      CALVILIO_ObjPlacing.objPlaceAtRuntime(ref pObj.objFrDraw);

      // The hero's list is built for pathID, the path just filled.
      pObj.ObjListInCurPathOfHero = objDetInGivenPath(pathID);

      // The AI list is built for the AI player's own current path, which can differ from pathID.
      // It is refreshed only when the hero reports that an AI player is available.
      if (CALVILIO_GameView.pHero.isAIplayerAvailable)
      {
        CALVILIO_AIPlayer.ObjListInCurPathOfAIPlayer = objDetInGivenPath(CALVILIO_AIPlayer.AI_PlayerObj.currentPathIndex);
      }
    }

    /// <summary>
    /// Tutorial objects placement at starting based on the mission id.
    /// </summary>
    /// <param name="pathID"></param>
    /// <param name="missionID">Tutorial mission id</param>
    public void tutorial_ObjPlacing_atStarting(int pathID, int missionID)
    {
      // Clears the list and destroys old objects first, so only this mission's objects are placed.
      // Any mission id without a case here, and missions 3 and 4, end with an empty list that is
      // still passed to placement.
      pObj.objFrDraw.Clear();
      CALVILIO_ObjPlacing.objDestruction();
      switch (missionID)
      {
        // Mission 0 places five objects on pathID, read from records 59, 42, 58, 59 and 48, at
        // distances 10, 16, 22, 25 and 30. The fourth and fifth objects lie off-centre, at
        // -fTotalOffsetDeviation and +fTotalOffsetDeviation.
        case 0:
          float xPos;
          float zPos;
          Vector3 tuto_1_Pos;
          Vector3 tuto_1_Rot;
          

          for (int i = 0; i < 5; i++)
          {
            // Every value of i from 0 to 4 sets id, so the -1 default is never used to index the
            // data.
            int id = -1;
            xPos = 0;
            zPos = 0;
            switch (i)
            {
              case 0: id = 59;
                xPos = 10;
                break;
              case 1: id = 42;
                xPos = 16;
                break;
              case 2:
                id = 58;
                xPos = 22;
                zPos = -fTotalOffsetDeviation;
                break;
              case 3:
                id = 59;
                xPos = 25;
                zPos = fTotalOffsetDeviation;
                break;
              case 4:
                id = 48;
                xPos = 30;
                break;
            }
            //	objID - PathID - spawnDist - ZAxisOffset - SpawnPos

            string data = CALVILIO_FileReading.data[id];
            // Each record holds ten '~'-separated fields: three integers, a title, then six
            // floats. A record with fewer fields throws IndexOutOfRangeException, and a
            // non-numeric field makes the parse throw FormatException.
            string[] array = data.Split('~');

            int itemID = int.Parse(array[0]);
            int PowerId = int.Parse(array[1]);
            int depPowerId = int.Parse(array[2]);
            string title = array[3];
            // The floats are parsed with InvariantCulture, so '.' is the decimal separator
            // whatever the device locale.
            float unlockCost = float.Parse(array[4], CultureInfo.InvariantCulture);
            float unlockTimerValue = float.Parse(array[5], CultureInfo.InvariantCulture);
            float timerValue = float.Parse(array[6], CultureInfo.InvariantCulture);
            float scaleValue = float.Parse(array[7], CultureInfo.InvariantCulture);
            float destroyWaitTime = float.Parse(array[8], CultureInfo.InvariantCulture);
            float bubbleTimer = float.Parse(array[9], CultureInfo.InvariantCulture);

            // xPos is the distance along the path and zPos the sideways offset from its centre
            // line.
            tuto_1_Pos = findPos(pathID, xPos, zPos);
            // findRotation is called right after findPos for the same object, using posFrFndngRot
            // and prevPosFrFndngRot as they stand at that point.
            tuto_1_Rot = findRotation(posFrFndngRot, prevPosFrFndngRot);

            {
              // The object is stored with the values parsed from its record, and
              // Time.timeSinceLevelLoad is taken at the moment it is added.
              pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, pathID, xPos, zPos, tuto_1_Pos, tuto_1_Rot
                , PowerId, depPowerId, title
                , unlockCost, unlockTimerValue, timerValue
                , scaleValue, false
                , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            }
          }
          //placing jump restrict object 

          string data2 = CALVILIO_FileReading.data[57];
          // Record 57 is placed on fixed paths 10, 11 and 17 rather than on pathID, at distances
          // 5, 12 and 18 with alternating offsets.
          string[] array2 = data2.Split('~');
          {
            int itemID = int.Parse(array2[0]);
            int PowerId = int.Parse(array2[1]);
            int depPowerId = int.Parse(array2[2]);
            string title = array2[3];
            float unlockCost = float.Parse(array2[4], CultureInfo.InvariantCulture);
            float unlockTimerValue = float.Parse(array2[5], CultureInfo.InvariantCulture);
            float timerValue = float.Parse(array2[6], CultureInfo.InvariantCulture);
            float scaleValue = float.Parse(array2[7], CultureInfo.InvariantCulture);
            float destroyWaitTime = float.Parse(array2[8], CultureInfo.InvariantCulture);
            float bubbleTimer = float.Parse(array2[9], CultureInfo.InvariantCulture);

            // Path 10 gets one object at distance 5 on the centre line and another at distance 18
            // on the negative side.
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 10, 5, 0, findPos(10, 5, 0), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 10, 18, -fTotalOffsetDeviation, findPos(10, 18, -fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            //placing Jump restrict object sparced for 2 paths
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 11, 5, 0, findPos(11, 5, 0), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 11, 12, fTotalOffsetDeviation, findPos(11, 12, fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 11, 18, -fTotalOffsetDeviation, findPos(11, 18, -fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
                , PowerId, depPowerId, title
                , unlockCost, unlockTimerValue, timerValue
                , scaleValue, false
                , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            //placing jump restrict object sparced for 2 paths
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 17, 5, 0, findPos(17, 5, 0), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 17, 12, fTotalOffsetDeviation, findPos(17, 12, fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
          }

          //placing slot reset object
          string data3 = CALVILIO_FileReading.data[59];
          // Record 59 fills all three offsets (0 and plus or minus fTotalOffsetDeviation) at three
          // spots: near the start of paths 12 and 9, and at the very end of path 8.
          string[] array3 = data3.Split('~');
          {
            int itemID = int.Parse(array3[0]);
            int PowerId = int.Parse(array3[1]);
            int depPowerId = int.Parse(array3[2]);
            string title = array3[3];
            float unlockCost = float.Parse(array3[4], CultureInfo.InvariantCulture);
            float unlockTimerValue = float.Parse(array3[5], CultureInfo.InvariantCulture);
            float timerValue = float.Parse(array3[6], CultureInfo.InvariantCulture);
            float scaleValue = float.Parse(array3[7], CultureInfo.InvariantCulture);
            float destroyWaitTime = float.Parse(array3[8], CultureInfo.InvariantCulture);
            float bubbleTimer = float.Parse(array3[9], CultureInfo.InvariantCulture);

            // A distance of 0.1 places the objects just past the start of the path.
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 12, 0.1f, 0, findPos(12, 0.1f, 0), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 12, 0.1f, fTotalOffsetDeviation, findPos(12, 0.1f, fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 12, 0.1f, -fTotalOffsetDeviation, findPos(12, 0.1f, -fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));

            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 9, 0.1f, 0, findPos(9, 0.1f, 0), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 9, 0.1f, fTotalOffsetDeviation, findPos(9, 0.1f, fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 9, 0.1f, -fTotalOffsetDeviation, findPos(9, 0.1f, -fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));

            // A distance of pathLength[8] places the objects exactly at the end of path 8.
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 8, pathLength[8], 0, findPos(8, pathLength[8], 0), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 8, pathLength[8], fTotalOffsetDeviation, findPos(8, pathLength[8], fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 8, pathLength[8], -fTotalOffsetDeviation, findPos(8, pathLength[8], -fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
          }
          break;
        // Mission 1 places record 57 on pathID at one, two and three quarters of its length, with
        // offsets 0, positive and negative. For example, a length of 40 gives distances 10, 20 and
        // 30.
        case 1:
          //placing jump restrict object 
          string data12 = CALVILIO_FileReading.data[57];
          string[] array12 = data12.Split('~');
          {
            int itemID = int.Parse(array12[0]);
            int PowerId = int.Parse(array12[1]);
            int depPowerId = int.Parse(array12[2]);
            string title = array12[3];
            float unlockCost = float.Parse(array12[4], CultureInfo.InvariantCulture);
            float unlockTimerValue = float.Parse(array12[5], CultureInfo.InvariantCulture);
            float timerValue = float.Parse(array12[6], CultureInfo.InvariantCulture);
            float scaleValue = float.Parse(array12[7], CultureInfo.InvariantCulture);
            float destroyWaitTime = float.Parse(array12[8], CultureInfo.InvariantCulture);
            float bubbleTimer = float.Parse(array12[9], CultureInfo.InvariantCulture);

            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, pathID, (1 * (pathLength[pathID] / 4)), 0, findPos(pathID, (1 * (pathLength[pathID] / 4)), 0), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, pathID, (2 * (pathLength[pathID] / 4)), fTotalOffsetDeviation, findPos(pathID, (2 * (pathLength[pathID] / 4)), fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, pathID, (3 * (pathLength[pathID] / 4)), -fTotalOffsetDeviation, findPos(pathID, (3 * (pathLength[pathID] / 4)), -fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
                , PowerId, depPowerId, title
                , unlockCost, unlockTimerValue, timerValue
                , scaleValue, false
                , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
          }
          //placing slot reset object
          string data22 = CALVILIO_FileReading.data[59];
          // Mission 1 repeats the nine record-59 placements used in mission 0, on paths 12, 9 and
          // 8.
          string[] array22 = data22.Split('~');
          {
            int itemID = int.Parse(array22[0]);
            int PowerId = int.Parse(array22[1]);
            int depPowerId = int.Parse(array22[2]);
            string title = array22[3];
            float unlockCost = float.Parse(array22[4], CultureInfo.InvariantCulture);
            float unlockTimerValue = float.Parse(array22[5], CultureInfo.InvariantCulture);
            float timerValue = float.Parse(array22[6], CultureInfo.InvariantCulture);
            float scaleValue = float.Parse(array22[7], CultureInfo.InvariantCulture);
            float destroyWaitTime = float.Parse(array22[8], CultureInfo.InvariantCulture);
            float bubbleTimer = float.Parse(array22[9], CultureInfo.InvariantCulture);

            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 12, 0.1f, 0, findPos(12, 0.1f, 0), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 12, 0.1f, fTotalOffsetDeviation, findPos(12, 0.1f, fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 12, 0.1f, -fTotalOffsetDeviation, findPos(12, 0.1f, -fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));

            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 9, 0.1f, 0, findPos(9, 0.1f, 0), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 9, 0.1f, fTotalOffsetDeviation, findPos(9, 0.1f, fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 9, 0.1f, -fTotalOffsetDeviation, findPos(9, 0.1f, -fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));

            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 8, pathLength[8], 0, findPos(8, pathLength[8], 0), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 8, pathLength[8], fTotalOffsetDeviation, findPos(8, pathLength[8], fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 8, pathLength[8], -fTotalOffsetDeviation, findPos(8, pathLength[8], -fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
          }
          break;
        // Mission 2 places record 54 on pathID at distance 4.5 on the centre, and at three
        // quarters of the path length on the negative side.
        case 2:
          //placing jump restrict object 
          string dataL3 = CALVILIO_FileReading.data[54];
          string[] arrayL3 = dataL3.Split('~');
          {
            int itemID = int.Parse(arrayL3[0]);
            int PowerId = int.Parse(arrayL3[1]);
            int depPowerId = int.Parse(arrayL3[2]);
            string title = arrayL3[3];
            float unlockCost = float.Parse(arrayL3[4], CultureInfo.InvariantCulture);
            float unlockTimerValue = float.Parse(arrayL3[5], CultureInfo.InvariantCulture);
            float timerValue = float.Parse(arrayL3[6], CultureInfo.InvariantCulture);
            float scaleValue = float.Parse(arrayL3[7], CultureInfo.InvariantCulture);
            float destroyWaitTime = float.Parse(arrayL3[8], CultureInfo.InvariantCulture);
            float bubbleTimer = float.Parse(arrayL3[9], CultureInfo.InvariantCulture);

          pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, pathID, 4.5f, 0, findPos(pathID, 4.5f, 0), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            // Example: a path length of 40 gives distance 30 for this object.
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, pathID, (3 * (pathLength[pathID] / 4)), -fTotalOffsetDeviation, findPos(pathID, (3 * (pathLength[pathID] / 4)), -fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
                , PowerId, depPowerId, title
                , unlockCost, unlockTimerValue, timerValue
                , scaleValue, false
                , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
          }

          //placing slot reset object
          string data4 = CALVILIO_FileReading.data[59];
          // Mission 2 then adds the same nine record-59 placements on paths 12, 9 and 8.
          string[] array4 = data4.Split('~');
          {
            int itemID = int.Parse(array4[0]);
            int PowerId = int.Parse(array4[1]);
            int depPowerId = int.Parse(array4[2]);
            string title = array4[3];
            float unlockCost = float.Parse(array4[4], CultureInfo.InvariantCulture);
            float unlockTimerValue = float.Parse(array4[5], CultureInfo.InvariantCulture);
            float timerValue = float.Parse(array4[6], CultureInfo.InvariantCulture);
            float scaleValue = float.Parse(array4[7], CultureInfo.InvariantCulture);
            float destroyWaitTime = float.Parse(array4[8], CultureInfo.InvariantCulture);
            float bubbleTimer = float.Parse(array4[9], CultureInfo.InvariantCulture);

            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 12, 0.1f, 0, findPos(12, 0.1f, 0), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 12, 0.1f, fTotalOffsetDeviation, findPos(12, 0.1f, fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 12, 0.1f, -fTotalOffsetDeviation, findPos(12, 0.1f, -fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));

            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 9, 0.1f, 0, findPos(9, 0.1f, 0), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 9, 0.1f, fTotalOffsetDeviation, findPos(9, 0.1f, fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 9, 0.1f, -fTotalOffsetDeviation, findPos(9, 0.1f, -fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));

            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 8, pathLength[8], 0, findPos(8, pathLength[8], 0), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 8, pathLength[8], fTotalOffsetDeviation, findPos(8, pathLength[8], fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 8, pathLength[8], -fTotalOffsetDeviation, findPos(8, pathLength[8], -fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
          }
          break;
        // Missions 3 and 4 add nothing, so after the clear above the list placed below is empty.
        case 3:
          break;
        case 4:
          break;
        // Mission 13 places record 59 on all three offsets near the start of paths 22 and 6, and
        // at the end of path 1.
        case 13:
          //placing slot reset object
          string data7 = CALVILIO_FileReading.data[59];
          string[] array7 = data7.Split('~');
          {
            int itemID = int.Parse(array7[0]);
            int PowerId = int.Parse(array7[1]);
            int depPowerId = int.Parse(array7[2]);
            string title = array7[3];
            float unlockCost = float.Parse(array7[4], CultureInfo.InvariantCulture);
            float unlockTimerValue = float.Parse(array7[5], CultureInfo.InvariantCulture);
            float timerValue = float.Parse(array7[6], CultureInfo.InvariantCulture);
            float scaleValue = float.Parse(array7[7], CultureInfo.InvariantCulture);
            float destroyWaitTime = float.Parse(array7[8], CultureInfo.InvariantCulture);
            float bubbleTimer = float.Parse(array7[9], CultureInfo.InvariantCulture);

            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 22, 0.1f, 0, findPos(22, 0.1f, 0), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 22, 0.1f, fTotalOffsetDeviation, findPos(22, 0.1f, fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 22, 0.1f, -fTotalOffsetDeviation, findPos(22, 0.1f, -fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));

            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 6, 0.1f, 0, findPos(6, 0.1f, 0), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 6, 0.1f, fTotalOffsetDeviation, findPos(6, 0.1f, fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 6, 0.1f, -fTotalOffsetDeviation, findPos(6, 0.1f, -fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));

            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 1, pathLength[1], 0, findPos(1, pathLength[1], 0), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 1, pathLength[1], fTotalOffsetDeviation, findPos(1, pathLength[1], fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, 1, pathLength[1], -fTotalOffsetDeviation, findPos(1, pathLength[1], -fTotalOffsetDeviation), findRotation(posFrFndngRot, prevPosFrFndngRot)
              , PowerId, depPowerId, title
              , unlockCost, unlockTimerValue, timerValue
              , scaleValue, false
              , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
          }
          break;
      }

      // Placement runs once, after the switch, for whatever the chosen case added.
      CALVILIO_ObjPlacing.objPlaceAtRuntime(ref pObj.objFrDraw);

        // pObj.nPathID is taken from currentPathIndex, while the hero's list below uses the pathID
        // argument.
        pObj.nPathID = currentPathIndex;
        pObj.ObjListInCurPathOfHero = objDetInGivenPath(pathID);

        if (CALVILIO_GameView.pHero.isAIplayerAvailable)
        {
            CALVILIO_AIPlayer.ObjListInCurPathOfAIPlayer = objDetInGivenPath(CALVILIO_AIPlayer.AI_PlayerObj.currentPathIndex);
        }
    }


    /// <summary>
    /// Placement of tutorial obejcts in different paths, for mission3,2.
    /// </summary>
    /// <param name="missionID">Tutorial mission id</param>
    /// <param name="curPid"></param>
    /// <param name="travRev"></param>
    public void tutorial_ObjPlacing_AdjPath(int missionID, int curPid, bool travRev)
    {

      // Gets the paths adjacent to curPid in the given traversal direction; objects are placed
      // only on these paths.
      List<int> temp_AdjPIDs = findAdjPathFrObjPlacing(curPid, travRev);

      // Only missions 1 and 2 add objects. For every other mission id, nothing is added here, but
      // destruction, placement and the list refresh still run.
      if (missionID == 1 || missionID == 2)
      {
        //placing the objects in adjacent paths for multiple paths.
        string data;
        int itemID, PowerId, depPowerId;
        string title;

        // Mission 1 uses record 57 and mission 2 uses record 54; both are parsed once and reused
        // for every object.
        if (missionID == 1)
          data = CALVILIO_FileReading.data[57];
        else
          data = CALVILIO_FileReading.data[54];

        string[] arraym4;
        // The fields follow the same ten-field '~' layout as the records above.
        arraym4 = data.Split('~');

        itemID = int.Parse(arraym4[0]);
        PowerId = int.Parse(arraym4[1]);
        depPowerId = int.Parse(arraym4[2]);
        title = arraym4[3];
        float unlockCost = float.Parse(arraym4[4], CultureInfo.InvariantCulture);
        float unlockTimerValue = float.Parse(arraym4[5], CultureInfo.InvariantCulture);
        float timerValue = float.Parse(arraym4[6], CultureInfo.InvariantCulture);
        float scaleValue = float.Parse(arraym4[7], CultureInfo.InvariantCulture);
        float destroyWaitTime = float.Parse(arraym4[8], CultureInfo.InvariantCulture);
        float bubbleTimer = float.Parse(arraym4[9], CultureInfo.InvariantCulture);

        float xPos = 2;
        float zPos = 0;
        Vector3 tuto_1_Pos;
        Vector3 tuto_1_Rot;
        {
          // Each adjacent path gets three objects, at one, two and three quarters of its own
          // length, with offsets 0, negative and positive. This is the reverse of the sign order
          // in mission 1's placement on the start path.
          foreach (int pathId in temp_AdjPIDs)
          {
            for (int i = 0; i < 3; i++)
            {
              if (i == 0)
              {
                xPos = (1 * (pathLength[pathId] / 4));
                zPos = 0;
              }
              else if (i == 1)
              {
                xPos = (2 * (pathLength[pathId] / 4));
                zPos = -fTotalOffsetDeviation;
              }
              else if (i == 2)
              {
                xPos = (3 * (pathLength[pathId] / 4));
                zPos = fTotalOffsetDeviation;
              }

              tuto_1_Pos = findPos(pathId, xPos, zPos);
              tuto_1_Rot = findRotation(posFrFndngRot, prevPosFrFndngRot);

              // Objects are appended without clearing the list, so entries already in objFrDraw
              // are placed again together with these.
              pObj.objFrDraw.Add(new CALVILIO_ObjInfo(itemID, pathId, xPos, zPos, tuto_1_Pos, tuto_1_Rot
                , PowerId, depPowerId, title
                , unlockCost, unlockTimerValue, timerValue
                , scaleValue, false
                , Time.timeSinceLevelLoad, bubbleTimer, destroyWaitTime, false, 0));
            }

          }
        }
      }
      else if (missionID == 3)
      {
        //Nothing to do for these missions
      }


      // All old objects are destroyed, then the whole list is placed again, including entries kept
      // from earlier calls.
      CALVILIO_ObjPlacing.objDestruction();
      CALVILIO_ObjPlacing.objPlaceAtRuntime(ref pObj.objFrDraw);

        pObj.nPathID = currentPathIndex;
        // The hero's list is built from the nPathID just set, which is currentPathIndex rather
        // than curPid.
        pObj.ObjListInCurPathOfHero = objDetInGivenPath(pObj.nPathID);

        if (CALVILIO_GameView.pHero.isAIplayerAvailable)
        {
            CALVILIO_AIPlayer.ObjListInCurPathOfAIPlayer = objDetInGivenPath(CALVILIO_AIPlayer.AI_PlayerObj.currentPathIndex);
        }
    }

    /// <summary>
    /// Removes special power object details that are neither in the current path nor in an adjacent path.
    /// </summary>
    public void removingTimeExceeded_SplPowersDatas()
    {
      // Iterates backwards so that RemoveAt does not shift entries that have not yet been checked.
      for (int i = pObj.splPowersObj_PlacedDetails.Count - 1; i >= 0; i--)
      {
        // An entry is kept when its path is the current path or is listed in nAdjPIDs; every other
        // entry is removed. No timer is consulted here.
        if ((nAdjPIDs.Contains(pObj.splPowersObj_PlacedDetails[i].nPathId)) || pObj.splPowersObj_PlacedDetails[i].nPathId == currentPathIndex)
        {
          continue;
        }
        pObj.splPowersObj_PlacedDetails.RemoveAt(i);
      }
    }   
}
