using System.Linq;
using Photon.Pun;
using UnityEngine;
using Xunit;

// Issues 10 and 17, job 16: multiplayer with Photon offline (a room holds only the local player).
public class MultiplayerTests
{
	// The multiplayer screen's play button, with coins enough for the league's entry.
	static CALVILIO_MultiplayerManager JoinARoom()
	{
		GameWorld.Start();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		CALVILIO_Constants.nTotNoOfCoins = 1000;
		CALVILIO_GameView.MultiplayerButtonEvent();
		CALVILIO_GameView.MultiplayerPlayBtn_Event();
		Engine.Run(5);
		return CALVILIO_GameView.pMultiplayerManager;
	}

	[Fact]
	public void PlayJoinsARoomAndTheGameOverRanksTheRacer()
	{
		CALVILIO_MultiplayerManager manager = JoinARoom();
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

	[Fact]
	public void AFoundMatchStartsOnItsLevelsStartPathAndTheHeroRuns()
	{
		CALVILIO_MultiplayerManager manager = JoinARoom();
		// The server's part, which a room of one never reaches: the racers listed and the match found. The level is
		// set to row 3 of the multiplayer table (collect coins), not drawn.
		PhotonNetwork.CurrentRoom.SetCustomProperties(new ExitGames.Client.Photon.Hashtable { { "levelNum", 3 } });
		manager.MP_setGroupData();
		CALVILIO_MultiplayerManager.nMp_CurrentState = (int)CALVILIO_GameEnums.eMP_MatchMaking_States.eMMS_MatchFound;
		manager.StartMP_Game();
		CALVILIO_Hero hero = CALVILIO_GameView.pHero;
		Assert.Equal(hero.pMissionData.nStartPathID, hero.PlayerObj.currentPathIndex);
		Engine.Run(300);
		Assert.Equal(1, CALVILIO_GameView.nScreenMode);
		Assert.True(hero.PlayerObj.fTotDistTraveled > 0f);
		Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));
	}
}
