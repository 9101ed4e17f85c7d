/*
 * Runs the pre-match countdown and the match clock for a Photon room by storing absolute
 * server-time deadlines in room custom properties, so every client derives the same remaining
 * seconds from PhotonNetwork.Time. Each frame, Update drives MasterUpdate on the master client,
 * which publishes a start deadline and a match-end deadline, writes a heartbeat, closes or reopens
 * the room and shortens the wait when the room fills. OnRoomPropertiesUpdate copies those
 * deadlines into local fields on each client. GameStart launches the match once the start deadline
 * passes with two or more players and a closed room, and Animation draws both countdowns. The
 * disconnect, pause and player-left callbacks reset flags or rebuild the multiplayer manager
 * through ResetConnection.
 */
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public class CALVILIO_MP_Timer : MonoBehaviourPunCallbacks
{
  
  public static int CountDownVal = 20;

  /// <summary>
  /// Scratch holder reused by AssignMasterCheckTime and WaitingTime for the raw '~'-separated
  /// configuration string they each parse.
  /// </summary>
  public string sRoomWaitingTime;
  /// <summary>
  /// Two lobby wait durations in seconds, filled by WaitingTime: index 0 is used for 8-player rooms
  /// and index 1 for 4-player rooms.
  /// </summary>
  public int[] nRoomTime;
  /// <summary>
  /// Index 0 is the master heartbeat interval, measured in local Time.time seconds. Index 1 is how
  /// many server seconds the heartbeat may lag before the player after the master takes the master
  /// role.
  /// </summary>
  public int[] nMasterCheckTime;

  /// <summary>
  /// Server time of the master's last heartbeat, read back from the "mt" room property; other
  /// clients compare it against nMasterCheckTime[1].
  /// </summary>
  public double masterAckCheckTime;
  /// <summary>
  /// Local Time.time at which this client, as master, last wrote the heartbeat; MasterUpdate
  /// rewrites the heartbeat when this grows older than nMasterCheckTime[0].
  /// </summary>
  public double masterAckTime;

  /// <summary>
  /// Room property keys shared by every client: the start deadline, the match-end deadline, the
  /// master heartbeat and the room start time, all holding PhotonNetwork.Time seconds.
  /// </summary>
  private const string sTimeToStartProp = "st";
  private const string sTimeToStartProp_game = "g_start";
  private const string sMasterJoinedTime = "mt";
  private const string sRoomStartTime = "rst";

  /// <summary>
  /// Server time at which OnPlayerLeftRoom closed the room; MasterUpdate reopens it once more than
  /// 2 seconds have passed since then.
  /// </summary>
  private double dTimeForCloseRoom;

  // hold our time in this variable when we want to know when time should start in synced time
  private double dTimeToStart;
  /// <summary>
  /// Absolute server time at which the match clock runs out; 0 means not yet known, and
  /// bIsItGameTimeYet turning true ends the match in Animation.
  /// </summary>
  private double dTimeToStartgame;

  /// <summary>
  /// Becomes true one second before the deadline, so the start fires while the shown countdown
  /// still reads about 1. Example: with a deadline of 120.0 and a server time of 119.0, 119.0 + 1.0
  /// &gt;= 120.0 holds.
  /// </summary>
  public bool bIsItTimeYet
  {
    get
    {
      return bIsTimeToStartKnown && PhotonNetwork.Time + 1.0 >= dTimeToStart;
    }
  }

  /// <summary>
  /// Lobby wait in seconds; it defaults to 20 and is replaced by WaitingTime according to room
  /// size.
  /// </summary>
  public double dRoomTimeWaitingForStart;
  /// <summary>
  /// Seconds from the moment deadlines are published until the match ends, which is the lobby wait
  /// plus the match length.
  /// </summary>
  public double dGameTimeingInSecs;
  public double dGameTimingInMins;
  /// <summary>
  /// Remaining match seconds, truncated, as shown on the in-game timer.
  /// </summary>
  public double nCurrentTimeSecs;

  /// <summary>
  /// Zero is the "not set" sentinel for the start deadline; the small threshold avoids an exact
  /// floating-point comparison with 0.
  /// </summary>
  public bool bIsTimeToStartKnown
  {
    get
    {
      return dTimeToStart > 0.001f;
    }
  }
  /// <summary>
  /// Clamped to 0 both when the deadline is unknown and when it has passed, so callers testing "!=
  /// 0" treat those two cases alike.
  /// </summary>
  public double dSecondsUntilItsTime
  {
    get
    {
      if (bIsTimeToStartKnown)
      {
        double d = dTimeToStart - PhotonNetwork.Time;
        return d > 0.0d ? d : 0.0d;
      }
      return 0.0d;
    }
  }
  /// <summary>
  /// Uses a strict comparison with no one-second lead, unlike bIsItTimeYet.
  /// </summary>
  public bool bIsItGameTimeYet
  {
    get
    {
      return bIsTimeToStartGameKnown && PhotonNetwork.Time > dTimeToStartgame;
    }
  }
  public bool bIsTimeToStartGameKnown
  {
    get
    {
      return dTimeToStartgame > 0.001f;
    }
  }
  public double dSecondsUntilItsGameTime
  {
    get
    {
      if (bIsTimeToStartGameKnown)
      {
        double d = dTimeToStartgame - PhotonNetwork.Time;
        return d > 0.0d ? d : 0.0d;
      }
      return 0.0d;
    }
  }

  /// <summary>
  /// Folds the lobby wait into the match length so that one deadline published at room time covers
  /// both phases. Example: a 60-second match with a 20-second wait gives 80; passing 2 minutes
  /// instead gives 2 * 60 + 20 = 140.
  /// </summary>
  public void setTimeProgress(double _dGameTiming = 60, bool _bTimeInSec = true)
  {
    if(_bTimeInSec)
    {
      dGameTimeingInSecs = _dGameTiming + dRoomTimeWaitingForStart;
    }
    else
    {
      dGameTimingInMins = _dGameTiming;
      dGameTimeingInSecs = (dGameTimingInMins * 60) + dRoomTimeWaitingForStart;
    }
    
  }
  /// <summary>
  /// Same as setTimeProgress, but adds the seconds actually left before the start instead of the
  /// full wait. Example: with 2.5 s left and a 60 s match, the result is 62.5, so the published end
  /// still falls 60 s after the start.
  /// </summary>
  public void setTimeProgress_AtStart(double _dGameTiming = 60, bool _bTimeInSec = true)
  {
    if (_bTimeInSec)
    {
      dGameTimeingInSecs = _dGameTiming + dSecondsUntilItsTime;
    }
    else
    {
      dGameTimingInMins = _dGameTiming;
      dGameTimeingInSecs = (dGameTimingInMins * 60) + dSecondsUntilItsTime;
    }

  }
  /// <summary>
  /// Room capacity. The code branches on 2, 4 and 8; the master takes it from
  /// CALVILIO_MP_NetworkManager and other clients take it from the "C4" room property.
  /// </summary>
  public int nRoomLength;
  public int nCurLeague;
  /// <summary>
  /// bcloseRoom, bTwoPlayerUpdate, bMaxPlayerReach and bOpenRoomAfter_2Sec latch one-shot actions
  /// in MasterUpdate; each is cleared after its action runs and re-armed by ReassignTime or
  /// OnPlayerLeftRoom.
  /// </summary>
  public bool bcloseRoom;
  public int nPlayerCount;
  public bool bMasterJoinRoom;
  public bool bTimeChanged;
  public bool bReassignTime;
  public bool bOpenRoomAfter_2Sec;
  public bool bSecondPlayerJoined;

  public bool bTwoPlayerUpdate;
  public bool bMaxPlayerReach;

  /// <summary>
  /// Set once when the start is 3 seconds or less away, after group data has been requested;
  /// GameStart will not launch the match until it is set.
  /// </summary>
  public bool bGetPlayerData;

  /// <summary>
  /// Resets all per-session state. Zero deadlines mark the start and end as unknown until the
  /// master publishes them.
  /// </summary>
  private void Start()
  {
    bGameFetchingResults = false;
    bPschaseScrenBefCon = false;
    // Must run before Update reads nMasterCheckTime; int.Parse throws if the configured string
    // holds non-numeric parts.
    AssignMasterCheckTime();

    bGetPlayerData = false;
    CALVILIO_MultiplayerManager.bGameStartTimer = false;
    nRoomLength = 0;
    nPlayerCount = 0;
    dTimeForCloseRoom = 0.0f;
    // Requests a server timestamp so that PhotonNetwork.Time is synchronised before it is used for
    // deadlines.
    PhotonNetwork.FetchServerTimestamp();
    // Photon keeps the connection alive for 5 seconds while the application is in the background.
    PhotonNetwork.BackgroundTimeout = 5.0f;
    dTimeToStart = 0;
    dTimeToStartgame = 0;
    nCurrentTimeSecs = 0;
    nCurLeague = CALVILIO_GameView.pMultiplayerManager.pNetworkManager.nCurrentLeague;
    bJoinedRoom = false;
    bGamefinish = false;
    bMasterClientSwitched = false;
    dStartTime = 0.0f;
    bRoomOpenStatus = true;
    bGameStart = false;
    bGamefinish = false;
    bMasterJoinRoom = false;
    bTimeChanged = false;
    bReassignTime = false;
    bClientJoined = false;
    bOpenRoomAfter_2Sec = false;
    dRoomTimeWaitingForStart = 20;
    bcloseRoom = true;
    bTwoPlayerUpdate = false;
    bMaxPlayerReach = true;
    // Starting point of the 30-second connection timeout that Update checks while no room has been
    // joined.
    dxIdealTime = Time.time;
    bCallDisconnectOnce = true;
  }

  public double dxIdealTime;
  public bool bCallDisconnectOnce;
  public bool bPschaseScrenBefCon;
  public bool bGameFetchingResults;
  public static float fGameStartAnimTime;

  /// <summary>
  /// Tears down the session and builds a new manager in a fixed order: disconnect, destroy the
  /// timer and manager, empty the static player list, refresh the canvas data, then create a
  /// manager.
  /// </summary>
  void ResetConnection()
  {
    CALVILIO_GameView.pMultiplayerManager.bMP_PlayBtnClicked = false;
    CALVILIO_GameView.pMultiplayerManager.bGameOverAnimFinished = true;
    CALVILIO_GameView.pMultiplayerManager.disconnect();
    CALVILIO_GameView.pMultiplayerManager.destroyTimer();
    CALVILIO_GameView.pMultiplayerManager.destroyMP_Manager();
    CALVILIO_MP_NetworkManager.players.Clear();
    CALVILIO_GameView.pMultiplayerManager.pMP_LeaderboardScript.setMP_CanvasData();
    CALVILIO_GameView.pMultiplayerManager.createMP_Manager();
  }
  /// <summary>
  /// Before joining, Update only watches the 30-second timeout. After joining, it draws countdowns
  /// every frame and, until the match starts, handles master failover and the lobby timing.
  /// </summary>
  void Update()
  {
    if(!bJoinedRoom)
    {
      if(Time.time - dxIdealTime > 30)
      {
        CALVILIO_GameView.Start_Toast(CALVILIO_Constants.CheckConnection);
        ResetConnection();
      }
      if (CALVILIO_GameView.nScreenMode == 6 && bPschaseScrenBefCon == false)
      {
        bPschaseScrenBefCon = true;
      }
    }
    if (bJoinedRoom)
    {
      Animation();
      if (!bGameStart)
      {
        // Reaching screen mode 6 while still connected in the lobby abandons matchmaking.
        if(CALVILIO_GameView.nScreenMode == 6 && PhotonNetwork.IsConnected)
        {
          ResetConnection();
        }
        // Master failover: only the player that comes right after the master acts, and only once
        // the heartbeat is at least nMasterCheckTime[1] server seconds old. Example: with a
        // threshold of 10, a heartbeat at 500 and a time of 511, this client takes the master
        // role.
        if (PhotonNetwork.MasterClient.GetNext() == PhotonNetwork.LocalPlayer.Get(PhotonNetwork.LocalPlayer.ActorNumber)
                  && PhotonNetwork.Time - masterAckCheckTime >= this.nMasterCheckTime[1])
        {
          PhotonNetwork.SetMasterClient(PhotonNetwork.MasterClient.GetNext());
        }
        if (CALVILIO_GameView.nScreenMode == (int)CALVILIO_GameEnums.eScreenMode.GameScreen_Timeattack_MP || CALVILIO_GameView.nScreenMode == (int)CALVILIO_GameEnums.eScreenMode.GameScreen_MPGameOverScreen)
        {
          // MasterUpdate runs before GameStart, so deadlines it sets locally in this frame are
          // already visible to GameStart.
          if (PhotonNetwork.IsMasterClient)
          {
            MasterUpdate();
          }
          GameStart();
        }
      }
    }
  }
  /// <summary>
  /// Mirrors the deadline and heartbeat properties into local fields on each client that receives
  /// the update; keys that are absent leave the fields unchanged.
  /// </summary>
  public override void OnRoomPropertiesUpdate(Hashtable propertiesThatChanged)
  {
    if (propertiesThatChanged == null)
    {
      return;
    }
    if (propertiesThatChanged.ContainsKey(sTimeToStartProp))
    {
      dTimeToStart = (double)propertiesThatChanged[sTimeToStartProp];
    }
    if (propertiesThatChanged.ContainsKey(sTimeToStartProp_game))
    {
      dTimeToStartgame = (double)propertiesThatChanged[sTimeToStartProp_game];
    }

    if (propertiesThatChanged.ContainsKey(sMasterJoinedTime))
    {
      // A null heartbeat is treated as a heartbeat written now, which restarts the failover wait.
      if (propertiesThatChanged[sMasterJoinedTime] == null)
      {
        masterAckCheckTime = PhotonNetwork.Time;
      }
      else
      {
        masterAckCheckTime = (double)propertiesThatChanged[sMasterJoinedTime];
      }
    }
  }

  /// <summary>
  /// Acts only on the time-attack multiplayer screen. The master stamps its level data, game time
  /// and room creation time, and each client then derives its match length from the local player's
  /// game time.
  /// </summary>
  public override void OnJoinedRoom()
  {
    if (CALVILIO_GameView.nScreenMode == (int)CALVILIO_GameEnums.eScreenMode.GameScreen_Timeattack_MP)
    {
      if (PhotonNetwork.IsMasterClient)
      {
        PhotonNetwork.MasterClient.setMPLevelData();
        PhotonNetwork.MasterClient.setMPGameTime();
        PhotonNetwork.MasterClient.setMPRoomCreationTime();
      }
      setTimeProgress(PhotonNetwork.LocalPlayer.getMPGameTime(), true);
      bCallDisconnectOnce = true;
      nPlayerCount = PhotonNetwork.CurrentRoom.PlayerCount;
      bJoinedRoom = true;
      // A joiner that comes right after the master checks the heartbeat at once. If it is stale,
      // the joiner takes over and, with exactly two players, publishes fresh start and end
      // deadlines.
      if (PhotonNetwork.MasterClient.GetNext() == PhotonNetwork.LocalPlayer.Get(PhotonNetwork.LocalPlayer.ActorNumber))
      {
        masterAckCheckTime = (double)PhotonNetwork.CurrentRoom.CustomProperties[sMasterJoinedTime];
        if (PhotonNetwork.Time - masterAckCheckTime >= this.nMasterCheckTime[1])
        {
          PhotonNetwork.SetMasterClient(PhotonNetwork.MasterClient.GetNext());
          if (PhotonNetwork.Time > 0.0001 && nPlayerCount == 2)
          {
            dTimeToStart = PhotonNetwork.Time + dRoomTimeWaitingForStart;
            dTimeToStartgame = PhotonNetwork.Time + dGameTimeingInSecs;
            Hashtable properties = new Hashtable() { { sTimeToStartProp, dTimeToStart }, { sTimeToStartProp_game, dTimeToStartgame } };
            PhotonNetwork.CurrentRoom.SetCustomProperties(properties);
          }
        }
      }

      if (PhotonNetwork.IsMasterClient && !bGameStart)
      {
        nRoomLength = CALVILIO_MP_NetworkManager.nRoomLength;
        PhotonNetwork.FetchServerTimestamp();
        dStartTime = PhotonNetwork.Time;
        // PhotonNetwork.Time can still be 0 before the server timestamp arrives; in that case
        // MasterUpdate writes the start and heartbeat properties later, when it sees dStartTime at
        // or below 0.0001.
        if (dStartTime > 0.0001)
        {
          Hashtable properties = new Hashtable() { { sRoomStartTime, dStartTime } };
          PhotonNetwork.CurrentRoom.SetCustomProperties(properties);
          properties = new Hashtable() { { sMasterJoinedTime, dStartTime } };
          PhotonNetwork.CurrentRoom.SetCustomProperties(properties);
          masterAckTime = Time.time;
        }
        bMasterJoinRoom = true;
        // Picks the lobby wait for this room's capacity; this runs only on the master here.
        WaitingTime();
        CALVILIO_GameView.pMultiplayerManager.pMP_LeaderboardScript.MP_OnJoinedCanvasData(nRoomLength, PhotonNetwork.CurrentRoom.PlayerCount);
      }
      if (!PhotonNetwork.IsMasterClient)
      {
        nRoomLength = (int)PhotonNetwork.CurrentRoom.CustomProperties["C4"];
        CALVILIO_GameView.pMultiplayerManager.pMP_LeaderboardScript.MP_OnJoinedCliendCanvasData(nRoomLength, PhotonNetwork.CurrentRoom.PlayerCount);
      }
      if (CALVILIO_GameView.nScreenMode == (int)CALVILIO_GameEnums.eScreenMode.GameScreen_Timeattack_MP)
      {
        CALVILIO_GameView.pMultiplayerManager.pMP_LeaderboardScript.MP_Set_CurrentPlayerCount(PhotonNetwork.PlayerList.Length, nRoomLength);
      }
    }
  }
  public override void OnLeftRoom()
  {
  }
  /// <summary>
  /// Always clears the start-countdown flag and marks matchmaking finished. The remaining handling
  /// runs once per join, because bCallDisconnectOnce is re-armed only by Start and OnJoinedRoom.
  /// </summary>
  public override void OnDisconnected(DisconnectCause cause)
  {
    if (CALVILIO_MultiplayerManager.bGameStartTimer)
    {
      CALVILIO_MultiplayerManager.bGameStartTimer = false;
    }
    CALVILIO_MultiplayerManager.nMp_CurrentState = (int)CALVILIO_GameEnums.eMP_MatchMaking_States.eMMS_Finish;
    if (bCallDisconnectOnce == true)
    {
      bCallDisconnectOnce = false;
      // For a disconnect the client asked for: before the match it simply resets, and on the
      // game-over screen after Play was pressed it rebuilds the multiplayer UI and requeues.
      if (cause == DisconnectCause.DisconnectByClientLogic)
      {
        if (!bGameStart)
        {
          ResetConnection();
        }
        else if (CALVILIO_GameView.nScreenMode == (int)CALVILIO_GameEnums.eScreenMode.GameScreen_MPGameOverScreen && CALVILIO_GameView.pMultiplayerManager.bGameOverPlayBtnClick)
        {
          CALVILIO_GameView.pMultiplayerManager.bGameOverPlayBtnClick = false;
          CALVILIO_GameView.pMultiplayerManager.MP_GameOver_canvas.SetActive(false);
          CALVILIO_GameView.pMultiplayerManager.destroyTimer();
          CALVILIO_GameView.MultiplayerButtonEvent();
          CALVILIO_GameView.pMultiplayerManager.pMP_LeaderboardScript.setMP_PlayCanvasData(true);
          CALVILIO_GameView.MultiplayerPlayBtn_Event();
        }
      }

      if (cause != DisconnectCause.DisconnectByClientLogic)
      {
        // On the game-over screen, any other cause resets the connection; the toast is skipped
        // when the cause is None.
        if (CALVILIO_GameView.nScreenMode == (int)CALVILIO_GameEnums.eScreenMode.GameScreen_MPGameOverScreen)
        {
          if (cause != DisconnectCause.None)
          {
            CALVILIO_GameView.Start_Toast(CALVILIO_Constants.MP_DisconnectedPleaseCheck);
          }

          ResetConnection();
          CALVILIO_GameView.MultiplayerButtonEvent();
        }
        else if ((CALVILIO_GameView.nScreenMode == (int)CALVILIO_GameEnums.eScreenMode.MainMenu
          || CALVILIO_GameView.nScreenMode == (int)CALVILIO_GameEnums.eScreenMode.Menuscreen_missionselection
          || CALVILIO_GameView.nScreenMode == (int)CALVILIO_GameEnums.eScreenMode.MenuScreen_Timeattack_Duration)
          && CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode
          || bGameStart
          )
        {
          CALVILIO_GameView.pMultiplayerManager.MP_ConnectionLost_canvas.SetActive(true);
          if (CALVILIO_GameView.nScreenMode == (int)CALVILIO_GameEnums.eScreenMode.Menuscreen_missionselection)
          {
            if (CALVILIO_GameView.MissionInfoCanvas.activeInHierarchy)
            {
              CALVILIO_GameView.MissionInfoCanvas.SetActive(false);
              // Cancels a pending Invoke of that method name on this component, if one is
              // scheduled.
              if (IsInvoking("MissionInfoBottomToTopComplete"))
              {
                CancelInvoke("MissionInfoBottomToTopComplete");
              }
            }
          }
          CALVILIO_GameView.MultiplayerGameoverEvent(-1, (int)CALVILIO_GameEnums.eMP_GameStates.eMGS_ConnectionLost);
          ResetConnection();
          CALVILIO_GameView.MultiplayerButtonEvent();
        }
        else if(!bGameStart)
        {
          if (cause == DisconnectCause.ExceptionOnConnect || cause == DisconnectCause.ServerTimeout || cause == DisconnectCause.InvalidAuthentication)
          {
            CALVILIO_GameView.Start_Toast(CALVILIO_Constants.AllRoomsFilled);
            ResetConnection();
          }
          else if (cause == DisconnectCause.None)
          {

            CALVILIO_GameView.Start_Toast(CALVILIO_Constants.MP_DisconnectedPleaseCheck);
            ResetConnection();
          }
          else
          {
            Debug.Log("ondisconnected toast");
            CALVILIO_GameView.Start_Toast(CALVILIO_Constants.MP_DisconnectedPleaseCheck);
            ResetConnection();
          }
        }
      }
    }
  }
  /// <summary>
  /// bClientJoined is set only by a master that has not been switched in. It arms MasterUpdate to
  /// publish the first deadlines.
  /// </summary>
  public override void OnPlayerEnteredRoom(Player otherPlayer)
  {
    nPlayerCount = PhotonNetwork.CurrentRoom.PlayerCount;
    if (bClientJoined == false && PhotonNetwork.IsMasterClient && bMasterClientSwitched == false)
    {
      bClientJoined = true;
    }
    if (CALVILIO_GameView.nScreenMode == (int)CALVILIO_GameEnums.eScreenMode.GameScreen_Timeattack_MP)
    {
      CALVILIO_GameView.pMultiplayerManager.pMP_LeaderboardScript.MP_Set_CurrentPlayerCount(PhotonNetwork.PlayerList.Length, nRoomLength);
    }
  }
  /// <summary>
  /// Recounts players and stops the start countdown once fewer than two remain.
  /// </summary>
  public override void OnPlayerLeftRoom(Player player)
  {
    nPlayerCount = PhotonNetwork.CurrentRoom.PlayerCount;
    if (CALVILIO_MultiplayerManager.bGameStartTimer && nPlayerCount < 2)
    {
      CALVILIO_MultiplayerManager.bGameStartTimer = false;
    }
    // When left alone before the match, the master-side state returns to the lobby. The local
    // start deadline is cleared, a placeholder 25 s ahead is published, the room closes briefly
    // and reopens after 2 s, the latches are re-armed, and ReassignTime runs each frame until
    // another player arrives.
    if (nPlayerCount == 1 && !bGameStart)
    {
      bTimeChanged = false;
      bReassignTime = true;
      dStartTime = PhotonNetwork.Time;
      dTimeToStart = 0f;
      double _dTime = PhotonNetwork.Time + 25;
      Hashtable properties = new Hashtable() { { sTimeToStartProp, _dTime } };
      PhotonNetwork.CurrentRoom.SetCustomProperties(properties);
      CloseRoom();
      bOpenRoomAfter_2Sec = true;
      dTimeForCloseRoom = PhotonNetwork.Time;
      bTwoPlayerUpdate = false;
      bMaxPlayerReach = true;
      bClientJoined = false;
    }
    if (CALVILIO_GameView.nScreenMode == (int)CALVILIO_GameEnums.eScreenMode.GameScreen_Timeattack_MP)
    {
      CALVILIO_GameView.pMultiplayerManager.pMP_LeaderboardScript.MP_Set_CurrentPlayerCount(PhotonNetwork.PlayerList.Length, nRoomLength);
    }
  }
  /// <summary>
  /// Restarts the local heartbeat timer. A new master with company adopts the room start time from
  /// "rst" and closes the room if 5 or more seconds remain before the start.
  /// </summary>
  public override void OnMasterClientSwitched(Player newMasterClient)
  {
    masterAckTime = Time.time;
    if (PhotonNetwork.IsMasterClient && PhotonNetwork.CurrentRoom.PlayerCount >= 2)
    {
      dStartTime = (double)PhotonNetwork.CurrentRoom.CustomProperties[sRoomStartTime];
      bMasterClientSwitched = true;
      if (dSecondsUntilItsTime >= 5)
      {
        CloseRoom();
      }
    }
  }
  IEnumerator WaitForSecs(float secs)
  {
    yield return new WaitForSeconds(secs);
  }
  /// <summary>
  /// Closes and hides the room together, so it neither accepts joins nor appears in listings. The
  /// IsOpen check avoids resending the properties.
  /// </summary>
  public void CloseRoom()
  {
    if (PhotonNetwork.CurrentRoom.IsOpen)
    {
      PhotonNetwork.CurrentRoom.IsOpen = false;
      PhotonNetwork.CurrentRoom.IsVisible = false;
    }
  }
  /// <summary>
  /// Reverses CloseRoom and does nothing if the room is already open.
  /// </summary>
  public void OpenRoom()
  {
    if (!PhotonNetwork.CurrentRoom.IsOpen)
    {
      PhotonNetwork.CurrentRoom.IsOpen = true;
      PhotonNetwork.CurrentRoom.IsVisible = true;
    }
  }
  /// <summary>
  /// Splits a value such as "5~10" on '~' into nMasterCheckTime, giving [5, 10]; the array always
  /// has two slots.
  /// </summary>
  public void AssignMasterCheckTime()
  {
    this.nMasterCheckTime = new int[2];
    sRoomWaitingTime = CALVILIO_GameView.sMastercheckTime;
    string[] sSplit = sRoomWaitingTime.Split('~');
    for (int i = 0; i < sSplit.Length; i++)
    {
      nMasterCheckTime[i] = int.Parse(sSplit[i]);
    }
  }
  /// <summary>
  /// Parses the wait configuration into nRoomTime, then picks the wait by capacity: 2 uses a fixed
  /// 20, 4 uses index 1 and 8 uses index 0. Any other capacity keeps the previous value. Example:
  /// "30~15" in a 4-player room gives 15.
  /// </summary>
  public void WaitingTime()
  {
    this.nRoomTime = new int[2];
    sRoomWaitingTime = CALVILIO_GameView.sMp_RoomWaitingTime;
    string[] sSplit = sRoomWaitingTime.Split('~');
    for (int i = 0; i < sSplit.Length; i++)
    {
      nRoomTime[i] = int.Parse(sSplit[i]);
    }
    if (nRoomLength == 2)
    {
      dRoomTimeWaitingForStart = 20;
    }
    else if (nRoomLength == 4)
    {
      dRoomTimeWaitingForStart = nRoomTime[1];
    }
    else if (nRoomLength == 8)
    {
      dRoomTimeWaitingForStart = nRoomTime[0];
    }
  

  }
  /// <summary>
  /// Only the pausing transition is handled. A master hands the master role to the next player and
  /// flushes queued operations at once, and it also disconnects if the match has not started. A
  /// non-master still in the lobby flushes and resets.
  /// </summary>
  private void OnApplicationPause(bool pause)
  {
    if (pause)
    {
      if (CALVILIO_MultiplayerManager.bGameStartTimer)
      {
        CALVILIO_MultiplayerManager.bGameStartTimer = false;
      }
      if (PhotonNetwork.IsConnected && PhotonNetwork.InRoom && PhotonNetwork.IsMasterClient)
      {
        ChangeMasterClientifAvailble();
        PhotonNetwork.SendAllOutgoingCommands();
        if (!bGameStart)
        {
          PhotonNetwork.Disconnect();
        }
      }
      else if (PhotonNetwork.IsConnected && PhotonNetwork.InRoom && !bGameStart)
      {
        PhotonNetwork.SendAllOutgoingCommands();
        ResetConnection();
      }
    }
  }
  /// <summary>
  /// No-op unless this client is master and at least one other player is present to take over.
  /// </summary>
  public void ChangeMasterClientifAvailble()
  {
    if (!PhotonNetwork.IsMasterClient)
    {
      return;
    }
    if (PhotonNetwork.CurrentRoom.PlayerCount <= 1)
    {
      return;
    }
    PhotonNetwork.SetMasterClient(PhotonNetwork.MasterClient.GetNext());
  }
  /// <summary>
  /// Master-only lobby driver, called every frame until the match starts; each step reads the
  /// shared deadlines and is guarded so that it fires once or only after a delay.
  /// </summary>
  public void MasterUpdate()
  {
    if (dStartTime <= 0.0001)
    {
      dStartTime = PhotonNetwork.Time;
      Hashtable properties = new Hashtable() { { sRoomStartTime, dStartTime } };
      PhotonNetwork.CurrentRoom.SetCustomProperties(properties);
      properties = new Hashtable() { { sMasterJoinedTime, PhotonNetwork.Time } };
      PhotonNetwork.CurrentRoom.SetCustomProperties(properties);
      masterAckTime = Time.time;
    }
    // Heartbeat: "mt" is rewritten at most every nMasterCheckTime[0] local seconds. Example: with
    // an interval of 5, writes land just over 5 seconds apart.
    if (Time.time - masterAckTime > this.nMasterCheckTime[0])
    {
      Hashtable properties = new Hashtable() { { sMasterJoinedTime, PhotonNetwork.Time } };
      PhotonNetwork.CurrentRoom.SetCustomProperties(properties);
      masterAckTime = Time.time;
    }
    // Publishes the first deadlines once a client has joined. Example: at time 1000 with a 20 s
    // wait and 80 game seconds, the start is 1020 and the end is 1080.
    if (bIsTimeToStartKnown == false && bClientJoined && PhotonNetwork.Time > 0.0001)
    {
      dTimeToStart = PhotonNetwork.Time + dRoomTimeWaitingForStart;
      dTimeToStartgame = PhotonNetwork.Time + dGameTimeingInSecs;
      Hashtable properties = new Hashtable() { { sTimeToStartProp, dTimeToStart }, { sTimeToStartProp_game, dTimeToStartgame } };
      PhotonNetwork.CurrentRoom.SetCustomProperties(properties);
    }
    // If the master has been alone for more than 20 server seconds since the room start, it shows
    // the no-player toast and disconnects.
    if (nPlayerCount == 1 && (PhotonNetwork.Time - dStartTime > 20.0f) && dStartTime != 0)
    {
      CALVILIO_GameView.Start_Toast(CALVILIO_Constants.NoPlayerFound);
      Debug.Log("no player found");
      PhotonNetwork.Disconnect();
    }
    if (bReassignTime)
    {
      ReassignTime();

    }
    // Closes the room once when 5 seconds or less remain and others are present. The property
    // returns 0 while no deadline is known, so this also fires in that state if more than one
    // player is present.
    if (dSecondsUntilItsTime <= 5.0f && bRoomOpenStatus && nPlayerCount > 1)
    {
      PhotonNetwork.CurrentRoom.IsVisible = false;
      PhotonNetwork.CurrentRoom.IsOpen = false;
      bRoomOpenStatus = false;
    }
    if (bOpenRoomAfter_2Sec && PhotonNetwork.Time - dTimeForCloseRoom > 2.0f)
    {
      OpenRoom();
      bOpenRoomAfter_2Sec = false;
    }
    // The >= 2 and != 2 tests together mean three or more players; bcloseRoom keeps this to one
    // close until ReassignTime re-arms it.
    if (dSecondsUntilItsTime <= 5.0f && nPlayerCount >= 2 && bcloseRoom && nPlayerCount != 2)
    {
      CloseRoom();
      bcloseRoom = false;
    }

    // In a two-player room, once both players are present and under 20 s remain, the start is
    // moved to 5 s from now, one time only.
    if (nPlayerCount == 2 && dSecondsUntilItsTime < 20 && bTwoPlayerUpdate == false && nRoomLength == 2)
    {
      double dTime = PhotonNetwork.Time + 5;
      Hashtable properties = new Hashtable() { { sTimeToStartProp, dTime } };
      PhotonNetwork.CurrentRoom.SetCustomProperties(properties);
      bTwoPlayerUpdate = true;
    }
    if (bMaxPlayerReach)
    {
      MaxPlayerReached();
    }

    // At 3 seconds or less (excluding 0), the master requests group data once, recomputes the end
    // from the time actually left and republishes it, so the match keeps its full length.
    if (dSecondsUntilItsTime != 0 && dSecondsUntilItsTime <= 3.0f && !bGetPlayerData && nPlayerCount >= 2)
    {
      bGetPlayerData = true;
      CALVILIO_GameView.pMultiplayerManager.MP_setGroupData();
      setTimeProgress_AtStart(PhotonNetwork.LocalPlayer.getMPGameTime(), true);
      dTimeToStartgame = PhotonNetwork.Time + dGameTimeingInSecs;
      Hashtable properties = new Hashtable() { { sTimeToStartProp_game, dTimeToStartgame } };
      PhotonNetwork.CurrentRoom.SetCustomProperties(properties);
    }
  }

  /// <summary>
  /// Runs on every client. It raises the shared start-countdown flag at 5 seconds or less and
  /// launches the match when all the start conditions hold.
  /// </summary>
  public void GameStart()
  {
    if (dSecondsUntilItsTime != 0 && dSecondsUntilItsTime <= 5.0f && !CALVILIO_MultiplayerManager.bGameStartTimer)
    {
      CALVILIO_MultiplayerManager.bGameStartTimer = true;
    }
    // Non-masters request group data here; the master does so in MasterUpdate, and the shared flag
    // stops a second request.
    if(dSecondsUntilItsTime != 0 &&  !PhotonNetwork.IsMasterClient &&
      dSecondsUntilItsTime <= 3.0f && !bGetPlayerData)
    {
      bGetPlayerData = true;
      CALVILIO_GameView.pMultiplayerManager.MP_setGroupData();
    }
    // Launches only when the start has been reached, two or more players are present, the match
    // end has not passed, data was requested and the room is closed. Setting bGameStart stops
    // Update from calling GameStart again.
    if (bIsItTimeYet == true && nPlayerCount >= 2 && bIsItGameTimeYet == false && bGetPlayerData && !PhotonNetwork.CurrentRoom.IsOpen)
    {
      CALVILIO_MultiplayerManager.nMp_CurrentState = (int)CALVILIO_GameEnums.eMP_MatchMaking_States.eMMS_MatchFound;
      CALVILIO_GameView.pMultiplayerManager.StartMP_Game();
      bGameStart = true;
    }
  }
  public bool bRoomOpenStatus;
  public bool bGameStart;
  /// <summary>
  /// Static, so every instance shares it; Start clears it and OnJoinedRoom sets it.
  /// </summary>
  public static bool bJoinedRoom;
  public bool bClientJoined;
  public bool bGamefinish;
  public bool bPlayerConnected;
  public double dStartTime;
  public bool bMasterClientSwitched;

  /// <summary>
  /// Called every MasterUpdate frame while bReassignTime is set. It reopens the room at once, and
  /// once someone else is present it reloads the wait, publishes fresh deadlines and re-arms the
  /// latches, which ends the loop.
  /// </summary>
  public void ReassignTime()
  {
    if (CALVILIO_MultiplayerManager.bGameStartTimer && nPlayerCount < 2)
    {
      CALVILIO_MultiplayerManager.bGameStartTimer = false;
    }
    if (!bRoomOpenStatus)
    {
      PhotonNetwork.CurrentRoom.IsVisible = true;
      PhotonNetwork.CurrentRoom.IsOpen = true;
      bRoomOpenStatus = true;
    }
    if (nPlayerCount > 1)
    {
      WaitingTime();
      dTimeToStart = PhotonNetwork.Time + dRoomTimeWaitingForStart;
      dTimeToStartgame = PhotonNetwork.Time + dGameTimeingInSecs;
      Hashtable properties = new Hashtable() { { sTimeToStartProp, dTimeToStart }, { sTimeToStartProp_game, dTimeToStartgame } };
      PhotonNetwork.CurrentRoom.SetCustomProperties(properties);
      bReassignTime = false;
      bcloseRoom = true;
      bGetPlayerData = false;
      bClientJoined = true;
    }
  }

  /// <summary>
  /// Called every frame after joining. It draws the match clock during play, marks the match
  /// finished once when the end passes, shows the lobby countdown or connection dots, and updates
  /// the game-over wait text.
  /// </summary>
  public void Animation()
  {
    if (bIsItGameTimeYet == false && bGameStart)
    {
      // Truncation toward zero makes 4.9 seconds show as 4.
      nCurrentTimeSecs = (int)dSecondsUntilItsGameTime;

      // Online games and tap-count missions use the simple time image; other modes use the nested
      // time text under the objective header.
      if (CALVILIO_GameView.pHero.nGameMode == (int)CALVILIO_GameEnums.eGameMode.GameOnline 
        || (CALVILIO_GameView.pHero.nGameMode == (int)CALVILIO_GameEnums.eGameMode.GameOnlineMission 
        && CALVILIO_GameView.pHero.pMissionData.nMissionType == (int)CALVILIO_GameEnums.eMissionType.TAPCOUNT))
      {
        CALVILIO_GameView.pHero.pMP_GameCanvasData.obj_GameCanvas_Image_Time.transform.Find("Text_Time").GetComponent<TMPro.TextMeshProUGUI>().text = "" + CALVILIO_GameView.GetTimeIntervelFormat(nCurrentTimeSecs);
      }
      else
      {
        CALVILIO_GameView.pHero.pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("OneObjParent").transform.Find("Image_Time").transform.Find("Text_Time").GetComponent<TMPro.TextMeshProUGUI>().text = "" + CALVILIO_GameView.GetTimeIntervelFormat(nCurrentTimeSecs);
      }
      // In the last 5 shown seconds the timer turns red, its animation plays, and the large
      // GameEndTime number appears and pulses.
      if (nCurrentTimeSecs < 5)
      {
        if (CALVILIO_GameView.pHero.nGameMode == (int)CALVILIO_GameEnums.eGameMode.GameOnline
        || (CALVILIO_GameView.pHero.nGameMode == (int)CALVILIO_GameEnums.eGameMode.GameOnlineMission
        && CALVILIO_GameView.pHero.pMissionData.nMissionType == (int)CALVILIO_GameEnums.eMissionType.TAPCOUNT))
        {
          CALVILIO_GameView.pHero.pMP_GameCanvasData.obj_GameCanvas_Image_Time.transform.Find("Text_Time").GetComponent<TMPro.TextMeshProUGUI>().color = Color.red;
          if (!CALVILIO_GameView.pHero.pMP_GameCanvasData.obj_GameCanvas_Image_Time.transform.Find("Text_Time").GetComponent<Animation>().isPlaying)
          {
            CALVILIO_GameView.pHero.pMP_GameCanvasData.obj_GameCanvas_Image_Time.transform.Find("Text_Time").GetComponent<Animation>().Play();
          }
        }
        else
        {
          CALVILIO_GameView.pHero.pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("OneObjParent").transform.Find("Image_Time").transform.Find("Text_Time").GetComponent<TMPro.TextMeshProUGUI>().color = Color.red;
          if (!CALVILIO_GameView.pHero.pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("OneObjParent").transform.Find("Image_Time").transform.Find("Text_Time").GetComponent<Animation>().isPlaying)
          {
            CALVILIO_GameView.pHero.pMP_GameCanvasData.obj_GameCanvas_Image_ObjHead.transform.Find("OneObjParent").transform.Find("Image_Time").transform.Find("Text_Time").GetComponent<Animation>().Play();
          }
        }


        if (!CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.transform.Find("GameEndTime").GetComponent<Animation>().isPlaying)
        {
          CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.transform.Find("GameEndTime").GetComponent<TMPro.TextMeshProUGUI>().text = "" + nCurrentTimeSecs;
          CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.transform.Find("GameEndTime").GetComponent<Animation>().Play();
        }
        if (!CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.transform.Find("GameEndTime").gameObject.activeInHierarchy)
        {
          CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.transform.Find("GameEndTime").gameObject.SetActive(true);
        }
      }
    }
    else if (bIsItGameTimeYet && bGamefinish == false)
    {
      bGamefinish = true;
      CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bEndlessRunModeGameover = true;
      CALVILIO_GameView.bUpdateInterval = false;

    }
    if (CALVILIO_GameView.nScreenMode != (int)CALVILIO_GameEnums.eScreenMode.GameScreen_MPGameOverScreen && PhotonNetwork.PlayerList.Length > 1)
    {
      // Two-player rooms show only the last 4 to 1 seconds of the lobby, and 4- and 8-player rooms
      // show 25 down to 1; the casts truncate, so 4.7 shows as 4.
      if (nRoomLength == 2 && (int)dSecondsUntilItsTime <= 4 && (int)dSecondsUntilItsTime > 0)
      {
        CALVILIO_GameView.pMultiplayerManager.MP_Leaderboard_canvas.transform.Find("Text_Time_Val").transform.Find("Text_Time").GetComponent<TMPro.TextMeshProUGUI>().text = "" + (int)dSecondsUntilItsTime;
      }
      else if (nRoomLength == 8 || nRoomLength == 4)
      {
        if ((int)dSecondsUntilItsTime <= 25 && (int)dSecondsUntilItsTime > 0)
        {
          CALVILIO_GameView.pMultiplayerManager.MP_Leaderboard_canvas.transform.Find("Text_Time_Val").transform.Find("Text_Time").GetComponent<TMPro.TextMeshProUGUI>().text = "" + (int)dSecondsUntilItsTime;
        }
      }
    }
    else
    {
      // Shown when alone or on the game-over screen.
      CALVILIO_GameView.pMultiplayerManager.MP_Leaderboard_canvas.transform.Find("Text_Time_Val").transform.Find("Text_Time").GetComponent<TMPro.TextMeshProUGUI>().text = "" + CALVILIO_GameView.CALVILIO_MP_DrawConnectionDots();

    }
    if (CALVILIO_GameView.nScreenMode == (int)CALVILIO_GameEnums.eScreenMode.GameScreen_MPGameOverScreen)
    {
      // While other players are still playing, the game-over screen counts down to the match end;
      // at 0 it switches once to the fetching-results text.
      if ((int)dSecondsUntilItsGameTime > 0 && !CALVILIO_MP_NetworkManager.bIsAllPlayerComplete && !CALVILIO_GameView.pMultiplayerManager.bGameOverDelay)
      {
        CALVILIO_GameView.pMultiplayerManager.MP_GameOver_canvas.transform.Find("Text_waitTime").GetComponent<UnityEngine.UI.Text>().text = CALVILIO_Constants.GameEndsIn + " " + (int)dSecondsUntilItsGameTime;
      }
      else if ((int)dSecondsUntilItsGameTime == 0 && !bGameFetchingResults && !CALVILIO_GameView.pMultiplayerManager.bMP_GameFinish)
      {
        CALVILIO_GameView.pMultiplayerManager.MP_GameOver_canvas.transform.Find("Text_waitTime").GetComponent<UnityEngine.UI.Text>().text = CALVILIO_Constants.MP_FetchingResults;
        bGameFetchingResults = true;
      }
    }
  }

  /// <summary>
  /// Shortens the lobby wait to 5 seconds when a 4- or 8-player room fills. The 7-second floor
  /// means the wait is only ever shortened; example: with 12 s left and a full room, the start
  /// moves to 5 s from now.
  /// </summary>
  public void MaxPlayerReached()
  {
    if(dSecondsUntilItsTime >= 7)
    {
      if(nRoomLength == 4 && nPlayerCount == 4)
      {
        Hashtable properties = new Hashtable() { { sTimeToStartProp, PhotonNetwork.Time + 5 } };
        PhotonNetwork.CurrentRoom.SetCustomProperties(properties);
        this.bMaxPlayerReach = false;
      }
      else if (nRoomLength == 8 && nPlayerCount == 8)
      {
        Hashtable properties = new Hashtable() { { sTimeToStartProp, PhotonNetwork.Time + 5 } };
        PhotonNetwork.CurrentRoom.SetCustomProperties(properties);
        this.bMaxPlayerReach = false;
      }
    }
  }

  /// <summary>
  /// Static quit path: raises the connection-lost game over, runs the same teardown as
  /// ResetConnection, then calls MultiplayerButtonEvent.
  /// </summary>
  public static void CanMpGameQuit()
  {

    CALVILIO_GameView.MultiplayerGameoverEvent(-1, (int)CALVILIO_GameEnums.eMP_GameStates.eMGS_ConnectionLost);
    CALVILIO_GameView.pMultiplayerManager.bGameOverAnimFinished = true;
    CALVILIO_GameView.pMultiplayerManager.disconnect();
    CALVILIO_GameView.pMultiplayerManager.destroyTimer();
    CALVILIO_GameView.pMultiplayerManager.destroyMP_Manager();
    CALVILIO_MP_NetworkManager.players.Clear();
    CALVILIO_GameView.pMultiplayerManager.pMP_LeaderboardScript.setMP_CanvasData();
    CALVILIO_GameView.pMultiplayerManager.createMP_Manager();
    CALVILIO_GameView.MultiplayerButtonEvent();
  }
}
