/*
 * Handles the hero kicking an obstacle on its path. Each call of kickObjects checks the distance
 * to the current kick target and starts a left or right kick animation when that distance falls in
 * a trigger band. At contact, it turns the matching placed object into a physics projectile, aimed
 * ahead of the rival when there is one. FindTarPosForKick_ThrowObjects works out the landing point
 * from path data, and the launch speed comes from the flat projectile range formula. If the
 * distance drops below zero and no kick was started, the object is pushed sideways instead. The
 * stages share the bKick flags, which each stage sets and tests in order, along with the static
 * placed-object list and the hero's path object lists.
 */
using Firebase.Analytics;
using System;
using System.Linq;
using UnityEngine;

public partial class CALVILIO_Hero : MonoBehaviour, CALVILIO_PurchaseFlowListner
{
    #region AnimatorBasedOnAirtightObserved
    void kickObjects()
    {
        
         // Trigger stage: the distance bands are tested from far to near, and nothing starts
         // between 1.0 and 1.04 or at 0.20 and below. Each band clears bKickAnimCanEnable, so only
         // one kick starts per target. Each also clears bKickobjCanMove, which keeps the sideways
         // push below from running for this object.
         if (bKickAnimCanEnable)
         {
            // The farthest band only sets the animator state number and does not call Play.
            if ((PlayerObj.pObj.fDistfrmPlyrTo_KickObj < 2.50f) && (PlayerObj.pObj.fDistfrmPlyrTo_KickObj >= 1.85f) && bKickAnimCanEnable)
            {
                // The object's lateral offset picks the leg, mirrored on a reversed path: an
                // offset of 0.5 while reversed counts as -0.5, which selects state 12 and the left
                // kick.
                float fkickobjLane = PlayerObj.pObj.ObjListInCurPathOfHero[PlayerObj.pObj.kickObjId].fOffset;
                if (PlayerObj.bTraverseReverse)
                    fkickobjLane = (-fkickobjLane);

                if (fkickobjLane < 0.0f)
                    CALVILIO_AnimStatesCntrler.nHeroAnimState = 12;
                else
                    CALVILIO_AnimStatesCntrler.nHeroAnimState = 9;

                bKickAnimCanEnable = false;
                bKickAnimMissed = false;
                bKickobjCanMove = false;
            }
            else if ((PlayerObj.pObj.fDistfrmPlyrTo_KickObj < 1.85f) && (PlayerObj.pObj.fDistfrmPlyrTo_KickObj > 1.04f) && bKickAnimCanEnable)
            {
                // Code for Initiating the trigger
                float fkickobjLane = PlayerObj.pObj.ObjListInCurPathOfHero[PlayerObj.pObj.kickObjId].fOffset;
                if (PlayerObj.bTraverseReverse)
                    fkickobjLane = (-fkickobjLane);

                if (fkickobjLane < 0.0f)
                {
                    CALVILIO_AnimStatesCntrler.nHeroAnimState = 12;
                    // Play jumps straight into the clip on layer 0 at normalized time 0.35 rather
                    // than starting it from the beginning.
                    CALVILIO_AnimStatesCntrler.HeroAnimator.Play("Leftkick", 0, 0.35f);
                }
                else
                {
                    CALVILIO_AnimStatesCntrler.nHeroAnimState = 9;
                    CALVILIO_AnimStatesCntrler.HeroAnimator.Play("Kick", 0, 0.35f);
                }
                bKickAnimCanEnable = false;
                bKickAnimMissed = false;
                bKickobjCanMove = false;
            }
            else if ((PlayerObj.pObj.fDistfrmPlyrTo_KickObj < 1.0f) && (PlayerObj.pObj.fDistfrmPlyrTo_KickObj > 0.20f) && bKickAnimCanEnable)
            {
                // Code for Initiating the trigger
                float fkickobjLane = PlayerObj.pObj.ObjListInCurPathOfHero[PlayerObj.pObj.kickObjId].fOffset;
                if (PlayerObj.bTraverseReverse)
                    fkickobjLane = (-fkickobjLane);

                if (fkickobjLane < 0.0f)
                {
                    CALVILIO_AnimStatesCntrler.nHeroAnimState = 12;
                    // The nearest band enters the clip further along, at half its length.
                    CALVILIO_AnimStatesCntrler.HeroAnimator.Play("Leftkick", 0, 0.5f);
                }
                else
                {
                    CALVILIO_AnimStatesCntrler.nHeroAnimState = 9;
                    CALVILIO_AnimStatesCntrler.HeroAnimator.Play("Kick", 0, 0.5f);
                }
                bKickAnimCanEnable = false;
                bKickAnimMissed = false;
                bKickobjCanMove = false;
            }
        }

        // Contact stage: it requires bKickAnimMissed to be false, which each trigger band sets.
        // Setting bkickObjFly below stops this stage from repeating for the same kick.
        if (!bkickObjFly && (PlayerObj.pObj.fDistfrmPlyrTo_KickObj < 0.05f) && !bKickAnimMissed)
        {
            // The launch happens only while the animator is actually in a kick state. Otherwise
            // control falls through to the push check further down.
            if(CALVILIO_AnimStatesCntrler.HeroAnimator.GetCurrentAnimatorStateInfo(0).IsName("Kick") || CALVILIO_AnimStatesCntrler.HeroAnimator.GetCurrentAnimatorStateInfo(0).IsName("Leftkick")) { 
            
            playSound(11, 1f, false);
            bkickObjFly = true;
            CALVILIO_AnimStatesCntrler.objFlyTrueTime = Time.timeSinceLevelLoad;
            bKickWithinAnimRange = false;
            // Objects are matched on X and Z only, with Y forced to 0.1 on both sides so height
            // differences are ignored. Unity's Vector3 == compares approximately.
            for (int i = 0; i < CALVILIO_ObjPlacing.dynObjList.Count; i++)
            {
                    Vector3 objMask = new Vector3((CALVILIO_ObjPlacing.dynObjList.ElementAt<GameObject>(i)).transform.position.x,
                        0.1f,
                        (CALVILIO_ObjPlacing.dynObjList.ElementAt<GameObject>(i)).transform.position.z);

                Vector3 curpathmask = new Vector3(PlayerObj.pObj.ObjListInCurPathOfHero[PlayerObj.pObj.kickObjId].ObjPos.x,
                    0.1f,
                   PlayerObj.pObj.ObjListInCurPathOfHero[PlayerObj.pObj.kickObjId].ObjPos.z);

                    if (objMask == curpathmask)
                    {
                        // Only a type 4 object without a Rigidbody is launched, so an object that
                        // is already a projectile is not launched again.
                        if (CALVILIO_ObjPlacing.dynObjList.ElementAt<GameObject>(i).GetComponent<Rigidbody>() == null &&
                            PlayerObj.pObj.ObjListInCurPathOfHero[PlayerObj.pObj.kickObjId].objType == 4)
                        {
                            CALVILIO_ObjPlacing.dynObjList.ElementAt<GameObject>(i).tag = CALVILIO_Constants.Tag_KickObj;
                            CALVILIO_ObjPlacing.dynObjList.ElementAt<GameObject>(i).AddComponent<Rigidbody>();
                            CALVILIO_ObjPlacing.dynObjList.ElementAt<GameObject>(i).AddComponent<TrailRenderer>();
                            TrailRenderer trailRendererComponent = CALVILIO_ObjPlacing.dynObjList.ElementAt<GameObject>(i).GetComponent<TrailRenderer>();
                            trailRendererComponent.autodestruct = false;
                            trailRendererComponent.endWidth = 0.005f;
                            trailRendererComponent.startWidth = 0.04f;
                            trailRendererComponent.time = 0.1f;
                            trailRendererComponent.receiveShadows = false;
                            trailRendererComponent.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
                            trailRendererComponent.motionVectorGenerationMode = MotionVectorGenerationMode.Object;
                            trailRendererComponent.material = pKick_TrailFireMaterial;
                            CALVILIO_ObjPlacing.dynObjList.ElementAt<GameObject>(i).AddComponent<CALVILIO_KickObjects>();
                            CALVILIO_KickObjects component = CALVILIO_ObjPlacing.dynObjList.ElementAt<GameObject>(i).GetComponent<CALVILIO_KickObjects>();
                            CALVILIO_Objects.kickObj_InstanceID = i;
                            // The flight time shrinks when the rival stands near the object: 0.65
                            // s by default, 0.55 within 1.5 units and 0.425 within 1.25. The aim
                            // point is then predicted over that shorter time.
                            float fMinTravelTime = 0.65f;
                            float fDist_ToTarPos = 0.00f;
                            if (isAIplayerAvailable)
                            {
                                if (Vector3.Distance(curpathmask, CALVILIO_AIPlayer.AI_Player.transform.position) < 1.5f)
                                {
                                    fMinTravelTime = 0.55f;
                                    if (Vector3.Distance(curpathmask, CALVILIO_AIPlayer.AI_Player.transform.position) < 1.25f)
                                        fMinTravelTime = 0.425f;

                                }
                            }
                            // fDist_ToTarPos comes back by ref holding the along-path distance
                            // used, not the straight-line distance to b.
                            Vector3 b = FindTarPosForKick_ThrowObjects(fMinTravelTime, ref fDist_ToTarPos); //Exact Tar Pos for Left and Right Where it will land
                            float num = 15f;
                            // Start and target are both placed at half the hero's height, so the
                            // direction is level before it is tilted.
                            Vector3 vector = new Vector3(curpathmask.x, CALVILIO_Constants.HeroHeight / 2f, curpathmask.z);
                            Vector3 vector2 = new Vector3(b.x, CALVILIO_Constants.HeroHeight / 2f, b.z);
                            // The speed comes from the level-ground range formula R = v² sin(2θ) /
                            // g with θ = 15°, where 0.017453292 converts degrees to radians. For R
                            // = 8 and g = 9.81, sin 30° = 0.5 gives v = sqrt(8 × 9.81 / 0.5),
                            // about 11.2.
                            float num2 = Mathf.Sqrt(fDist_ToTarPos * -Physics.gravity.y / Mathf.Sin(0.017453292f * (num * 2f)));
                            Vector3 normalized = new Vector3(vector2.x - vector.x, vector2.y - vector.y, vector2.z - vector.z).normalized;
                            Vector3 axis = Vector3.Cross(normalized, Vector3.up);
                            // Rotating the target by 15 degrees about the horizontal axis through
                            // the start tilts the direction by the launch angle. The velocity is
                            // that tilted unit direction times the speed.
                            Vector3 b2 = CALVILIO_Math.RotatePoint_ByAxis(vector2, num, axis, vector);
                            normalized = new Vector3(b2.x - vector.x, b2.y - vector.y, b2.z - vector.z).normalized;
                            Vector3 vel = normalized * num2;
                            component.vel = vel;
                            component.dir = normalized;

                            // For Eliminating the Object from the Current Player Path
                            for (int j = 0; j < PlayerObj.pObj.objFrDraw.Count; j++)
                            {
                                // Only the first draw-list entry at the same X and Z is removed,
                                // and the break stops the scan before RemoveAt can shift later
                                // indices.
                                if (curpathmask == new Vector3((PlayerObj.pObj.objFrDraw.ElementAt<CALVILIO_ObjInfo>(j)).ObjPos.x, 0.1f, (PlayerObj.pObj.objFrDraw.ElementAt<CALVILIO_ObjInfo>(j)).ObjPos.z))
                                {
                                    PlayerObj.pObj.objFrDraw.RemoveAt(j);
                                    break;
                                }
                            }

                            // condition for adding objective completion
                            if ((nGameMode == 1) && (pMissionData.nMissionType == 1) && (pMissionData.nChallengesInnerItemType == 0))
                            {
                                // Counts this launched object toward the mission type 1 challenge
                                // with inner item type 0.
                                nNoOfChallengeObjHeroMissed += 1;
                            }
                        }
                        // This break sits outside the type check, so the first X-Z match ends the
                        // scan even when that object is not launched.
                        break; // No need to check more items
                    }
            }
            // Returning here skips the push stage for the rest of this call after a launch.
            return;
         }
        }

        // Push stage: it is reached only when no trigger band fired (bKickobjCanMove is still
        // true), nothing is flying and the distance has gone below zero.
        if ((PlayerObj.pObj.fDistfrmPlyrTo_KickObj < 0.0f) && bKickobjCanMove && !bKickAnimCanEnable && !bkickObjFly )//for moving obj
        {
            for (int i = 0; i < CALVILIO_ObjPlacing.dynObjList.Count; i++)
            {
                Vector3 objMask = new Vector3((CALVILIO_ObjPlacing.dynObjList.ElementAt<GameObject>(i)).transform.position.x,
                    0.1f,
                    (CALVILIO_ObjPlacing.dynObjList.ElementAt<GameObject>(i)).transform.position.z);

                Vector3 curpathmask = new Vector3(PlayerObj.pObj.ObjListInCurPathOfHero[PlayerObj.pObj.kickObjId].ObjPos.x,
                    0.1f,
                   PlayerObj.pObj.ObjListInCurPathOfHero[PlayerObj.pObj.kickObjId].ObjPos.z);

                if (objMask == curpathmask)
                {
                    if (CALVILIO_ObjPlacing.dynObjList.ElementAt<GameObject>(i).GetComponent<Rigidbody>() == null &&
                        PlayerObj.pObj.ObjListInCurPathOfHero[PlayerObj.pObj.kickObjId].objType == 4)
                    {
                        CALVILIO_ObjPlacing.dynObjList.ElementAt<GameObject>(i).AddComponent<Rigidbody>();
                        CALVILIO_ObjPlacing.dynObjList.ElementAt<GameObject>(i).AddComponent<CALVILIO_KickObjects>();
                        CALVILIO_KickObjects component = CALVILIO_ObjPlacing.dynObjList.ElementAt<GameObject>(i).GetComponent<CALVILIO_KickObjects>();
                        // No velocity is set here; the added component gets a force of 3 along
                        // world right.
                        component.fMovForce = 3f;
                        component.dir = Vector3.right;
                        CALVILIO_Objects.kickObj_InstanceID = i;

                        // For Eliminating the Object from the Current Player Path
                        for (int j = 0; j < PlayerObj.pObj.objFrDraw.Count; j++)
                        {
                            if (curpathmask == new Vector3((PlayerObj.pObj.objFrDraw.ElementAt<CALVILIO_ObjInfo>(j)).ObjPos.x, 0.1f, (PlayerObj.pObj.objFrDraw.ElementAt<CALVILIO_ObjInfo>(j)).ObjPos.z))
                            {
                                PlayerObj.pObj.objFrDraw.RemoveAt(j);
                                break;
                            }
                        }

                        playSound(11, 0.5f, false);
                    }
                    break; // No need to check more items
                }
            }
            

            // These flags and the timestamp are set whether or not the scan found a matching
            // object.
            bKickObjMoving = true;
            bKickWithinAnimRange = false;
            CALVILIO_AnimStatesCntrler.objMovTrueTime = Time.timeSinceLevelLoad;
        }

    }
    // New way of Throwing Object
    public Vector3 FindTarPosForKick_ThrowObjects(float fTravelTime, ref float dist)
    {

        Vector3[] NextNextPos_ObjTravel = new Vector3[6];
        // The default aim distance is 8 units along the path. It is used when there is no rival,
        // or when the rival is on neither the hero's path nor the adjacent one.
        dist = 8.0f;
        int nNextObj = 0;
        if(isAIplayerAvailable) 
        {
            if (PlayerObj.currentPathIndex == CALVILIO_AIPlayer.AI_PlayerObj.currentPathIndex)
            {

                // Same path: the rival's distance after fTravelTime, minus the hero's distance
                // along the path, gives how far ahead to aim. When this is zero or negative (the
                // rival is level with or behind the hero), the fixed 8-unit distance is used.
                dist = CALVILIO_AIPlayer.AI_PlayerObj.fDistFrmStrtPnt + CALVILIO_AIPlayer.AI_PlayerObj.speed * fTravelTime - PlayerObj.fDistFrmStrtPnt;
                if (dist <= 0.0f)
                    dist = 8.0f;
            }
            else
            {
                bool bFlag = false;
                // When the rival is on the adjacent path (found by getAdjPathID with 0), the
                // distance is the rest of the hero's path plus the rival's predicted progress plus
                // 1. For example, path length 20, hero at 15, rival at 3 with speed 10 and time
                // 0.65 gives 5 + 3 + 6.5 + 1 = 15.5.
                int nAdjPathID = PlayerObj.getAdjPathID(PlayerObj.currentPathIndex, PlayerObj.bTraverseReverse, 0);
                if (nAdjPathID == CALVILIO_AIPlayer.AI_PlayerObj.currentPathIndex)
                {
                    dist = PlayerObj.pathLength[PlayerObj.currentPathIndex] - PlayerObj.fDistFrmStrtPnt +
                       (CALVILIO_AIPlayer.AI_PlayerObj.fDistFrmStrtPnt + CALVILIO_AIPlayer.AI_PlayerObj.speed * fTravelTime);
                   dist = dist + 1.0f;
                    bFlag = true;
                }

                if (!bFlag)
                {
                    dist = 8.0f;
                }
            }
        }
       
        int nCurrentPt = 0;

        // Picks the starting point index. Going forward it uses the current point, stepping back
        // one on the path's last point. In reverse it uses the previous point but never less than
        // 1: currentPoint 2 gives 1, and currentPoint 4 gives 3.
        if (!PlayerObj.bTraverseReverse)
        {
            nCurrentPt = PlayerObj.currentPoint;
            if (PlayerObj.currentPoint == (PlayerObj.pointCount[PlayerObj.currentPathIndex] - 1))
            {
                nCurrentPt = PlayerObj.currentPoint - 1;
            }
        }
        else
        {
            nCurrentPt = PlayerObj.currentPoint - 1;
            if ((nCurrentPt - 1) <= 0)
            {
                nCurrentPt = 1;
            }
        }
        if (PlayerObj.bMovingFinishdInPath)
        {
            dist = dist + 0.55f;
        }

        // Only entries 0 and 1 of the returned array are read. Entry 0 is the base of the landing
        // point, and the step from entry 1 to entry 0 gives the path direction there.
        NextNextPos_ObjTravel = PlayerObj.TarPosFindngfrKickThrowObjBasedDist
            (PlayerObj.currentPathIndex, nCurrentPt, dist, PlayerObj.bTraverseReverse, nNextObj);

        Vector3 normalized = new Vector3(
                NextNextPos_ObjTravel[0].x - NextNextPos_ObjTravel[1].x,
                NextNextPos_ObjTravel[0].y - NextNextPos_ObjTravel[1].y,
                NextNextPos_ObjTravel[0].z - NextNextPos_ObjTravel[1].z
                ).normalized;

        // Up crossed with the path direction gives the horizontal perpendicular on the right,
        // since up × forward = right in Unity's axes. A positive lane offset therefore lands right
        // of the path.
        Vector3 normalized2 = Vector3.Cross(Vector3.up, normalized);      
        
        Vector3 vector14;

        // The lateral offset follows the rival's lane when a rival exists, and the hero's own lane
        // otherwise.
        if (isAIplayerAvailable)
        {
            vector14 = NextNextPos_ObjTravel[0] + normalized2 * CALVILIO_AIPlayer.AI_offset_Laneoffset;
        }
        else {
            vector14 = NextNextPos_ObjTravel[0] + normalized2 * offset_Laneoffset;
        }

        return vector14;
    }

    #endregion
    #region HelperMethod

    /// <summary>
    /// Returns a unit vector between the strt-to-end direction and world up, weighted by
    /// upVectPercentage; the 0.5 cancels out in the final normalize. For a direction of +Z and a
    /// weight of 1 it gives (0, 0.5, 0.5) normalized, 45 degrees up. If strt equals end the
    /// direction is zero, so a positive weight yields straight up.
    /// </summary>
    Vector3 FindAvgVectorBasedGivenPosition(Vector3 strt, Vector3 end, float upVectPercentage)
    {
        Vector3 normalized = new Vector3(
                end.x - strt.x,
                end.y - strt.y,
                end.z - strt.z
                ).normalized;

        Vector3 tempUp = new Vector3(
                Vector3.up.x * upVectPercentage,
                Vector3.up.y * upVectPercentage,
                Vector3.up.z * upVectPercentage);
        Vector3 center = (normalized + tempUp) * 0.5f;
        return center.normalized;
    }
    /// <summary>
    /// Moves the player's local Y toward -0.5 by the fraction Time.deltaTime of the remaining gap
    /// on each call, keeping X and Z, so repeated calls approach -0.5 gradually. Only localPosition
    /// changes; scale is not touched.
    /// </summary>
    void ScaleDownObjectHeight()
    {
        Vector3 posBtdw = new Vector3(player.transform.localPosition.x, player.transform.localPosition.y, player.transform.localPosition.z);
        Vector3 local = new Vector3(player.transform.localPosition.x, -0.5f, player.transform.localPosition.z);
        player.transform.localPosition = Vector3.Lerp(posBtdw, local, 1.0f * Time.deltaTime);
    }
    #endregion
}
