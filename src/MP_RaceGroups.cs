/*
 * Data record for one group: scores, rank, distances, three positions, animation flags and times,
 * group IDs and base positions.
 */
using System.Collections.Generic;
using UnityEngine;

public class MP_RaceGroups
{
    public float nGroupScore;
    public float nPrevGroupScore; //Immediate Previous Group Score
    public float nGroupRank;
    public float fGroupMaxDist;
    public float fGroupMinDist;
    public float fGroupGapDist;
    public Vector3 vGroup_CurrPos;
    public Vector3 vGroup_NextPos;
    public Vector3 vGroup_PrevPos;
    public Dictionary<int, string> strPlayerName;
    public float nGroupChildDist;
    public float nGroupDist;
    public bool bMoveAnim;
    public bool bChangeAnim;
    public int nPrevGroupId;
    public int nCurrentGroupId;
    public float fMoveAnimTime;
    public float fLineAnimTime;
    public bool bLineAnim;
    public int nBasePos;
    public int nTempBasePos;

    /// <summary>
    /// Only the name dictionary is created here, so it is never null on a new instance. It maps int
    /// keys to player names, and every other field starts at zero or false.
    /// </summary>
    public MP_RaceGroups()
    {
        strPlayerName = new Dictionary<int, string>();
    }
}
