using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The object lists and probability tables of one path follower, and the hero's collision check
/// against the objects of its current path. It is built before the data file is read, so the
/// arrays have fixed sizes.
/// </summary>
public class CALVILIO_Objects
{
    // Indexes into CALVILIO_ObjPlacing.dynObjList; -1 means none.
    public static int PickedObj_InstanceID = -1;
    public static int kickObj_InstanceID = -1;
    public static Vector3 ThrowObj_Placed_Pos = Vector3.zero;

    public List<CALVILIO_ObjInfo> objFrDraw = new List<CALVILIO_ObjInfo>();
    public List<CALVILIO_ObjInfo> movingObj = new List<CALVILIO_ObjInfo>();
    public List<CALVILIO_ObjInfo> staticObj_TotalDetails = new List<CALVILIO_ObjInfo>();
    public List<CALVILIO_ObjInfo> staticObj_PlacedDetails = new List<CALVILIO_ObjInfo>();
    public List<CALVILIO_ObjInfo> pCoinDatas = new List<CALVILIO_ObjInfo>();
    public List<CALVILIO_ObjInfo> missionObj_PlacedDetails = new List<CALVILIO_ObjInfo>();
    public List<CALVILIO_ObjInfo> splPowersObj_PlacedDetails = new List<CALVILIO_ObjInfo>();
    public List<CALVILIO_ObjInfo> patternBasedTrapItemsDetails = new List<CALVILIO_ObjInfo>();
    public List<CALVILIO_ObjInfo> ObjListInCurPathOfHero = new List<CALVILIO_ObjInfo>();

    public CALVILIO_ObjInfo[] obj = new CALVILIO_ObjInfo[500];
    public int nTotObjinCurPath;
    public int nPathID;
    // Indexes into ObjListInCurPathOfHero; -1 means none.
    public int kickObjId = -1;
    public int PickObjId = -1;
    // Signed distance along the path from the hero to the object (negative once passed).
    public float fDistfrmPlyrTo_KickObj;
    public float fDistfrmPlyrTo_pickObj;

    public int[] nNoOfStaticObjInEachPath = new int[50];
    public GameObject[] StaticGameObjectsArray;

    // Columns: row index in the object table, base weight, difficulty weight, weight.
    public int[,] StaticObjIndexBasedProbability = new int[500, 4];
    public int[,] DynamicObjIndexBasedProbability = new int[500, 4];
    public int[,] CoinObjIndexBasedProbability = new int[50, 4];
    public int[,] specialPowersIndexBasedProbability = new int[50, 4];

    /// <summary>
    /// Checks the hero against the objects of its current path, with the maths of
    /// CALVILIO_Hero.AIMode_CollisonCheck. Returns 2 for a fall into a pit (objType 2 not jumped),
    /// 10 for running into an obstacle (objType 0 not jumped over, objType 1 not slid under, or a
    /// vehicle), 4 when a kick object (type 4) is ahead within 2.5, 6 when a pick object (type 6)
    /// is ahead within 2, and 0 for nothing. Objects the hero has passed get bplyrCrsd and are counted for the
    /// mission.
    /// </summary>
    public int CheckCollisions(float PlayerdistFrmStrtPnt, Vector3 playerPos, float offset, bool TravRev, float TotPathLength, float playerSpd)
    {
        if (TravRev)
        {
            offset = -offset;
        }
        int nResult = 0;
        kickObjId = PickObjId = -1;

        // Vehicles, measured as in the AI check.
        for (int i = 0; i < movingObj.Count; i++)
        {
            float movingObjPos = movingObj[i].fDistFrmStrtPnt - movingObj[i].fWidth;
            float movingObjOffset = movingObj[i].fOffset;
            int nCurPathID = movingObj[i].bVehicleCrossedCurPath ? movingObj[i].VehicleDestPathID : movingObj[i].nPathId;
            bool bTrav = movingObj[i].bVehicleCrossedCurPath ? movingObj[i].bVehicleDestPathTravRev : movingObj[i].bTravRev;
            float playerDist = TravRev ? TotPathLength - PlayerdistFrmStrtPnt - 1.5f : PlayerdistFrmStrtPnt;
            if (bTrav)
            {
                movingObjOffset = -movingObjOffset;
                if (movingObj[i].bVehicleCrossedCurPath)
                {
                    movingObjPos = TotPathLength - movingObj[i].fDistFrmStrtPnt;
                }
            }
            if (nPathID == nCurPathID && Mathf.Abs(playerDist - movingObjPos) <= movingObj[i].fWidth / 2 &&
                Mathf.Abs(offset - movingObjOffset) <= movingObj[i].fLength / 2 + CALVILIO_Constants.HeroWidth / 2)
            {
                return 10;
            }
        }

        for (int i = 0; i < ObjListInCurPathOfHero.Count; i++)
        {
            CALVILIO_ObjInfo o = ObjListInCurPathOfHero[i];
            if (o.nPathId != nPathID || o.bDisabled)
            {
                continue;
            }
            float ObjChkDist = TravRev ? TotPathLength - o.fDistFrmStrtPnt : o.fDistFrmStrtPnt;
            float fDist = ObjChkDist - PlayerdistFrmStrtPnt;
            bool bInLane = offset >= o.fOffset - (o.fLength / 2) - (CALVILIO_Constants.HeroWidth / 2) &&
                           offset <= o.fOffset + (o.fLength / 2) + (CALVILIO_Constants.HeroWidth / 2);
            if (!o.bplyrCrsd && fDist < -(o.fWidth / 2) - 0.5f)
            {
                markCrossed(o);
                countCrossed(o, bInLane);
                continue;
            }
            if (!bInLane || o.bplyrCrsd)
            {
                continue;
            }
            bool bOnObj = Mathf.Abs(fDist) <= o.fWidth / 2;
            switch (o.objType)
            {
                case 0:// destroyer: cleared when the feet are above it
                    if (bOnObj && CALVILIO_AnimStatesCntrler.feetPos <= playerPos.y + o.fHeight)
                        return 10;
                    break;
                case 1:// district: cleared when the head is below its lower edge
                    if (bOnObj && CALVILIO_AnimStatesCntrler.HeadPos >= playerPos.y + o.fHeight1)
                        return 10;
                    break;
                case 2:// pit: cleared while jumping
                    if (bOnObj && CALVILIO_AnimStatesCntrler.fjmpFeetPosFrPit <= playerPos.y)
                        return 2;
                    break;
                case 4:
                    if (fDist < 2.5f && kickObjId == -1)
                    {
                        kickObjId = i;
                        fDistfrmPlyrTo_KickObj = fDist;
                        nResult = 4;
                    }
                    break;
                case 6:
                    if (fDist <= 2f && PickObjId == -1)
                    {
                        PickObjId = i;
                        fDistfrmPlyrTo_pickObj = fDist;
                        if (nResult == 0)
                            nResult = 6;
                    }
                    break;
            }
        }
        return nResult;
    }

    /// <summary>
    /// The tutorial missions' hint: sets CALVILIO_GameView.nArrowAnimType for the next object
    /// ahead in the hero's lane within 4 units (0 jump, 1 slide, 2 kick, 3 pick), or -1. While a
    /// bottle is held it keeps the hero's 4 (throw).
    /// </summary>
    public int CheckCollisions_Tutorial(float PlayerdistFrmStrtPnt, Vector3 playerPos, float offset, bool TravRev, float TotPathLength, float playerSpd, int pathIndex, bool bThrwObjPicked, int missionID)
    {
        if (bThrwObjPicked)
        {
            return CALVILIO_GameView.nArrowAnimType;
        }
        if (TravRev)
        {
            offset = -offset;
        }
        int nArrow = -1;
        for (int i = 0; i < ObjListInCurPathOfHero.Count && nArrow == -1; i++)
        {
            CALVILIO_ObjInfo o = ObjListInCurPathOfHero[i];
            float fDist = (TravRev ? TotPathLength - o.fDistFrmStrtPnt : o.fDistFrmStrtPnt) - PlayerdistFrmStrtPnt;
            if (o.nPathId != pathIndex || o.bplyrCrsd || fDist < 0 || fDist > 4f ||
                Mathf.Abs(offset - o.fOffset) > o.fLength / 2 + CALVILIO_Constants.HeroWidth / 2)
            {
                continue;
            }
            switch (o.objType)
            {
                case 0: case 2: nArrow = 0; break;
                case 1: nArrow = 1; break;
                case 4: nArrow = 2; break;
                case 6: nArrow = 3; break;
            }
        }
        CALVILIO_GameView.nArrowAnimType = nArrow;
        return nArrow;
    }

    // Kinds of a challenge (nChallengesInnerItemType 0 ball, 1 bottle, 2 hurdles, 3 boxes) as objTypes.
    static readonly int[] ChallengeObjTypes = { 4, 6, 0, 1 };

    /// <summary>
    /// A passed object, collected or not, counts toward its mission's end and score: a mission item (objType -1:
    /// collection items, letters) or an object of the challenge's kind. A hurdle jumped over or a box slid under in
    /// the hero's lane is also a success of its challenge.
    /// </summary>
    void countCrossed(CALVILIO_ObjInfo o, bool bInLane)
    {
        CALVILIO_Hero hero = CALVILIO_GameView.pHero;
        CALVILIO_Missions mission = hero.pMissionData;
        if (hero.nGameMode != 1)
        {
            return;
        }
        switch (mission.nMissionType)
        {
            case 0:
                if (o.objType == -1)
                    hero.nNoOfCollectionObjHeroCrossed++;
                break;
            case 1:
                if (o.objType == ChallengeObjTypes[mission.nChallengesInnerItemType])
                {
                    hero.nNoOfCollectionObjHeroCrossed++;
                    if (bInLane && mission.nChallengesInnerItemType >= 2)
                        hero.nCollectedItemCount++;
                }
                break;
            case 3:
                if (o.objType == -1)
                    hero.nNoOf_WF_CharCrossed++;
                break;
            case 5:
                for (int i = 0; i < mission.nNumOfMultipleCollection; i++)
                {
                    if (o.objType == -1 && mission.nMultipleCollectionDatas[i, 0] == o.objID)
                    {
                        hero.nNoOfMulitpleCollObjHeroCrossed[i]++;
                        if (hero.nCollectedMultipleItemCount[i] < mission.nMultipleCollectionDatas[i, 2])
                            hero.nNoOfMultiColObjCrossedUntillTargetAcheived[i]++;
                        break;
                    }
                }
                break;
        }
    }

    // ObjListInCurPathOfHero holds copies, so the source entry (matched on ObjPos) is marked too.
    void markCrossed(CALVILIO_ObjInfo o)
    {
        o.bplyrCrsd = true;
        foreach (List<CALVILIO_ObjInfo> list in new List<CALVILIO_ObjInfo>[] { staticObj_PlacedDetails, objFrDraw, missionObj_PlacedDetails, splPowersObj_PlacedDetails })
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].ObjPos == o.ObjPos)
                {
                    list[i].bplyrCrsd = true;
                }
            }
        }
    }
}
