using System.Linq;
using Photon.Pun;
using UnityEngine;
using Xunit;

// Multiplayer with Photon offline (a room holds only the local player).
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

	// The server's part, which a room of one never reaches: the racers listed and the match found. The level is set,
	// not drawn.
	static CALVILIO_Hero StartMatch(int level)
	{
		CALVILIO_MultiplayerManager manager = JoinARoom();
		PhotonNetwork.CurrentRoom.SetCustomProperties(new ExitGames.Client.Photon.Hashtable { { "levelNum", level } });
		manager.MP_setGroupData();
		CALVILIO_MultiplayerManager.nMp_CurrentState = (int)CALVILIO_GameEnums.eMP_MatchMaking_States.eMMS_MatchFound;
		manager.StartMP_Game();
		return CALVILIO_GameView.pHero;
	}

	[Fact]
	public void AFoundMatchStartsOnItsLevelsStartPathAndTheHeroRuns()
	{
		CALVILIO_Hero hero = StartMatch(3); // collect coins
		Assert.Equal(hero.pMissionData.nStartPathID, hero.PlayerObj.currentPathIndex);
		Assert.True(CALVILIO_GameView.MissionInfoCanvas.transform.Find("MP_MasterObj").Find("SingleCollection").gameObject.activeSelf);
		Engine.Run(300);
		Assert.Equal(1, CALVILIO_GameView.nScreenMode);
		Assert.True(hero.PlayerObj.fTotDistTraveled > 0f);
		Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));
		// The hero's energy drains at a fifth of its rate, down to 0.2.
		foreach (float energy in new[] { 0.5f, 0.1f })
		{
			hero.PlayerObj.nEnergyMeter = energy;
			hero.EnergyMeterCalcHero();
			Assert.Equal(energy > 0.2f, hero.PlayerObj.nEnergyMeter < energy);
		}

		// A row left by a racer who has gone: the score update clears it and goes on.
		MP_CanvasPlayerList.CreateGamePlayerData("Gone", false);
		MP_CanvasPlayerList.CreateGamePlayerData("Also gone", false);
		MP_CanvasPlayerList.UpdateGamePlayerData();
		Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));
	}

	// The chase row of the multiplayer table: a predefined level and a generated one.
	[Fact]
	public void AChaseMatchStartsWithItsLevelsRobber()
	{
		foreach (int level in new[] { 16, 36 })
		{
			CALVILIO_Hero hero = StartMatch(level);
			Assert.Equal((int)MissionTypes.e_ChaseMission, hero.pMissionData.nMissionType);
			Assert.True(hero.isAIplayerAvailable);
			Assert.Equal(hero.pMissionData.nAIplayerIdx, hero.nAIPlayerIndex);
			Engine.Run(300);
			Assert.True(CALVILIO_AIPlayer.AI_PlayerObj.fTotDistTraveled > 0f);
			Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));
		}
	}
}
