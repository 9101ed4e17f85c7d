using UnityEngine;

/// <summary>
/// The animation state of one "player joined/left" status text in the multiplayer waiting room:
/// it scales in (bChildAnim), then fades and rises (bExtraAnim).
/// </summary>
public class ChildCanvasData
{
    public float fAnimStartTime;
    public float fAnimTime;
    public bool bChildAnim;
    public bool bExtraAnim;
    public Vector3 vCurrPos;
    public Vector3 vSrc;
    public Vector3 vDst;
    public Vector3 vCenter;
}
