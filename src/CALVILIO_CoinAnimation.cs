/*
 * Holds a start, intermediate and target position with a start time; the constructor only copies
 * these four values.
 */
using UnityEngine;

public class CALVILIO_CoinAnimation
{

    public Vector3 StrtPos;
    public Vector3 IntermediatePos;
    public Vector3 TarPos;
    public float fTime;

    public CALVILIO_CoinAnimation(Vector3 strt, Vector3 centre, Vector3 end, float strTime)
    {
        StrtPos = strt;
        IntermediatePos = centre;
        TarPos = end;
        fTime = strTime;
    }

}
