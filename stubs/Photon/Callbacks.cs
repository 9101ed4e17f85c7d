// Stands in for Photon.Realtime's callback interfaces and DisconnectCause (PUN 2), with the callbacks the game
// and its network manager use.
using ExitGames.Client.Photon;

namespace Photon.Realtime
{
	public enum DisconnectCause { None, ExceptionOnConnect, ServerTimeout, DisconnectByClientLogic, InvalidAuthentication }

	public interface IConnectionCallbacks
	{
		void OnConnectedToMaster();
		void OnDisconnected(DisconnectCause cause);
	}

	public interface IMatchmakingCallbacks
	{
		void OnCreatedRoom();
		void OnJoinedRoom();
		void OnJoinRandomFailed(short returnCode, string message);
		void OnLeftRoom();
	}

	public interface IInRoomCallbacks
	{
		void OnRoomPropertiesUpdate(Hashtable propertiesThatChanged);
		void OnPlayerPropertiesUpdate(Player targetPlayer, Hashtable changedProps);
		void OnMasterClientSwitched(Player newMasterClient);
	}
}
