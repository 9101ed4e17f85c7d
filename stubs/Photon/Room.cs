// Stands in for Photon.Realtime.Room (PUN 2 before 2.4x: PlayerCount is a byte) and RoomOptions. Room properties
// merge locally at once and every callback target hears OnRoomPropertiesUpdate on the next frame, as the
// server's echo.
using System.Collections.Generic;
using ExitGames.Client.Photon;

namespace Photon.Realtime
{
	public class Room
	{
		public byte MaxPlayers { get; set; }
		public bool IsOpen { get; set; } = true;
		public bool IsVisible { get; set; } = true;
		public Hashtable CustomProperties { get; } = new Hashtable();
		public Dictionary<int, Player> Players { get; } = new Dictionary<int, Player>();
		public byte PlayerCount { get { return (byte)Players.Count; } }
		internal int MasterClientId;

		internal Room(RoomOptions options)
		{
			MaxPlayers = options.MaxPlayers;
			if (options.CustomRoomProperties != null) CustomProperties.Merge(options.CustomRoomProperties);
		}

		public bool SetCustomProperties(Hashtable propertiesToSet)
		{
			if (propertiesToSet == null) return false;
			Hashtable changed = new Hashtable();
			foreach (var kv in propertiesToSet) changed[kv.Key] = kv.Value;
			CustomProperties.Merge(changed);
			Photon.Pun.PhotonNetwork.Raise<IInRoomCallbacks>(t => t.OnRoomPropertiesUpdate(changed), () => Photon.Pun.PhotonNetwork.CurrentRoom == this);
			return true;
		}

		public Player GetPlayer(int id)
		{
			Player p;
			Players.TryGetValue(id, out p);
			return p;
		}
	}

	public class RoomOptions
	{
		public byte MaxPlayers;
		public Hashtable CustomRoomProperties;
		public string[] CustomRoomPropertiesForLobby;
	}
}
