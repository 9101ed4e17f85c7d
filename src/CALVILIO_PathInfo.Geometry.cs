/*
 * Path geometry helpers for CALVILIO_PathInfo, working on waypoint coordinates held per path in
 * pointPos (path, waypoint, xyz), with counts in pointCount and lengths in pathLength.
 * findPathBasedInput looks past one end of a path for another path whose first or last waypoint is
 * close by and best fits a straight, left or right heading. PositionBasedGivenDistBw2Points walks
 * a distance along a path, hopping onto such connecting paths or extending straight past a dead
 * end, and returns the reached point with four control points in the order CurvePoints takes for
 * its spline. findPos and find_CurPos_PrevPos_BasedGivenDist place a point at a distance along one
 * path with a sideways lane offset, and the findRotation methods turn a pair of points into
 * angles. The remaining helpers measure lengths, draw seeded random lane offsets, test whether a
 * target was passed, build box corners, ease a scale and map screen pixels to a -1..1 range.
 */
using UnityEngine;

public partial class CALVILIO_PathInfo
{
    // find the path that connects to the start or end of the given path on the requested side
    public int[] findPathBasedInput(int pid, bool travRev, int side)
    {

        // Looks past one end of path pid for another path whose first or last waypoint lies within
        // nWAY_SEARCH_RADIUS and whose direction from that end best fits side: 0 straight ahead, 1
        // and 2 the two perpendiculars. pointCount[pid] must be at least 2, since the second
        // waypoint from that end sets the heading. returnAns[1] is 0 for a match at a start and
        // pointCount (one past the last index) for a match at an end, which is why callers
        // subtract 1 in that case.
        int[] returnAns = new int[6]; //returnAns[0] --> pId ; returnAns[1] --> index of the matched way point ; returnAns[2], returnAns[3] --> following indices ; returnAns[4] --> number of paths in range
        returnAns[0] = -1;
        float angle = 0.0f;
        // Stays 9999 when nothing is in range, so the threshold checks at the end return -1 for
        // sides 0, 1 and 2.
        float minAngle = 9999.0f;
        int matchPathTotalCnt = 0;

        Vector3 srcPos;
        Vector3 compare_srcpos;
        // Without travRev the heading runs from the second-to-last waypoint to the last; with
        // travRev it runs from waypoint 1 to waypoint 0, so in both cases frwrd_vector points
        // outward from the end being searched.
        if (!travRev)
        {
            srcPos = new Vector3(pointPos[pid, pointCount[pid] - 1, 0], pointPos[pid, pointCount[pid] - 1, 1], pointPos[pid, pointCount[pid] - 1, 2]);
            compare_srcpos = new Vector3(pointPos[pid, pointCount[pid] - 2, 0], pointPos[pid, pointCount[pid] - 2, 1], pointPos[pid, pointCount[pid] - 2, 2]);
        }
        else
        {
            srcPos = new Vector3(pointPos[pid, 0, 0], pointPos[pid, 0, 1], pointPos[pid, 0, 2]);
            compare_srcpos = new Vector3(pointPos[pid, 1, 0], pointPos[pid, 1, 1], pointPos[pid, 1, 2]);
        }

        Vector3 frwrd_vector = new Vector3(srcPos.x - compare_srcpos.x, srcPos.y - compare_srcpos.y, srcPos.z - compare_srcpos.z);

        frwrd_vector.Normalize();

        // Scans every path index below SWS.WaypointManager.Paths.Count, so pointCount and pointPos
        // must have an entry for each of them.
        for (int i = 0; i < SWS.WaypointManager.Paths.Count; ++i)
        {
            for (int j = 0; j < pointCount[i]; ++j)
            {
                // check only the first and last node of each path
                if (j == 0 || j + 1 == pointCount[i])
                {
                    Vector3 dest = new Vector3(pointPos[i, j, 0], pointPos[i, j, 1], pointPos[i, j, 2]);
                    float magnitude = Vector3.Distance(dest, srcPos);

                    float xVal = dest.x - srcPos.x;
                    float yVal = dest.y - srcPos.y;
                    float zVal = dest.z - srcPos.z;
                    Vector3 curr_vector = new Vector3(xVal, yVal, zVal);

                    curr_vector.Normalize();

                    // Path pid itself and path index 28 are skipped. Candidates are counted per
                    // endpoint, so a short path with both ends in range adds two to the total
                    // stored in returnAns[4], whether or not it wins.
                    if ((magnitude < CALVILIO_Constants.nWAY_SEARCH_RADIUS) && i != pid && i != 28)
                    {
                        matchPathTotalCnt++;
                        // With a forward of +z, Cross(forward, up) gives -x, so side 1 measures
                        // against the direction to the left of travel and side 2, after negation,
                        // against +x to the right. For any other side value angle stays 0, every
                        // candidate ties, and no threshold is applied afterwards.
                        Vector3 vc = Vector3.Cross(frwrd_vector, Vector3.up);
                        switch (side)
                        {
                            case 1:
                                angle = Vector3.Angle(vc, curr_vector);
                                break;

                            case 2:
                                vc = -vc;
                                angle = Vector3.Angle(curr_vector, vc);
                                break;

                            case 0:
                                angle = Vector3.Angle(frwrd_vector, curr_vector);
                                break;
                            default:
                                break;
                        }

                        // >= lets a later candidate with an equal angle replace an earlier one, so
                        // ties go to the last one scanned.
                        if (minAngle >= angle)
                        {
                            minAngle = angle;
                            returnAns[0] = i;
                            // Ends map to index pointCount with inward neighbours j-1 and j-2;
                            // starts map to 0 with inward neighbours 1 and 2. A three-waypoint
                            // path matched at its end, for example, gives 3, 1 and 0.
                            if (j + 1 == pointCount[i])
                            {
                                returnAns[1] = j + 1;
                                returnAns[2] = j - 1; // prev index
                                returnAns[3] = j - 2; // prev prev index
                            }
                            else
                            {
                                returnAns[1] = j;
                                returnAns[2] = j + 1; // prev index
                                returnAns[3] = j + 2; // prev prev index
                            }
                        }
                    }
                }
            }
        }

        // The best candidate is kept only within 10 degrees for straight ahead or 80 degrees for
        // either side. On rejection only returnAns[0] is reset, so entries 1 to 3 may still hold
        // the rejected candidate's indices.
        returnAns[4] = matchPathTotalCnt;
        if (side == 0 && minAngle > 10.0f)
        {
            returnAns[0] = -1;
            return returnAns;
        }
        else if (side == 1 && minAngle > 80.0f)
        {
            returnAns[0] = -1;
            return returnAns;
        }
        else if (side == 2 && minAngle > 80.0f)
        {
            returnAns[0] = -1;
            return returnAns;
        }
        else
            return returnAns;
    }

    // function given 3 points, checks whether we crossed the destination pointor not.
    public bool isTargetReached(Vector3 SrcPoint, Vector3 MovingPoint, Vector3 DestPoint)
    {
        // Compares the direction from SrcPoint to DestPoint with the direction from MovingPoint to
        // DestPoint; a dot product of zero or less means MovingPoint is on or beyond the plane
        // through DestPoint square to the route. With Src (0,0,0) and Dest (10,0,0), Moving
        // (5,0,0) gives +1 and false, while Moving (12,0,0) gives -1 and true.
        float xVal = DestPoint.x - SrcPoint.x;
        float yVal = DestPoint.y - SrcPoint.y;
        float zVal = DestPoint.z - SrcPoint.z;

        Vector3 curr_vector = new Vector3(xVal, yVal, zVal);

        curr_vector.Normalize();

        // When MovingPoint equals DestPoint this vector is too short to normalize, Unity sets it
        // to zero, and the resulting dot of 0 reports true.
        float pvt_xVal = DestPoint.x - MovingPoint.x;
        float pvt_yVal = DestPoint.y - MovingPoint.y;
        float pvt_zVal = DestPoint.z - MovingPoint.z;

        Vector3 pvt_vector = new Vector3(pvt_xVal, pvt_yVal, pvt_zVal);

        pvt_vector.Normalize();

        if (Vector3.Dot(curr_vector, pvt_vector) <= 0)
            return true;
        else
            return false;

    }

    // set the path by default with path manager.
    public void SetPath(SWS.PathManager newPath)
    {
        // pathContainer has to be assigned first, because waypoints is read from it.
        pathContainer = newPath;
        waypoints = pathContainer.waypoints;
    }

    public string getCurPathIdx_Width(string str, int retIdx)
    {
        // Returns one '_'-separated field: "3_5" with retIdx 1 gives "5". A retIdx at or beyond
        // the field count throws IndexOutOfRangeException.
        string[] values = str.Split('_');
        return values[retIdx];
    }

    // fucntion gives the total path lenth given waypoints.
    public float TotPathDistance(Transform[] wayPnts, int waypntLen)
    {
        // Sums straight segment lengths between consecutive transforms, so a waypntLen of 0 or 1
        // gives 0; waypntLen must not exceed wayPnts.Length.
        float distance = 0;
        for (int index = 0; (index + 1) < waypntLen; ++index)
        {
            float curr_dist = Vector3.Distance(wayPnts[index].position, wayPnts[index + 1].position);
            distance += curr_dist;
        }

        return distance;
    }

    // fucntion gives the distance from path start to the objPos
    public float objDistFrmStrtPoint(int Pid, int EndPnt, Vector3 objPos)
    {
        // Adds the segment lengths of path Pid up to waypoint EndPnt and then the straight gap
        // from that waypoint to objPos; EndPnt 2 gives |p0p1| + |p1p2| + |p2 objPos|. For an
        // EndPnt of 0 or less the loop never runs and 0 is returned, whatever objPos is.
        float distance = 0;
        // last position of the path index
        for (int index = 0; index < EndPnt; ++index)
        {
            float curr_dist = Vector3.Distance(new Vector3(pointPos[Pid, index, 0], pointPos[Pid, index, 1], pointPos[Pid, index, 2]),
                                                new Vector3(pointPos[Pid, index + 1, 0], pointPos[Pid, index + 1, 1], pointPos[Pid, index + 1, 2]));
            distance += curr_dist;
            if ((index + 1) == EndPnt)
            {
                curr_dist = Vector3.Distance(new Vector3(pointPos[Pid, EndPnt, 0], pointPos[Pid, EndPnt, 1], pointPos[Pid, EndPnt, 2]), objPos);
                distance += curr_dist;
            }
        }
        return distance;
    }

    // find poisiton in a path curvature given the distance k
    public Vector3 findPos(int Pid, float dist, float offset)
    {
        // dist is capped at pathLength[Pid]; a negative dist becomes 0.05 rather than 0, while
        // exactly 0 is kept.
        if (dist > pathLength[Pid])
        {
            dist = pathLength[Pid];
        }

        if (dist < 0.0f)
        {
            dist = 0.05f;
        }

        // cur_dist is the running length to the end of the segment under test and prev_dist the
        // length to its start, so rem_dist is how far into the first segment whose end reaches
        // dist the point lies. Each step reads waypoint index+1.
        float prev_dist = 0.0f, cur_dist = 0.0f;
        for (int index = 0; index < pointCount[Pid]; ++index)
        {
            float curr_dist = Vector3.Distance(new Vector3(pointPos[Pid, index, 0], pointPos[Pid, index, 1], pointPos[Pid, index, 2]),
                                                new Vector3(pointPos[Pid, index + 1, 0], pointPos[Pid, index + 1, 1], pointPos[Pid, index + 1, 2]));
            cur_dist += curr_dist;
            if (cur_dist < dist)
                prev_dist = cur_dist;
            else
            {
                float rem_dist = dist - prev_dist;
                Vector3 src = new Vector3(pointPos[Pid, index, 0], pointPos[Pid, index, 1], pointPos[Pid, index, 2]);
                Vector3 dest = new Vector3(pointPos[Pid, index + 1, 0], pointPos[Pid, index + 1, 1], pointPos[Pid, index + 1, 2]);
                Vector3 curr_vector = new Vector3(dest.x - src.x, dest.y - src.y, dest.z - src.z);

                curr_vector.Normalize();
                Vector3 ReqPos = src + (curr_vector * rem_dist);
                curr_vector = new Vector3(ReqPos.x - src.x, ReqPos.y - src.y, ReqPos.z - src.z);

                curr_vector.Normalize();
                // Cross(up, direction) is the horizontal right-hand normal of a level segment: a
                // +z direction gives +x, so a positive offset shifts right of travel and a
                // negative one left. If rem_dist is 0, ReqPos equals src, the direction normalizes
                // to zero and the returned point gets no offset.
                Vector3 offsetDir = Vector3.Cross(Vector3.up, curr_vector);
                Vector3 OffsetReqPos = ReqPos + (offsetDir * offset);
                // Stores the offset point and then src shifted by the segment's own normal, giving
                // a pos and prevpos pair that lies along the segment direction.
                posFrFndngRot = OffsetReqPos;

                curr_vector = new Vector3(dest.x - src.x, dest.y - src.y, dest.z - src.z);
                curr_vector.Normalize();
                offsetDir = Vector3.Cross(Vector3.up, curr_vector);
                prevPosFrFndngRot = src + (offsetDir * offset);

                return OffsetReqPos;
            }
        }
        // Reached only if the summed segment lengths never reach dist.
        return Vector3.zero;
    }

    // find the current poisition of the car and the two "way points in the path its traveling at a given distance k
    public void find_CurPos_PrevPos_BasedGivenDist(int Pid, float dist, float offset, ref Vector3 curPos, ref Vector3 prevWaypointPos, ref Vector3 nextWaypointPos)
    {
        // Same clamping and segment walk as findPos, but the results go to the ref arguments; if
        // no segment reaches dist they are left unchanged.
        if (dist > pathLength[Pid])
        {
            dist = pathLength[Pid];
        }

        if (dist < 0.0f)
        {
            dist = 0.05f;
        }

        float prev_dist = 0.0f, cur_dist = 0.0f;
        for (int index = 0; index < pointCount[Pid]; ++index)
        {
            float curr_dist = Vector3.Distance(new Vector3(pointPos[Pid, index, 0], pointPos[Pid, index, 1], pointPos[Pid, index, 2]),
                                                new Vector3(pointPos[Pid, index + 1, 0], pointPos[Pid, index + 1, 1], pointPos[Pid, index + 1, 2]));
            cur_dist += curr_dist;
            if (cur_dist < dist)
                prev_dist = cur_dist;
            else
            {
                float rem_dist = dist - prev_dist;
                Vector3 src = new Vector3(pointPos[Pid, index, 0], pointPos[Pid, index, 1], pointPos[Pid, index, 2]);
                Vector3 dest = new Vector3(pointPos[Pid, index + 1, 0], pointPos[Pid, index + 1, 1], pointPos[Pid, index + 1, 2]);
                Vector3 curr_vector = new Vector3(dest.x - src.x, dest.y - src.y, dest.z - src.z);
                curr_vector.Normalize();
                Vector3 ReqPos = src + (curr_vector * rem_dist);

                // curPos update
                curr_vector = new Vector3(ReqPos.x - src.x, ReqPos.y - src.y, ReqPos.z - src.z);
                curr_vector.Normalize();
                // curPos and prevWaypointPos share this offset direction, so both sit the same
                // distance to the side of the path.
                Vector3 offsetDir = Vector3.Cross(Vector3.up, curr_vector);
                curPos = ReqPos + (offsetDir * offset);

                // prev waypoint update
                prevWaypointPos = src + (offsetDir * offset);

                // next waypoint update
                curr_vector = dest - ReqPos;

                // The next waypoint's offset comes from the direction from ReqPos to dest, which
                // on a straight segment matches the first; if ReqPos lands exactly on dest it
                // normalizes to zero and dest gets no offset.
                curr_vector.Normalize();
                offsetDir = Vector3.Cross(Vector3.up, curr_vector);
                nextWaypointPos = dest + (offsetDir * offset);

                break;

            }
        }
        return;
    }

    // find rotation of the object at a given position by taking its next position
    public Vector3 findRotation(Vector3 pos, Vector3 prevpos)
    {
        // Turns the heading from prevpos to pos into angles. Both components are the unsigned
        // angle to +z; z is signed by the heading's x and x by minus its z, since Cross(d, up)
        // equals (-d.z, 0, d.x). A heading of (1,0,0) gives (90,0,90), (-1,0,0) gives (90,0,-90)
        // and (0,0,1) gives (0,0,0).
        Vector3 curr_vector = new Vector3(pos.x - prevpos.x, pos.y - prevpos.y, pos.z - prevpos.z);

        curr_vector.Normalize();
        Vector3 temp_cross = Vector3.Cross(curr_vector, Vector3.up);

        float angle = Vector3.Angle(curr_vector, Vector3.forward);
        if (temp_cross.z < 0)
            angle = -angle;

        float angle1 = Vector3.Angle(curr_vector, Vector3.forward);
        if (temp_cross.x < 0)
            angle1 = -angle1;

        Vector3 objRetAng = new Vector3(angle1, 0, angle);

        return objRetAng;
    }

    // Special case: find rotation given refernce forward and up
    public Vector3 findRotationSample(Vector3 pos, Vector3 prevpos, Vector3 refForward, Vector3 refUp)
    {
        // Same signed angle as the z component of findRotation, but measured against refForward
        // and signed by the z of Cross(heading, refUp); with refForward = forward and refUp = up
        // the two z results agree.
        Vector3 curr_vector = new Vector3(pos.x - prevpos.x, pos.y - prevpos.y, pos.z - prevpos.z);

        curr_vector.Normalize();

        float angle = Vector3.Angle(curr_vector, refForward);
        Vector3 temp_cross = Vector3.Cross(curr_vector, refUp);
        if (temp_cross.z < 0)
            angle = -angle;


        Vector3 objRot = new Vector3(0, 0, angle);
        return objRot;
    }

    // find a random offset from the curent center poition on the path given the object type
    public float fndRandOffset(int Objtyp, float objLen, int pId)
    {

        float min_offset = 0.0f;
        float[] arrRand = new float[] { -min_offset, 0.000f, min_offset };
        float randOffset = arrRand[CALVILIO_GameView.RandomValueGen_Obj(0, arrRand.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo")];

        // Each branch draws an index into a candidate list, so the value from RandomValueGen_Obj
        // must fall inside that list. Type 4 picks ±(fTotalOffsetDeviation + 0.15) or the centre,
        // type 6 picks -0.35 or 0.5, and every other type picks ±70% of half the path width or the
        // centre; a pathWidth of 4 gives -1.4, 0 or 1.4.
        if (Objtyp == 4)
        {
            min_offset = fTotalOffsetDeviation + 0.15f;
            arrRand = new float[] { -min_offset, 0.000f, min_offset };
            randOffset = arrRand[CALVILIO_GameView.RandomValueGen_Obj(0, arrRand.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo")];
        }
        else if (Objtyp == 6)
        {
            arrRand = new float[] { -0.35f, 0.5f };
            randOffset = arrRand[CALVILIO_GameView.RandomValueGen_Obj(0, arrRand.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo")];
        }
        else
        {
            min_offset = pathWidth[pId] / 2 * 0.700f;
            arrRand = new float[] { -min_offset, 0.000f, min_offset };
            randOffset = arrRand[CALVILIO_GameView.RandomValueGen_Obj(0, arrRand.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo")];
        }

        // Types 1 and 5 with an objLen of at least 0.8 that drew the centre are redrawn from the
        // two side offsets only, so they never end up at 0.
        if (randOffset == 0.0 && objLen >= 0.8)
        {
            if (Objtyp == 5 || Objtyp == 1)
            {
                min_offset = pathWidth[pId] / 2 * 0.700f;
                arrRand = new float[] { -min_offset, min_offset };
                randOffset = arrRand[CALVILIO_GameView.RandomValueGen_Obj(0, arrRand.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo")];
            }
        }

        // check truck out of range and correct
        if (Objtyp != 6)
        {
            // For all types but 6, a side offset is pulled inward until the object's outer edge
            // (offset ± objLen/2) sits at ±min_offset; a centred object is left as is. With
            // min_offset 1.4 and objLen 1, an offset of -1.4 puts the edge at -1.9, so the 0.5
            // overshoot is removed and the result is -0.9.
            if (randOffset < 0)
            {
                float t_distance = randOffset - (objLen / 2.0f);
                if (t_distance < -min_offset)
                {
                    float temp = t_distance + min_offset;
                    randOffset -= temp;
                }
            }
            else if (randOffset > 0)
            {
                float t_distance = randOffset + (objLen / 2.0f);
                if (t_distance > min_offset)
                {
                    float temp = t_distance - min_offset;
                    randOffset -= temp;
                }
            }
        }

        return randOffset;
    }

    // scale down anim of the object when the destruction is over
    public Vector3 ScaleDownObject(Vector3 curSize, Vector3 tarSize, float scaleFactor)
    {
        // Vector3.Lerp clamps its factor to 0..1, so each call moves curSize by a
        // frame-rate-scaled fraction of the remaining gap: scaleFactor 5 at a deltaTime of 0.02
        // covers 10%. Called every frame it closes in on tarSize, landing on it only once
        // scaleFactor*deltaTime reaches 1.
        return Vector3.Lerp(curSize, tarSize, scaleFactor * Time.deltaTime);
    }

    // gives the position array given input pos, width, height and length
    public Vector3[] GetBounds(Vector3 pos, float wid, float height, float len)
    {
        // Returns the four bottom-face corners of an axis-aligned box centred on pos, with length
        // along x and width along z and the front pair at the smaller x; rotation is not
        // considered. pos (0,0,0), len 4, height 2 and wid 2 give (-2,-1,-1), (-2,-1,1), (2,-1,-1)
        // and (2,-1,1) in that order.
        Vector3 frontleft = new Vector3(pos.x - (len / 2.0f), pos.y - (height / 2.0f), pos.z - (wid / 2.0f));
        Vector3 frontright = new Vector3(pos.x - (len / 2.0f), pos.y - (height / 2.0f), pos.z + (wid / 2.0f));
        Vector3 backleft = new Vector3(pos.x + (len / 2.0f), pos.y - (height / 2.0f), pos.z - (wid / 2.0f));
        Vector3 backright = new Vector3(pos.x + (len / 2.0f), pos.y - (height / 2.0f), pos.z + (wid / 2.0f));
        Vector3[] posArray = new Vector3[] { frontleft, frontright, backleft, backright };
        return posArray;
    }

    // given current position and atleast 3 points it gives the curved position given dist k
    // its a curved lerp operation
    public Vector3 CurvePoints(Vector3 prevPt, Vector3 firstPt, Vector3 secondPt, Vector3 nextPt, float dist)
    {
        // Interpolates between firstPt and secondPt with a Kochanek–Bartels (TCB) Hermite spline;
        // prevPt and nextPt only shape the tangents. u is dist over the firstPt–secondPt length,
        // capped at 1 by the clamp below. A negative dist is not clamped, and coincident firstPt
        // and secondPt give a zero divisor.
        float totalDist = 0.0f;
        totalDist = Vector3.Distance(firstPt, secondPt);

        if (dist > totalDist)
            dist = totalDist;

        float u = dist / totalDist;

        // With tension and bias both 0, each tangent reduces to half the chord across its
        // endpoint, e.g. (secondPt - prevPt)/2 at firstPt and (nextPt - firstPt)/2 at secondPt,
        // which is the Catmull-Rom case.
        float t = 0.0f; // tension
        float c = 0.0f; // bias
        float uh0, uh1, uh2, uh3;

        float u2 = u * u;
        float u3 = u2 * u;
        // Cubic Hermite basis weights: u=0 gives 1,0,0,0 and returns firstPt, u=1 gives 0,0,0,1
        // and returns secondPt, and u=0.5 gives 0.5, 0.125, -0.125, 0.5.
        uh0 = 2.0f * u3 - 3.0f * u2 + 1.0f;
        uh1 = u3 - 2.0f * u2 + u;
        uh2 = u3 - u2;
        uh3 = -2.0f * u3 + 3.0f * u2;

        float rX = 0.0f, rY = 0.0f, rZ = 0.0f, _xX = 0.0f, _xY = 0.0f, _xZ = 0.0f, _xX1 = 0.0f, _xY1 = 0.0f, _xZ1 = 0.0f;

        // Each axis is done the same way: _x* is the tangent at firstPt and _x*1 the tangent at
        // secondPt.
        _xX = (firstPt.x - prevPt.x) * (1 + c) * (1 - t) / 2.0f;
        _xX += (secondPt.x - firstPt.x) * (1 - c) * (1 - t) / 2.0f;

        _xX1 = (secondPt.x - firstPt.x) * (1 + c) * (1 - t) / 2.0f;
        _xX1 += (nextPt.x - secondPt.x) * (1 - c) * (1 - t) / 2.0f;

        rX = uh0 * firstPt.x + uh1 * _xX + uh2 * _xX1 + uh3 * secondPt.x;

        _xY = (firstPt.y - prevPt.y) * (1 + c) * (1 - t) / 2.0f;
        _xY += (secondPt.y - firstPt.y) * (1 - c) * (1 - t) / 2.0f;

        _xY1 = (secondPt.y - firstPt.y) * (1 + c) * (1 - t) / 2.0f;
        _xY1 += (nextPt.y - secondPt.y) * (1 - c) * (1 - t) / 2.0f;

        rY = uh0 * firstPt.y + uh1 * _xY + uh2 * _xY1 + uh3 * secondPt.y;

        _xZ = (firstPt.z - prevPt.z) * (1 + c) * (1 - t) / 2.0f;
        _xZ += (secondPt.z - firstPt.z) * (1 - c) * (1 - t) / 2.0f;

        _xZ1 = (secondPt.z - firstPt.z) * (1 + c) * (1 - t) / 2.0f;
        _xZ1 += (nextPt.z - secondPt.z) * (1 - c) * (1 - t) / 2.0f;

        rZ = uh0 * firstPt.z + uh1 * _xZ + uh2 * _xZ1 + uh3 * secondPt.z;

        return new Vector3(rX, rY, rZ);
    }

    public Vector3[] PositionBasedGivenDistBw2Points(int curPathID, int StartingPosID, float GivenDistance, bool TraverseReverse, int side)
    {
        // Any side other than 1 or 2 is treated as 0, straight ahead, so findPathBasedInput always
        // receives a side it tests against a threshold.
        if (side != 1 && side != 2)
            side = 0;
        // Walks dist along path curPathID from waypoint StartingPosID, toward higher indices
        // unless TraverseReverse, and when the path runs out continues onto the connecting path
        // found by findPathBasedInput or, if there is none, straight past the end. pId, indx and
        // travRevFlg change as the walk hops between paths.
        int pId = curPathID, indx = StartingPosID;
        float dist = GivenDistance;
        bool travRevFlg = TraverseReverse;

        // retArr[1] to retArr[4] come out in the prevPt, firstPt, secondPt, nextPt order
        // CurvePoints takes, around the segment that holds retArr[0].
        Vector3[] retArr = new Vector3[5]; // 0 - new given pos ; 1 - prev lane point; 2 - curr path coordinate; 3 - next path coordinate; 4 - next to next path coordinate
        int[] matchPathsInfo = new int[6];
        bool isPosFound = false;
        // indx2 is the total length walked so far and indx1 the length up to the start of the
        // current segment; both carry over when the walk moves to another path, so dist always
        // counts from the original start.
        float indx1 = 0.0f, indx2 = 0.0f;

        while (!isPosFound)
        {
            if (!travRevFlg)
            {
                for (int curIndx = indx; curIndx + 1 < pointCount[pId]; ++curIndx)
                {
                    Vector3 curr_indx_src = new Vector3(pointPos[pId, curIndx, 0], pointPos[pId, curIndx, 1], pointPos[pId, curIndx, 2]);
                    Vector3 curr_indx_dest = new Vector3(pointPos[pId, curIndx + 1, 0], pointPos[pId, curIndx + 1, 1], pointPos[pId, curIndx + 1, 2]);

                    float curr_dist = Vector3.Distance(curr_indx_src, curr_indx_dest);
                    indx2 += curr_dist;

                    // traverse untill you find the closest distance
                    if (indx2 <= dist)
                        indx1 = indx2;
                    else
                    {
                        #region Position calculation
                        // Because the test above is <=, a dist landing exactly on a waypoint is
                        // resolved in the following segment with rem_dist 0, which gives that
                        // segment's start.
                        float rem_dist = dist - indx1;
                        Vector3 src = new Vector3(pointPos[pId, curIndx, 0], pointPos[pId, curIndx, 1], pointPos[pId, curIndx, 2]);
                        Vector3 dest = new Vector3(pointPos[pId, curIndx + 1, 0], pointPos[pId, curIndx + 1, 1], pointPos[pId, curIndx + 1, 2]);

                        curr_indx_src = new Vector3(dest.x - src.x, dest.y - src.y, dest.z - src.z);
                        curr_indx_src.Normalize();
                        Vector3 ReqPos = src + (curr_indx_src * rem_dist);
                        retArr[0] = ReqPos; // req pos

                        retArr[2] = src;
                        retArr[3] = dest;
                        if (curIndx - 1 >= 0)
                            retArr[1] = new Vector3(pointPos[pId, curIndx - 1, 0], pointPos[pId, curIndx - 1, 1], pointPos[pId, curIndx - 1, 2]);
                        else
                        {
                            // At the first waypoint there is no earlier one, so the endpoint of a
                            // path joining this path's start is used; without one, a point is
                            // extrapolated behind src by twice rem_dist, e.g. 3 units back for a
                            // rem_dist of 1.5.
                            matchPathsInfo = findPathBasedInput(pId, true, side);
                            if (matchPathsInfo[0] != -1)
                            {
                                int pos = -1;
                                // A match index of 0 is the matched path's first waypoint; any
                                // other value is its pointCount, so subtracting 1 gives its last
                                // waypoint. Either way the joined endpoint itself is taken.
                                if (matchPathsInfo[1] == 0)
                                {
                                    pos = matchPathsInfo[1];
                                }
                                else
                                    pos = matchPathsInfo[1] - 1;

                                retArr[1].x = pointPos[matchPathsInfo[0], pos, 0];
                                retArr[1].y = pointPos[matchPathsInfo[0], pos, 1];
                                retArr[1].z = pointPos[matchPathsInfo[0], pos, 2];
                            }
                            else
                                retArr[1] = src - (curr_indx_src * (rem_dist * 2));
                        }

                        // next to next pos
                        if (curIndx + 2 < pointCount[pId])
                            retArr[4] = new Vector3(pointPos[pId, curIndx + 2, 0], pointPos[pId, curIndx + 2, 1], pointPos[pId, curIndx + 2, 2]);
                        else
                        {
                            // Past the last waypoint the endpoint of a path joining this path's
                            // end stands in for the point after dest; without one, a point is
                            // extrapolated ahead of dest.
                            matchPathsInfo = findPathBasedInput(pId, false, side);
                            if (matchPathsInfo[0] != -1)
                            {
                                int pos = -1;
                                if (matchPathsInfo[1] == 0)
                                {
                                    pos = matchPathsInfo[1];
                                }
                                else
                                    pos = matchPathsInfo[1] - 1;

                                retArr[4].x = pointPos[matchPathsInfo[0], pos, 0];
                                retArr[4].y = pointPos[matchPathsInfo[0], pos, 1];
                                retArr[4].z = pointPos[matchPathsInfo[0], pos, 2];
                            }
                            else
                                retArr[4] = dest + (curr_indx_src * (rem_dist * 2));
                        }

                        #endregion

                        isPosFound = true;
                        break;
                    }
                }

                // reassigned call due to out of range
                if (!isPosFound)
                {
                    // dist lies beyond the end of the current path. The last two waypoints give
                    // the outgoing heading, used both to search for a connecting path and to
                    // extend straight on if none is found.
                    Vector3 reAssignCurrPos = Vector3.zero;
                    Vector3 reAssignPrevPos = Vector3.zero;

                    indx = pointCount[pId] - 1;
                    reAssignCurrPos = new Vector3(pointPos[pId, indx, 0], pointPos[pId, indx, 1], pointPos[pId, indx, 2]);
                    if (indx - 1 >= 0)
                        reAssignPrevPos = new Vector3(pointPos[pId, indx - 1, 0], pointPos[pId, indx - 1, 1], pointPos[pId, indx - 1, 2]);
                    else
                        reAssignPrevPos = new Vector3(pointPos[pId, indx, 0], pointPos[pId, indx, 1], pointPos[pId, indx, 2]);

                    matchPathsInfo = findPathBasedInput(pId, false, side);
                    if (matchPathsInfo[0] != -1)
                    {
                        #region start finding pos on shared lane
                        // Switches to the matched path; a match at its start is walked forward and
                        // a match at its end in reverse, so the walk always heads inward from the
                        // endpoint it joined.
                        pId = matchPathsInfo[0];
                        indx = matchPathsInfo[1];
                        if (indx == 0)
                            travRevFlg = false;
                        else
                            travRevFlg = true;

                        int pIdpos = -1, pIdprevPos = -1;
                        if (matchPathsInfo[1] == 0)
                        {
                            pIdpos = matchPathsInfo[1];
                        }
                        else
                            pIdpos = matchPathsInfo[1] - 1;

                        // matchPathsInfo[2] is the matched path's waypoint next to the joined
                        // endpoint, one step inward.
                        pIdprevPos = matchPathsInfo[2];

                        indx = pIdpos;
                        // The straight gap between the old end and the joined endpoint counts
                        // toward dist. If dist falls inside the gap the point is placed on it,
                        // with the old path's last two waypoints and the new path's first two as
                        // control points; otherwise the while loop repeats on the new path from
                        // the joined endpoint.
                        indx2 += Vector3.Distance(reAssignCurrPos, new Vector3(pointPos[pId, pIdpos, 0], pointPos[pId, pIdpos, 1], pointPos[pId, pIdpos, 2]));
                        if (indx2 <= dist)
                            indx1 = indx2;
                        else
                        {
                            float rem_dist = dist - indx1;
                            Vector3 curr_indx_src = new Vector3(pointPos[pId, pIdpos, 0] - reAssignCurrPos.x, pointPos[pId, pIdpos, 1] - reAssignCurrPos.y, pointPos[pId, pIdpos, 2] - reAssignCurrPos.z);
                            curr_indx_src.Normalize();
                            Vector3 ReqPos = reAssignCurrPos + (curr_indx_src * rem_dist);
                            retArr[0] = ReqPos;
                            retArr[1] = reAssignPrevPos;
                            retArr[2] = reAssignCurrPos;
                            retArr[3] = new Vector3(pointPos[pId, pIdpos, 0], pointPos[pId, pIdpos, 1], pointPos[pId, pIdpos, 2]);
                            retArr[4] = new Vector3(pointPos[pId, pIdprevPos, 0], pointPos[pId, pIdprevPos, 1], pointPos[pId, pIdprevPos, 2]);

                            isPosFound = true;
                        }
                        #endregion
                    }
                    else
                    {

                        #region create new path

                        // No connecting path, so the last segment's direction is extended. indx1
                        // holds the whole length walked, making rem_dist the overshoot, and [3]
                        // and [4] are synthetic points one and two last-segment lengths further
                        // on. With prev (0,0,0), end (0,0,5), 20 walked and dist 23, ReqPos is
                        // (0,0,8), [3] is (0,0,10) and [4] is (0,0,15).
                        float rem_dist = dist - indx1;

                        Vector3 curr_indx_src = new Vector3(reAssignCurrPos.x - reAssignPrevPos.x, reAssignCurrPos.y - reAssignPrevPos.y, reAssignCurrPos.z - reAssignPrevPos.z);
                        curr_indx_src.Normalize();
                        Vector3 ReqPos = reAssignCurrPos + (curr_indx_src * rem_dist);
                        retArr[0] = ReqPos;
                        retArr[1] = reAssignPrevPos;
                        retArr[2] = reAssignCurrPos;
                        retArr[3] = reAssignCurrPos + (curr_indx_src * Vector3.Distance(reAssignPrevPos, reAssignCurrPos));
                        retArr[4] = retArr[3] + (curr_indx_src * Vector3.Distance(reAssignPrevPos, reAssignCurrPos));
                        isPosFound = true;

                        #endregion
                    }
                }
            }
            else
            {

                // Reverse walk: each segment runs from curIndx down to curIndx-1, so src is the
                // higher index and dest the lower, and the roles of start and end below are
                // mirrored from the forward branch.
                for (int curIndx = indx; curIndx - 1 >= 0; --curIndx)
                {
                    float curr_dist = Vector3.Distance(new Vector3(pointPos[pId, curIndx, 0], pointPos[pId, curIndx, 1], pointPos[pId, curIndx, 2]),
                                                      new Vector3(pointPos[pId, curIndx - 1, 0], pointPos[pId, curIndx - 1, 1], pointPos[pId, curIndx - 1, 2]));
                    indx2 += curr_dist;


                    // traverse untill you find the closest distance
                    if (indx2 <= dist)
                        indx1 = indx2;
                    else
                    {

                        float rem_dist = dist - indx1;
                        Vector3 src = new Vector3(pointPos[pId, curIndx, 0], pointPos[pId, curIndx, 1], pointPos[pId, curIndx, 2]);
                        Vector3 dest = new Vector3(pointPos[pId, curIndx - 1, 0], pointPos[pId, curIndx - 1, 1], pointPos[pId, curIndx - 1, 2]);

                        Vector3 curr_indx_src = new Vector3(dest.x - src.x, dest.y - src.y, dest.z - src.z);
                        curr_indx_src.Normalize();
                        Vector3 ReqPos = src + (curr_indx_src * rem_dist);
                        retArr[0] = ReqPos;

                        retArr[2] = src;
                        retArr[3] = dest;
                        // In reverse travel the point behind src is the next higher index; at the
                        // last waypoint a path joining this path's end supplies it, else a point
                        // is extrapolated behind src.
                        if ((curIndx + 1) < pointCount[pId])
                            retArr[1] = new Vector3(pointPos[pId, curIndx + 1, 0], pointPos[pId, curIndx + 1, 1], pointPos[pId, curIndx + 1, 2]);
                        else
                        {
                            matchPathsInfo = findPathBasedInput(pId, false, side);
                            int pos = -1;
                            if (matchPathsInfo[1] == 0)
                            {
                                pos = matchPathsInfo[1];
                            }
                            else
                                pos = matchPathsInfo[1] - 1;

                            if (matchPathsInfo[0] != -1)
                            {
                                retArr[1].x = pointPos[matchPathsInfo[0], pos, 0];
                                retArr[1].y = pointPos[matchPathsInfo[0], pos, 1];
                                retArr[1].z = pointPos[matchPathsInfo[0], pos, 2];
                            }
                            else
                                retArr[1] = src - (curr_indx_src * (rem_dist * 2));
                        }

                        // Ahead of dest is curIndx-2; at the start a path joining this path's
                        // start supplies it, else a point is extrapolated ahead of dest.
                        if ((curIndx - 2) >= 0)
                            retArr[4] = new Vector3(pointPos[pId, curIndx - 2, 0], pointPos[pId, curIndx - 2, 1], pointPos[pId, curIndx - 2, 2]);
                        else
                        {
                            matchPathsInfo = findPathBasedInput(pId, true, side);
                            int pos = -1;
                            if (matchPathsInfo[1] == 0)
                            {
                                pos = matchPathsInfo[1];
                            }
                            else
                                pos = matchPathsInfo[1] - 1;

                            if (matchPathsInfo[0] != -1)
                            {
                                retArr[4].x = pointPos[matchPathsInfo[0], pos, 0];
                                retArr[4].y = pointPos[matchPathsInfo[0], pos, 1];
                                retArr[4].z = pointPos[matchPathsInfo[0], pos, 2];
                            }
                            else
                                retArr[4] = dest + (curr_indx_src * (rem_dist * 2));
                        }

                        isPosFound = true;
                        break;
                    }
                }

                // reassigned call due to out of range
                if (!isPosFound)
                {
                    // dist lies beyond waypoint 0. Waypoints 0 and 1 give the outgoing heading
                    // from the start, and the connecting-path handling mirrors the forward branch,
                    // with the first segment's length as the synthetic spacing.
                    Vector3 reAssignCurrPos = Vector3.zero;
                    Vector3 reAssignPrevPos = Vector3.zero;

                    indx = 0;
                    reAssignCurrPos = new Vector3(pointPos[pId, indx, 0], pointPos[pId, indx, 1], pointPos[pId, indx, 2]);
                    // This reads indx+1, the waypoint after the path start.
                    reAssignPrevPos = new Vector3(pointPos[pId, indx + 1, 0], pointPos[pId, indx + 1, 1], pointPos[pId, indx + 1, 2]);

                    matchPathsInfo = findPathBasedInput(pId, true, side);
                    if (matchPathsInfo[0] != -1)
                    {
                        #region start finding pos on shared lane
                        pId = matchPathsInfo[0];
                        indx = matchPathsInfo[1];
                        if (indx == 0)
                            travRevFlg = false;
                        else
                            travRevFlg = true;

                        int pIdpos = -1, pIdprevPos = -1;
                        if (matchPathsInfo[1] == 0)
                        {
                            pIdpos = matchPathsInfo[1];
                        }
                        else
                            pIdpos = matchPathsInfo[1] - 1;

                        pIdprevPos = matchPathsInfo[2];

                        indx = pIdpos;
                        indx2 += Vector3.Distance(reAssignCurrPos, new Vector3(pointPos[pId, pIdpos, 0], pointPos[pId, pIdpos, 1], pointPos[pId, pIdpos, 2]));
                        if (indx2 <= dist)
                            indx1 = indx2;
                        else
                        {
                            float rem_dist = dist - indx1;
                            Vector3 curr_indx_src = new Vector3(pointPos[pId, pIdpos, 0] - reAssignCurrPos.x, pointPos[pId, pIdpos, 1] - reAssignCurrPos.y, pointPos[pId, pIdpos, 2] - reAssignCurrPos.z);
                            curr_indx_src.Normalize();
                            Vector3 ReqPos = reAssignCurrPos + (curr_indx_src * rem_dist);
                            retArr[0] = ReqPos;
                            retArr[1] = reAssignPrevPos;
                            retArr[2] = reAssignCurrPos;
                            retArr[3] = new Vector3(pointPos[pId, pIdpos, 0], pointPos[pId, pIdpos, 1], pointPos[pId, pIdpos, 2]);
                            retArr[4] = new Vector3(pointPos[pId, pIdprevPos, 0], pointPos[pId, pIdprevPos, 1], pointPos[pId, pIdprevPos, 2]);

                            isPosFound = true;
                        }
                        #endregion
                    }
                    else
                    {

                        #region create new path

                        float rem_dist = dist - indx1;

                        Vector3 curr_indx_src = new Vector3(reAssignCurrPos.x - reAssignPrevPos.x, reAssignCurrPos.y - reAssignPrevPos.y, reAssignCurrPos.z - reAssignPrevPos.z);
                        curr_indx_src.Normalize();
                        Vector3 ReqPos = reAssignCurrPos + (curr_indx_src * rem_dist);
                        retArr[0] = ReqPos;
                        retArr[1] = reAssignPrevPos;
                        retArr[2] = reAssignCurrPos;
                        retArr[3] = reAssignCurrPos + (curr_indx_src * Vector3.Distance(reAssignPrevPos, reAssignCurrPos));
                        retArr[4] = retArr[3] + (curr_indx_src * Vector3.Distance(reAssignPrevPos, reAssignCurrPos));
                        isPosFound = true;

                        #endregion
                    }
                }
            }
        }

        // The while loop ends only once a position is set; each pass that leaves isPosFound false
        // has first switched onto a connecting path.
        return retArr;
    }

    // input help graphical axix coordinates convertion to overlay canvas position due to difference in this two types
    public Vector3 DeviceCoordinatesToGraphCoordinates(Vector3 deviceCoorinates, float devicewidth, float deviceHeight)
    {
        // first convert device x-coordinate to equivalent graph coordinate
        float fequaDevicex = (2.0f * deviceCoorinates.x) / devicewidth;
        // Maps a pixel coordinate in 0..devicewidth to -1..1, so 0 gives -1, half the width gives
        // 0 and the full width gives 1; for a width of 1920, x = 480 gives 2*480/1920 - 1 = -0.5.
        // y uses deviceHeight the same way, and z is set to 0.
        fequaDevicex = -1.0f + fequaDevicex;

        float fequaDevicey = (2.0f * deviceCoorinates.y) / deviceHeight;
        fequaDevicey = -1.0f + fequaDevicey;

        return new Vector3(fequaDevicex, fequaDevicey, 0.0f);
    }
}
