// Stands in for Photon.Pun.PhotonNetwork (PUN 2), offline in this process: there is no server and no other
// client. Connecting reaches the "master server", a random join finds no room, a created room holds only the
// local player (actor 1, master client); LeaveRoom goes back to the master server and Disconnect ends it.
// Every answer comes through the normal callbacks on the next frame, dispatched by a hidden PhotonMono object
// as PUN does; Engine.Reset drops the client. Time is Unity's time while connected, 0 otherwise. Also
// MonoBehaviourPun and MonoBehaviourPunCallbacks (a callback target while enabled).
using System;
using System.Collections.Generic;
using System.Linq;
using Photon.Realtime;
using UnityEngine;

namespace Photon.Pun
{
	public static class PhotonNetwork
	{
		enum State { Disconnected, Connecting, ConnectedToMaster, Joining, Joined, Leaving, Disconnecting }
		static State state = State.Disconnected;
		static readonly List<object> targets = new List<object>();
		static readonly Queue<Action> pending = new Queue<Action>();
		static PhotonHandler handler;

		static PhotonNetwork() { Engine.Resetting += Shutdown; }

		public static Player LocalPlayer { get; private set; } = new Player(true);
		public static Room CurrentRoom { get; private set; }
		public static float BackgroundTimeout { get; set; } = 60f;
		public static string CloudRegion { get { return IsConnected ? string.Empty : null; } }

		public static bool IsConnected { get { return state != State.Disconnected; } }
		public static bool InRoom { get { return state == State.Joined; } }
		public static bool IsMasterClient { get { return CurrentRoom != null && CurrentRoom.MasterClientId == LocalPlayer.ActorNumber; } }
		public static Player MasterClient { get { return CurrentRoom == null ? null : CurrentRoom.GetPlayer(CurrentRoom.MasterClientId); } }
		public static Player[] PlayerList
		{
			get { return CurrentRoom == null ? new Player[0] : CurrentRoom.Players.OrderBy(kv => kv.Key).Select(kv => kv.Value).ToArray(); }
		}
		public static double Time { get { return IsConnected ? (double)UnityEngine.Time.time : 0.0; } }

		public static int GetPing() { return 0; }
		public static void FetchServerTimestamp() { }
		public static void SendAllOutgoingCommands() { }

		public static bool ConnectUsingSettings()
		{
			if (state != State.Disconnected) return false;
			state = State.Connecting;
			LocalPlayer.UserId = Guid.NewGuid().ToString();
			Raise<IConnectionCallbacks>(t => t.OnConnectedToMaster(), () => Move(State.Connecting, State.ConnectedToMaster));
			return true;
		}

		// No other client exists, so no room ever matches.
		public static bool JoinRandomRoom(ExitGames.Client.Photon.Hashtable expectedCustomRoomProperties, byte expectedMaxPlayers)
		{
			if (state != State.ConnectedToMaster) return false;
			state = State.Joining;
			Raise<IMatchmakingCallbacks>(t => t.OnJoinRandomFailed(1, "no other client: offline in this process"), () => Move(State.Joining, State.ConnectedToMaster));
			return true;
		}

		public static bool CreateRoom(string roomName, RoomOptions roomOptions)
		{
			if (state != State.ConnectedToMaster) return false;
			state = State.Joining;
			Room room = new Room(roomOptions ?? new RoomOptions());
			Raise<IMatchmakingCallbacks>(t => t.OnCreatedRoom(), () =>
			{
				if (!Move(State.Joining, State.Joined)) return false;
				LocalPlayer.ActorNumber = 1;
				LocalPlayer.RoomReference = room;
				room.Players[1] = LocalPlayer;
				room.MasterClientId = 1;
				CurrentRoom = room;
				return true;
			});
			Raise<IMatchmakingCallbacks>(t => t.OnJoinedRoom(), () => CurrentRoom == room);
			return true;
		}

		public static bool SetMasterClient(Player masterClientPlayer)
		{
			if (!InRoom || !IsMasterClient || masterClientPlayer == null || CurrentRoom.GetPlayer(masterClientPlayer.ActorNumber) == null) return false;
			CurrentRoom.MasterClientId = masterClientPlayer.ActorNumber;
			Room room = CurrentRoom;
			Raise<IInRoomCallbacks>(t => t.OnMasterClientSwitched(masterClientPlayer), () => CurrentRoom == room);
			return true;
		}

		// Back to the master server: OnLeftRoom, then OnConnectedToMaster.
		public static bool LeaveRoom()
		{
			if (state != State.Joined) return false;
			state = State.Leaving;
			Raise<IMatchmakingCallbacks>(t => t.OnLeftRoom(), () =>
			{
				if (state != State.Leaving) return false;
				ClearRoom();
				state = State.ConnectedToMaster;
				return true;
			});
			Raise<IConnectionCallbacks>(t => t.OnConnectedToMaster(), () => state == State.ConnectedToMaster);
			return true;
		}

		// The room stays readable until the disconnect completes on the next frame, then OnDisconnected follows.
		public static void Disconnect()
		{
			if (state == State.Disconnected || state == State.Disconnecting) return;
			state = State.Disconnecting;
			Raise<IConnectionCallbacks>(t => t.OnDisconnected(DisconnectCause.DisconnectByClientLogic), () => { ClearRoom(); state = State.Disconnected; return true; });
		}

		// A queued answer applies only if the client is still where the request left it.
		static bool Move(State from, State to)
		{
			if (state != from) return false;
			state = to;
			return true;
		}

		static void ClearRoom()
		{
			if (CurrentRoom != null) CurrentRoom.Players.Remove(LocalPlayer.ActorNumber);
			CurrentRoom = null;
			LocalPlayer.RoomReference = null;
			LocalPlayer.ActorNumber = -1;
		}

		public static void AddCallbackTarget(object target) { if (!targets.Contains(target)) targets.Add(target); }
		public static void RemoveCallbackTarget(object target) { targets.Remove(target); }

		// Queues a callback for the next frame: the state change first (false drops the callback), then every
		// target registered at that time.
		internal static void Raise<T>(Action<T> callback, Func<bool> when = null)
		{
			if (handler == null) handler = new GameObject("PhotonMono").AddComponent<PhotonHandler>();
			pending.Enqueue(() =>
			{
				if (when != null && !when()) return;
				foreach (T target in targets.OfType<T>().ToList())
				{
					try { callback(target); }
					catch (Exception e) { Debug.LogException(e); }
				}
			});
		}

		internal static void Dispatch()
		{
			int n = pending.Count;
			for (int i = 0; i < n && pending.Count > 0; i++) pending.Dequeue()();
		}

		// The world went away (Engine.Reset): the client is gone too.
		static void Shutdown()
		{
			pending.Clear();
			targets.Clear();
			ClearRoom();
			state = State.Disconnected;
			LocalPlayer = new Player(true);
			handler = null;
		}
	}

	public class PhotonHandler : MonoBehaviour
	{
		void Update() { PhotonNetwork.Dispatch(); }
	}

	public class MonoBehaviourPun : MonoBehaviour { }

	// Registers itself for Photon callbacks while enabled, as PUN 2 does.
	public class MonoBehaviourPunCallbacks : MonoBehaviourPun, IConnectionCallbacks, IMatchmakingCallbacks, IInRoomCallbacks
	{
		public virtual void OnEnable() { PhotonNetwork.AddCallbackTarget(this); }
		public virtual void OnDisable() { PhotonNetwork.RemoveCallbackTarget(this); }

		public virtual void OnConnectedToMaster() { }
		public virtual void OnDisconnected(DisconnectCause cause) { }
		public virtual void OnCreatedRoom() { }
		public virtual void OnJoinedRoom() { }
		public virtual void OnJoinRandomFailed(short returnCode, string message) { }
		public virtual void OnLeftRoom() { }
		public virtual void OnPlayerEnteredRoom(Player newPlayer) { }
		public virtual void OnPlayerLeftRoom(Player otherPlayer) { }
		public virtual void OnRoomPropertiesUpdate(ExitGames.Client.Photon.Hashtable propertiesThatChanged) { }
		public virtual void OnPlayerPropertiesUpdate(Player targetPlayer, ExitGames.Client.Photon.Hashtable changedProps) { }
		public virtual void OnMasterClientSwitched(Player newMasterClient) { }
	}
}
