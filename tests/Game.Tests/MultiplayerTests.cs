using System.Linq;
using Photon.Pun;
using UnityEngine;
using Xunit;

// Issue 10, job 16: multiplayer with Photon offline (a room holds only the local player).
public class MultiplayerTests
{
	[Fact]
	public void PlayJoinsARoomAndTheGameOverRanksTheRacer()
	{
		GameWorld.Start();
		CALVILIO_MultiplayerManager manager = CALVILIO_GameView.pMultiplayerManager;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		CALVILIO_Constants.nTotNoOfCoins = 1000; // enough for the league's entry
		CALVILIO_GameView.MultiplayerButtonEvent();
		CALVILIO_GameView.MultiplayerPlayBtn_Event();
		Engine.Run(5);
		Assert.True(PhotonNetwork.InRoom);
		Assert.Same(PhotonNetwork.LocalPlayer, PhotonNetwork.PlayerList.Single());

		// The timer lists the racers 3 s before the start, once a second client is in; none can join offline.
		manager.MP_setGroupData();
		playerInfo me = CALVILIO_MP_NetworkManager.players.Single();
		Assert.True(me.isLocalPlayer);
		Assert.Equal(CALVILIO_GameView.strNickName, me.name);

		// A second racer, as MP_setGroupData lists one, ahead on score: the local score update moves it up.
		playerInfo other = new playerInfo { PlayerID = 2, nPlayerRank = 2, nNextScore = 300, bIsPlaying = true };
		CALVILIO_MP_NetworkManager.players.Add(other);
		CALVILIO_MP_NetworkManager.UpdateLocalPlayerScore(100);
		Assert.Equal(new[] { 2, 1 }, new[] { me.nPlayerRank, other.nPlayerRank });

		CALVILIO_GameView.MultiplayerGameoverEvent(500, 0);
		Engine.Run(2);
		Assert.Equal(24, CALVILIO_GameView.nScreenMode);
		Assert.True(me.bIsGameCompleted);
		Transform rows = manager.MP_GameOver_canvas.transform.Find("MasterObj").Find("playerscorelist_Gameover");
		Assert.Equal("1", rows.Find("0").Find("Position").GetComponent<TMPro.TextMeshProUGUI>().text);
		Assert.Equal(CALVILIO_Constants.str_YouName, rows.Find("0").Find("PlayerName").GetComponent<UnityEngine.UI.Text>().text);
		Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));
	}
}
