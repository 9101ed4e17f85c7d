/*
 * Plain data record with current, next and previous positions, an animation time, several flags
 * and a score; all fields start at zero or false.
 */
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Pun.UtilityScripts;
using Photon.Realtime;
using UnityEngine;

public class MP_PlayerGroupRank
{
    public Vector3 vRank_CurrPos;
    public Vector3 vRank_NextPos;
    public Vector3 vRank_PrevPos;
    public float fMoveAnimTime;
    public bool bMoveAnim;
    public bool bEnableBar;
    public bool bDisableBar;
    public bool bAfterAnim;
    public int nScore;
}
