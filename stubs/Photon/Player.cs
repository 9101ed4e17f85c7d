// Stands in for Photon.Realtime.Player (PUN 2): a client in a room. Custom properties merge locally at once and,
// inside a room, every callback target hears OnPlayerPropertiesUpdate on the next frame, as the server's echo.
using System;
using System.Linq;
using ExitGames.Client.Photon;

namespace Photon.Realtime
{
	public class Player
	{
		public string NickName { get; set; } = string.Empty;
		public string UserId { get; internal set; }
		public int ActorNumber { get; internal set; } = -1;
		public bool IsLocal { get; private set; }
		public Hashtable CustomProperties { get; } = new Hashtable();
		internal Room RoomReference;

		internal Player(bool isLocal) { IsLocal = isLocal; }

		public bool SetCustomProperties(Hashtable propertiesToSet)
		{
			if (propertiesToSet == null) return false;
			Hashtable changed = new Hashtable();
			foreach (var kv in propertiesToSet) changed[kv.Key] = kv.Value;
			CustomProperties.Merge(changed);
			Room room = RoomReference;
			if (room != null)
				Photon.Pun.PhotonNetwork.Raise<IInRoomCallbacks>(t => t.OnPlayerPropertiesUpdate(this, changed), () => RoomReference == room);
			return true;
		}

		public Player Get(int id)
		{
			return RoomReference == null ? null : RoomReference.GetPlayer(id);
		}

		// The next player by actor number, wrapping round; null when the room holds fewer than two players.
		public Player GetNext()
		{
			if (RoomReference == null || RoomReference.Players.Count < 2) return null;
			var ids = RoomReference.Players.Keys.OrderBy(k => k).ToList();
			int next = ids.FirstOrDefault(k => k > ActorNumber);
			return RoomReference.Players[next > ActorNumber ? next : ids[0]];
		}
	}
}
