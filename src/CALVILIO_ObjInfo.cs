/*
 * Holds the placement, size, timing and vehicle path-following state of one object set along a
 * numbered path, as plain public fields with no logic of its own. Three constructors fill
 * different subsets of these fields, and any field a constructor skips keeps its C# default. The
 * general constructor also reads the static CALVILIO_GameView.pHero to record how far the player
 * had travelled when the object was created.
 */
using UnityEngine;


public class CALVILIO_ObjInfo
{
    /// <summary>
    /// The minimal constructor stores its first argument here, not in objType.
    /// </summary>
    public int    objPlaceType;
    public int nPathId;
    public float  fDistFrmStrtPnt;
    public float  fOffset;
    public Vector3 ObjPos;
    public Vector3 objRot;
    public int objID;
    public int objType;
    public string objName;
    public float fLength;
    public float fWidth;
    public float fHeight;
    public float fHeight1;
    /// <summary>
    /// Only the general constructor sets this; the other two leave it false.
    /// </summary>
    public bool bplyrCrsd = false;
    public float fObjPlacedTime;
    public float fLifeTime;
    public float fMinDstBwObj;

    /// <summary>
    /// ////////////Vehicle variables//////////////
    /// </summary>
    public float fVechicleSpeed;
    public bool bvehicleMoveEnabled;
    public bool bvehicleReachd;
    public bool bdataInit ;
    public bool bTravRev;
    public int CurPointID;
    public int NextPointID;
    public int NoOfTarReached;
    public Vector3 VehicleDestPos ;
    public Vector3 VehicleAnimPoint;
    public float VehicleReachTime;
    public int VehicleDestPathID;
    public int VehicleDestPathCurPointID;
    public int VehicleDestPathNextPntID;
    public bool bVehicleDestPathTravRev;
    public bool bVehicleCrossedCurPath;

    /// <summary>
    /// Only the vehicle constructor sets this, and it defaults to 0 there when the argument is
    /// omitted.
    /// </summary>
    public float fdistBtw2points;

    /// <summary>
    /// Only the general constructor sets this, copying the player's fTotDistTraveled; otherwise it
    /// stays 0.
    /// </summary>
    public float placedDist;

	/// <summary>
	/// Only the general constructor sets this; the other two leave it false.
	/// </summary>
	public bool bDisabled = false;

    #region Constructors
    public CALVILIO_ObjInfo(int objplceTyp, int pid, float dist, float ofset, Vector3 pos, Vector3 rot, int obId, int typ, string obName, float len, float wid, float hei, float hei1, bool plyrcrsd, float plcedtme, float lfeTme, float mindist, bool disabled, double placedDist = 0)
    {
        objPlaceType = objplceTyp;
        nPathId = pid;
        fDistFrmStrtPnt = dist;
        fOffset = ofset;
        ObjPos = pos;
        objRot = rot;
        objID = obId;
        objType = typ;
        objName = obName;
        fLength = len;
        fWidth = wid;
        fHeight = hei;
        fHeight1 = hei1;
        bplyrCrsd = plyrcrsd;
        fObjPlacedTime = plcedtme;
        fLifeTime = lfeTme;
        fMinDstBwObj = mindist;
		bDisabled = disabled;

        // Both the hero and its PlayerObj are null-checked, so an object built before the player
        // exists keeps placedDist at 0 instead of throwing.
        if (CALVILIO_GameView.pHero != null && CALVILIO_GameView.pHero.PlayerObj != null)
        {
            this.placedDist = CALVILIO_GameView.pHero.PlayerObj.fTotDistTraveled;
        }
        
    }

    /// <summary>
    /// Vehicle constructor: leaves bplyrCrsd, fObjPlacedTime, fLifeTime, bDisabled and placedDist
    /// at their defaults, and uses 0 for the reach time and point spacing and 3 for fMinDstBwObj
    /// when those arguments are omitted.
    /// </summary>
    public CALVILIO_ObjInfo(float vehicleSpd,int objplceTyp,int pid, float ofset, Vector3 pos, Vector3 rot, int obId, int typ, string obName, float len, float wid, float hei, float hei1,
        bool movEnable, bool reachd, bool init, int curpnt, Vector3 dstPos, Vector3 AnimPnt, int dstPid, int nxtPnt, bool travrev, int noOfTarRchd, int dstpathCurPntId, bool dstPathTravRev,
        bool CrsdCurPath, int dstpathNxtPntID, float distfrmStrt, float reachTme =0f, float distbtw2pnts = 0f, float mindist = 3)
    {
        fVechicleSpeed = vehicleSpd;
        objPlaceType = objplceTyp;
        nPathId = pid;
        fOffset = ofset;
        ObjPos = pos;
        objRot = rot;
        objID = obId;
        objType = typ;
        objName = obName;
        fLength = len;
        fWidth = wid;
        fHeight = hei;
        fHeight1 = hei1;
        bvehicleMoveEnabled = movEnable;
        bvehicleReachd = reachd;
        bdataInit = init;
        CurPointID = curpnt;
        NextPointID = nxtPnt;
        bTravRev = travrev;
        NoOfTarReached = noOfTarRchd;
        VehicleDestPos = dstPos;
        VehicleAnimPoint = AnimPnt;
        VehicleReachTime = reachTme;
        VehicleDestPathID = dstPid;
        VehicleDestPathCurPointID = dstpathCurPntId;
        bVehicleDestPathTravRev = dstPathTravRev;
        bVehicleCrossedCurPath = CrsdCurPath;
        VehicleDestPathNextPntID = dstpathNxtPntID;
        fDistFrmStrtPnt = distfrmStrt;
        fdistBtw2points = distbtw2pnts;
        fMinDstBwObj = mindist;
    }

    /// <summary>
    /// Sets only placement type, path, distance and offset; vectors stay Vector3.zero, objName
    /// stays null, and every number and flag stays 0 or false.
    /// </summary>
    public CALVILIO_ObjInfo(int objTypID, int pid, float dist, float ofset)
    {
        objPlaceType = objTypID;
        nPathId = pid;
        fDistFrmStrtPnt = dist;
        fOffset = ofset;
    }
    #endregion Constructors
}
