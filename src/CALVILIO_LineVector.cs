/*
 * Pairs a start point and an end point, stored as given by the constructor.
 */
using UnityEngine;

public class CALVILIO_LineVector
{
    public Vector3 strtLinePnts;
    public Vector3 endLinePnts;
    public CALVILIO_LineVector(Vector3 strt, Vector3 end)
    {
        strtLinePnts = strt;
        endLinePnts = end;
    }
}
