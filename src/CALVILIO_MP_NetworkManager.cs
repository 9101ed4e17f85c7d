using UnityEngine;
using System;
using System.Collections.Generic;
using Photon.Pun;
using Photon.Realtime;
using Hashtable = ExitGames.Client.Photon.Hashtable;

/// <summary>
/// The multiplayer connection, added to the Player object by CALVILIO_MultiplayerManager. Once the
/// play button asks for a match (bMP_PlayBtnClicked) it connects and joins a random room of the
/// player's league and chosen size, or creates one. It keeps the static players list in step with
/// the room's players and their score properties. Start times, the master heartbeat, room closing
/// and the disconnect screens belong to CALVILIO_MP_Timer.
/// </summary>
public class CALVILIO_MP_NetworkManager : MonoBehaviourPunCallbacks
{
    // Codes handed to the setDelegate callback.
    public const int NM_CONNECTED = 0;
    public const int NM_JOINED_ROOM = 1;
    public const int NM_CREATED_ROOM = 2;
    public const int NM_JOIN_FAILED = 3;
    public const int NM_DISCONNECTED = 4;
    public const int NM_PLAYER_ENTERED = 5;
    public const int NM_PLAYER_LEFT = 6;
    public const int NM_PLAYER_UPDATED = 7;

    // Room properties: the league (C0) and the room length (C4), also the lobby filter.
    private const string ROOM_LEAGUE = "C0";
    private const string ROOM_LENGTH = "C4";

    // The racers of the current game, built by MP_setGroupData; static so it outlives this component.
    public static List<playerInfo> players = new List<playerInfo>();
    public static bool bIsAllPlayerComplete;
    public static float GapVal = -10f;
    // The room capacity (8, 4 or 2) chosen for the last join or create; the master reads it on joining.
    public static int nRoomLength;

    public int nCurrentLeague;
    private Action<int> pDelegate;
    private bool bMatchmaking;

    void Awake()
    {
        nCurrentLeague = CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague;
    }

    public void setDelegate(Action<int> _delegate)
    {
        pDelegate = _delegate;
    }

    void callDelegate(int nCode)
    {
        if (pDelegate != null)
            pDelegate(nCode);
    }

    void Update()
    {
        // One matchmaking per play-button request; it starts again after a disconnect.
        if (!bMatchmaking && CALVILIO_GameView.pMultiplayerManager.bMP_PlayBtnClicked)
        {
            bMatchmaking = true;
            PhotonNetwork.LocalPlayer.NickName = CALVILIO_GameView.strNickName;
            PhotonNetwork.LocalPlayer.Set_MP_PlayerName(CALVILIO_GameView.strNickName);
            if (PhotonNetwork.InRoom)
                PhotonNetwork.LeaveRoom();      // the last race's room; OnConnectedToMaster follows
            else if (PhotonNetwork.IsConnected)
                JoinLeagueRoom();
            else
                PhotonNetwork.ConnectUsingSettings();
        }
    }

    void JoinLeagueRoom()
    {
        nCurrentLeague = CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.nCurrLeague;
        nRoomLength = chooseRoomLength();
        Hashtable expected = new Hashtable() { { ROOM_LEAGUE, nCurrentLeague }, { ROOM_LENGTH, nRoomLength } };
        PhotonNetwork.JoinRandomRoom(expected, (byte)nRoomLength);
    }

    /// <summary>
    /// Rolls 0..99 against the eight-, four- and two-player odds, e.g. "50~30~20": below 50 gives
    /// 8, 50..79 gives 4, the rest 2.
    /// </summary>
    int chooseRoomLength()
    {
        CALVILIO_MultiplayerData data = CALVILIO_GameView.pMultiplayerManager.pMultiplyerData;
        int nRandVal = CALVILIO_GameView.RandomValueGen(0, 100);
        if (nRandVal < data.nEightRoomPercentage)
            return 8;
        if (nRandVal < data.nEightRoomPercentage + data.nFourRoomPercentage)
            return 4;
        return 2;
    }

    public void disconnect()
    {
        PhotonNetwork.Disconnect();
    }

    public override void OnConnectedToMaster()
    {
        callDelegate(NM_CONNECTED);
        JoinLeagueRoom();
    }

    public override void OnJoinRandomFailed(short returnCode, string message)
    {
        callDelegate(NM_JOIN_FAILED);
        RoomOptions options = new RoomOptions();
        options.MaxPlayers = (byte)nRoomLength;
        options.CustomRoomProperties = new Hashtable() { { ROOM_LEAGUE, nCurrentLeague }, { ROOM_LENGTH, nRoomLength } };
        options.CustomRoomPropertiesForLobby = new string[] { ROOM_LEAGUE, ROOM_LENGTH };
        PhotonNetwork.CreateRoom(null, options);
    }

    public override void OnCreatedRoom()
    {
        callDelegate(NM_CREATED_ROOM);
        CALVILIO_GameView.pHero.post_Analytics_MP_Room_Creation(((LeagueName)nCurrentLeague).ToString(), PhotonNetwork.CloudRegion, nRoomLength);
    }

    public override void OnJoinedRoom()
    {
        callDelegate(NM_JOINED_ROOM);
        CALVILIO_GameView.pHero.post_Analytics_MP_RoomJoining(PhotonNetwork.CloudRegion, ((LeagueName)nCurrentLeague).ToString(),
            (int)PhotonNetwork.CurrentRoom.CustomProperties[ROOM_LEAGUE], PhotonNetwork.GetPing(), PhotonNetwork.IsMasterClient ? "Master" : "Client");
    }

    public override void OnDisconnected(DisconnectCause cause)
    {
        bMatchmaking = false;
        callDelegate(NM_DISCONNECTED);
        CALVILIO_GameView.pHero.post_Analytics_MP_DisconnectingCause(cause.ToString());
    }

    /// <summary>
    /// Before the race the waiting room shows "name joined"; racers are only listed at the start.
    /// </summary>
    public override void OnPlayerEnteredRoom(Player newPlayer)
    {
        callDelegate(NM_PLAYER_ENTERED);
        CALVILIO_GameView.pMultiplayerManager.pMP_LeaderboardScript.setPlayerCanvasData(newPlayer.Get_MP_PlayerName() + " " + CALVILIO_Constants.MP_Joined);
    }

    /// <summary>
    /// A racer who leaves stops playing (the result row shows "Left"); before the race the waiting
    /// room shows "name left".
    /// </summary>
    public override void OnPlayerLeftRoom(Player otherPlayer)
    {
        callDelegate(NM_PLAYER_LEFT);
        playerInfo info = findPlayer(otherPlayer.ActorNumber);
        if (info != null)
        {
            info.bIsPlaying = false;
            checkAllPlayerComplete();
        }
        else
        {
            CALVILIO_GameView.pMultiplayerManager.pMP_LeaderboardScript.setPlayerCanvasData(otherPlayer.Get_MP_PlayerName() + " " + CALVILIO_Constants.MP_Left);
        }
    }

    /// <summary>
    /// Applies a racer's published score, playing and completed status (ScoreExtensions keys). The
    /// local score is already applied by UpdateLocalPlayerScore.
    /// </summary>
    public override void OnPlayerPropertiesUpdate(Player targetPlayer, Hashtable changedProps)
    {
        callDelegate(NM_PLAYER_UPDATED);
        playerInfo info = findPlayer(targetPlayer.ActorNumber);
        if (info == null)
            return;
        if (changedProps.ContainsKey("score") && !targetPlayer.IsLocal)
        {
            setScore(info, targetPlayer.GetScore());
            CALVILIO_GameView.MP_playerGroupSwapLogic();
        }
        if (changedProps.ContainsKey("isPlaying"))
            info.bIsPlaying = targetPlayer.Get_MP_PlayerIsPlaying();
        if (changedProps.ContainsKey("isComplete"))
            info.bIsGameCompleted = targetPlayer.Get_MP_PlayerCompleted();
        checkAllPlayerComplete();
        if (CALVILIO_GameView.nScreenMode == CALVILIO_Constants.STATE_MP_GAMEOVER_SCREEN)
            CALVILIO_GameView.MP_setGameOverList();
    }

    /// <summary>
    /// Shows the local racer's new score and publishes it to the room.
    /// </summary>
    public static void UpdateLocalPlayerScore(int nScore)
    {
        playerInfo info = players.Find(p => p.isLocalPlayer);
        if (info != null)
        {
            setScore(info, nScore);
            CALVILIO_GameView.MP_playerGroupSwapLogic();
        }
        PhotonNetwork.LocalPlayer.Set_MP_PlayerScore(nScore);
    }

    /// <summary>
    /// A row that is moving only takes the new target; otherwise it shows the score at once.
    /// </summary>
    static void setScore(playerInfo info, int nScore)
    {
        if (!info.bChangeAnim)
            info.score = nScore;
        info.nNextScore = nScore;
    }

    static playerInfo findPlayer(int nActorNumber)
    {
        return players.Find(p => p.PlayerID == nActorNumber);
    }

    static void checkAllPlayerComplete()
    {
        bIsAllPlayerComplete = players.TrueForAll(p => p.bIsGameCompleted || !p.bIsPlaying);
    }
}
