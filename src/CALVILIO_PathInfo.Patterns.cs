/*
 * Finds positions a set distance along a network of point paths stored in pointPos and pointCount,
 * crossing to a connected path through findPathBasedInput when a path runs out. Each position
 * comes back with the four surrounding points that serve as Catmull-Rom control points. The same
 * partial class also reads per-state animation speed tables, looks up object records in
 * CALVILIO_FileReading.data and picks pattern ids. It also turns the rows of
 * nPatternPlacementDetails into object and trap entries along the paths. The two path walkers read
 * only pointPos, pointCount and findPathBasedInput, while pattern placement calls
 * getDynamicObjDatasBasedonObjIndex, findPos, findRotation and patternBasedOffsetSel for each
 * pattern cell.
 */
using System.Globalization;
using UnityEngine;
using System.IO;

public partial class CALVILIO_PathInfo {

	//Find new Position after the given distance
	//With the help of Start Position ID and Path Id.
	//Start position ID is synonyms to start position index.
	public Vector3[] TarPosFindngfrKickThrowObjBasedDist(int curPathID, int StartingPosID, float GivenDistance, bool TraverseReverse, int side)
	{
		// Any side other than 1 or 2 is passed on to findPathBasedInput as 0.
		if(side != 1 && side != 2)
		{
			side = 0;
		}

		int nPathID  = curPathID;
		int nIndex = StartingPosID;
		float DistanceAlngingPath = GivenDistance;
		bool bTraverseReverse = TraverseReverse;

		Vector3[] Points = new Vector3[5];

		int[] _ret = new int[6];

		bool bStop = false;

		// curDis is the walked length up to the start of the current segment and TotalDistance the
		// length up to its end; the target lies where their gap covers GivenDistance.
		float curDis = 0;
		float TotalDistance = 0;

		Vector3 curPos = Vector3.zero;
		Vector3 prevPos = Vector3.zero;

		// Each pass walks what is left of the current path and ends at the target, or at a path
		// end where it may switch nPathID, nIndex and direction and loop again.
		while(!bStop)
		{
			//Traverse path - anticlockwise
			if(!bTraverseReverse)
			{
				// Segment j to j+1 needs j+1 to be a valid index, so starting at the last point
				// runs no segments.
				for (int j = nIndex; (j + 1) < pointCount[nPathID]; j++)
				{
					float distFrLine = Vector3.Distance(new Vector3(pointPos[nPathID, j, 0], pointPos[nPathID, j, 1], pointPos[nPathID, j, 2]), new Vector3(pointPos[nPathID, j + 1, 0], pointPos[nPathID, j + 1, 1], pointPos[nPathID, j + 1, 2]));
					TotalDistance += distFrLine;

					curPos = new Vector3(pointPos[nPathID, j + 1, 0], pointPos[nPathID, j + 1, 1], pointPos[nPathID, j + 1, 2]);
					prevPos = new Vector3(pointPos[nPathID, j, 0], pointPos[nPathID, j, 1], pointPos[nPathID, j, 2]);

					// Example: with segment lengths 3 then 4 and GivenDistance 5, the first
					// segment leaves curDis 3; the second reaches 7, so finalData is 5 - 3 = 2 and
					// the target lies 2 units past point j.
					if (TotalDistance < DistanceAlngingPath)
					{
						curDis = TotalDistance;
					}
					else
					{
						float finalData = DistanceAlngingPath - curDis;

						Vector3 StartPt = new Vector3(pointPos[nPathID, j, 0], pointPos[nPathID, j, 1], pointPos[nPathID, j, 2]);
						Vector3 EndPt = new Vector3(pointPos[nPathID, j + 1, 0], pointPos[nPathID, j + 1, 1], pointPos[nPathID, j + 1, 2]);

						Vector3 StrToEndPt = new Vector3(EndPt.x - StartPt.x, EndPt.y - StartPt.y, EndPt.z - StartPt.z);
						StrToEndPt.Normalize();

						Vector3 vec3Val = StartPt + (StrToEndPt * finalData);
						Points[0] = vec3Val;
						Points[2] = StartPt;
						Points[3] = EndPt;

						// Point j-1 comes before the segment; at j == 0 it comes from the path
						// joined at this path's start, or else it is mirrored back from StartPt by
						// twice finalData.
						if ((j - 1) >= 0)
						{
							Points[1] = new Vector3(pointPos[nPathID, j - 1, 0], pointPos[nPathID, j - 1, 1], pointPos[nPathID, j - 1, 2]);
						}
						else
						{
							_ret = findPathBasedInput(nPathID, true, side);

							if (_ret[0] != -1)
							{
								int point = -1;

								// A zero _ret[1] marks an entry at index 0; any other value is
								// used as one past the entry index, so the point read is _ret[1] -
								// 1.
								if(_ret[1] == 0)
								{
									point = _ret[1];
								}
								else
								{
									point = _ret[1] - 1;
								}

								Points[1].x = pointPos[_ret[0], point, 0];
								Points[1].y = pointPos[_ret[0], point, 1];
								Points[1].z = pointPos[_ret[0], point, 2];

							}
							else
							{
								Points[1] = StartPt - (StrToEndPt * (finalData * 2.0f));
							}
						}

						// The point after EndPt comes from the connection at the path's far end
						// when j+2 is out of range, or else it is extrapolated forward.
						if ((j + 2) < pointCount[nPathID])
						{
							Points[4] = new Vector3(pointPos[nPathID, j + 2, 0], pointPos[nPathID, j + 2, 1], pointPos[nPathID, j + 2, 2]);
						}
						else
						{
							_ret = findPathBasedInput(nPathID, false, side);

							if (_ret[0] != -1)
							{
								int point = -1;

								if (_ret[1] == 0)
								{
									point = _ret[1];
								}
								else
								{
									point = _ret[1] - 1;
								}

								Points[4].x = pointPos[_ret[0], point, 0];
								Points[4].y = pointPos[_ret[0], point, 1];
								Points[4].z = pointPos[_ret[0], point, 2];

							}
							else
							{
								Points[4] = EndPt + (StrToEndPt * (finalData * 2.0f));
							}
						}
						bStop = true;
						break;
					}

				}

				// Reached only when the for loop ran out of points first; curPos and prevPos then
				// hold the last segment walked.
				if (!bStop)
				{
					//findPathBasedInput => Will give the merge/diverge path Id and position Id .
					_ret = findPathBasedInput(nPathID, false, side);

					//_ret[0] => Available alternate path ID in main path
					//_ret[1] => Available exit point from main path
					//_ret[2] => Available alternate path's main path exit point from alternate path

					//if alternate path available
					if (_ret[0] != -1)
					{
						nPathID = _ret[0];
						nIndex = _ret[1];

						// An entry at index 0 walks the new path forward, and an entry at its
						// other end walks it backward.
						if (nIndex == 0)
						{
							bTraverseReverse = false;
						}
						else
						{
							bTraverseReverse = true;
						}

						int ret1 = -1;
						int ret2 = -1;

						if (_ret[1] == 0)
						{
							ret1 = _ret[1];
						}
						else
						{
							ret1 = _ret[1] - 1;
						}

						if (_ret[1] == 0)
						{
							ret2 = _ret[2];
						}
						else
						{
							ret2 = _ret[2];
						}

						// nIndex becomes the entry point's real index, which is where the next
						// pass starts walking.
						nIndex = ret1;

						// The gap between the old path's last point and the new entry point counts
						// as distance too, so the target can land on this bridge.
						TotalDistance += Vector3.Distance(curPos, new Vector3(pointPos[nPathID, ret1, 0], pointPos[nPathID, ret1, 1], pointPos[nPathID, ret1, 2]));

						if (TotalDistance < DistanceAlngingPath)
						{
							curDis = TotalDistance;
						}
						else
						{
							// The target is on the bridge: interpolate from curPos toward the
							// entry point, with the old segment behind it and point _ret[2] of the
							// new path ahead.
							float finalData = DistanceAlngingPath - curDis;

							Vector3 StrToEndPt = new Vector3(pointPos[nPathID, ret1, 0] - curPos.x, pointPos[nPathID, ret1, 1] - curPos.y, pointPos[nPathID, ret1, 2] - curPos.z);
							StrToEndPt.Normalize();

							Points[0] = curPos + (StrToEndPt * finalData);
							Points[1] = prevPos;
							Points[2] = curPos;
							Points[3] = new Vector3(pointPos[nPathID, ret1, 0], pointPos[nPathID, ret1, 1], pointPos[nPathID, ret1, 2]);
							Points[4] = new Vector3(pointPos[nPathID, ret2, 0], pointPos[nPathID, ret2, 1], pointPos[nPathID, ret2, 2]);

							bStop = true;
						}
					}
					//if alternate path Not available.
					else
					{
						// With no connection, the target is projected past curPos along the last
						// segment by the distance still missing (for example, 3 when 7 of 10 was
						// walked), and [3] and [4] follow one segment length apart.
						float finalData = DistanceAlngingPath - curDis;

						Vector3 StrToEndPt = new Vector3(curPos.x - prevPos.x, curPos.y - prevPos.y, curPos.z - prevPos.z);
						StrToEndPt.Normalize();

						Points[0] = curPos + (StrToEndPt * finalData);
						Points[1] = prevPos;
						Points[2] = curPos;
						//Extending the present path for returning contineous  path id.
						Points[3] = curPos + (StrToEndPt * Vector3.Distance(prevPos, curPos));
						Points[4] = Points[3] + (StrToEndPt * Vector3.Distance(prevPos, curPos));

						bStop = true;
					}
				}
			}
			//Traverse path - clockwise
			else
			{
				// The reverse walk mirrors the forward one: segment j to j-1, with prevPos the
				// higher index and curPos the lower.
				for (int j = nIndex; (j - 1) >= 0; j--)
				{
					float distFrLine = Vector3.Distance(new Vector3(pointPos[nPathID, j, 0], pointPos[nPathID, j, 1], pointPos[nPathID, j, 2]), new Vector3(pointPos[nPathID, j - 1, 0], pointPos[nPathID, j - 1, 1], pointPos[nPathID, j - 1, 2]));
					TotalDistance += distFrLine;

					curPos = new Vector3(pointPos[nPathID, j - 1, 0], pointPos[nPathID, j - 1, 1], pointPos[nPathID, j - 1, 2]);
					prevPos = new Vector3(pointPos[nPathID, j, 0], pointPos[nPathID, j, 1], pointPos[nPathID, j, 2]);

					if (TotalDistance < DistanceAlngingPath)
					{
						curDis = TotalDistance;
					}
					else
					{
						float finalData = DistanceAlngingPath - curDis;

						Vector3 StartPt = new Vector3(pointPos[nPathID, j, 0], pointPos[nPathID, j, 1], pointPos[nPathID, j, 2]);
						Vector3 EndPt = new Vector3(pointPos[nPathID, j -1, 0], pointPos[nPathID, j - 1, 1], pointPos[nPathID, j - 1, 2]);

						Vector3 StrToEndPt = new Vector3(EndPt.x - StartPt.x, EndPt.y - StartPt.y, EndPt.z - StartPt.z);
						StrToEndPt.Normalize();

						Vector3 vec3Val = StartPt + (StrToEndPt * finalData);
						Points[0] = vec3Val;
						Points[2] = StartPt;
						Points[3] = EndPt;

						// In reverse, the point before StartPt is j+1, so at the path's last index
						// it comes from the far-end connection.
						if ((j + 1) < pointCount[nPathID])
						{
							Points[1] = new Vector3(pointPos[nPathID, j + 1, 0], pointPos[nPathID, j + 1, 1], pointPos[nPathID, j + 1, 2]);
						}
						else
						{
							_ret = findPathBasedInput(nPathID, false, side);

							// finalRet is worked out before _ret[0] is checked, but it is read
							// only when a connection was found.
							int finalRet = -1;

							if (_ret[1] == 0)
							{
								finalRet = _ret[1];
							}
							else
							{
								finalRet = _ret[1] - 1;
							}

							if (_ret[0] != -1)
							{
								Points[1].x = pointPos[_ret[0], finalRet, 0];
								Points[1].y = pointPos[_ret[0], finalRet, 1];
								Points[1].z = pointPos[_ret[0], finalRet, 2];
							}
							else
							{
								Points[1] = StartPt - (StrToEndPt * (finalData * 2.0f));
							}
						}

						// The point after EndPt is j-2; near the path start it comes from the
						// start connection or is extrapolated.
						if ((j - 2) >= 0)
						{
							Points[4] = new Vector3(pointPos[nPathID, j - 2, 0], pointPos[nPathID, j - 2, 1], pointPos[nPathID, j - 2, 2]);
						}
						else
						{
							_ret = findPathBasedInput(nPathID, true, side);

							int finalRet = -1;

							if (_ret[1] == 0)
							{
								finalRet = _ret[1];
							}
							else
							{
								finalRet = _ret[1] - 1;
							}

							if (_ret[0] != -1)
							{
								Points[4].x = pointPos[_ret[0], finalRet, 0];
								Points[4].y = pointPos[_ret[0], finalRet, 1];
								Points[4].z = pointPos[_ret[0], finalRet, 2];
							}
							else
							{
								Points[4] = EndPt + (StrToEndPt * (finalData * 2.0f));
							}
						}
						bStop = true;
						break;
					}

				}

				// The walk ran past index 0, so the connection at the path's start decides where
				// to go on.
				if (!bStop)
				{
					//findPathBasedInput => Will give the merge/diverge path Id and position Id .
					_ret = findPathBasedInput(nPathID, true, side);

					//_ret[0] => Available alternate path ID in main path
					//_ret[1] => Available exit point from main path
					//_ret[2] => Available alternate path's main path exit point from alternate path

					//if alternate path available
					if (_ret[0] != -1)
					{
						nPathID = _ret[0];
						nIndex = _ret[1];

						if (nIndex == 0)
						{
							bTraverseReverse = false;
						}
						else
						{
							bTraverseReverse = true;
						}

						int ret1 = -1;
						int ret2 = -1;

						if (_ret[1] == 0)
						{
							ret1 = _ret[1];
						}
						else
						{
							ret1 = _ret[1] - 1;
						}

						if (_ret[1] == 0)
						{
							ret2 = _ret[2];
						}
						else
						{
							ret2 = _ret[2];
						}

						nIndex = ret1;

						TotalDistance += Vector3.Distance(curPos, new Vector3(pointPos[nPathID, ret1, 0], pointPos[nPathID, ret1, 1], pointPos[nPathID, ret1, 2]));

						if (TotalDistance < DistanceAlngingPath)
						{
							curDis = TotalDistance;
						}
						else
						{
							float finalData = DistanceAlngingPath - curDis;

							Vector3 StrToEndPt = new Vector3(pointPos[nPathID, ret1, 0] - curPos.x, pointPos[nPathID, ret1, 1] - curPos.y, pointPos[nPathID, ret1, 2] - curPos.z);
							StrToEndPt.Normalize();

							Points[0] = curPos + (StrToEndPt * finalData);
							Points[1] = prevPos;
							Points[2] = curPos;
							Points[3] = new Vector3(pointPos[nPathID, ret1, 0], pointPos[nPathID, ret1, 1], pointPos[nPathID, ret1, 2]);
							Points[4] = new Vector3(pointPos[nPathID, ret2, 0], pointPos[nPathID, ret2, 1], pointPos[nPathID, ret2, 2]);

							bStop = true;
						}
					}
					//if alternate path Not available.
					else
					{
						// Same projection as the forward case, along the direction of the last
						// reverse segment walked.
						float finalData = DistanceAlngingPath - curDis;

						Vector3 StrToEndPt = new Vector3(curPos.x - prevPos.x, curPos.y - prevPos.y, curPos.z - prevPos.z);
						StrToEndPt.Normalize();

						Points[0] = curPos + (StrToEndPt * finalData);
						Points[1] = prevPos;
						Points[2] = curPos;
						//Extending the present path for returning contineous  path id.
						Points[3] = curPos + (StrToEndPt * Vector3.Distance(prevPos, curPos));
						Points[4] = Points[3] + (StrToEndPt * Vector3.Distance(prevPos, curPos));

						bStop = true;
					}
				}
			}
		}
		// Every stopping branch fills all five entries before bStop ends the loop.
		return Points;
	}

	//Find given PathID and given StartPointID's
	//Corresponded Coordinates
	public Vector3[] findPos_FrmGivenDatas(int given_PathID, int given_StartPointID, float given_DistFrmStartPoint, bool given_TraverseReverse, ref bool bMovingBtwPaths, int given_direction = 0)
	{
		if(given_direction != 1 && given_direction != 2)
        {
			given_direction = 0;
        }

		Vector3[] Points = new Vector3[5];

		//local variable assignment
		int nPathID = given_PathID;
		int nIndex = given_StartPointID;
		float DistanceAlngingPath = Mathf.Abs(given_DistFrmStartPoint);
		bool bTraverseReverse = given_TraverseReverse;

		int nTotalPoints = 0;

		// Going forward, nIndex is the segment's start point and nTotalPoints stays nIndex + 1. In
		// reverse, nIndex is one past the start point (the segment runs nIndex-1 to nIndex-2) and
		// nTotalPoints stays pointCount - nIndex + 1. Both reach pointCount when no segment is
		// left.
		if (!bTraverseReverse)
		{
			nTotalPoints = nIndex + 1;  //one added make me reach to last point only...
		}
		else
		{
			// Example: walking 5 points in reverse from nIndex 5 gives nTotalPoints 1; each step
			// lowers nIndex and raises nTotalPoints, and at nIndex 1 it reaches 5, which ends the
			// path.
			nTotalPoints = (pointCount[nPathID] - nIndex) + 1;
		}


		bool bStop = false;

		float curDis = 0;
		float TotalDistance = 0;

		// bMovBtwPaths marks that the current segment is the hop from this path's end to the
		// connected entry point, or a segment extrapolated past the end.
		bool bMovBtwPaths = false;

		Vector3 pos = Vector3.zero;
		Vector3 pos1 = Vector3.zero;
		Vector3 pos2 = Vector3.zero;
		Vector3 pos3 = Vector3.zero;
		Vector3 pos4 = Vector3.zero;

		int[] returnInt = new int[6];

		while (!bStop)
		{
			// At the end of a path, the first pass builds the hop segment and the next pass
			// switches onto the connected path.
			if (pointCount[nPathID] <= nTotalPoints)
			{
				if (bMovBtwPaths)
				{
					// Switching clears bMovBtwPaths, so the normal step below walks the new path's
					// first segment in this same pass; with no connection it stays true and the
					// same hop segment is measured again.
					returnInt = findPathBasedInput(nPathID, bTraverseReverse, given_direction);

					if(returnInt[0] != -1)
					{
						bMovBtwPaths = false;
						nPathID = returnInt[0];
						nIndex = returnInt[1];

						if (returnInt[1] == 0)
						{
							bTraverseReverse = false;
							// A forward entry is at index 0; a reverse entry keeps returnInt[1] as
							// it is, because a reverse nIndex is one past the point.
							nTotalPoints = nIndex + 1;
						}
						else
						{
							bTraverseReverse = true;
							nTotalPoints = (pointCount[nPathID] - nIndex) + 1;
						}
					}
				}
				else
				{
					bMovBtwPaths = true;

					// pos is the path end just left and pos2 the point before it in walking order.
					if (!bTraverseReverse)
					{
						pos = new Vector3(pointPos[nPathID, nIndex, 0], pointPos[nPathID, nIndex, 1], pointPos[nPathID, nIndex, 2]);
						pos2 = new Vector3(pointPos[nPathID, nIndex - 1, 0], pointPos[nPathID, nIndex - 1, 1], pointPos[nPathID, nIndex - 1, 2]);
					}
					else
					{
						pos = new Vector3(pointPos[nPathID, 0, 0], pointPos[nPathID, 0, 1], pointPos[nPathID, 0, 2]);
						pos2 = new Vector3(pointPos[nPathID, 1, 0], pointPos[nPathID, 1, 1], pointPos[nPathID, 1, 2]);
					}

					returnInt = findPathBasedInput(nPathID, bTraverseReverse, given_direction);

					//To Find Exit Paths BasedUpon Exit Points .
					if (returnInt[0] != -1)
					{
						int ret1 = -1;
						int ret2 = -1;

						// pos1 is the connected path's entry point and pos3 the next point into
						// it: index 1 for an entry at the start, returnInt[1] - 2 for an entry at
						// the end.
						if (returnInt[1] == 0)
						{
							ret1 = returnInt[1];
							ret2 = returnInt[1] + 1;
						}
						else
						{
							ret1 = returnInt[1] - 1;
							ret2 = returnInt[1] - 2;
						}

						pos1 = new Vector3(pointPos[returnInt[0], ret1, 0], pointPos[returnInt[0], ret1, 1], pointPos[returnInt[0], ret1, 2]);
						pos3 = new Vector3(pointPos[returnInt[0], ret2, 0], pointPos[returnInt[0], ret2, 1], pointPos[returnInt[0], ret2, 2]);
					}

					//If Matching Point Is Not Found , We Need To Extend This Last Line From
					//To Previous Line To The Path Entered Now .
					else
					{
						// Example: pos2 (0,0,0) and pos (0,0,4) extend the hop to pos1 (0,0,8) and
						// pos3 (0,0,12).
						float xVal = pos.x - pos2.x;
						float yVal = pos.y - pos2.y;
						float zVal = pos.z - pos2.z;
						Vector3 vec3Val = new Vector3(xVal, yVal, zVal);
						vec3Val.Normalize();
						float distFrLine = Vector3.Distance(pos, pos2);
						pos1 = pos + (vec3Val * distFrLine);
						pos3 = pos + (vec3Val * distFrLine * 2.0f);
					}
				}
			}

			// Normal step: load the next segment and its neighbours, then advance nIndex and
			// nTotalPoints.
			if (!bMovBtwPaths)
			{
				if (!bTraverseReverse)
				{
					pos.x = pointPos[nPathID, nIndex, 0];
					pos.y = pointPos[nPathID, nIndex, 1];
					pos.z = pointPos[nPathID, nIndex, 2];

					pos1.x = pointPos[nPathID, nIndex + 1, 0];
					pos1.y = pointPos[nPathID, nIndex + 1, 1];
					pos1.z = pointPos[nPathID, nIndex + 1, 2];

					//TO FIND THE PATH ORIGINS POSITION 
					//IN ORDER TO DRAW THE 4 POINT CATMULL ROM CURVE
					if (nIndex == 0)
					{
						// These neighbour lookups pass 0 as the side, not given_direction.
						returnInt = findPathBasedInput(nPathID, true, 0);

						if (returnInt[0] != -1)
						{
							int point = -1;

							if (returnInt[1] == 0)
							{
								point = returnInt[1];
							}
							else
							{
								point = returnInt[1] - 1;
							}

							pos2.x = pointPos[returnInt[0], point, 0];
							pos2.y = pointPos[returnInt[0], point, 1];
							pos2.z = pointPos[returnInt[0], point, 2];
						}
						else
						{
							float xVal = pos1.x - pos.x;
							float yVal = pos1.y - pos.y;
							float zVal = pos1.z - pos.z;
							Vector3 vec3Val = new Vector3(xVal, yVal, zVal);
							vec3Val.Normalize();
							float distFrLine = Vector3.Distance(pos, pos1);

							pos2 = pos - (vec3Val * distFrLine);
						}

						pos3.x = pointPos[nPathID, nIndex + 2, 0];
						pos3.y = pointPos[nPathID, nIndex + 2, 1];
						pos3.z = pointPos[nPathID, nIndex + 2, 2];
					}
					else
					{
						pos2.x = pointPos[nPathID, (nIndex - 1), 0];
						pos2.y = pointPos[nPathID, (nIndex - 1), 1];
						pos2.z = pointPos[nPathID, (nIndex - 1), 2];

						// Point nIndex+2 follows the segment when it exists; otherwise it comes
						// from the far-end connection, or one segment length past pos1.
						if ((nIndex + 2) < pointCount[nPathID])
						{
							pos3.x = pointPos[nPathID, nIndex + 2, 0];
							pos3.y = pointPos[nPathID, nIndex + 2, 1];
							pos3.z = pointPos[nPathID, nIndex + 2, 2];
						}
						else
						{
							returnInt = findPathBasedInput(nPathID, false, 0);

							if (returnInt[0] != -1)
							{
								int point = -1;

								if (returnInt[1] == 0)
								{
									point = returnInt[1];
								}
								else
								{
									point = returnInt[1] - 1;
								}

								pos3.x = pointPos[returnInt[0], point, 0];
								pos3.y = pointPos[returnInt[0], point, 1];
								pos3.z = pointPos[returnInt[0], point, 2];
							}
							else
							{
								float xVal = pos1.x - pos.x;
								float yVal = pos1.y - pos.y;
								float zVal = pos1.z - pos.z;
								Vector3 vec3Val = new Vector3(xVal, yVal, zVal);
								vec3Val.Normalize();
								float distFrLine = Vector3.Distance(pos, pos1);

								pos3 = pos1 + (vec3Val * distFrLine);
							}
						}
					}			

						nIndex = nIndex + 1; //one added to reach the last point only 
						nTotalPoints = nTotalPoints + 1; // one added to reach the last point only
				}
				else
				{
					pos.x = pointPos[nPathID, nIndex - 1, 0];
					pos.y = pointPos[nPathID, nIndex - 1, 1];
					pos.z = pointPos[nPathID, nIndex - 1, 2];

					pos1.x = pointPos[nPathID, nIndex - 2, 0];
					pos1.y = pointPos[nPathID, nIndex - 2, 1];
					pos1.z = pointPos[nPathID, nIndex - 2, 2];

					//TO FIND THE PATH ORIGINS POSITION 
					//IN ORDER TO DRAW THE 4 POINT CATMULL ROM CURVE
					if (pointCount[nPathID] == nIndex)
					{
						returnInt = findPathBasedInput(nPathID, false, 0);

						if (returnInt[0] != -1)
						{
							int point = -1;

							if (returnInt[1] == 0)
							{
								point = returnInt[1];
							}
							else
							{
								point = returnInt[1] - 1;
							}

							pos2.x = pointPos[returnInt[0], point, 0];
							pos2.y = pointPos[returnInt[0], point, 1];
							pos2.z = pointPos[returnInt[0], point, 2];
						}
						else
						{
							float xVal = pos1.x - pos.x;
							float yVal = pos1.y - pos.y;
							float zVal = pos1.z - pos.z;
							Vector3 vec3Val = new Vector3(xVal, yVal, zVal);
							vec3Val.Normalize();
							float distFrLine = Vector3.Distance(pos, pos1);

							pos2 = pos - (vec3Val * distFrLine);
						}

						pos3.x = pointPos[nPathID, nIndex - 3, 0];
						pos3.y = pointPos[nPathID, nIndex - 3, 1];
						pos3.z = pointPos[nPathID, nIndex - 3, 2];
					}
					else
					{
						pos2.x = pointPos[nPathID, nIndex, 0];
						pos2.y = pointPos[nPathID, nIndex, 1];
						pos2.z = pointPos[nPathID, nIndex, 2];

						// Point nIndex-3 is used only while its index is above 0; otherwise the
						// start connection supplies it, or pos1 extended by twice the segment
						// length.
						if ((nIndex - 3) > 0)
						{
							pos3.x = pointPos[nPathID, nIndex - 3, 0];
							pos3.y = pointPos[nPathID, nIndex - 3, 1];
							pos3.z = pointPos[nPathID, nIndex - 3, 2];
						}
						else
						{
							returnInt = findPathBasedInput(nPathID, true, 0);

							if (returnInt[0] != -1)
							{
								int point = -1;

								if (returnInt[1] == 0)
								{
									point = returnInt[1];
								}
								else
								{
									point = returnInt[1] - 1;
								}

								pos3.x = pointPos[returnInt[0], point, 0];
								pos3.y = pointPos[returnInt[0], point, 1];
								pos3.z = pointPos[returnInt[0], point, 2];
							}
							else
							{
								float xVal = pos1.x - pos.x;
								float yVal = pos1.y - pos.y;
								float zVal = pos1.z - pos.z;
								Vector3 vec3Val = new Vector3(xVal, yVal, zVal);
								vec3Val.Normalize();
								float distFrLine = Vector3.Distance(pos, pos1);

								pos3 = pos1 + (vec3Val * distFrLine * 2.0f);
							}
						}
					}

					nTotalPoints = nTotalPoints + 1; // one added to reach the last point only
					nIndex = nIndex - 1;
				}
			}

				// This runs for normal steps and hop segments alike, so a hop's length adds to the
				// walked distance.
				float distanceAlongLine = Vector3.Distance(pos, pos1);
				TotalDistance += distanceAlongLine;

				// With <=, an exact match moves on, and the next segment then puts the target at
				// its own start (finalDistance 0).
				if (TotalDistance <= DistanceAlngingPath)
				{
					curDis = TotalDistance;
				}
				else
				{
					// Example: curDis 6, target 8 and a segment from (0,0,6) to (0,0,10) give the
					// target (0,0,8).
					float finalDistance = DistanceAlngingPath - curDis;

					float xVal = pos1.x - pos.x;
					float yVal = pos1.y - pos.y;
					float zVal = pos1.z - pos.z;
					Vector3 vec3Val = new Vector3(xVal, yVal, zVal);
					vec3Val.Normalize();

					pos4 = pos + (vec3Val * finalDistance);
					Points[0] = pos4;
					bStop = true;
				}
		}
		// The control points come from the last segment examined; Points[0] is written only in the
		// stopping branch.
		Points[1] = pos2;
		Points[2] = pos;
		Points[3] = pos1;
		Points[4] = pos3;
		bMovingBtwPaths = bMovBtwPaths;
		return Points;
	}

	/// <summary>
	/// Maps a normalized time to one of ten speed samples, stored as a '~'-separated string for
	/// each animation state. Example: 0.46 becomes round(4.6) = 5 and then index 4; 1.0 or more
	/// gives index 9; 0.04 or less gives index 0.
	/// </summary>
	public float GetAnimSpeedBasedNormalizeTime(int HumanAnimationState, float fNorTime)
	{
		if (fNorTime > 1.0f)
		{
			fNorTime = 1.0f;
		}
		fNorTime = Mathf.Round(fNorTime * 10);
		fNorTime--;

		if (fNorTime < 0.0f)
		{
			fNorTime = 0.0f;
		}

		float[] AnimSpeedAcNorTime = new float[10];
		// A state with no speed string falls back to state 0's string.
		if(AnimationCurvesSpeed[HumanAnimationState] == null)
        {
			HumanAnimationState = 0;
        }
		string str = AnimationCurvesSpeed[HumanAnimationState];
		string[] animdatas = str.Split('~');

		// Only the first ten fields are parsed, using the invariant culture so '.' is the decimal
		// separator; the string needs at least ten fields.
		for (int i = 0; i < 10; i++)
		{
			AnimSpeedAcNorTime[i] = float.Parse(animdatas[i], CultureInfo.InvariantCulture);
		}
		return AnimSpeedAcNorTime[(int)fNorTime];
	}

	/// <summary>
	/// Returns the raw '~'-separated record whose second field equals index, searching the
	/// moving-object block first and then the block after the static objects.
	/// </summary>
	private string getDynamicObjDatasBasedonObjIndex(int index)
	{
		string str = "null";
		string[] input;
		int code = 0;
		// The first range spans nNoOfMovingObj records ending just before the last nNoOfSplPowers
		// records; for example, nobjLen 100 with 10 moving objects and 5 special powers scans 85
		// to 94.
		for (int i = CALVILIO_FileReading.nobjLen - CALVILIO_Constants.nNoOfMovingObj - CALVILIO_Constants.nNoOfSplPowers; i < CALVILIO_FileReading.nobjLen - CALVILIO_Constants.nNoOfSplPowers; i++)
		{
			str = CALVILIO_FileReading.data[i];
			input = str.Split('~');
			code = int.Parse(input[1]);
			if (code == index)
			{
				return str;
			}
		}

		// The second range starts after the static objects and stops before the moving, energy and
		// special-power records at the end.
		for (int i = pObj.staticObj_TotalDetails.Count; i < CALVILIO_FileReading.nobjLen - (CALVILIO_Constants.nNoOfMovingObj + CALVILIO_Constants.nNoOfEnergyItems + CALVILIO_Constants.nNoOfSplPowers); i++)
        {
			str = CALVILIO_FileReading.data[i];
			input = str.Split('~');
			code = int.Parse(input[1]);

			if (code == index)
			{
				return str;
			}
		}

		// With no match, this is the last record read, or the literal "null" when both ranges were
		// empty.
		return str;
	}

	/// <summary>
	/// In game mode 1 after more than five retries, only listed indices are drawn (two more once
	/// retries pass ten), with no placement check. Otherwise a random pattern is drawn again up to
	/// ten times while isSelectedPatternCanPlace rejects it, and the last draw is returned even if
	/// still rejected.
	/// </summary>
	int patternIDselectionMethod(int difficulty, int pathid)
    {
		int random = 0;

		if(CALVILIO_GameView.pHero.nGameMode == 1 && CALVILIO_GameView.pHero.pMissionData.nRetryCount > 5)
        {
			if (CALVILIO_GameView.pHero.pMissionData.nRetryCount > 10)
			{
				int[] tempEasyPatternDataSelection = { 0, 1, 3, 6, 10 };
				random = tempEasyPatternDataSelection[CALVILIO_GameView.RandomValueGen_Obj(0, tempEasyPatternDataSelection.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo")];
			}
			else
			{
				int[] tempEasyPatternDataSelection = { 0, 1, 3 };
				random = tempEasyPatternDataSelection[CALVILIO_GameView.RandomValueGen_Obj(0, tempEasyPatternDataSelection.Length, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo")];
			}
        }
		else
        {
			random = CALVILIO_GameView.RandomValueGen_Obj(0, pCALVILIO_PatternDataLoading.nTotalPatternCount, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
			for (int i = 0; (!isSelectedPatternCanPlace(pathid, random)) && (i < 10); i++)
			{
				random = CALVILIO_GameView.RandomValueGen_Obj(0, pCALVILIO_PatternDataLoading.nTotalPatternCount, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_ObjInfo, "sysRandomWithSeed_ObjInfo");
			}
		}
		return random;
    }

	//pattern Based objects placement
	public void patternBasedDynamicObjPlacement()
	{
		Vector3 posTemp = Vector3.zero;
		Vector3 posTemp1 = Vector3.zero;
		bool bFlag = false;
		bool bFlag1 = false;
		bool bFlag2 = false;

		// bFlag allows the special bomb (502) in game mode 0, in mission type 2, or in mission
		// type 1 with inner item type 0.
		if ((CALVILIO_GameView.pHero.nGameMode == 1 && CALVILIO_GameView.pHero.pMissionData.nMissionType == 2) || (CALVILIO_GameView.pHero.nGameMode == 1 && CALVILIO_GameView.pHero.pMissionData.nMissionType == 1 && CALVILIO_GameView.pHero.pMissionData.nChallengesInnerItemType == 0) || (CALVILIO_GameView.pHero.nGameMode == 0))
		{
			bFlag = true;
		}
		else
		{
			bFlag = false;
		}

		// bFlag1 allows the special gold (700) under the same conditions, but with inner item type
		// 1.
		if ((CALVILIO_GameView.pHero.nGameMode == 1 && CALVILIO_GameView.pHero.pMissionData.nMissionType == 2) || (CALVILIO_GameView.pHero.nGameMode == 1 && CALVILIO_GameView.pHero.pMissionData.nMissionType == 1 && CALVILIO_GameView.pHero.pMissionData.nChallengesInnerItemType == 1) || (CALVILIO_GameView.pHero.nGameMode == 0))
		{
			bFlag1 = true;
		}
		else
		{
			bFlag1 = false;
		}

		if(CALVILIO_GameView.pHero.nGameMode == 1)
        {
			//If guard, zero power add button, extra achievement button or extra time button is present then don't add the jail stop and respawn jail sign.
			if(CALVILIO_GameView.pHero.pMissionData.nMissionType == 0 || CALVILIO_GameView.pHero.pMissionData.nMissionType == 5 || (CALVILIO_GameView.pHero.pMissionData.nMissionType == 1 && (CALVILIO_GameView.pHero.pMissionData.nChallengesInnerItemType == 3 || CALVILIO_GameView.pHero.pMissionData.nChallengesInnerItemType == 2)))
            {
				bFlag2 = false;
            }
            else
            {
				bFlag2 = true;
            }
        }
        else
        {
			// Outside game mode 1, the special zero-power items are always allowed.
			bFlag2 = true;
        }

		for (int i = 0; i < nPatternPlacedCount; i++)
		{
			// Columns of a placement row: 0 path, 1 pattern, 2 length, 3 start position, 4 end
			// position, 5 special item, 6 difficulty, 7 dynamic row count.
			int nPathId = nPatternPlacementDetails[i, 0];

			objDetInCurPath(nPathId);

			// Keeps the position of the last object of type 6 and of type 4 already on this path.
			int count;
			for (count = 0; count < pObj.objFrDraw.Count; count++)
			{
				if (pObj.objFrDraw[count].nPathId == nPathId)
				{
					if (pObj.objFrDraw[count].objType == 6)
					{
						posTemp = pObj.objFrDraw[count].ObjPos;
					}
					else if (pObj.objFrDraw[count].objType == 4)
					{
						posTemp1 = pObj.objFrDraw[count].ObjPos;
					}
				}
			}

			int patternId = nPatternPlacementDetails[i, 1];
			int iPatternLen = nPatternPlacementDetails[i, 2];
			float iStartPos = nPatternPlacementDetails[i, 3];
			int ItemId = nPatternPlacementDetails[i, 5];
			int DiffId = nPatternPlacementDetails[i, 6];
			int DynamicRowCount = nPatternPlacementDetails[i, 7];

			// Row spacing that puts the first and last of the pattern's rows iPatternLen apart;
			// for example, length 40 with 5 rows gives 10.
			float iDivisionValue = iPatternLen / (pCALVILIO_PatternDataLoading.nPatternParams[patternId][0] - 1);

			int iTempCircleRow = -1;

			float fOffset = 0;

			bool bAddedSpecialGold = false, bAddedSpecialBomb = false, bAddedSplZeroPowerItems = false;

			bool isIStartLessThanIEnd = false;

			// When the start lies past the end, the rows step backward along the path.
			if(nPatternPlacementDetails[i, 3] > nPatternPlacementDetails[i, 4])
            {
				isIStartLessThanIEnd = true;
            }

			string[] tempCircleInfo;
			for (int j = 0; j < pCALVILIO_PatternDataLoading.nPatternDatas[patternId].Length; j++)
			{
				// Row 0 sits at the start position, and each later row moves one spacing further.
				if (j != 0)
				{
					if(!isIStartLessThanIEnd)
					{
						iStartPos += iDivisionValue;
					}
					else
					{
						iStartPos -= iDivisionValue;
					}
				}

				iTempCircleRow = -1;

				for (int k = 0; k < pCALVILIO_PatternDataLoading.nPatternDatas[patternId][j].Length; k++)
				{
					int finaldata = pCALVILIO_PatternDataLoading.nPatternDatas[patternId][j][k];
					
					Vector3 distToMove = findPos(nPathId, iStartPos, 0);

					// A code 20 cell may become the pattern's special item, once per pattern, when
					// that item's flag allows; otherwise it stays 20.
					if(finaldata == 20)
                    {
						if(ItemId == 700 && (!bAddedSpecialGold) && (bFlag1 != false))
                        {
							finaldata = ItemId;
							bAddedSpecialGold = true;
						}
						else if(finaldata == 20 && ItemId == 502 && (!bAddedSpecialBomb) && (bFlag != false))
                        {
							finaldata = ItemId;
							bAddedSpecialBomb = true;
                        }
						else if (finaldata == 20)
						{
							if (ItemId == 901 || ItemId == 902)
							{
								if (!bAddedSplZeroPowerItems)
								{
									if(bFlag2 == true)
                                    {
										finaldata = ItemId;
										bAddedSplZeroPowerItems = true;
									}
								}
							}
						}
					}

					// A cell equal to the previous cell in the same row is skipped, so a run gives
					// one entry, and -1 means empty. Example: the row 20,20,-1,20 places entries
					// at cells 0 and 3.
					if (finaldata != iTempCircleRow && finaldata != -1)
					{
						string str;

						// Three-digit codes are object ids looked up in the file records; an
						// unreplaced 20 has two digits and goes to the trap list instead.
						if(finaldata.ToString().Length == 3)
                        {
							//finding object data in the saved objects.
							str = getDynamicObjDatasBasedonObjIndex(finaldata);

							tempCircleInfo = str.Split('~');

							int objCode = int.Parse(tempCircleInfo[0]);
							int objId = int.Parse(tempCircleInfo[1]);
							int objType = int.Parse(tempCircleInfo[2]);
							string objName = tempCircleInfo[3];
							float objHeight = float.Parse(tempCircleInfo[4], CultureInfo.InvariantCulture);
							float objRad = float.Parse(tempCircleInfo[5], CultureInfo.InvariantCulture);
							float objZpos = float.Parse(tempCircleInfo[6], CultureInfo.InvariantCulture);
							float objYpos = float.Parse(tempCircleInfo[7], CultureInfo.InvariantCulture);
							bool bSomething = false;
							float objTime = Time.timeSinceLevelLoad;
							bool hasTrail = false;
							float TrailTime;
							float TrailObjWidth;

							// Type 3 records use fixed trail values instead of fields 8 and 9.
							if (objType == 3)
							{
								TrailTime = 3.0f;
								TrailObjWidth = 5.0f;
							}
							else
							{
								TrailTime = float.Parse(tempCircleInfo[8], CultureInfo.InvariantCulture);
								TrailObjWidth = float.Parse(tempCircleInfo[9], CultureInfo.InvariantCulture);
							}

							//taking offset for each row it should passed 1-5 row
							fOffset = patternBasedOffsetSel(objType, objRad, nPathId, j);

							// findRotation is called right after this findPos and reads the fields
							// posFrFndngRot and prevPosFrFndngRot.
							Vector3 postMove = findPos(nPathId, iStartPos, fOffset);

							Vector3 posFrDraw = findRotation(posFrFndngRot, prevPosFrFndngRot);

							// hasTrail and bSomething are false for every pattern object; objTime
							// records the level time at placement.
							pObj.objFrDraw.Add(new CALVILIO_ObjInfo(objCode, nPathId, iStartPos, fOffset, postMove, posFrDraw, objId, objType, objName, objRad, objZpos, objYpos, objHeight, hasTrail, objTime, TrailObjWidth, TrailTime, bSomething, 0));
						}
						else if(finaldata.ToString().Length == 2)
                        {
							// A trap entry keeps its code, path, position and row index; codes of
							// other lengths add nothing.
							pObj.patternBasedTrapItemsDetails.Add(new CALVILIO_ObjInfo(finaldata, nPathId, iStartPos, j));
						}
					}

					// The code is stored after substitution, so a replaced special item does not
					// count as equal to a 20 that follows it.
					iTempCircleRow = finaldata;
				}
			}
		}
	}
}
