using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The robber. It sits on the robber model; its state is static because there is one robber at a
/// time. The hero sets its speed and energy; this runs it along the paths, dodges the objects of
/// its path and takes the hits of kicked and thrown objects.
/// </summary>
public class CALVILIO_AIPlayer : MonoBehaviour
{
    public static GameObject AI_Player;
    public static CALVILIO_PathInfo AI_PlayerObj;
    public static GameObject AI_Wrist;
    public static GameObject AI_Headforshadow;
    public static float AI_offset_Laneoffset;
    public static float AI_fprevOffet;
    public static float AI_DestinationOffset;
    public static float fTimeOffsetChange;
    public static List<CALVILIO_ObjInfo> ObjListInCurPathOfAIPlayer = new List<CALVILIO_ObjInfo>();
    public static bool bRobberDisconnect;
    public static CALVILIO_AIPlayerAnimStateCtrl pAIPlayerAnimController;

    /// <summary>
    /// Binds the live robber (tag AIPlayer + index), its wrist, head and animation controller.
    /// </summary>
    public static void init_AiplayerComponents()
    {
        AI_Player = GameObject.FindGameObjectWithTag(CALVILIO_Constants.AIPlayerString + CALVILIO_GameView.pHero.nAIPlayerIndex);
        AI_Wrist = AI_Player.transform.Find(CALVILIO_Constants.Path_AIPlayerWrist_Right).gameObject;
        AI_Headforshadow = AI_Player.transform.Find(CALVILIO_Constants.Path_AIPlayer_HeadforShadow).gameObject;
        pAIPlayerAnimController = AI_Player.GetComponent<CALVILIO_AIPlayerAnimStateCtrl>();
    }

    /// <summary>
    /// Puts the robber on the given path point, running the hero's way, in the centre lane.
    /// </summary>
    public static void AI_player_Restart(int pathID, int pointID)
    {
        bool bRev = CALVILIO_GameView.pHero.PlayerObj.bTraverseReverse;
        AI_PlayerObj.PathInit(pathID, pointID);
        AI_PlayerObj.nGameStrtPath = pathID;
        AI_PlayerObj.nGameStrtPoint = pointID;
        AI_PlayerObj.bTraverseReverse = bRev;
        AI_PlayerObj.currentPoint = bRev ? pointID : pointID + 1;
        Vector3 pos = new Vector3(AI_PlayerObj.pointPos[pathID, pointID, 0], AI_PlayerObj.pointPos[pathID, pointID, 1], AI_PlayerObj.pointPos[pathID, pointID, 2]);
        AI_PlayerObj.fDistFrmStrtPnt = AI_PlayerObj.objDistFrmStrtPoint(pathID, pointID, pos);
        if (bRev)
        {
            AI_PlayerObj.fDistFrmStrtPnt = AI_PlayerObj.pathLength[pathID] - AI_PlayerObj.fDistFrmStrtPnt;
        }
        AI_PlayerObj.fTotDistTraveled = 0;
        AI_offset_Laneoffset = AI_fprevOffet = AI_DestinationOffset = fTimeOffsetChange = 0;
        bRobberDisconnect = false;
        ObjListInCurPathOfAIPlayer = AI_PlayerObj.objDetInGivenPath(AI_PlayerObj.currentPathIndex);
        if (AI_Player != null)
        {
            AI_Player.transform.position = pos;
        }
    }

    /// <summary>
    /// The hero's slow-down: the robber stops matching the hero's speed until the effect ends.
    /// </summary>
    public static void setDissconnectSpdCalc()
    {
        bRobberDisconnect = true;
    }

    void Update()
    {
        // The robber runs after the intro's release or, in a run whose robbery scene is finished, once the run has started.
        if (CALVILIO_Hero.bGameOver || CALVILIO_Hero.bPauseButton || !(CALVILIO_Hero.bAIplayerStart || (CALVILIO_Hero.bRobbingSceneFinished && CALVILIO_Hero.bMissionIntro)) || AI_Player != gameObject)
        {
            return;
        }
        if (AI_offset_Laneoffset != AI_DestinationOffset)
        {
            AI_offset_Laneoffset = CALVILIO_EaseFunction.Linear_ease(fTimeOffsetChange, AI_fprevOffet, AI_DestinationOffset, 0.25f);
            fTimeOffsetChange += Time.deltaTime;
            if (fTimeOffsetChange >= 0.25f)
            {
                fTimeOffsetChange = 0;
                AI_offset_Laneoffset = AI_DestinationOffset;
            }
        }
        float fStep = AI_PlayerObj.speed * Time.deltaTime;
        AI_PlayerObj.fDistFrmStrtPnt += fStep;
        AI_PlayerObj.fTotDistTraveled += fStep;
        if (AI_PlayerObj.fDistFrmStrtPnt >= AI_PlayerObj.pathLength[AI_PlayerObj.currentPathIndex])
        {
            nextPath();
        }
        int pid = AI_PlayerObj.currentPathIndex;
        bool bRev = AI_PlayerObj.bTraverseReverse;
        float fDist = bRev ? AI_PlayerObj.pathLength[pid] - AI_PlayerObj.fDistFrmStrtPnt : AI_PlayerObj.fDistFrmStrtPnt;
        float fOffset = bRev ? -AI_offset_Laneoffset : AI_offset_Laneoffset;
        // The point ahead moves on as the robber passes it, as the hero's does.
        int nTarget = bRev ? AI_PlayerObj.currentPoint - 1 : AI_PlayerObj.currentPoint;
        if (bRev ? nTarget > 0 : nTarget < AI_PlayerObj.pointCount[pid] - 1)
        {
            float fTargetDist = AI_PlayerObj.objDistFrmStrtPoint(pid, nTarget, AI_PlayerObj.waypoints[nTarget].position);
            if (bRev ? fDist <= fTargetDist : fDist >= fTargetDist)
                AI_PlayerObj.currentPoint += bRev ? -1 : 1;
        }
        Vector3 pos = AI_PlayerObj.findPos(pid, fDist, fOffset);
        Vector3 ahead = AI_PlayerObj.findPos(pid, fDist + (bRev ? -0.5f : 0.5f), fOffset);
        AI_Player.transform.position = pos;
        if (ahead != pos)
        {
            AI_Player.transform.LookAt(ahead);
        }
        dodgeObjects();
    }

    // At a path end the robber goes straight on, else turns left, else right.
    void nextPath()
    {
        int pid = AI_PlayerObj.currentPathIndex;
        bool bRev = AI_PlayerObj.bTraverseReverse;
        int nLast = bRev ? 0 : AI_PlayerObj.pointCount[pid] - 1;
        int nBefore = bRev ? 1 : AI_PlayerObj.pointCount[pid] - 2;
        Vector3 end = new Vector3(AI_PlayerObj.pointPos[pid, nLast, 0], AI_PlayerObj.pointPos[pid, nLast, 1], AI_PlayerObj.pointPos[pid, nLast, 2]);
        Vector3 before = new Vector3(AI_PlayerObj.pointPos[pid, nBefore, 0], AI_PlayerObj.pointPos[pid, nBefore, 1], AI_PlayerObj.pointPos[pid, nBefore, 2]);
        for (int input = 0; input < 3; input++)
        {
            if (AI_PlayerObj.findNearstPath(pid, before, end, input))
            {
                ObjListInCurPathOfAIPlayer = AI_PlayerObj.objDetInGivenPath(AI_PlayerObj.currentPathIndex);
                return;
            }
        }
        AI_PlayerObj.fDistFrmStrtPnt = AI_PlayerObj.pathLength[pid];
    }

    /// <summary>
    /// As the hero's AI mode: jump over type 0, slide under type 1, and change lanes round
    /// clouds, vehicles and speed strips, looking 1.2 ahead.
    /// </summary>
    void dodgeObjects()
    {
        bool bRev = AI_PlayerObj.bTraverseReverse;
        float fOffset = bRev ? -AI_offset_Laneoffset : AI_offset_Laneoffset;
        float fDev = AI_PlayerObj.fTotalOffsetDeviation;
        for (int i = 0; i < ObjListInCurPathOfAIPlayer.Count; i++)
        {
            CALVILIO_ObjInfo o = ObjListInCurPathOfAIPlayer[i];
            float fObjDist = bRev ? AI_PlayerObj.pathLength[o.nPathId] - o.fDistFrmStrtPnt : o.fDistFrmStrtPnt;
            float fAhead = fObjDist - AI_PlayerObj.fDistFrmStrtPnt;
            if (o.nPathId != AI_PlayerObj.currentPathIndex || fAhead < 0 || fAhead > 1.2f + o.fWidth / 2 ||
                Mathf.Abs(fOffset - o.fOffset) > o.fLength / 2 + CALVILIO_Constants.AIPlayerWidth / 2)
            {
                continue;
            }
            switch (o.objType)
            {
                case 0:
                    pAIPlayerAnimController.nHeroAnimState = 2;
                    break;
                case 1:
                    pAIPlayerAnimController.nHeroAnimState = 3;
                    break;
                case 2: case 3: case 5:
                    if (AI_DestinationOffset == AI_offset_Laneoffset)
                    {
                        AI_fprevOffet = AI_offset_Laneoffset;
                        AI_DestinationOffset = (o.fOffset < 0 ? fDev : -fDev) * (bRev ? -1 : 1);
                        fTimeOffsetChange = 0;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// A kicked or thrown object hitting the robber costs it energy and counts for the hero.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        bool bKick = col.gameObject.CompareTag(CALVILIO_Constants.Tag_KickObj);
        if (!bKick && !col.gameObject.CompareTag(CALVILIO_Constants.Tag_ThrowObj))
        {
            return;
        }
        col.gameObject.tag = CALVILIO_Constants.Tag_Finish;
        CALVILIO_Hero hero = CALVILIO_GameView.pHero;
        if (bKick)
            hero.nTot_KickCount++;
        else
            hero.nTot_ThrowCount++;
        // A hit is a success of a ball (0) or bottle (1) challenge, and of the kick (2) and throw (1) tutorials,
        // whose type is -1.
        if (hero.nGameMode == 1 && (hero.pMissionData.nMissionType == 1 ? hero.pMissionData.nChallengesInnerItemType == (bKick ? 0 : 1)
            : hero.pMissionData.nMissionType == -1 && hero.nMissionID == (bKick ? 2 : 1)))
            hero.nCollectedItemCount++;
        AI_PlayerObj.nEnergyMeter = Mathf.Max(0.02f, AI_PlayerObj.nEnergyMeter - 0.1f);
        pAIPlayerAnimController.AIHeroAnimator.Play(CALVILIO_Constants.AI_AttackedState, 0);
    }
}
