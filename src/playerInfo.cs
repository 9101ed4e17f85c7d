using UnityEngine;

/// <summary>
/// One racer's row on the multiplayer HUD and result screen. score is the shown score and
/// nNextScore the target the row climbs to while its move animation (bChangeAnim) runs.
/// </summary>
public class playerInfo
{
    public int PlayerID;
    public int nPlayerIndex;
    public int nPlayerRank;
    public int nPlayerTempRank;
    public int nPlayer_PreRank;
    public int localPlayerid;
    public int playerGroupRank;
    public int reward_Points;
    public int coinCount;
    public int score;
    public int nNextScore;
    public string name;
    public bool isLocalPlayer;
    public bool bChangeAnim;
    public bool bIsPlaying;
    public bool bIsGameCompleted;
    public float fMoveAnimTime;
    public float fMoveAnimTotTime;
    public Vector3 Player_CurrPos;
    public Vector3 Player_NextPos;
    public Vector3 Player_PrevPos;
}
